/*
 * Models the id element: a text value plus an optional typ attribute held as an IdTypeAttribute.
 * Its overrides work on Attributes rather than Elements: reading takes the unqualified typ
 * attribute, and writing adds Type to Attributes.
 */
using Solmeren.Infrastructure.Xml;
using System.Xml.Linq;
using System.Linq;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class IdElement : XmlElementBase
    {
        public const string NAME = "id";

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

        public IdTypeAttribute Type { get; set; }

        public IdElement() { }

        public IdElement(string value) : base(value) { }

        public IdElement(XElement xml) : this()
        {
            SetXml(xml);
        }

        protected override void SetAttributes()
        {
            Attributes.Add(Type);
        }

        protected override void SetAttributes(XElement xml)
        {
            // Attributes("typ") matches only an attribute with no namespace. Select(x => x) passes
            // each attribute through unchanged, and a missing attribute leaves Type as it was.
            var type = xml.Attributes("typ").Select(x => x).FirstOrDefault();

            if (type != null)
                Type = new IdTypeAttribute(type);
        }
    }
}
