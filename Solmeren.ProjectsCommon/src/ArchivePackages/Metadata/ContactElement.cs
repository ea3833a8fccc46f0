/*
 * Models the "kontakt" element, whose text is the contact value and whose optional "typ" attribute
 * is a ContractTypeAttribute. The string constructor passes that value to the base.
 */
using System;
using System.Linq;
using Solmeren.ProjectsCommon.ArchivePackages.Metadata.Attributes;
using Solmeren.Infrastructure.Xml;
using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class ContactElement : XmlElementBase
    {
        public const string NAME = "kontakt";

        public override string Name { get { return NAME; } }

        public override string Namespace { get { return "http://www.mswia.gov.pl/standardy/ndap"; } }

        public ContractTypeAttribute Type { get; set; }

        public ContactElement() { }

        public ContactElement(string value) : base(value) { }

        public ContactElement(XElement xml)
            : this()
        {
            this.SetXml(xml);
        }

        protected override void SetAttributes()
        {
            // Adds Type even when it is null; nothing here checks for it.
            Attributes.Add(Type);
        }

        protected override void SetAttributes(XElement xml)
        {
            // Matches the attribute name "typ" exactly, with no namespace; when it is absent, Type
            // stays null.
            XAttribute atr = xml.Attributes("typ").Select(x => x).FirstOrDefault();
            if (atr != null)
                Type = new ContractTypeAttribute(atr);
        }
    }
}
