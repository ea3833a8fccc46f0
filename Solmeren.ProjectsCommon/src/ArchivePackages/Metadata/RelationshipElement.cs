/*
 * Builds a relation child that links the record to another item. RelationshipElement pairs an
 * identifier with a typed relation, and TypeOfRelationshipElement turns the relation text into one
 * of the Types members and back. Validate passes only when both children are present.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Infrastructure.Xml;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class RelationshipElement : XmlElementBase
    {
        public const string NAME = "relacja";

        public override string Name { get { return NAME; } }

        public override string Namespace { get { return "http://www.mswia.gov.pl/standardy/ndap"; } }

        public TypeOfRelationshipElement Type { get; set; }

        public IdentityElement Identity { get; set; }

        public RelationshipElement()
        {
        }

        public RelationshipElement(XElement xml)
            : this()
        {
            SetXml(xml);
        }

        public override void Validate()
        {
            if (Type == null)
                throw new Exception("Relacja musi posiadać typ!");
            if (Identity == null)
                throw new Exception("Relacja musi posiadać identyfikator!");
        }

        /// <summary>
        /// Identity is appended before Type, the reverse of the order they are read in below.
        /// </summary>
        protected override void SetElements()
        {
            Elements.Add(Identity);
            Elements.Add(Type);
        }

        /// <summary>
        /// Type is looked up by TypeOfRelationshipElement.NAME among this element's own children
        /// only, so it does not clash with the record-level type element that has the same local
        /// name. The first match of each name is used, and a missing one leaves its property unset.
        /// </summary>
        protected override void SetElements(XElement xml)
        {
            var type = xml.Elements().Where(x => x.Name.LocalName == TypeOfRelationshipElement.NAME).FirstOrDefault();
            if (type != null)
                Type = new TypeOfRelationshipElement(type);
            var identity = xml.Elements().Where(x => x.Name.LocalName == "identyfikator").FirstOrDefault();
            if (identity != null)
                Identity = new IdentityElement(identity);
        }
    }

    public sealed class TypeOfRelationshipElement : XmlElementBase
    {
        public const string NAME = "typ";

        public enum Types
        {
            [Description("maFormat")]
            HasFormat,
            [Description("jestFormatem")]
            IsFormat,
            [Description("maWersje")]
            HasVersion,
            [Description("jestWersja")]
            IsVersion,
            [Description("maCzesc")]
            HasPart,
            [Description("jestCzescia")]
            IsPart,
            [Description("maOdniesienie")]
            HasRelation,
            [Description("odnosiSieDo")]
            IsRelation,
            [Description("maZrodlo")]
            HasSource,
            [Description("wymaga")]
            Request,
            [Description("jestWymagany")]
            IsRequested,
            [Description("maDekretacje")]
            HasDecaration,
            [Description("jestDekretacja")]
            IsDeklaration
        }

        public Types? Type { get; set; }

        /// <summary>
        /// Works like the receiver kind: a case-insensitive match against each member's
        /// GetDescription text in declaration order, where every miss resets Type to null until a
        /// hit ends the loop. Text equal to the fourth member's description yields IsVersion after
        /// three resets to null. An unknown relation leaves null, and the getter then returns the
        /// empty string. value must not be null because ToLower is called on it.
        /// </summary>
        public override string Value
        {
            get
            {
                if (Type != null)
                    return Type.GetDescription();
                else
                    return string.Empty;
            }
            set
            {
                foreach (Types kind in Enum.GetValues(typeof(Types)))
                {
                    if (kind.GetDescription().ToLower() == value.ToLower())
                    {
                        Type = kind;
                        break;
                    }
                    else
                        Type = null;
                }
            }
        }

        public override string Name { get { return NAME; } }

        public override string Namespace { get { return "http://www.mswia.gov.pl/standardy/ndap"; } }

        public TypeOfRelationshipElement()
        {
        }

        public TypeOfRelationshipElement(XElement xml)
        {
            SetXml(xml);
        }
    }
}
