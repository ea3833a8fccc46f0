/*
 * Maps an identyfikator XML element in the NDAP namespace to a typed object with two children, a
 * TypeSubElement and a ValueElement. Reading picks each child out of the source XML by local name,
 * writing adds both to the base Elements collection, and Validate throws when either child is
 * missing.
 */
using Solmeren.Infrastructure.Xml;
using System.Xml.Linq;
using System.Linq;
using System;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    /// <summary>
    /// An identyfikator element holding a typ child and a value child.
    /// </summary>
    public sealed class IdentityElement : XmlElementBase
    {
        /// <summary>
        /// Local element name only; the namespace comes separately from the Namespace property.
        /// </summary>
        public const string NAME = "identyfikator";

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

        public ValueElement ValueElement { get; set; }

        public IdentityElement() { }

        public IdentityElement(XElement xml) : this()
        {
            SetXml(xml);
        }

        protected override void SetElements()
        {
            // Type is written before the value, matching the order used when reading.
            Elements.Add(Type);
            Elements.Add(ValueElement);
        }

        protected override void SetElements(XElement xml)
        {
            // Matched by local name alone, so a typ child in any namespace counts; only the first
            // match is used, and with none Type keeps its current value.
            var type = xml.Elements().Where(x => x.Name.LocalName == "typ").FirstOrDefault();
            if (type != null)
                Type = new TypeSubElement(type);

            // Same lookup, keyed by the constant ValueElement.NAME.
            var value = xml.Elements().Where(x => x.Name.LocalName == ValueElement.NAME).FirstOrDefault();
            if (value != null)
                ValueElement = new ValueElement(value);
        }

        public override void Validate()
        {
            if (Type == null)
                throw new Exception("Wartość elementu typ w elemencie identyfikator nie może być pusta!");
            // Both children are required; either missing makes the identyfikator invalid.
            if (ValueElement == null)
                throw new Exception("Wartość elementu wartość w elemencie identyfikator nie może być pusta!");
        }
    }
}
