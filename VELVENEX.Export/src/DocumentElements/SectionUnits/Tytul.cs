/*
 * Renders a title element and then resets the builder font so the title's bold, caps and colour do
 * not carry into following text. Options come from the parent's format when the parent is a
 * HigherOrderElement, and from the builder's title options otherwise. These options decide whether
 * the title starts on a new line, and set its alignment, spacing and casing. Titles with text are
 * formatted before their nodes are written; empty ones only render their child elements, without
 * formatting.
 */
using System.Xml.Linq;
using Aspose.Words;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using Solmeren.Zipx.Package.Properties.Formatting;
using System;

namespace VELVENEX.Export.DocumentElements.SectionUnits
{
    [ElementName("tytul", TextAlignment.Default)]
    public sealed class Tytul : SectionElement
    {
        public Tytul(XElement element, LegalActBuilder builder)
            : base("tytul", element, builder)
        {
        }

        public override DocumentElement Execute()
        {
            // Underline and colour are saved before SetFormattingToTextDeletedAndAdded runs, and
            // its result is kept as the strike-through value set at the end.
            Underline headerUnderline = Builder.Font.Underline;
            System.Drawing.Color headerColor = Builder.Font.Color;

            bool headerStrikeTrough = SetFormattingToTextDeletedAndAdded();

            if (Element.IsNotNull() && Element.Value().IsNotNullOrEmpty())
            {
                SetElementFormatting();
                ExecuteNodes();
            }
            else
            {
                ExecuteElements();
            }

            // Bold and caps are switched off rather than restored, while underline, colour and
            // strike-through are set back to the saved values.
            Builder.Bold = false;
            Builder.Font.AllCaps = false;
            Builder.Font.Underline = headerUnderline;
            Builder.Font.Color = headerColor;
            Builder.Font.StrikeThrough = headerStrikeTrough;

            return this;
        }

        private TitleOptions getTitleOptions()
        {
            TitleOptions titleOptions = null;
            if (Parent is HigherOrderElement)
            {
                titleOptions = (Parent as HigherOrderElement).Format.TitleOptions;
            }
            else
            {
                titleOptions = Builder.Options.Title;
            }

            return titleOptions;
        }

        public override void SetElementFormatting()
        {
            TitleOptions titleOptions = getTitleOptions();

            // Under a HigherOrderElement, a line break keeps the title in the unit's paragraph.
            // Elsewhere a paragraph break is used, except under Zalacznik or ZalacznikBinarny,
            // where no break is inserted.
            if (titleOptions.IsInNewLine)
            {
                if (Parent is HigherOrderElement)
                {
                    Builder.InsertBreak(BreakType.LineBreak);
                }
                else if (!(Parent is OtherElements.Zalacznik) && !(Parent is OtherElements.ZalacznikBinarny))
                {
                    Builder.InsertBreak(BreakType.ParagraphBreak);
                }
            }

            // Format records the title options, with bold forced on in legislator formatting mode;
            // the paragraph itself is formatted directly further down.
            Format = new ElementFormatting
            {
                Alignment = titleOptions.Alignment,
                FirstLineIndent = 0,
                ForceAlign = false,
                IsBold = Builder.IsLegislatorApplyFormatingMode || titleOptions.IsBold,
                IsCaps = titleOptions.IsCaps,
                KeepTogether = false,
                KeepWithNext = false,
                LeftIndent = 0,
                LeftIndentWithPrior = true,
                LineSpacing = titleOptions.LineSpacing,
                RightIndent = 0,
                SpaceAfter = titleOptions.SpaceAfter,
                SpaceBefore = titleOptions.SpaceAfter
            };

            // Bold must be executed becouse inner elements can apply own formating.
            Builder.Bold = Builder.IsLegislatorApplyFormatingMode || titleOptions.IsBold;
            Builder.Font.AllCaps = titleOptions.IsCaps;

            // Font choice: the title font under a Metryczka parent, and the attachment header font
            // inside an attachment right after a do-aktu element. Otherwise SetDifferentFont is
            // called with an empty family and size 0.
            if (Parent is OtherElements.Metryczka)
            {
                SetDifferentFont(Builder.Options.Title.FontFamily, Builder.Options.Title.FontSize);
            }
            else if (IsInAttachment && Previous.IsNotNull() && Previous.ElementName == "do-aktu")
            {
                SetDifferentFont(Builder.Options.Zalacznik.HeaderFontFamily, Builder.Options.Zalacznik.HeaderFontSize);
            }
            else
            {
                SetDifferentFont(string.Empty, 0);
            }

            // Set directly on the current paragraph: the title is kept with the next paragraph and
            // has no indents.
            ParagraphFormat paraFormat = Builder.CurrentParagraph.ParagraphFormat;
            paraFormat.KeepWithNext = true;
            paraFormat.FirstLineIndent = 0;
            paraFormat.LeftIndent = 0;
            paraFormat.RightIndent = 0;
            paraFormat.LineSpacing = GetLineSpacing(titleOptions.LineSpacing);
            paraFormat.SpaceBefore = titleOptions.SpaceBefore;
            paraFormat.SpaceAfter = titleOptions.SpaceAfter;

            // Alignment is touched only for titles with text. Legislator mode always centres;
            // otherwise any option value other than the four listed leaves the alignment
            // unchanged.
            if (!string.IsNullOrEmpty(Element.Value()))
            {
                if (Builder.IsLegislatorApplyFormatingMode)
                {
                    paraFormat.Alignment = ParagraphAlignment.Center;
                }
                else
                {
                    switch (titleOptions.Alignment)
                    {
                        case TextAlignment.Left:
                            paraFormat.Alignment = ParagraphAlignment.Left;
                            break;

                        case TextAlignment.Center:
                            paraFormat.Alignment = ParagraphAlignment.Center;
                            break;

                        case TextAlignment.Right:
                            paraFormat.Alignment = ParagraphAlignment.Right;
                            break;

                        case TextAlignment.Justified:
                            paraFormat.Alignment = ParagraphAlignment.Justify;
                            break;
                    }
                }
            }
        }
    }
}
