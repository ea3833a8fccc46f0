/*
 * Renders a block element with the configured Blok format. It passes the name akapit to its base,
 * so prepareFormatting resolves its alignment as it does for a paragraph.
 */
using System.Xml.Linq;
using Aspose.Words;
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using CommonShared.Extensions;

namespace VELVENEX.Export.DocumentElements.SectionUnits
{
    [ElementName("blok", TextAlignment.Default)]
    public sealed class Blok : SectionElement
    {
        public Blok(XElement element, LegalActBuilder builder)
            : base("akapit", element, builder)
        {
        }

        public override void SetElementFormatting()
        {
            ApplyElementFormatting(Builder.Options.Blok);
        }
    }
}
