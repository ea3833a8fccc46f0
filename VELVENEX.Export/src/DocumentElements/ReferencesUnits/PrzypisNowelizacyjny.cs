/*
 * Renders an amendment footnote reference as a blue superscript hyperlink labelled with the
 * element number in parentheses, after making sure the builder's shared options carry
 * historical-change formatting. Nothing is written when the XML element is absent or the number is
 * empty, but the formatting default is still filled in whenever the element exists.
 */
using System;
using System.Xml.Linq;
using Aspose.Words;
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using CommonShared.Extensions;

namespace VELVENEX.Export.DocumentElements.ReferencesUnits
{
    [ElementName("przypis-nowelizacyjny", TextAlignment.Default)]
    public sealed class PrzypisNowelizacyjny : InlineTextElement
    {
        public PrzypisNowelizacyjny(XElement element, LegalActBuilder builder)
            : base("przypis-nowelizacyjny", element, builder)
        {
        }

        public override DocumentElement Execute()
        {
            if (Element.IsNotNull())
            {
                SetElementFormatting();
                if (!string.IsNullOrEmpty(ElementNumber))
                {
                    // PushFont saves the builder font so the superscript and blue colour set below
                    // apply only to the link; PopFont restores it for the text that follows.
                    Builder.PushFont();
                    Builder.Font.Superscript = true;
                    Builder.Font.Color = System.Drawing.Color.Blue;
                    // Example: number 3, cel "A" and id "7" give link text "(3)" and target
                    // "A_OID_7". The id is read through an attribute lookup given both przypis-id
                    // and przepis-id. The false argument makes Aspose treat the target as a URL,
                    // not a bookmark name.
                    Builder.InsertHyperlink("(" + ElementNumber + ")", Element.Attribute("cel").Value() + "_OID_" + Element.Attribute("przypis-id","przepis-id").Value(), false);
                    Builder.PopFont();
                }
            }

            return this;
        }

        private void SetElementFormatting()
        {
            // Defaults are filled in only when no historical formatting is configured yet, so a
            // configured value is never overwritten. The object is stored on the builder options,
            // where later elements see it.
            if (Builder.Options.Historyczny.IsNull())
            {
                Builder.Options.Historyczny = new HistoricalElementFormatting
                {
                    AddColor = System.Drawing.Color.DarkGreen,
                    ChangeColor = System.Drawing.Color.DarkBlue,
                    DeleteColor = System.Drawing.Color.Red,
                    IsItalic = true,
                    HistoricalFooterFontFamily = Builder.Options.LegalActFormatting.FontFamily,
                    HistoricalFooterFontSize = 9
                };
            }
        }
    }
}
