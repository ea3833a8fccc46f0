/*
 * Reads and writes a receiver child of the metadata record. ReceiverElement holds a required
 * entity and an optional kind, and KindOfReceiverElement maps the kind's text to and from a
 * two-member enum.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Infrastructure.Xml;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public class ReceiverElement : XmlElementBase
    {
        public const string NAME = "odbiorca";

        public override string Name { get { return NAME; } }

        public override string Namespace { get { return "http://www.mswia.gov.pl/standardy/ndap"; } }

        public KindOfReceiverElement Kind { get; set; }

        public EntityElement Entity { get; set; }

        public ReceiverElement()
        {
        }

        public ReceiverElement(XElement xml)
            : this()
        {
            SetXml(xml);
        }

        /// <summary>
        /// Entity is appended before Kind, whichever order they had in the source XML.
        /// </summary>
        protected override void SetElements()
        {
            Elements.Add(Entity);
            Elements.Add(Kind);
        }

        /// <summary>
        /// Only the first child with each local name is used. A missing kind leaves Kind null,
        /// which Validate allows, while a missing entity makes Validate throw.
        /// </summary>
        protected override void SetElements(XElement xml)
        {
            var entity = xml.Elements().Where(x => x.Name.LocalName == "podmiot").FirstOrDefault();
            if (entity != null)
                Entity = new EntityElement(entity);
            var kind = xml.Elements().Where(x => x.Name.LocalName == KindOfReceiverElement.NAME).FirstOrDefault();
            if (kind != null)
                Kind = new KindOfReceiverElement(kind);
        }

        public override void Validate()
        {
            if (Entity == null)
                throw new Exception("Nie został podany podmiot w elemencie odbiorca!");
        }
    }

    public sealed class KindOfReceiverElement : XmlElementBase
    {
        public const string NAME = "rodzaj";

        public enum Kinds
        {
            [Description("glowny")]
            Main,
            [Description("do wiadomosci")]
            FYI
        }

        public Kinds? Kind { get; set; }

        /// <summary>
        /// The getter returns the empty string when Kind is null. The setter lowercases both sides
        /// and scans members in declaration order: each miss sets Kind to null, and a hit sets it
        /// and stops. A value matching the second member's description therefore ends as FYI, and
        /// text matching neither leaves Kind null. value must not be null, since ToLower is called
        /// on it.
        /// </summary>
        public override string Value
        {
            get
            {
                if (Kind != null)
                    return Kind.GetDescription();
                else
                    return string.Empty;
            }
            set
            {
                foreach (Kinds kind in Enum.GetValues(typeof(Kinds)))
                {
                    if (kind.GetDescription().ToLower() == value.ToLower())
                    {
                        Kind = kind;
                        break;
                    }
                    else
                        Kind = null;
                }
            }
        }

        public override string Name { get { return NAME; } }

        public override string Namespace { get { return "http://www.mswia.gov.pl/standardy/ndap"; } }

        public KindOfReceiverElement()
        {
        }

        public KindOfReceiverElement(XElement xml)
        {
            SetXml(xml);
        }
    }
}
