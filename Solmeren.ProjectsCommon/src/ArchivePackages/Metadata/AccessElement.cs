/*
 * Models the "dostep" metadata element, whose only child is an AccessibilityElement. Reading fills
 * that child from the XML, writing adds it to Elements, and Validate throws when it is absent.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Infrastructure.Xml;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class AccessElement : XmlElementBase
    {
        public const string NAME = "dostep";

        public override string Name => NAME;

        public override string Namespace => "http://www.mswia.gov.pl/standardy/ndap";

        public AccessibilityElement Accessibility { get; set; }

        public AccessElement()
        {}

        public AccessElement( XElement xml )
            : this()
        {
            this.SetXml( xml );
        }

        protected override void SetElements()
        {
            // Adds Accessibility even when it is null; only Validate checks for it.
            Elements.Add( Accessibility );
        }

        protected override void SetElements( XElement xml )
        {
            // Matches by local name only, so any namespace is accepted; later "dostepnosc"
            // children are ignored.
            XElement acc = xml.Elements().Where(x => x.Name.LocalName == "dostepnosc").FirstOrDefault();
            if (acc != null)
                Accessibility = new AccessibilityElement(acc);
        }

        public override void Validate()
        {
            if( Accessibility == null )
                throw new Exception("Dostępność nie została zdefiniowana!");
        }
    }
}
