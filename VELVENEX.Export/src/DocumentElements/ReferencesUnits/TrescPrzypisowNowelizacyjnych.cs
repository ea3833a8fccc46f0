/*
 * Writes the amendment footnote bodies into a separator table appended at the end of the document,
 * much like the ordinary footnote block. Unlike that block, it checks neither footnote support nor
 * legislator mode. Each child element becomes one paragraph built from four runs: a superscript
 * number in parentheses, the bold status category, the element's text and the bold provision
 * reference. Every run takes its font from the TrescPrzypisow footnote format, which is re-applied
 * for each entry.
 */
using System.Xml.Linq;
using Aspose.Words;
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using Aspose.Words.Tables;
using VELVENEX.Export.DocumentElements.AmendmentsUnits;
using System;

namespace VELVENEX.Export.DocumentElements.ReferencesUnits
{
    [ElementName("tresc-przypisow-nowelizacyjnych", TextAlignment.Default)]
    public sealed class TrescPrzypisowNowelizacyjnych : BlockElement
    {
        public TrescPrzypisowNowelizacyjnych(XElement element, LegalActBuilder builder)
            : base("tresc-przypisow-nowelizacyjnych", element, builder)
        {
        }
        
        public override DocumentElement Execute()
        {
            if (Element.IsNotNull())
            {
                // Without child elements nothing is written, not even the separator table.
                if (Element.HasElements)
                {
                    Builder.MoveToDocumentEnd();
                    SetOneColumn(true);

                    // Unlike the ordinary footnote table, this HTML has no font placeholders; the
                    // font is set on each run below.
                    string html = "<table style='font-weight: normal; border-collapse: collapse;'\r\n" +
                                  "cellpadding='0' cellspacing='0' width='100%'>\r\n" +
                                  "<tr>\r\n" +
                                  " <td style='border-top: solid 1px black; border-bottom: none; border-left: none; border-right: none; border-collapse: collapse; width: 34%;'></td>\r\n" +
                                  " <td style='border: none; width: 66%;'></td>\r\n" +
                                  "</tr>\r\n" +
                                  "<tr>\r\n" +
                                  " <td colspan='2' style='border: none; width: 100%;'>$PRZYPISY$</td>\r\n" +
                                  "</tr>\r\n" +
                                  "</table>";
                    html = html.Replace("'", "\"");
                    Builder.InsertHtml(html);

                    // The cursor sits at the document end when the HTML is inserted, so the last
                    // table in the current story is the one just added.
                    Table table = Builder.CurrentStory.Tables[Builder.CurrentStory.Tables.Count - 1];
                    if (table.IsNotNull())
                    {
                        Cell cell = FindCellByValue("$PRZYPISY$", table);
                        if (cell != null)
                        {
                            Builder.MoveTo(cell.FirstParagraph);
                            // Clearing the cell's first paragraph removes the $PRZYPISY$ text so
                            // the first footnote can be written into it.
                            cell.FirstParagraph.RemoveAllChildren();
                            populateFootNotes();
                        }
                        Builder.MoveToDocumentEnd();
                    }
                    
                    SetTextColumns();
                }
            }

            return this;
        }
        
        private void populateFootNotes()
        {
            bool first = true;
            foreach (var element in Element.Elements())
            {
                // The first footnote goes into the cleared cell paragraph; later ones go into new
                // paragraphs.
                Paragraph paragraph = first ? Builder.CurrentParagraph : Builder.InsertParagraph();
                SetElementFormatting();
                FootNoteElementFormatting footNoteFormat = Format as FootNoteElementFormatting;

                // Example: nr="4" gives "(4)" plus a non-breaking space, and a missing nr yields
                // "(1)".
                Run run = new Run(Builder.Document, "(" + element.Attribute("nr").Value("1") + ")\u00A0");
                run.Font.Superscript = true;
                run.Font.Name = footNoteFormat.FontFamily;
                run.Font.Size = footNoteFormat.FontSize;
                paragraph.Runs.Add(run);

                Run run2 = new Run(Builder.Document, getStatusName(GetAmendmentStatus(element)));
                run2.Font.Name = footNoteFormat.FontFamily;
                run2.Font.Size = footNoteFormat.FontSize;
                run2.Font.Bold = true;
                paragraph.Runs.Add(run2);

                // The whole text value of the element is written as one plain run, so child markup
                // is not rendered separately.
                Run run3 = new Run(Builder.Document, element.Value());
                run3.Font.Name = footNoteFormat.FontFamily;
                run3.Font.Size = footNoteFormat.FontSize;
                paragraph.Runs.Add(run3);

                // The przepis attribute is framed by non-breaking spaces around the dash. For
                // example, przepis "art. 5" gives " - art. 5 " with no line break possible around
                // the dash.
                Run run4 = new Run(Builder.Document, "\u00A0-\u00A0" + element.Attribute("przepis").Value() + "\u00A0");
                run4.Font.Name = footNoteFormat.FontFamily;
                run4.Font.Size = footNoteFormat.FontSize;
                run4.Font.Bold = true;
                paragraph.Runs.Add(run4);

                first = false;
            }
        }

        /// <summary>
        /// Combines the category text of the amendment status with a colon and a non-breaking
        /// space, forming the bold label placed before the footnote text.
        /// </summary>
        private string getStatusName(AmendmentStatus status)
        {
            return status.GetCategory() + ":\u00A0";
        }

        public override void SetElementFormatting()
        {
            Format = Builder.Options.TrescPrzypisow;
            if (Format.IsNull())
            {
                Format = FootNoteElementFormatting.Empty;
            }

            ApplyElementFormatting();
        }
    }
}
