/*
 * Formats its element like Akapit, trying per-element Word paragraph settings from the zipx
 * configuration first. Its standard path, however, uses the PodstawaPrawna format and also
 * switches to that format's own font family and size.
 */
using System;
using System.Xml.Linq;
using Aspose.Words;
using Solmeren.Zipx.Package.Properties.WordFormatting;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using Solmeren.Zipx.Package.Properties.Formatting;

namespace VELVENEX.Export.DocumentElements.SectionUnits
{
    [ElementName("podstawa-prawna", TextAlignment.Default)]
    public sealed class PodstawaPrawna : SectionElement
    {
        public PodstawaPrawna(XElement element, LegalActBuilder builder)
            : base("podstawa-prawna", element, builder)
        {
        }

        public override void SetElementFormatting()
        {
            if (Builder.CurrentParagraph.IsNotNull())
            {
                // A false result from SetParagraphFormat for this ElementId means no configured
                // entry applied, so the standard format is used instead.
                if (Builder.ZipxConf.IsNotNull() && Builder.ZipxConf.WordFormatting.IsNotNull() &&
                    Builder.ZipxConf.WordFormatting.Items.IsNotNull() && Builder.ZipxConf.WordFormatting.Items.Length > 0)
                {
                    if (!Builder.ZipxConf.WordFormatting.SetParagraphFormat(ElementId, Builder.CurrentParagraph.ParagraphFormat))
                    {
                        SetElementFormattingStandard();
                    }
                }
                else
                {
                    SetElementFormattingStandard();
                }
            }
        }

        private void SetElementFormattingStandard()
        {
            // The default is stored on the builder options, so later elements of this kind reuse
            // that same object instead of creating another.
            if (Builder.Options.PodstawaPrawna.IsNull())
            {
                Builder.Options.PodstawaPrawna = LegalBasisElementFormatting.Default;
            }

            ApplyElementFormatting(Builder.Options.PodstawaPrawna);
            SetDifferentFont(Builder.Options.PodstawaPrawna.FontFamily, Builder.Options.PodstawaPrawna.FontSize);
        }
    }
}
