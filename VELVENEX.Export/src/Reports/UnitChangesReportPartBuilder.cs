/*
 * Writes a "history by redactional unit" section into an Aspose.Words document through a
 * DocumentBuilder, with one table for each version returned by GetReportData. Render stores the
 * builder, configuration and unit filter in properties, and then render writes a heading and each
 * version's table. Inside each table, every tab gets a title row, and PopulateUnits writes each
 * unit's rows before calling itself for the unit's children. Every row is three cells wide: wide
 * values are widened with horizontally merged cells, and the edit-history block uses a vertically
 * merged caption column. PopulateUnits records unit-number cells and nodes in UnitTextCells, and
 * render uses them once a table is closed to add a note, remove nodes and clear the list.
 */
using Solmeren.Common.Extensions;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Aspose.Words;
using Aspose.Words.Loading;
using Aspose.Words.Tables;
using CommonShared.Extensions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

namespace VELVENEX.Export.Reports
{
    /// <summary>
    /// State set by Render stays on the instance after the call, and a later Render call overwrites
    /// it; UnitTextCells is the only state that render empties as it goes, once per table.
    /// </summary>
    internal class UnitChangesReportPartBuilder : IReportPartBuilder
    {
        /// <summary>
        /// Links a unit-number cell written by PopulateUnits to two kinds of post-table work that
        /// render performs: appending a note to the cell, and removing inserted content that was
        /// replaced by a deletion marker.
        /// </summary>
        private class UnitInCellInfo
        {
            public Cell Cell { get; set; }

            /// <summary>
            /// Set by PopulateUnits when a Zalacznik unit's final text contains Aspose's cell-end
            /// character "\a", meaning the inserted text holds a table; render then appends "
            /// (występuje w komórce tabeli)" to the cell.
            /// </summary>
            public bool UnitInCell { get; set; }

            /// <summary>
            /// Holds the nodes returned by InsertDocument for units whose final text turned out
            /// empty, so that render can detach them after EndTable; an entry can be null when
            /// InsertDocument threw.
            /// </summary>
            public List<Node> Nodes { get; }

            /// <summary>
            /// The list is created up front so that render can read Nodes.Count without a null
            /// check.
            /// </summary>
            public UnitInCellInfo() => Nodes = new List<Node>();
        }

        /// <summary>
        /// Null until PopulateUnits writes its first unit header; after that it has one entry per
        /// header row of the table now being built, in document order, so LastOrDefault is always
        /// the most recent header.
        /// </summary>
        private List<UnitInCellInfo> UnitTextCells;

        /// <summary>
        /// Set only by Render; render and every helper write through this builder, so its cursor
        /// position and current formatting carry over from one row to the next.
        /// </summary>
        public DocumentBuilder Builder { get; private set; }

        /// <summary>
        /// Supplies the report data, the attachment relations for tab titles, and the UsersChanges
        /// list that maps author keys to names and colours.
        /// </summary>
        public IZipxConfiguration ZipxConf { get; private set; }

        public string AttachmentId { get; private set; }

        /// <summary>
        /// ReportForUnit, ReportForUnitNumber and AttachmentId are only passed on to GetReportData
        /// to choose the data; the two-argument Render sets all three to null.
        /// </summary>
        public Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit? ReportForUnit { get; private set; }

        public string ReportForUnitNumber { get; private set; }

        /// <summary>
        /// Renders with no unit, unit-number or attachment filter, by passing null for all three to
        /// the full overload.
        /// </summary>
        public void Render(DocumentBuilder builder, IZipxConfiguration zipxConf) => Render(builder, zipxConf, null, null, null);

        /// <summary>
        /// The arguments are stored before render runs because render and PopulateUnits read them
        /// only from the properties, not from parameters.
        /// </summary>
        public void Render(DocumentBuilder builder, IZipxConfiguration zipxConf, Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit? unit, string unitNumber, string attachmentId)
        {
            Builder = builder;
            ZipxConf = zipxConf;
            ReportForUnitNumber = unitNumber;
            ReportForUnit = unit;
            AttachmentId = attachmentId;
            render();
        }

        /// <summary>
        /// Writes the heading once, then builds one table per version in three parts: a red title
        /// row, an optional acceptance block, and the tabs with their units. Each table is then
        /// post-processed.
        /// </summary>
        private void render()
        {
            #region Nagłówek
            // Formatting is cleared on both sides of the bold, underlined heading so that its
            // style does not carry into the first table's cells.
            Builder.Font.ClearFormatting();
            Builder.ParagraphFormat.ClearFormatting();
            Builder.ParagraphFormat.StyleIdentifier = StyleIdentifier.Normal;
            Builder.Bold = true;
            Builder.Underline = Underline.Single;
            Builder.ParagraphFormat.LeftIndent = 0;
            Builder.Writeln("Historia procedowania wg jednostek redakcyjnych:");
            Builder.Writeln();
            Builder.Font.ClearFormatting();
            Builder.CurrentParagraph.ParagraphFormat.ClearFormatting();
            #endregion

            // When this is null or empty, the section consists of the heading and one blank
            // paragraph only.
            var report = ZipxConf.UnitTrackingChanges.GetReportData(ReportForUnit, ReportForUnitNumber, AttachmentId);

            if (report.IsNotNull() && report.Count > 0)
            {
                foreach (UnitTrackingChangeVersion version in report)
                {

                    // A new table is started for each version and is fully ended and
                    // post-processed before the next version begins.
                    Table table = Builder.StartTable();

                    #region Tabela
                    var cell = Builder.InsertCell();
                    // Table-wide borders need a row in the table, so they are set after its first cell.
                    table.SetBorders(LineStyle.Single, 0.5, Color.Black);
                    cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
                    // The version name sits in a first cell merged with the two empty cells added
                    // below, so the title row spans all three columns.
                    cell.CellFormat.HorizontalMerge = CellMerge.First;
                    cell.CellFormat.Shading.BackgroundPatternColor = Color.Red;

                    var borders = cell.CellFormat.Borders;
                    borders.LineWidth = 0.5;
                    borders.Top.LineStyle = LineStyle.Single;
                    borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                    borders.Right.LineStyle = LineStyle.None;

                    Builder.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                    Builder.ParagraphFormat.SpaceBefore = 6;
                    Builder.ParagraphFormat.SpaceAfter = 6;
                    Builder.Font.ClearFormatting();
                    Builder.Bold = true;
                    Builder.Font.Color = Color.White;

                    Builder.Write(version.VersionName);

                    InsertHorizontalMergeEmptyCell();
                    InsertHorizontalMergeEmptyCell();

                    Builder.EndRow();
                    #endregion

                    #region Prośby o odpowiedź
                    // The acceptance block is written only when the list has entries: one caption
                    // row, then one row per acceptance.
                    if (version.DocumentAcceptances.IsNotNull() && version.DocumentAcceptances.Count > 0)
                    {
                        cell = Builder.InsertCell();
                        cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
                        cell.CellFormat.HorizontalMerge = CellMerge.First;
                        cell.CellFormat.Shading.BackgroundPatternColor = Color.LightYellow;

                        borders = cell.CellFormat.Borders;
                        borders.LineWidth = 0.5;
                        borders.Top.LineStyle = LineStyle.Single;
                        borders.Bottom.LineStyle = LineStyle.None;
                        borders.Right.LineStyle = LineStyle.None;

                        Builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                        Builder.ParagraphFormat.SpaceBefore = 6;
                        Builder.ParagraphFormat.SpaceAfter = 6;
                        Builder.Font.ClearFormatting();
                        Builder.Bold = true;
                        Builder.Font.Color = Color.Black;

                        Builder.Write("Ścieżka akceptacji dokumentu:");

                        InsertHorizontalMergeEmptyCell();
                        InsertHorizontalMergeEmptyCell();

                        Builder.EndRow();

                        foreach (DocumentAcceptance docAcceptance in version.DocumentAcceptances)
                        {
                            cell = Builder.InsertCell();
                            cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
                            cell.CellFormat.HorizontalMerge = CellMerge.First;
                            cell.CellFormat.Shading.BackgroundPatternColor = Color.LightYellow;

                            borders = cell.CellFormat.Borders;
                            borders.LineWidth = 0.5;
                            borders.Top.LineStyle = LineStyle.None;
                            borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                            borders.Right.LineStyle = LineStyle.None;

                            Builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                            Builder.ParagraphFormat.SpaceBefore = 6;
                            Builder.ParagraphFormat.SpaceAfter = 6;
                            Builder.Font.ClearFormatting();
                            Builder.Font.Color = Color.Black;

                            // The acceptance's ToString result is inserted as HTML, so any markup
                            // in it becomes formatting in the cell instead of literal text.
                            Builder.InsertHtml(docAcceptance.ToString());

                            InsertHorizontalMergeEmptyCell();
                            InsertHorizontalMergeEmptyCell();

                            Builder.EndRow();
                        }
                    }
                    #endregion

                    #region Wiersze
                    // Enumerating a version yields its tabs; each tab writes a title row and then
                    // its top-level units.
                    foreach (UnitTrackingChangeTabInfo tab in version)
                    {
                        // A tab is matched to an internal relation by Id only when it has an
                        // AttachmentId. If the id is empty or nothing matches, pro is null and the
                        // title row reads "Dokument główny:".
                        var pro = tab.AttachmentId.IsNotNullOrEmpty() ? ZipxConf.InternalRelations.Where(x => x.Id.Equals(tab.AttachmentId)).FirstOrDefault() : null;

                        cell = Builder.InsertCell();
                        cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
                        cell.CellFormat.HorizontalMerge = CellMerge.First;
                        cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(251, 228, 213);

                        borders = cell.CellFormat.Borders;
                        borders.LineWidth = 0.5;
                        borders.Top.LineStyle = LineStyle.Single;
                        borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                        borders.Right.LineStyle = LineStyle.None;

                        Builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                        Builder.ParagraphFormat.SpaceBefore = 6;
                        Builder.ParagraphFormat.SpaceAfter = 6;
                        Builder.Font.ClearFormatting();
                        Builder.Bold = true;

                        Builder.Write(pro.IsNotNull() ? pro.ToString() : "Dokument główny:");

                        InsertHorizontalMergeEmptyCell();
                        InsertHorizontalMergeEmptyCell();

                        Builder.EndRow();

                        // Each top-level unit goes to PopulateUnits, which also writes all of its
                        // nested units depth-first.
                        foreach (UnitTrackingChangeUnitInfo unit in tab)
                        {
                            PopulateUnits(unit);
                        }
                    }
                    #endregion
                    // Post-processing runs after the table is closed, so every unit-number cell
                    // recorded for this table is already filled.
                    Table endTable =  Builder.EndTable();

                    UnitTextCells?.ForEach((UnitInCellInfo info) =>
                    {
                        if (info.UnitInCell)
                        {
                            // Takes the last Run in the cell's last paragraph; when the paragraph
                            // has no Run, no note is appended for that cell.
                            Node lastCell =  info.Cell.LastParagraph.ChildNodes.Cast<Node>().Where(x => x.NodeType == NodeType.Run).LastOrDefault(); ;
                            
                            if(lastCell.IsNotNull())
                            {
                                if(lastCell is Run run)
                                {
                                    // The note is appended to the existing run's text, so it takes
                                    // on that run's formatting; for example, a cell holding a unit
                                    // number gets " (występuje w komórce tabeli)" right after the
                                    // number.
                                    run.Text += " (występuje w komórce tabeli)";
                                }
                            }
                        }      
                    });

                    // This pass runs after the note pass. A node is detached only while it still
                    // has a parent, so null entries and nodes that are already detached are
                    // skipped.
                    UnitTextCells?.ForEach((UnitInCellInfo info) =>
                    {
                        if (info.Nodes.Count > 0)
                        {
                            info.Nodes.ForEach((Node n) =>
                            {
                                if (n.IsNotNull())
                                {
                                    if (n.ParentNode.IsNotNull())
                                    {
                                        n.Remove();
                                    }
                                }
                            });

                        }
                    });

                    // Without this, the next version's passes would visit the cells of earlier
                    // tables again and append the note twice.
                    UnitTextCells?.Clear();

                    // Puts the cursor at the end of the document so the next version's table, or
                    // whatever follows this section, starts there.
                    Builder.MoveToDocumentEnd();
                }
            }
        }

        /// <summary>
        /// Writes a unit's rows in a fixed order: header (only when Count is 0), the first change's
        /// before-text, the distinct users, the edit or review history, and the last change's
        /// after-text. It then recurses into the child units that the unit enumerates.
        /// </summary>
        private void PopulateUnits(UnitTrackingChangeUnitInfo unit)
        {
            #region Dodawanie nagłówka jednostki
            // Null when the unit has no changes; in that case the before-text row is skipped.
            var firstChange = unit.Changes.FirstOrDefault();

            // A unit with a nonzero Count gets no header row and no UnitTextCells entry, so later
            // lookups through LastOrDefault refer to the header of an earlier unit.
            if (unit.Count == 0)
            {
                Cell cell = Builder.InsertCell();
                // The label column is fixed at 20% of the width; the value cell starts a
                // horizontal merge, and one merged cell added after it spans the remaining two
                // columns.
                cell.CellFormat.PreferredWidth = PreferredWidth.FromPercent(20);
                cell.CellFormat.HorizontalMerge = CellMerge.None;
                cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(226, 239, 217);

                var borders = cell.CellFormat.Borders;
                borders.LineWidth = 0.5;
                borders.Top.LineStyle = LineStyle.Single;
                borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                borders.Right.LineStyle = LineStyle.None;

                Builder.ParagraphFormat.Alignment = ParagraphAlignment.Right;
                Builder.ParagraphFormat.SpaceBefore = 6;
                Builder.ParagraphFormat.SpaceAfter = 6;
                Builder.Font.ClearFormatting();
                Builder.Bold = true;

                Builder.Write("Jednostka:");

                cell = Builder.InsertCell();
                cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
                cell.CellFormat.HorizontalMerge = CellMerge.First;
                cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(226, 239, 217);

                borders = cell.CellFormat.Borders;
                borders.LineWidth = 0.5;
                borders.Left.LineStyle = LineStyle.None;
                borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                borders.Right.LineStyle = LineStyle.Single;

                Builder.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
                Builder.ParagraphFormat.SpaceBefore = 6;
                Builder.ParagraphFormat.SpaceAfter = 6;
                Builder.Bold = true;

                Builder.Write(unit.GetFullNumber());
                // The list is created lazily on the first unit header and is cleared after each
                // table, so it holds only the current table's unit headers.
                if(UnitTextCells.IsNull())
                {
                    UnitTextCells = new List<UnitInCellInfo>();
                }
                // The value cell is recorded, not the label cell, so render's note and the
                // UnitInCell flag apply to the cell holding the unit number.
                UnitTextCells.Add(new UnitInCellInfo() { Cell = cell });

                InsertHorizontalMergeEmptyCell();

                Builder.EndRow();
            }
            #endregion

            #region Dodawanie wiersza "Brzmienie w trybie śledzenia zmian"
            // Only the first change's before-text is shown, as the unit's wording at the start of
            // its tracked history.
            if (firstChange.IsNotNull() && firstChange.BeforeRtfText.IsNotNullOrEmpty())
            {
                Cell cell = Builder.InsertCell();
                cell.CellFormat.PreferredWidth = PreferredWidth.FromPercent(20);
                cell.CellFormat.HorizontalMerge = CellMerge.None;
                cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(240, 240, 240);
                cell.CellFormat.VerticalAlignment = CellVerticalAlignment.Top;

                var borders = cell.CellFormat.Borders;
                borders.LineWidth = 0.5;
                borders.Top.LineStyle = LineStyle.Single;
                borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                borders.Right.LineStyle = LineStyle.None;

                Builder.ParagraphFormat.Alignment = ParagraphAlignment.Right;
                Builder.ParagraphFormat.SpaceBefore = 6;
                Builder.ParagraphFormat.SpaceAfter = 6;
                Builder.Bold = true;
                Builder.Write("Brzmienie w trybie śledzenia zmian: ");

                cell = Builder.InsertCell();
                cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
                cell.CellFormat.HorizontalMerge = CellMerge.First;
                cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(240, 240, 240);

                borders = cell.CellFormat.Borders;
                borders.LineWidth = 0.5;
                borders.Left.LineStyle = LineStyle.None;
                borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                borders.Right.LineStyle = LineStyle.Single;

                Builder.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
                Builder.ParagraphFormat.SpaceBefore = 6;
                Builder.ParagraphFormat.SpaceAfter = 6;
                Builder.Font.ClearFormatting();

                // Encoding.ASCII turns every non-ASCII character into '?', so the RTF must already
                // be ASCII with escapes. Unlike the history rows, there is no try/catch here, so a
                // load failure leaves render by exception.
                using (var stream = new MemoryStream(Encoding.ASCII.GetBytes(firstChange.BeforeRtfText)))
                {
                    var doc = new Document(stream, new LoadOptions() { LoadFormat = LoadFormat.Rtf });
                    // KeepSourceFormatting keeps the RTF's own fonts and colours instead of taking
                    // on the builder's current formatting.
                    Builder.InsertDocument(doc, ImportFormatMode.KeepSourceFormatting);
                }

                InsertHorizontalMergeEmptyCell();

                Builder.EndRow();
            }
            #endregion

            #region Dodawanie niepowatarzających się użytkowników
            // Users are gathered from every change and kept unique by Key together with
            // ChangeColorName. For example, (A, red), (A, red) and (A, blue) give two entries,
            // because the same key with another colour name counts as new.
            var users = new UsersTrackingChanges();

            foreach (UnitTrackingChange change in unit.Changes)
            {
                foreach (var user in change.Users)
                {
                    if (users.Where(x => x.Key == user.Key && x.ChangeColorName.Equals(user.ChangeColorName)).Count() == 0)
                    {
                        users.Add(user);
                    }
                }
            }
            #endregion

            #region Dodawanie wiersza "Wprowadzający propozycje zmian"
            if (users.Count > 0)
            {
                Cell cell = Builder.InsertCell();
                cell.CellFormat.PreferredWidth = PreferredWidth.FromPercent(20);
                cell.CellFormat.HorizontalMerge = CellMerge.None;
                cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(255, 245, 245);

                var borders = cell.CellFormat.Borders;
                borders.LineWidth = 0.5;
                borders.Top.LineStyle = LineStyle.DashLargeGap;
                borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                borders.Right.LineStyle = LineStyle.None;

                Builder.ParagraphFormat.Alignment = ParagraphAlignment.Right;
                Builder.ParagraphFormat.SpaceBefore = 6;
                Builder.ParagraphFormat.SpaceAfter = 6;
                Builder.Bold = true;

                Builder.Write("Wprowadzający propozycje zmian: ");

                cell = Builder.InsertCell();
                cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
                cell.CellFormat.HorizontalMerge = CellMerge.First;
                cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(255, 245, 245);

                borders = cell.CellFormat.Borders;
                borders.LineWidth = 0.5;
                borders.Left.LineStyle = LineStyle.None;
                borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                borders.Right.LineStyle = LineStyle.Single;

                Builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                Builder.ParagraphFormat.SpaceBefore = 6;
                Builder.ParagraphFormat.SpaceAfter = 6;
                Builder.Font.ClearFormatting();

                // first stays false until the first user is written; every later user is preceded
                // by a line break, so all users share one cell on separate lines.
                var first = false;

                foreach (var user in users)
                {
                    if (first)
                    {
                        Builder.InsertBreak(BreakType.LineBreak);
                    }
                    else
                    {
                        first = true;
                    }

                    // Each user's line is written in that user's change colour, which matches the
                    // colour used for their name in the review rows.
                    Builder.Font.Color = user.ChangeColor;
                    Builder.Write(user.StartDate.ToShortDateTimeStringPL() + " - " + user.ToString());
                }

                InsertHorizontalMergeEmptyCell();

                Builder.EndRow();
            }
            #endregion

            #region Dodawanie "Historia edycji" w przypadku jeżeli tekst nie ma żadnego istotnego rozpatrzenia
            // Null when the unit has no changes; in that case both the history block and the
            // after-text row are skipped.
            var last = unit.Changes.LastOrDefault();

            if (last.IsNotNull())
            {
                // Collects every item with a nonzero Status from all changes, plus every item of
                // the last change whatever its status. For example, C1 with items of status 0 and
                // 2, and last change C2 with an item of status 0, give [C1's status-2 item, C2's
                // item].
                var lastChanges = new UnitTrackingChangeItems();

                foreach (UnitTrackingChange change in unit.Changes)
                {
                    foreach (var chang in change.Changes)
                    {
                        if (chang.Status != 0)
                        {
                            lastChanges.Add(chang);
                        }
                        else if (change == last)
                        {
                            lastChanges.Add(chang);
                        }
                    }
                }

                // True when every collected item is Modified, and also when nothing was collected
                // (0 == 0); this picks the caption "Historia edycji: " instead of "Rozpatrzenie
                // propozycji: ".
                var informativeTextHistory = lastChanges.Where(x => x.Modified).Count() == lastChanges.Count;

                Cell cell = Builder.InsertCell();
                cell.CellFormat.PreferredWidth = PreferredWidth.FromPercent(20);
                cell.CellFormat.HorizontalMerge = CellMerge.None;
                // The caption cell starts a vertical merge; every later row of this block starts
                // with InsertVerticalMergeEmptyCell, so the caption spans the whole block.
                cell.CellFormat.VerticalMerge = CellMerge.First;
                cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(246, 249, 252);

                var borders = cell.CellFormat.Borders;
                borders.LineWidth = 0.5;
                borders.Top.LineStyle = LineStyle.DashLargeGap;
                borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                borders.Right.LineStyle = LineStyle.DashLargeGap;

                Builder.ParagraphFormat.Alignment = ParagraphAlignment.Right;
                Builder.ParagraphFormat.SpaceBefore = 6;
                Builder.ParagraphFormat.SpaceAfter = 6;
                Builder.Font.ClearFormatting();
                Builder.Bold = true;
                Builder.Write(informativeTextHistory ? "Historia edycji: " : "Rozpatrzenie propozycji: ");

                // first suppresses the merge cell for the first item, whose row already starts
                // with the caption cell. mergeHorizontalValue records whether any row after the
                // caption was ended.
                var first = false;
                var mergeHorizontalValue = false;

                foreach (var change in lastChanges)
                {
                    if (first)
                    {
                        InsertVerticalMergeEmptyCell();
                    }
                    else
                    {
                        first = true;
                    }

                    // A modified change gets its own "Rozpoczęto edycję" row, which is ended here.
                    // If a content row follows, the next row again needs a vertically merged first
                    // cell.
                    if (change.Modified)
                    {
                        cell = Builder.InsertCell();
                        cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
                        cell.CellFormat.HorizontalMerge = CellMerge.None;
                        cell.CellFormat.VerticalMerge = CellMerge.None;
                        cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(246, 249, 252);

                        borders = cell.CellFormat.Borders;
                        borders.LineWidth = 0.5;
                        borders.Left.LineStyle = LineStyle.DashLargeGap;
                        borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                        borders.Right.LineStyle = LineStyle.Single;

                        Builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                        Builder.ParagraphFormat.SpaceBefore = 6;
                        Builder.ParagraphFormat.SpaceAfter = 6;
                        Builder.Font.ClearFormatting();
                        Builder.Write("Rozpoczęto edycję: ");

                        cell = Builder.InsertCell();
                        cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
                        cell.CellFormat.HorizontalMerge = CellMerge.None;
                        cell.CellFormat.VerticalMerge = CellMerge.None;
                        cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(246, 249, 252);

                        borders = cell.CellFormat.Borders;
                        borders.LineWidth = 0.5;
                        borders.Left.LineStyle = LineStyle.DashLargeGap;
                        borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                        borders.Right.LineStyle = LineStyle.Single;

                        Builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                        Builder.ParagraphFormat.SpaceBefore = 6;
                        Builder.ParagraphFormat.SpaceAfter = 6;
                        Builder.Font.ClearFormatting();

                        // The editor is looked up by AuthorKey in UsersChanges; when no user
                        // matches, only the date is written.
                        var writer = ZipxConf.UnitTrackingChanges.UsersChanges.Where(x => x.Key.Equals(change.AuthorKey)).FirstOrDefault();

                        Builder.Write(change.Date.ToShortDateTimeStringPL() + (writer.IsNotNull() ? (" przez " + writer.ToString()) : string.Empty));
                        mergeHorizontalValue = true;

                        Builder.EndRow();
                        
                        if(change.Status != 0 || change.RtfText.IsNotNullOrEmpty())
                        {
                            InsertVerticalMergeEmptyCell();
                        }
                    }

                    // The content row is the merge or caption cell, the change text, and the
                    // review description. An item with Status 0 and empty RtfText gets no content
                    // row.
                    if (change.Status != 0 || !change.RtfText.IsNullOrEmpty())
                    {
                        cell = Builder.InsertCell();
                        cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
                        cell.CellFormat.HorizontalMerge = CellMerge.None;
                        cell.CellFormat.VerticalMerge = CellMerge.None;
                        cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(246, 249, 252);

                        borders = cell.CellFormat.Borders;
                        borders.LineWidth = 0.5;
                        borders.Left.LineStyle = LineStyle.DashLargeGap;
                        borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                        borders.Right.LineStyle = LineStyle.DashLargeGap;

                        Builder.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
                        Builder.ParagraphFormat.SpaceBefore = 6;
                        Builder.ParagraphFormat.SpaceAfter = 6;
                        Builder.Font.ClearFormatting();

                        if (change.RtfText.IsNotNullOrEmpty())
                        {
                            // When loading or inserting the RTF throws, the item's plain Text is
                            // written instead, so a bad RTF string does not stop the report.
                            try
                            {
                                using (var stream = new MemoryStream(Encoding.ASCII.GetBytes(change.RtfText)))
                                {
                                    var doc = new Document(stream, new LoadOptions() { LoadFormat = LoadFormat.Rtf });
                                    Builder.InsertDocument(doc, ImportFormatMode.KeepSourceFormatting);
                                }
                            }
                            catch(Exception)
                            {
                                Builder.Write(change.Text);
                            }
                        }

                        cell = Builder.InsertCell();
                        cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
                        cell.CellFormat.HorizontalMerge = CellMerge.None;
                        cell.CellFormat.VerticalMerge = CellMerge.None;
                        cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(246, 249, 252);

                        borders = cell.CellFormat.Borders;
                        borders.LineWidth = 0.5;
                        borders.Left.LineStyle = LineStyle.DashLargeGap;
                        borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                        borders.Right.LineStyle = LineStyle.Single;

                        Builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                        Builder.ParagraphFormat.SpaceBefore = 6;
                        Builder.ParagraphFormat.SpaceAfter = 6;
                        Builder.Font.ClearFormatting();

                        // Status 0 is shown as "brak rozpatrzenia". Any other status writes the
                        // proposer, then optional paragraphs for a removal request, the status
                        // decision, the acceptance type and the justification, in that order.
                        if (change.Status == 0)
                        {
                            Builder.Bold = true;
                            Builder.Write("brak rozpatrzenia");
                        }
                        else
                        {
                            // When no user matches AuthorKey, the name and function are left out,
                            // but the sentence about the proposal is still written.
                            var user = ZipxConf.UnitTrackingChanges.UsersChanges.Where(x => x.Key == change.AuthorKey).FirstOrDefault();
                            if (user.IsNotNull())
                            {
                                Builder.Font.Color = user.ChangeColor;
                                Builder.Bold = true;
                                Builder.Write(user.AuthorName + " ");
                                Builder.Bold = false;
                                Builder.Write("(" + user.AuthorFunction + ", " + user.AuthorOrganizationalUnit + ") ");
                            }
                            Builder.Font.Color = Color.Black;
                            // Added picks the "addition" sentence; otherwise the change is
                            // described as a proposed removal.
                            Builder.Write(change.Added ? "zaproponował dodanie treści." : "zaproponował usunięcie treści.");

                            if (change.RemoveChangeUser.IsNotNullOrEmpty())
                            {
                                var removeUser = ZipxConf.UnitTrackingChanges.UsersChanges.Where(x => x.Key == change.RemoveChangeUser).FirstOrDefault();
                                if (removeUser.IsNotNull())
                                {
                                    Builder.InsertBreak(BreakType.ParagraphBreak);
                                    Builder.Font.Color = removeUser.ChangeColor;
                                    Builder.Bold = true;
                                    Builder.Write(removeUser.AuthorName + " ");
                                    Builder.Bold = false;
                                    Builder.Write("(" + removeUser.AuthorFunction + ", " + removeUser.AuthorOrganizationalUnit + ") ");
                                    Builder.Font.Color = Color.Black;
                                    Builder.Write("proponuje usunąć poprawkę.");
                                }
                            }

                            // The decision paragraph is written only when StatusAuthor matches a
                            // known user, so a status with no known author shows no decision line.
                            var statusUser = ZipxConf.UnitTrackingChanges.UsersChanges.Where(x => x.Key == change.StatusAuthor).FirstOrDefault();

                            if (statusUser.IsNotNull())
                            {
                                Builder.InsertBreak(BreakType.ParagraphBreak);
                                Builder.Font.Color = statusUser.ChangeColor;
                                Builder.Bold = true;
                                Builder.Write(statusUser.AuthorName + " ");
                                Builder.Bold = false;
                                Builder.Write("(" + statusUser.AuthorFunction + ", " + statusUser.AuthorOrganizationalUnit + ") ");
                                Builder.Font.Color = Color.Black;

                                Builder.Bold = true;
                                // GetCategory supplies the decision word; when an item is both
                                // Added and Deleted, the decision is phrased as applying to a
                                // proposal to remove the amendment.
                                Builder.Write(change.Status.GetCategory());
                                Builder.Bold = false;
                                
                                if (change.Added && change.Deleted)
                                {
                                    Builder.Write(" propozycję usunięcia poprawki dnia ");
                                }
                                else
                                {
                                    Builder.Write(" poprawkę dnia ");
                                }

                                Builder.Write(change.StatusDate.ToShortDateTimeStringPL());
                            }

                            if (change.AcceptanceType.IsNotNullOrWhiteSpace())
                            {
                                Builder.InsertBreak(BreakType.ParagraphBreak);
                                Builder.Bold = true;
                                Builder.Write(change.AcceptanceType);
                                Builder.Bold = false;
                            }

                            if (change.StatusDescription.IsNotNullOrWhiteSpace())
                            {
                                Builder.InsertBreak(BreakType.ParagraphBreak);
                                // Italic stays on until the row ends, since no later write in this
                                // cell switches it off.
                                Builder.Italic = true;
                                Builder.Write("Uzasadnienie: " + change.StatusDescription);
                            }
                        }

                        // Marks that a row was ended after the caption, so the padding block below
                        // is skipped.
                        mergeHorizontalValue = true;

                        Builder.EndRow();
                    }
                }

                // No row was written after the caption, so the caption's row is closed with two empty cells.
                // This keeps it at three cells, matching the other rows of the merged region.
                if (!mergeHorizontalValue)
                {
                    InsertEmptyCell(false);
                    InsertEmptyCell(true);

                    Builder.EndRow();
                }
            }
            #endregion

            #region Dodawanie wiersza "Brzmienie jednostki po zmianach"
            // The final wording comes from the last change's AfterRtfText only; the row is skipped
            // when that text is empty.
            if (last.IsNotNull() && last.AfterRtfText.IsNotNullOrEmpty())
            {
                Cell cell = Builder.InsertCell();
                cell.CellFormat.PreferredWidth = PreferredWidth.FromPercent(20);
                cell.CellFormat.HorizontalMerge = CellMerge.None;
                cell.CellFormat.VerticalMerge = CellMerge.None;
                cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(255, 242, 204);
                cell.CellFormat.VerticalAlignment = CellVerticalAlignment.Top;

                var borders = cell.CellFormat.Borders;
                borders.LineWidth = 0.5;
                borders.Top.LineStyle = LineStyle.DashLargeGap;
                borders.Bottom.LineStyle = LineStyle.Single;
                borders.Left.LineStyle = LineStyle.Single;
                borders.Right.LineStyle = LineStyle.None;

                Builder.ParagraphFormat.Alignment = ParagraphAlignment.Right;
                Builder.ParagraphFormat.SpaceBefore = 6;
                Builder.ParagraphFormat.SpaceAfter = 6;
                Builder.Bold = true;
                Builder.Write("Brzmienie jednostki po zmianach: ");

                cell = Builder.InsertCell();
                cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
                cell.CellFormat.HorizontalMerge = CellMerge.First;
                cell.CellFormat.VerticalMerge = CellMerge.None;
                cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(255, 242, 204);

                borders = cell.CellFormat.Borders;
                borders.LineWidth = 0.5;
                borders.Top.LineStyle = LineStyle.DashLargeGap;
                borders.Left.LineStyle = LineStyle.None;
                borders.Bottom.LineStyle = LineStyle.Single;
                borders.Right.LineStyle = LineStyle.Single;

                Builder.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
                Builder.ParagraphFormat.SpaceBefore = 6;
                Builder.ParagraphFormat.SpaceAfter = 6;
                Builder.Font.ClearFormatting();

                using (var stream = new MemoryStream(Encoding.ASCII.GetBytes(last.AfterRtfText)))
                {
                    var doc = new Document(stream, new LoadOptions() { LoadFormat = LoadFormat.Rtf });

                    // The plain text is read before insertion so it can serve both as the fallback
                    // content and for the emptiness and table checks below.
                    var text = doc.GetText();

                    Node node = null;

                    try
                    {
                        // node keeps what InsertDocument returns so it can be removed later; it
                        // stays null if insertion throws, in which case the plain text is written
                        // and any further failure is ignored.
                        node = Builder.InsertDocument(doc, ImportFormatMode.KeepSourceFormatting);
                    }
                    catch
                    {
                        try
                        {
                            if (text.IsNotNullOrWhiteSpace())
                            {
                                Builder.Write(text);
                            }
                        }
                        catch { }
                    }

                    // Trims the text and removes the "\a" cell marks; if nothing is left and the
                    // unit is not a Paragraph, writes the italic marker "treść usunięto". The
                    // inserted node is queued on the latest header's entry so that only the marker
                    // remains once the table is done.
                    if (text.IsNotNull() && text.Trim().Remove(new string[] { "\a" }).IsNullOrEmpty() && unit.Unit != Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Paragraph)
                    {
                        Builder.Font.Italic = true;
                        Builder.Write("treść usunięto");
                        var lastUnit = UnitTextCells?.LastOrDefault();
                        if (lastUnit.IsNotNull())
                        {
                            lastUnit.Nodes.Add(node);
                        }
                    }

                    // Aspose's GetText marks table cells with "\a", so a Zalacznik whose final
                    // text contains one holds a table, and its latest header gets the cell note
                    // after EndTable.
                    if(unit.Unit == Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Zalacznik && text.Contains("\a"))
                    {
                        var lastUnit = UnitTextCells?.LastOrDefault();
                        if(lastUnit.IsNotNull() && !lastUnit.UnitInCell)
                        {
                            lastUnit.UnitInCell = true;
                        }
                    }
                    
                }

                InsertHorizontalMergeEmptyCell();

                Builder.EndRow();
            }
            #endregion

            // Child units are written after all of the parent's rows, so nesting appears in
            // depth-first order within the same table.
            foreach (UnitTrackingChangeUnitInfo sunit in unit)
            {
                PopulateUnits(sunit);
            }
        }

        /// <summary>
        /// Adds an unmerged cell, used only to pad the history caption row to three cells. With
        /// last true the right border is solid, closing the row; with false it is dashed.
        /// </summary>
        private void InsertEmptyCell(bool last = true)
        {
            Cell cell = Builder.InsertCell();
            cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
            cell.CellFormat.HorizontalMerge = CellMerge.None;
            cell.CellFormat.VerticalMerge = CellMerge.None;
            cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(246, 249, 252);

            var borders = cell.CellFormat.Borders;
            borders.LineWidth = 0.5;
            borders.Left.LineStyle = LineStyle.DashLargeGap;
            borders.Bottom.LineStyle = LineStyle.DashLargeGap;

            if (last)
            {
                borders.Right.LineStyle = LineStyle.Single;
            }
            else
            {
                borders.Right.LineStyle = LineStyle.DashLargeGap;
            }

            Builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            Builder.ParagraphFormat.SpaceBefore = 6;
            Builder.ParagraphFormat.SpaceAfter = 6;
            Builder.Font.ClearFormatting();
        }

        /// <summary>
        /// Continues a horizontal merge, so it must follow a cell whose HorizontalMerge is First or
        /// Previous in the same row. The solid right border closes the merged area.
        /// </summary>
        private void InsertHorizontalMergeEmptyCell()
        {
            Cell cell = Builder.InsertCell();
            cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
            cell.CellFormat.HorizontalMerge = CellMerge.Previous;

            var borders = cell.CellFormat.Borders;
            borders.Left.LineStyle = LineStyle.None;
            borders.Bottom.LineStyle = LineStyle.DashLargeGap;
            borders.Right.LineStyle = LineStyle.Single;

            Builder.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
        }

        /// <summary>
        /// Continues the vertical merge of the cell above in the first column, so it is valid only
        /// while the history caption's merge is open in the rows before it.
        /// </summary>
        private void InsertVerticalMergeEmptyCell()
        {
            Cell cell = Builder.InsertCell();
            cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
            cell.CellFormat.HorizontalMerge = CellMerge.None;
            cell.CellFormat.VerticalMerge = CellMerge.Previous;

            var borders = cell.CellFormat.Borders;
            borders.Left.LineStyle = LineStyle.Single;
            borders.Bottom.LineStyle = LineStyle.DashLargeGap;
            borders.Right.LineStyle = LineStyle.DashLargeGap;

            Builder.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
        }
    }
}
