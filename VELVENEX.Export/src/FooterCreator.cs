/*
 * Builds the footer, and optionally a journal header, for every section of a legal-act document
 * with Aspose.Words, and tidies footnote markers. CreateFooter(LegalActBuilder) walks the sections
 * and clears each section's headers and footers. It may then call CreateHeader, and it calls the
 * XML overload, which reads id, status and signature from the act XML. The private overload builds
 * the id/status text and writes one footer, or two mirrored ones, through WriteFooter. The
 * builder's cursor is shared state: each writer moves it into a header or footer and then returns
 * it to the document end. RepairFootnotes is static and works on its own.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common;
using VELVENEX.Export;
using Solmeren.Common.Enumerations;
using CommonShared.Extensions;
using System.Drawing;
using System.Windows;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Words;
using System.Windows.Controls;
using Aspose.Words.Drawing;
using Aspose.Words.Notes;
using Aspose.Words.Reporting;
using Aspose.Words.Tables;
using Solmeren.Common.LegalActXml.Enumerations;
using System.IO;

namespace VELVENEX.Export
{
    /// <summary>
    /// Stateless helper; every method works only through the builder and options passed in.
    /// </summary>
    internal sealed class FooterCreator
    {
        public FooterCreator()
        {

        }

        /// <summary>
        /// Tworzy stopkę na podstawie schemy
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="xml"></param>
        /// <param name="options"></param>
        public void CreateFooter(DocumentBuilder builder, XElement xml, Solmeren.Zipx.Package.Properties.Formatting.FooterOptions options)
        {
            // A hidden footer writes nothing, so a section cleared by the caller keeps no footer
            // at all.
            if (!options.Visible) return;
            // The root element must carry an id attribute; this read sits outside the try below,
            // so a missing id throws instead of falling back.
            var id = xml.Attribute("id").Value;
            string status;
            try
            {
                // The status comes from the status-aktu attribute of the metryka element. Its text
                // is matched against the enum's description attributes, and the matching value's
                // category becomes the footer status.
                if (xml.VELVENEX_GetElement("metryka").IsNotNull())
                {
                    var statusSource = xml.VELVENEX_GetElement("metryka").Attribute("status-aktu").Value;
                    status = ((LegalActStatus)typeof(LegalActStatus).GetEnumByDescriptionAttributeString(statusSource)).GetCategory();
                }
                else status = LegalActStatus.Empty.GetCategory();
            }
            catch
            {
                // Any failure (missing attribute, a description matching no enum value, a failed
                // cast) degrades to the category of LegalActStatus.Empty rather than aborting the
                // export.
                status = LegalActStatus.Empty.GetCategory();
            }
            // A signature anywhere in the XML replaces the status text with "Podpisany" in the
            // footer.
            var isSigned = xml.VELVENEX_HasElement2("Signature");
            this.CreateFooter(builder, options,  id, status, isSigned);
        }

        private void CreateFooter(DocumentBuilder builder, Solmeren.Zipx.Package.Properties.Formatting.FooterOptions options, string id, string status, bool isSigned)
        {

            var pageSetup = builder.CurrentSection.PageSetup;
            // Usable width is the page width minus both side margins; the footer cells are sized
            // as thirds of it.
            double tableWidth = pageSetup.PageWidth - (pageSetup.LeftMargin + pageSetup.RightMargin);

            // Margins wider than the page give a negative width, which is reported to the user
            // instead of building a table of negative size.
            if (tableWidth < 0)
            {
                throw new Exception(string.Format("Nie można utworzyć dokumentu ponieważ ustawiono zbyt duży margines.{0}Przejdź do ustwień dokumentu i zmień wielkość marginesu. Margines określamy w centymetrach", Environment.NewLine));
            }

            var textId = string.Empty;
            if (options.IdVisible) textId += "Id: " + id;
            if (options.StatusVisible)
            {
                // A non-breaking space keeps the separator and the status on one line.
                if (options.IdVisible) textId += ".\u00A0";
                if (isSigned) textId += "Podpisany";
                else textId += status.UppercaseFirst();
            }

            if (options.DifferentOddAndEvenPages)
            {
                // With this flag on, Word uses FooterPrimary for odd pages and FooterEven for even
                // pages, so both must be written.
                builder.CurrentSection.PageSetup.OddAndEvenPagesHeaderFooter = options.DifferentOddAndEvenPages;
                this.WriteFooter(builder, options, HeaderFooterType.FooterPrimary, textId);

                this.WriteFooter(builder, options, HeaderFooterType.FooterEven, textId);

            }
            else
            {
                this.WriteFooter(builder, options, HeaderFooterType.FooterPrimary, textId);

            }

            // Returns the cursor to the body so later builder writes do not land inside the
            // footer.
            builder.MoveToDocumentEnd();
        }

        /// <summary>
        /// Writes a one-row, two-cell table with a top border. On FooterPrimary the text takes the
        /// left two thirds and the page number the right third; FooterEven mirrors this. Example: a
        /// 450 pt usable width gives cells of 300 pt and 150 pt.
        /// </summary>
        private void WriteFooter(DocumentBuilder builder, Solmeren.Zipx.Package.Properties.Formatting.FooterOptions options, HeaderFooterType type, string idAndStatusText)
        {
            var pageSetup = builder.CurrentSection.PageSetup;
            double tableWidth = pageSetup.PageWidth - (pageSetup.LeftMargin + pageSetup.RightMargin);

            builder.MoveToHeaderFooter(type);
            // The font is set before the table so new runs inherit it; SetFooterFont enforces it
            // again at the end.
            builder.Font.Name = options.FontFamily;
            builder.Font.Bold = false;
            builder.Font.Size = options.FontSize.ToDouble();
            var table = builder.StartTable();

            builder.InsertCell();

            // Only the top border is drawn, giving a rule above the footer; the same settings are
            // set again for the second cell so both cells match.
            builder.CellFormat.Borders.Top.LineStyle = LineStyle.Single;
            builder.CellFormat.Borders.Left.LineStyle = LineStyle.None;
            builder.CellFormat.Borders.Right.LineStyle = LineStyle.None;
            builder.CellFormat.Borders.Bottom.LineStyle = LineStyle.None;

            builder.CellFormat.TopPadding = 5;
            builder.CurrentParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Left;

            // Only FooterPrimary and FooterEven reach this method; any other type would leave both
            // cells empty and with no width set.
            if (type.Equals(HeaderFooterType.FooterPrimary))
            {
                builder.CellFormat.Width = (tableWidth * 2) / 3;
                builder.Write(idAndStatusText);
            }
            else if (type.Equals(HeaderFooterType.FooterEven))
            {
                builder.CellFormat.Width = tableWidth / 3;
                WritePageNumber(builder, options);
            }


            builder.InsertCell();
            builder.CellFormat.Borders.Top.LineStyle = LineStyle.Single;
            builder.CellFormat.Borders.Left.LineStyle = LineStyle.None;
            builder.CellFormat.Borders.Right.LineStyle = LineStyle.None;
            builder.CellFormat.Borders.Bottom.LineStyle = LineStyle.None;
            builder.CellFormat.TopPadding = 5;
            // The second cell is right-aligned so its content sits at the right edge, next to the
            // margin.
            builder.CurrentParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Right;
            if (type.Equals(HeaderFooterType.FooterEven))
            {
                builder.CellFormat.Width = (tableWidth * 2) / 3;
                builder.Write(idAndStatusText);
            }
            else if (type.Equals(HeaderFooterType.FooterPrimary))
            {
                builder.CellFormat.Width = tableWidth / 3;
                WritePageNumber(builder, options);
            }
            builder.EndRow();
            builder.EndTable();
            // Reapplies the family and size to every run in the table, including the field runs
            // inserted for page numbers.
            SetFooterFont(table, options);
        }

        /// <summary>
        /// Writes nothing when page numbers are hidden, leaving the cell empty. Otherwise it writes
        /// an optional "Strona " prefix, a PAGE field, and optionally " z " with a NUMPAGES field,
        /// e.g. "Strona 3 z 10" once the fields are updated.
        /// </summary>
        private void WritePageNumber(DocumentBuilder builder, Solmeren.Zipx.Package.Properties.Formatting.FooterOptions options)
        {

            if (options.PageNumberVisible)
            {

                if (options.ShowPageTotalText) builder.Write("Strona ");
                // The field is inserted with an empty result; the page value appears when Word or
                // Aspose updates fields or lays out the document.
                builder.InsertField("PAGE", "");
                if (options.ShowPageTotal)
                {
                    builder.Write(" z ");
                    builder.InsertField("NUMPAGES", "");
                }
            }

        }

        /// <summary>
        /// Ustawia czcionkę dla cały t
        /// </summary>
        /// <param name="t"></param>
        private void SetFooterFont(Table t, Solmeren.Zipx.Package.Properties.Formatting.FooterOptions options)
        {
            foreach (Row r in t.Rows)
            {
                foreach (Cell c in r.Cells)
                {
                    // Cells merged into a previous cell are skipped. The footer tables built here
                    // have no merges, so every cell with paragraphs gets the font.
                    if ((c.CellFormat.HorizontalMerge != CellMerge.Previous)
                        && (c.CellFormat.VerticalMerge != CellMerge.Previous)
                        && (c.Paragraphs.Count > 0))
                    {
                        foreach (Paragraph p in c.Paragraphs)
                        {
                            foreach (Run run in p.Runs)
                            {

                                run.Font.Name = options.FontFamily;
                                run.Font.Size = options.FontSize.ToDouble();

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The foreach and sectionNumber advance together, because MoveToSection needs the index of
        /// the section being processed.
        /// </summary>
        public void CreateFooter(LegalActBuilder builder)
        {
            var sectionNumber = 0;
            var containsJustificationAndAttachments = builder.HasAttachmentsOrJustification;
            foreach (Section sect in builder.Document.Sections)
            {
                builder.MoveToSection(sectionNumber);
                // Clearing first keeps a repeated export from stacking old header and footer
                // content under the new one.
                sect.ClearHeadersFooters();
                // The journal header is written only outside legislator formatting mode, only when
                // the option is on, and only when redaction settings exist, since CreateHeader
                // reads those settings.
                if (!builder.IsLegislatorApplyFormatingMode && builder.Options.LegalActHeader.ShowJournalHeader && builder.RedactionSettings.IsNotNull())
                {
                    CreateHeader(builder, builder.Options.Footer, sect);
                }
                // Every section gets the same footer, built from the whole act XML; id and status
                // are read again for each section.
                CreateFooter(builder, builder.Xml, builder.Options.Footer);
                // Runs after CreateHeader, so for the first section a restart here overrides the
                // journal's starting number with 1.
                if (containsJustificationAndAttachments && builder.HasRestartPageNumberingField(sect))
                {
                    sect.PageSetup.RestartPageNumbering = true;
                    sect.PageSetup.PageStartingNumber = 1;
                }
                sectionNumber++;
            }

        }

        /// <summary>
        /// Writes a three-cell header row of equal thirds with only a bottom border: journal name,
        /// then the page number between en dashes, then the position. Fonts are reapplied at the
        /// end, as in SetFooterFont.
        /// </summary>
        public void CreateHeader(LegalActBuilder builder, Solmeren.Zipx.Package.Properties.Formatting.FooterOptions options, Section sect)
        {
            var pageSetup = builder.CurrentSection.PageSetup;
            double tableWidth = pageSetup.PageWidth - (pageSetup.LeftMargin + pageSetup.RightMargin);

            if (tableWidth < 0)
            {
                throw new Exception(String.Format("Nie można utworzyć dokumentu ponieważ ustawiono zbyt duży margines.{0}Przejdź do ustwień dokumentu i zmień wielkość marginesu. Margines określamy w centymetrach", Environment.NewLine));
            }

            builder.MoveToHeaderFooter( HeaderFooterType.HeaderPrimary);
            builder.Font.Name = options.FontFamily;
            builder.Font.Bold = false;
            builder.Font.Size = options.FontSize.ToDouble();
            // The primary identifier's description is the journal name printed in the left cell.
            Solmeren.Common.Enumerations.OfficialJournal id = builder.RedactionSettings.PrimaryIdentifier;
            string journalName = id.GetDescription();
            var table = builder.StartTable();
            var headerLeftCell = builder.InsertCell();

            builder.CellFormat.Borders.Top.LineStyle = LineStyle.None;
            builder.CellFormat.Borders.Left.LineStyle = LineStyle.None;
            builder.CellFormat.Borders.Right.LineStyle = LineStyle.None;
            builder.CellFormat.Borders.Bottom.LineStyle = LineStyle.Single;
            builder.CellFormat.Width = tableWidth / 3;
            builder.CellFormat.TopPadding = 5;

            // The alignment is set on the cell's first paragraph, where the following Write places
            // its text.
            headerLeftCell.FirstParagraph.ParagraphFormat.Alignment= ParagraphAlignment.Center;
            builder.Write(journalName);
            builder.CurrentParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Left;

            var headerCenterCell = builder.InsertCell();
            builder.CellFormat.Borders.Top.LineStyle = LineStyle.None;
            builder.CellFormat.Borders.Left.LineStyle = LineStyle.None;
            builder.CellFormat.Borders.Right.LineStyle = LineStyle.None;
            builder.CellFormat.Borders.Bottom.LineStyle = LineStyle.Single;
            builder.CellFormat.Width = tableWidth / 3;
            builder.CellFormat.TopPadding = 5;
            // Page numbering in the first section continues from the journal's last page number, stored
            // in the footer options and set on both the builder and the section.
            if (sect == builder.Document.FirstSection)
            {
                builder.Options.Footer.PageStartingNumber = builder.RedactionSettings.LastPageNumber;
                builder.PageSetup.RestartPageNumbering = true;
                builder.PageSetup.PageStartingNumber = builder.Options.Footer.PageStartingNumber;
                sect.PageSetup.PageStartingNumber = builder.Options.Footer.PageStartingNumber;
            }
            headerCenterCell.FirstParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            // Example: with a last page number of 12, the first page of the first section shows
            // "–12–".
            builder.Write("–");
            builder.InsertField("PAGE", "");
            builder.Write("–");
            var headerRightCell = builder.InsertCell();
            builder.CellFormat.Borders.Top.LineStyle = LineStyle.None;
            builder.CellFormat.Borders.Left.LineStyle = LineStyle.None;
            builder.CellFormat.Borders.Right.LineStyle = LineStyle.None;
            builder.CellFormat.Borders.Bottom.LineStyle = LineStyle.Single;
            builder.CellFormat.Width = tableWidth / 3;
            builder.CellFormat.TopPadding = 5;
            // Example: a position of 45 gives "Poz. 45".
            string positionText = "Poz. " + builder.RedactionSettings.Position;
            headerRightCell.FirstParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Right;
            builder.Write(positionText);
            builder.EndRow();
            builder.EndTable();

            foreach (Row r in table.Rows)
            {
                foreach (Cell c in r.Cells)
                {
                    if ((c.CellFormat.HorizontalMerge != CellMerge.Previous)
                        && (c.CellFormat.VerticalMerge != CellMerge.Previous)
                        && (c.Paragraphs.Count > 0))
                    {
                        foreach (Paragraph p in c.Paragraphs)
                        {
                            foreach (Run run in p.Runs)
                            {

                                run.Font.Name = options.FontFamily;
                                run.Font.Size = options.FontSize.ToDouble();

                            }
                        }
                    }
                }
            }

            // Returns the cursor to the body, as CreateFooter does, so later writes are not placed
            // in the header.
            builder.MoveToDocumentEnd();
        }
        /// <summary>
        /// Runs only when the builder supports footnotes. For every footnote whose reference mark
        /// is empty or lacks ")", it puts a superscript ")" plus a non-breaking space at the start
        /// of the first paragraph. It then trims whitespace-only content from the footnote's
        /// paragraphs.
        /// </summary>
        public static void RepairFootnotes(LegalActBuilder builder, ExportSaveFormat format)
        {
            if (builder.FootnoteSupported)
            {
                NodeCollection c = builder.Document.GetChildNodes(NodeType.Footnote, isDeep: true);
                if (c.IsNotNull() && c.Count > 0)
                {

                    foreach (Footnote f in c)
                    {
                        if (!f.ReferenceMark.IsNotNullOrEmpty() || !f.ReferenceMark.Contains(")"))
                        {
                            if (f.FirstParagraph.IsNotNull())
                            {
                                Paragraph paragraph = f.FirstParagraph;
                                if (paragraph.Runs.Count > 0)
                                {
                                    string s = ")";
                                    // If the first run's text is matched by ContainsInTable
                                    // against a space, a non-breaking space or an empty string,
                                    // that run is reused. Otherwise a new run is inserted before
                                    // it, so existing text is kept.
                                    if (paragraph.Runs[0].Text.ContainsInTable(true, " ", '\u00A0'.ToString(), string.Empty))
                                    {
                                        paragraph.Runs[0].Text = s + "\u00A0";
                                    }
                                    else
                                    {
                                        paragraph.Runs.Insert(0, new Aspose.Words.Run(builder.Document, s + "\u00A0"));
                                    }
                                    // Index 0 now always holds the ")" run, whichever branch ran,
                                    // so only that run becomes superscript.
                                    paragraph.Runs[0].Font.Superscript = true;
                                }
                            }
                            try
                            {

                                for (int i = 0; i < f.Paragraphs.Count; i++)
                                {
                                    try
                                    {
                                        Paragraph paragraph = f.Paragraphs[i];
                                        // A paragraph made of one whitespace-only run is removed
                                        // entirely. Otherwise only a trailing whitespace-only run
                                        // is dropped.
                                        if (paragraph.Runs.Count == 1)
                                        {
                                            if (paragraph.Runs[0].Text.Trim() == string.Empty)
                                            {
                                                f.RemoveChild(paragraph);
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                // A paragraph with no runs reaches this branch;
                                                // indexing Runs[-1] throws, and the catch leaves
                                                // that paragraph unchanged.
                                                if (paragraph.Runs[paragraph.Runs.Count - 1].Text.Trim() == string.Empty)
                                                {
                                                    paragraph.RemoveChild(paragraph.Runs[paragraph.Runs.Count - 1]);
                                                }
                                            }
                                            catch
                                            {

                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }
                    }
                }
            }
        }
    }
}
