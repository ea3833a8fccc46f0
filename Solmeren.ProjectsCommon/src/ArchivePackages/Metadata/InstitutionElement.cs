/*
 * Models the instytucja party: the id and kontakt lists inherited from EntityElementBase, plus a
 * required nazwa child held in NameElement. Both SetElements overrides run the base version first,
 * so ids and contacts come before the name in Elements.
 */
using System;
using Solmeren.Infrastructure.Xml;
using System.Xml.Linq;
using System.Linq;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class InstitutionElement : EntityElementBase
    {
        public const string NAME = "instytucja";

        public override string Name
        {
            get
            {
                return NAME;
            }
        }

        public override string Namespace
        {
            get
            {
                return "http://www.mswia.gov.pl/standardy/ndap";
            }
        }

        public NameElement NameElement { get; set; }

        public InstitutionElement() { }

        public InstitutionElement(XElement xml) : this()
        {
            SetXml(xml);
        }

        protected override void SetElements()
        {
            base.SetElements();

            Elements.Add(NameElement);
        }

        protected override void SetElements(XElement xml)
        {
            base.SetElements(xml);
            
            // The first nazwa child, matched by local name, is used. If there is none, NameElement
            // keeps its previous value, and Validate throws if that value is null.
            var name = xml.Elements().Where(x => x.Name.LocalName == "nazwa").FirstOrDefault();
            if (name != null)
                NameElement = new NameElement(name);
        }

        public override void Validate()
        {
            if (NameElement == null)
                throw new Exception("Wartość nazwa nie może być pusta!");
        }
    }
}
