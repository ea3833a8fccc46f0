/*
 * Models the format element, whose single required child is a typ value held as a TypeSubElement.
 * Parsing picks the first child named typ, writing adds it to Elements, and Validate throws if it
 * is missing.
 */
using Solmeren.Infrastructure.Xml;
using System.Xml.Linq;
using System.Linq;
using System;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class FormatElement : XmlElementBase
    {
        public const string NAME = "format";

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

        public TypeSubElement Type { get; set; }

        public FormatElement() { }

        public FormatElement(XElement xml) : this() 
        {
            SetXml(xml);
        }
        
        protected override void SetElements()
        {
            // Type is added as is, even when null; Validate is the check that rejects a null Type.
            Elements.Add(Type);
        }

        protected override void SetElements(XElement xml)
        {
            // Only the first typ child, matched by local name, is read. If there is none, Type
            // keeps its previous value.
            var type = xml.Elements().Where(x => x.Name.LocalName == "typ").FirstOrDefault();

            if (type != null)
                Type = new TypeSubElement(type);
        }

        public override void Validate()
        {
            if (Type == null)
                throw new Exception("Wartość elementu typ w elemencie identyfikator nie może być pusta!");
        }
    }
}
