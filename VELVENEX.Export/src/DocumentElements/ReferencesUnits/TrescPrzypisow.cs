/*
 * Writes the footnote bodies as a block at the end of the document when the builder cannot produce
 * native footnotes. Execute inserts an HTML table: its first row draws a short separator rule and
 * its second row holds a placeholder cell. It then finds that cell, clears it and lets
 * populateFootNotes fill it with one paragraph per child footnote, each led by a superscript
 * number. SetElementFormatting supplies the footnote font and spacing for every entry. The text
 * columns are switched to one before the table and restored after it.
 */
using System.Xml.Linq;
using Aspose.Words;
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using Aspose.Words.Tables;
using System;

namespace VELVENEX.Export.DocumentElements.ReferencesUnits
{
    [ElementName("tresc-przypisow", TextAlignment.Default)]
    public sealed class TrescPrzypisow : BlockElement
    {
        public TrescPrzypisow(XElement element, LegalActBuilder builder)
            : base("tresc-przypisow", element, builder)
        {
        }
        
        public override DocumentElement Execute()
        {
            // In legislator formatting mode nothing is emitted for this element.
            if (Builder.IsLegislatorApplyFormatingMode)
            {
                return this;
            }

            if (Element.IsNotNull())
            {
                // With native footnote support nothing is written here, so the block is built only
                // as a fallback. An element without children also produces nothing.
                if (!Builder.FootnoteSupported)
                {
                    if (Element.HasElements)
                    {
                        InsertNewParagraphWhenPreviousSiblingIsTable();
                        Builder.MoveToDocumentEnd();
                        SetOneColumn(true);

                        // The top border of the 34% cell draws a separator line over the left part
                        // of the page. $FONT_FAMILY$, $FONT_SIZE$ and $PRZYPISY$ are placeholders
                        // that are replaced or located below.
                        string html = "<table style='font-weight: normal; border-collapse: collapse;'\r\n" +
                                      "cellpadding='0' cellspacing='0' width='100%'>\r\n" +
                                      "<tr>\r\n" +
                                      " <td style='border-top: solid 1px black; border-bottom: none; border-left: none; border-right: none; border-collapse: collapse; width: 34%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;'></td>\r\n" +
                                      " <td style='border: none; width: 66%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;'></td>\r\n" +
                                      "</tr>\r\n" +
                                      "<tr>\r\n" +
                                      " <td colspan='2' style='border: none; width: 100%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;'>$PRZYPISY$</td>\r\n" +
                                      "</tr>\r\n" +
                                      "</table>";
                        html = html.Replace("'", "\"");
                        // A missing footnote format falls back to FootNoteElementFormatting.Empty
                        // for both the font family and the size.
                        html = html.Replace("$FONT_FAMILY$", (Builder.Options.TrescPrzypisow ?? FootNoteElementFormatting.Empty).FontFamily);
                        html = html.Replace("$FONT_SIZE$", (Builder.Options.TrescPrzypisow ?? FootNoteElementFormatting.Empty).FontSize.ToString());
                        Builder.InsertHtml(html);

                        // The cursor was moved to the document end before InsertHtml, so the last
                        // table of the current story is taken as the one just inserted.
                        Table table = Builder.CurrentStory.Tables[Builder.CurrentStory.Tables.Count - 1];
                        if (table.IsNotNull())
                        {
                            Cell cell = FindCellByValue("$PRZYPISY$", table);
                            if (cell != null)
                            {
                                Builder.MoveTo(cell.FirstParagraph);
                                // Removing the paragraph's children deletes the $PRZYPISY$
                                // placeholder text while keeping the paragraph for the first
                                // footnote.
                                cell.FirstParagraph.RemoveAllChildren();
                                populateFootNotes();
                            }
                            // Moving back to the document end puts later output below the table
                            // rather than inside its cell.
                            Builder.MoveToDocumentEnd();
                        }
                        
                        SetTextColumns();
                    }
                }
            }

            return this;
        }
        
        private void populateFootNotes()
        {
            bool first = true;
            foreach (var element in Element.Elements())
            {
                // The first footnote reuses the cleared cell paragraph; each later one starts a
                // new paragraph in the same cell.
                Paragraph paragraph = first ? Builder.CurrentParagraph : Builder.InsertParagraph();
                SetElementFormatting();
                FootNoteElementFormatting footNoteFormat = Format as FootNoteElementFormatting;
                // The number comes from the nr attribute, defaulting to "1". For example, nr="2"
                // gives the superscript marker "2)" followed by a non-breaking space.
                Run run = new Run(Builder.Document, element.Attribute("nr").Value("1") + ")\u00A0");
                run.Font.Superscript = true;
                run.Font.Name = footNoteFormat.FontFamily;
                run.Font.Size = footNoteFormat.FontSize;
                run.Font.Bold = footNoteFormat.IsBold;
                run.Font.AllCaps = footNoteFormat.IsCaps;
                paragraph.Runs.Add(run);

                // The builder font is set as well, so the text written by ExecuteNodes matches the
                // marker's font, size, bold and caps.
                Builder.Font.Name = footNoteFormat.FontFamily;
                Builder.Font.Size = footNoteFormat.FontSize;
                Builder.Font.Bold = footNoteFormat.IsBold;
                Builder.Font.AllCaps = footNoteFormat.IsCaps;

                ExecuteNodes(element);

                first = false;
            }
        }

        public override void SetElementFormatting()
        {
            // Both this block and the amendment footnote block read their format from the
            // TrescPrzypisow options. A null value is replaced by FootNoteElementFormatting.Empty.
            Format = Builder.Options.TrescPrzypisow;
            if(Format.IsNull())
            {
                Format = FootNoteElementFormatting.Empty;
            }

            ApplyElementFormatting();
        }
    }
}
