/*
 * Turns an "nl" element into either a line break or a paragraph break in the output.
 */
using System;
using System.Xml.Linq;
using PropCommonShared = CommonShared;
using Solmeren.Common.LegalActXml;
using CommonShared.Attributes;

namespace VELVENEX.Export.DocumentElements.InlineUnits
{
    [ElementName("nl")]
    public sealed class NowaLinia : InlineTextElement
    {
        public NowaLinia(XElement element, Aspose.Words.LegalActBuilder builder)
            : base("nl", element, builder)
        {

        }

        public override DocumentElement Execute()
        {
            // A true "podzial-akapitu" attribute always gives a paragraph break and skips every
            // other rule.
            if (Element.Attribute("podzial-akapitu").Value().ToBool())
            {
                Builder.InsertBreak(Aspose.Words.BreakType.ParagraphBreak);
                return this;
            }

            // Because && binds tighter than ||, this condition reads as "justified parent
            // redaction element" or NlAsNewParagraph. Either one produces a paragraph break,
            // except under DoAktu or in legislator mode, which keep a line break.
            if (ParentRedactionElement.IsNotNull() && ParentRedactionElement.Alignment == CommonShared.Enumerations.TextAlignment.Justify ||
                Builder.Options.LegalActFormatting.NlAsNewParagraph)
            {
                if (Parent is OtherElements.DoAktu || Builder.IsLegislator)
                {
                    Builder.InsertBreak(Aspose.Words.BreakType.LineBreak);
                }
                else
                {
                    Builder.InsertBreak(Aspose.Words.BreakType.ParagraphBreak);
                }
            }
            else
            {
                Builder.InsertBreak(Aspose.Words.BreakType.LineBreak);
            }

            return this;
        }
    }
}
