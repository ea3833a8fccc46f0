/*
 * Formats its element with the configured Akapit format, the same one used for paragraphs. A null
 * format falls back to ElementFormatting.Default in prepareFormatting, and rendering is left to
 * SectionElement.
 */
using System.Xml.Linq;
using Aspose.Words;
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using CommonShared.Extensions;

namespace VELVENEX.Export.DocumentElements.SectionUnits
{
    [ElementName("podwyliczenie", TextAlignment.Default)]
    public sealed class Podwyliczenie : SectionElement
    {
        public Podwyliczenie(XElement element, LegalActBuilder builder)
            : base("podwyliczenie", element, builder)
        {
        }

        public override void SetElementFormatting()
        {
            ApplyElementFormatting(Builder.Options.Akapit);
        }
    }
}
