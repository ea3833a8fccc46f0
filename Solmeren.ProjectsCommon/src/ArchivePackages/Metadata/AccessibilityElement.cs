/*
 * Models the "dostepnosc" leaf element, whose text is one of the Types descriptions. Value
 * converts between that text and the nullable Type, and Validate throws when no type is set.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using Solmeren.Infrastructure.Xml;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class AccessibilityElement : XmlElementBase
    {
        public const string NAME = "dostepnosc";

        public enum Types
        {
            [Description("wszystko")]
            All,
            [Description("metadane")]
            Metadata,
            [Description("niedostepne")]
            Inaccessible
        }

        public Types? Type { get; set; }

        public override string Value
        {
            // Yields an empty string while Type is null.
            get { return Type.HasValue ? Type.GetDescription() : string.Empty; }
            set
            {
                // Compares the descriptions case-insensitively, so "Wszystko" gives All. Text that
                // matches no description leaves Type null, which Validate then rejects.
                foreach (Types t in Enum.GetValues(typeof(Types)))
                {
                    if (t.GetDescription().ToLower() == value.ToLower())
                    {
                        this.Type = t;
                        break;
                    }
                    else
                        this.Type = null;
                }
            }
        }

        public override string Name
        {
            get { return NAME; }
        }

        public override string Namespace
        {
            get { return "http://www.mswia.gov.pl/standardy/ndap"; }
        }

        public AccessibilityElement()
        {}

        public AccessibilityElement( XElement xml ) : this()
        {
            this.SetXml( xml );
        }

        public override void Validate()
        {
            if( !this.Type.HasValue )
                throw new Exception("Nie została podana wartość dostępności!");
        }
    }
}
