/*
 * Formats and renders a paragraph element. It prefers per-element Word paragraph settings from the
 * zipx configuration and otherwise uses the configured Akapit format. An element with neither
 * children nor visible text just produces an empty paragraph.
 */
using System.Xml.Linq;
using Aspose.Words;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using Solmeren.Zipx.Package.Properties.WordFormatting;
using Solmeren.Zipx.Package.Properties.Formatting;
using System;

namespace VELVENEX.Export.DocumentElements.SectionUnits
{
    [ElementName("akapit", TextAlignment.Default)]
    public sealed class Akapit : SectionElement
    {
        public Akapit(XElement element, LegalActBuilder builder)
            : base("akapit", element, builder)
        {
        }

        public override void SetElementFormatting()
        {
            if (Builder.CurrentParagraph.IsNotNull())
            {
                // Configuration-driven formatting is tried only when the configuration lists word
                // formatting items. A false result from SetParagraphFormat for this ElementId
                // falls through to the standard formatting.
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
            if (!Builder.CurrentParagraph.IsInCell)
            {
                ApplyElementFormatting(Builder.Options.Akapit);
            }
            else
            {
                // In a table cell only the alignment is set, from this element's own alignment, so
                // the cell paragraph's spacing and indents are left untouched.
                Builder.CurrentParagraph.ParagraphFormat.Alignment = base.GetParagraphAlignment(this.ElementAlignment);
            }
        }

        public override DocumentElement Execute()
        {
            return Execute(!Element.HasElements && Element.Value().IsNullOrWhiteSpace());   // Wstawiaj nowy akapit gdy: akapit nie posiada subelementów i akapit nie posiada tekstu
        }

        /// <summary>
        /// The empty case inserts a bare paragraph and skips the base Execute, so no bookmark or
        /// formatting is applied to it.
        /// </summary>
        public DocumentElement Execute(Boolean insertNewParagraph)
        {
            if (insertNewParagraph)
            {
                Builder.InsertParagraph();
            }
            else
            {
                return base.Execute();
            }
            return this;
        }
    }
}
