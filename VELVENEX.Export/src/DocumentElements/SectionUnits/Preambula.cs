/*
 * Formats its element with the configured Preambula format through SectionElement's formatting
 * path. There a null format becomes ElementFormatting.Default and the alignment is resolved;
 * rendering is otherwise inherited unchanged.
 */
using System.Xml.Linq;
using Aspose.Words;
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using CommonShared.Extensions;

namespace VELVENEX.Export.DocumentElements.SectionUnits
{
    [ElementName("preambula", TextAlignment.Default)]
    public sealed class Preambula : SectionElement
    {
        public Preambula(XElement element, LegalActBuilder builder)
            : base("preambula", element, builder)
        {
        }

        public override void SetElementFormatting()
        {
            ApplyElementFormatting(Builder.Options.Preambula);
        }
    }
}
