/*
 * Formats its element with centred alignment in both cases. When an autor attribute is present it
 * uses a fixed bold, capitalised, single-spaced format; otherwise it uses the default format with
 * only the alignment changed.
 */
using System.Xml.Linq;
using Aspose.Words;
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using System;

namespace VELVENEX.Export.DocumentElements.SectionUnits
{
    [ElementName("organ-wydajacy", TextAlignment.Default)]
    public sealed class OrganWydajacy : SectionElement
    {
        public OrganWydajacy(XElement element, LegalActBuilder builder)
            : base("organ-wydajacy", element, builder)
        {
        }

        public override void SetElementFormatting()
        {
            // With autor the format is bold caps with 6 points after and none before. Center is
            // not Default, so prepareFormatting keeps it unless the element sets its own
            // alignment.
            if (Element.Attribute("autor").IsNotNull())
            {
                ElementFormatting format = new ElementFormatting
                {
                    Alignment = TextAlignment.Center,
                    FirstLineIndent = 0,
                    ForceAlign = false,
                    IsBold = true,
                    IsCaps = true,
                    KeepTogether = false,
                    KeepWithNext = false,
                    LeftIndent = 0,
                    LeftIndentWithPrior = false,
                    LineSpacing = LineSpacingValue.Single,
                    RightIndent = 0,
                    SpaceAfter = 6,
                    SpaceBefore = 0
                };
                ApplyElementFormatting(format);
            }
            else
            {
                // Without autor, only the alignment differs from ElementFormatting.Default.
                ElementFormatting format = ElementFormatting.Default;
                format.Alignment = TextAlignment.Center;
                ApplyElementFormatting(format);
            }
        }
    }
}
