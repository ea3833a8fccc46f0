/*
 * Writes a report section listing the people who proposed changes to a document: a bold,
 * underlined heading, then a six-column table with two merged header rows and one row per entry in
 * UnitTrackingChanges.UsersChanges. Render stores the Aspose.Words DocumentBuilder and the
 * configuration in properties that render, createTableHeader and createTableRows share, so Render
 * must run first. Each data row shows the author, the start and end of their work, the stored
 * change total, and accepted and rejected counts recounted from every tracked change. The
 * builder's font and paragraph formatting carry over between writes, so each cell resets them
 * before writing.
 */
#region

using System;
using System.Drawing;
using System.Linq;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Aspose.Words;
using Aspose.Words.Tables;

#endregion

namespace VELVENEX.Export.Reports
{
    // ReSharper disable once ClassNeverInstantiated.Global
    // ReSharper disable once UnusedType.Global
    internal class UsersChangesListReportPartBuilder : IReportPartBuilder
    {
        /// <summary>
        /// Set only by Render and null until then; the private helpers rely on Render having stored
        /// them.
        /// </summary>
        public DocumentBuilder Builder { get; private set; }
        public IZipxConfiguration ZipxConf { get; private set; }

        /// <summary>
        /// Both arguments are stored before building, because render and its helpers read them
        /// through the properties rather than through parameters. Each call replaces the previous
        /// builder and configuration.
        /// </summary>
        public void Render(DocumentBuilder builder, IZipxConfiguration zipxConf)
        {
            Builder = builder;
            ZipxConf = zipxConf;

            render();
        }

        private void render()
        {
            // Normal style, zero indent, bold and single underline apply to the heading line and
            // the blank line after it. createTableHeader clears the font before the first cell, so
            // this formatting does not reach the table.
            Builder.ParagraphFormat.StyleIdentifier = StyleIdentifier.Normal;
            Builder.ParagraphFormat.LeftIndent = 0.0;
            Builder.Bold = true;
            Builder.Underline = Underline.Single;
            Builder.Writeln("Osoby biorące udział w procesie procedowania dokumentu: ");
            Builder.Writeln();

            // Borders are set on this table once its rows exist, so they apply to every cell,
            // in both header rows and all data rows.
            var table = Builder.StartTable();

            // The header must come first: its two rows set up the six columns that every data row
            // repeats (author, from, to, total, accepted, rejected).
            createTableHeader();
            createTableRows();

            table.SetBorders(LineStyle.Thick, 1.0, Color.Gray);
            Builder.EndTable();
            // Clears the formatting of the paragraph the builder now sits in, the one after the
            // table, so alignment set inside the cells does not stay on it.
            Builder.Writeln();
            Builder.CurrentParagraph.ParagraphFormat.ClearFormatting();
        }

        private void createTableRows()
        {
            // One row per entry. An empty UsersChanges leaves a table with only the two header
            // rows.
            foreach (var auth in ZipxConf.UnitTrackingChanges.UsersChanges)
            {
                // The author cell shows the name in bold and in the author's change colour, then
                // the function and organisational unit in italic. The colour is not reset between
                // these lines, so all three show it. The last line uses Write rather than Writeln,
                // so the cell ends without an empty paragraph.
                var cellAut = Builder.InsertCell();
                cellAut.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
                cellAut.CellFormat.VerticalMerge = CellMerge.None;
                cellAut.CellFormat.HorizontalMerge = CellMerge.None;
                cellAut.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(255, 255, 255);
                Builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                // Clears the bold left by the header row, or any formatting left by the previous
                // cell, before the author's own styling is applied.
                Builder.Font.ClearFormatting();
                Builder.Font.Bold = true;
                Builder.Font.Color = auth.ChangeColor;
                Builder.Writeln(auth.AuthorName);
                Builder.Font.Bold = false;
                Builder.Font.Italic = true;
                Builder.Writeln(auth.AuthorFunction);
                Builder.Write(auth.AuthorOrganizationalUnit);

                // The start and end cells follow the same pattern: the date on one line and the
                // time in parentheses below it, centred in the default font. ToShortTimeString
                // follows the current culture.
                var cellFrom = Builder.InsertCell();
                cellFrom.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
                cellFrom.CellFormat.VerticalMerge = CellMerge.None;
                cellFrom.CellFormat.HorizontalMerge = CellMerge.None;
                Builder.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                // Without this reset, the author's colour and italic would carry into the date
                // text.
                Builder.Font.ClearFormatting();
                Builder.Writeln(auth.StartDate.ToShortDateStringPL());
                Builder.Write("("+auth.StartDate.ToShortTimeString()+")");

                var cellTo = Builder.InsertCell();
                cellTo.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
                cellTo.CellFormat.VerticalMerge = CellMerge.None;
                cellTo.CellFormat.HorizontalMerge = CellMerge.None;
                Builder.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                Builder.Font.ClearFormatting();
                Builder.Writeln(auth.EndDate.ToShortDateStringPL());
                Builder.Write("(" + auth.EndDate.ToShortTimeString() + ")");

                // The total is printed as stored in ChangesCount. Unlike the two columns that
                // follow, it is not recomputed from the tracked changes.
                var cellChanges = Builder.InsertCell();
                cellChanges.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
                cellChanges.CellFormat.VerticalMerge = CellMerge.None;
                cellChanges.CellFormat.HorizontalMerge = CellMerge.None;
                Builder.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                Builder.Font.ClearFormatting();
                Builder.Write(auth.ChangesCount.ToString());

                var cellAccept = Builder.InsertCell();
                cellAccept.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
                cellAccept.CellFormat.VerticalMerge = CellMerge.None;
                cellAccept.CellFormat.HorizontalMerge = CellMerge.None;
                Builder.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                Builder.Font.ClearFormatting();
                // Counts this author's accepted changes across every tracked unit. A change
                // matches when its AuthorKey equals the author's Key and either its TextColor
                // equals ChangeColorName, or it is both Deleted and Added and its UnderlineColor
                // equals ChangeColorName. For example, with Key 7 and colour name c: an Accepted
                // change by 7 with TextColor c counts; one with another TextColor that is Deleted,
                // Added and has UnderlineColor c also counts; one that is only Deleted with
                // UnderlineColor c does not.
                int changesAccept = 0;
                foreach (var item in ZipxConf.UnitTrackingChanges)
                {
                    changesAccept += item.Changes.Where(x => x.AuthorKey == auth.Key && ((x.TextColor == auth.ChangeColorName) || ((x.Deleted && x.Added) && x.UnderlineColor == auth.ChangeColorName)) && x.Status == UnitTrackingChangeStatus.Accepted).Count();
                }
                Builder.Write(changesAccept.ToString());

                var cellRejected = Builder.InsertCell();
                cellRejected.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
                cellRejected.CellFormat.VerticalMerge = CellMerge.None;
                cellRejected.CellFormat.HorizontalMerge = CellMerge.None;
                Builder.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                Builder.Font.ClearFormatting();
                // Uses the same filter as the accepted column but counts changes whose Status is
                // Resigned; the result appears under the rejected heading.
                int changesRejected = 0;
                foreach (var item in ZipxConf.UnitTrackingChanges)
                {
                    changesRejected += item.Changes.Where(x => x.AuthorKey == auth.Key && ((x.TextColor == auth.ChangeColorName) || ((x.Deleted && x.Added) && x.UnderlineColor == auth.ChangeColorName)) && x.Status == UnitTrackingChangeStatus.Resigned).Count();
                }
                Builder.Write(changesRejected.ToString());
                // Closes the row after six cells, matching the six columns of the header.
                Builder.EndRow();
            }
        }

        /// <summary>
        /// Builds the two header rows. In the first row, the participant cell and the total-changes
        /// cell start vertical merges, "Praca nad dokumentem" spans the from and to columns through
        /// a horizontal merge, and "z tego" spans the accepted and rejected columns. The second row
        /// continues both vertical merges and labels the four sub-columns, giving the same six
        /// columns as each data row.
        /// </summary>
        private void createTableHeader()
        {
            // Removes the heading's bold and underline so they do not reach the header text; bold
            // is then set again for each cell.
            Builder.Font.ClearFormatting();
            Builder.CurrentParagraph.ParagraphFormat.ClearFormatting();
            var cellHeaderAuth = Builder.InsertCell();
            cellHeaderAuth.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            cellHeaderAuth.CellFormat.VerticalMerge = CellMerge.First;
            cellHeaderAuth.CellFormat.HorizontalMerge = CellMerge.None;
            cellHeaderAuth.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(246, 249, 252);
            Builder.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            Builder.Bold = true;
            Builder.Write("Uczestnicy uzgodnień");

            var cellHeaderWork = Builder.InsertCell();
            cellHeaderWork.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            cellHeaderWork.CellFormat.VerticalMerge = CellMerge.None;
            cellHeaderWork.CellFormat.HorizontalMerge = CellMerge.First;
            Builder.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            Builder.Bold = true;
            Builder.Write("Praca nad dokumentem");

            // Merged into the previous cell, so it gets no text or alignment and forms the to
            // column under "Praca nad dokumentem".
            var cellHeaderWorkTo = Builder.InsertCell();
            cellHeaderWorkTo.CellFormat.VerticalMerge = CellMerge.None;
            cellHeaderWorkTo.CellFormat.HorizontalMerge = CellMerge.Previous;

            var cellHeaderChanges = Builder.InsertCell();
            cellHeaderChanges.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            cellHeaderChanges.CellFormat.VerticalMerge = CellMerge.First;
            cellHeaderChanges.CellFormat.HorizontalMerge = CellMerge.None;
            Builder.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            Builder.Bold = true;
            Builder.Write("Lista proponowanych zmian (ogółem)");

            var cellHeaderChangesAll = Builder.InsertCell();
            cellHeaderChangesAll.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            cellHeaderChangesAll.CellFormat.VerticalMerge = CellMerge.None;
            cellHeaderChangesAll.CellFormat.HorizontalMerge = CellMerge.First;
            Builder.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            Builder.Bold = true;
            Builder.Write("z tego");

            // Merged into "z tego", covering the rejected column in the first row.
            var cellHeaderAccepted = Builder.InsertCell();
            cellHeaderAccepted.CellFormat.HorizontalMerge = CellMerge.Previous;
            cellHeaderAccepted.CellFormat.VerticalMerge = CellMerge.None;
            Builder.EndRow();

            // First cell of the second row. VerticalMerge.Previous joins it to "Uczestnicy
            // uzgodnień" above, so it stays empty.
            var cellHeaderDateMerge = Builder.InsertCell();
            cellHeaderDateMerge.CellFormat.VerticalMerge = CellMerge.Previous;
            cellHeaderDateMerge.CellFormat.HorizontalMerge = CellMerge.None;

            var cellHeaderDateFrom = Builder.InsertCell();
            cellHeaderDateFrom.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            cellHeaderDateFrom.CellFormat.VerticalMerge = CellMerge.None;
            cellHeaderDateFrom.CellFormat.HorizontalMerge = CellMerge.None;
            Builder.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            Builder.Bold = true;
            Builder.Write("od");

            var cellHeaderDateTo = Builder.InsertCell();
            cellHeaderDateTo.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            cellHeaderDateTo.CellFormat.VerticalMerge = CellMerge.None;
            cellHeaderDateTo.CellFormat.HorizontalMerge = CellMerge.None;
            Builder.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            Builder.Bold = true;
            Builder.Write("do");

            // Continues the vertical merge started by the total-changes heading in the row above,
            // so it also stays empty.
            var cellHeaderChangProposal = Builder.InsertCell();
            cellHeaderChangProposal.CellFormat.VerticalMerge = CellMerge.Previous;
            cellHeaderChangProposal.CellFormat.HorizontalMerge = CellMerge.None;

            var cellHeaderChangesAccepted = Builder.InsertCell();
            cellHeaderChangesAccepted.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            cellHeaderChangesAccepted.CellFormat.VerticalMerge = CellMerge.None;
            cellHeaderChangesAccepted.CellFormat.HorizontalMerge = CellMerge.None;
            Builder.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            Builder.Bold = true;
            Builder.Write("zaakceptowano");

            var cellHeaderChangesRejected = Builder.InsertCell();
            cellHeaderChangesRejected.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            cellHeaderChangesRejected.CellFormat.VerticalMerge = CellMerge.None;
            cellHeaderChangesRejected.CellFormat.HorizontalMerge = CellMerge.None;
            Builder.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            Builder.Bold = true;
            Builder.Write("odrzucono");
            Builder.EndRow();
        }
    }
}
