/*
 * Writes a report section into an Aspose.Words document: a fixed heading, then one bordered
 * three-column table per entry of the unit-tracking report data, listing redactional units and the
 * history of proposed changes to them. Render stores the builder, configuration and filter
 * arguments in properties and then calls render, which reads them. render builds each table's
 * header rows and walks attachments, calling PopulateUnits, which recurses depth-first over units
 * and their children. The three empty-cell helpers pad rows to the three-column grid by horizontal
 * or vertical merging. UnitTextCells is state shared across these calls: PopulateUnits records
 * number cells and nodes, and render applies the marks and removals after each table ends, then
 * clears the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Aspose.Words;
using Aspose.Words.Tables;
using CommonShared;
using CommonShared.Extensions;

namespace VELVENEX.Export.Reports
{
	internal class UnitChangesAdHocReportPartBuilder : IReportPartBuilder
	{
		/// <summary>
		/// Bookkeeping for one unit's number cell. UnitInCell is set when that unit's after-change
		/// text contained a table cell, and Nodes holds inserted content to be removed once the
		/// table is finished.
		/// </summary>
		private class UnitInCellInfo
		{
			public Cell Cell { get; set; }
			public bool UnitInCell { get; set;}
			/// <summary>
			/// Only gets a value through the constructor, so it is never null, and render can test
			/// Count without a null check.
			/// </summary>
			public List<Node> Nodes { get; }

			public UnitInCellInfo()
			{
				Nodes = new List<Node>();
			}
		}

		public DocumentBuilder Builder { get; private set; }
		public IZipxConfiguration ZipxConf { get; private set; }
		public string AttachmentId { get; private set; }
		public RedactionalUnit? ReportForUnit { get; private set; }
		public string ReportForUnitNumber { get; private set; }
		/// <summary>
		/// Created lazily by PopulateUnits for the first leaf unit. It stays null when no unit
		/// without children is rendered, which is why every use in render goes through the ?.
		/// operator.
		/// </summary>
		private List<UnitInCellInfo> UnitTextCells;

		/// <summary>
		/// Interface entry point. It renders the report unfiltered by passing null for the unit,
		/// the unit number and the attachment id to the full overload.
		/// </summary>
		public void Render(DocumentBuilder builder, IZipxConfiguration zipxConf)
		{
			Render(builder, zipxConf, null, null, null);
		}
		
		/// <summary>
		/// The properties must be assigned before render runs, because render and PopulateUnits
		/// read them instead of taking parameters.
		/// </summary>
		public void Render(DocumentBuilder builder, IZipxConfiguration zipxConf, RedactionalUnit? unit, string unitNumber, string attachmentId)
		{
			Builder = builder;
			ZipxConf = zipxConf;
			ReportForUnitNumber = unitNumber;
			ReportForUnit = unit;
			AttachmentId = attachmentId;
			render();
		}

		private void render()
		{
			// Builder formatting carries over from whatever was written before, so it is cleared
			// before the bold, underlined heading and cleared again after it.
			Builder.Font.ClearFormatting();
			Builder.ParagraphFormat.ClearFormatting();
			Builder.InsertBreak(BreakType.ParagraphBreak);
			Builder.ParagraphFormat.StyleIdentifier = StyleIdentifier.Normal;
			Builder.Bold = true;
			Builder.Underline = Underline.Single;
			Builder.ParagraphFormat.LeftIndent = 0;
			Builder.Writeln("Historia procedowania wg jednostek redakcyjnych:");
			Builder.Writeln();
			Builder.Font.ClearFormatting();
			Builder.CurrentParagraph.ParagraphFormat.ClearFormatting();

			// The heading is written even when there is no data. A null or empty result returns
			// here with only the heading and a blank line in the document.
			var data = ZipxConf.UnitTrackingChanges.GetReportData(ReportForUnit, ReportForUnitNumber, AttachmentId);
			if (data.IsNull() || data.Count <= 0) return;

			// Each entry becomes a separate table. The closing steps below act only on
			// UnitTextCells entries gathered while this table was being built.
			foreach (var change in data)
			{
				var table = Builder.StartTable();

				var cell = Builder.InsertCell();
				// Table-wide borders need a row in the table, so they are set after its first cell.
				table.SetBorders(LineStyle.Single, 0.5, Color.Black);
				// The first cell uses HorizontalMerge First, and the two
				// InsertHorizontalMergeEmptyCell calls add Previous cells after it, so the version
				// name spans all three columns.
				cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
				cell.CellFormat.HorizontalMerge = CellMerge.First;
				cell.CellFormat.Shading.BackgroundPatternColor = Color.Red;
				var border = cell.CellFormat.Borders;
				border.LineWidth = 0.5;
				border.Top.LineStyle = LineStyle.Single;
				border.Bottom.LineStyle = LineStyle.DashLargeGap;
				border.Right.LineStyle = LineStyle.None;
				Builder.ParagraphFormat.Alignment = ParagraphAlignment.Center;
				Builder.ParagraphFormat.SpaceBefore = 6;
				Builder.ParagraphFormat.SpaceAfter = 6;
				Builder.Font.ClearFormatting();
				Builder.Bold = true;
				Builder.Font.Color = Color.White;
				Builder.Write(change.VersionName);

				InsertHorizontalMergeEmptyCell();
				InsertHorizontalMergeEmptyCell();

				Builder.EndRow();

				// The acceptance block is emitted only for a non-null, non-empty list: one header
				// row, then one row per acceptance.
				if (change.DocumentAcceptances.IsNotNull() && change.DocumentAcceptances.Count > 0)
				{
					cell = Builder.InsertCell();
					cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
					cell.CellFormat.HorizontalMerge = CellMerge.First;
					cell.CellFormat.Shading.BackgroundPatternColor = Color.LightYellow;
					border = cell.CellFormat.Borders;
					border.LineWidth = 0.5;
					border.Top.LineStyle = LineStyle.Single;
					border.Bottom.LineStyle = LineStyle.None;
					border.Right.LineStyle = LineStyle.None;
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

					foreach (var a in change.DocumentAcceptances)
					{
						cell = Builder.InsertCell();
						cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
						cell.CellFormat.HorizontalMerge = CellMerge.First;
						cell.CellFormat.Shading.BackgroundPatternColor = Color.LightYellow;
						border = cell.CellFormat.Borders;
						border.LineWidth = 0.5;
						border.Top.LineStyle = LineStyle.None;
						border.Bottom.LineStyle = LineStyle.DashLargeGap;
						border.Right.LineStyle = LineStyle.None;
						Builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
						Builder.ParagraphFormat.SpaceBefore = 6;
						Builder.ParagraphFormat.SpaceAfter = 6;
						Builder.Font.ClearFormatting();
						Builder.Font.Color = Color.Black;
						// InsertHtml parses the acceptance's ToString result as HTML, so markup in
						// that string is rendered rather than shown as text.
						Builder.InsertHtml(a.ToString());

						InsertHorizontalMergeEmptyCell();
						InsertHorizontalMergeEmptyCell();

						Builder.EndRow();
					}
				}

				// Each element of the version entry is a group of units tied to one attachment.
				// Each group gets a title row, and each unit in it is passed to PopulateUnits.
				foreach (var tab in change)
				{

					// An empty or null AttachmentId means the main document. Otherwise the first
					// internal relation with a matching Id is used; with no match, attachment is
					// null and the main-document label is written as well.
					var attachment =
						string.IsNullOrEmpty(tab.AttachmentId)
							? null
							: ZipxConf.InternalRelations.Where(x => x.Id.Equals(tab.AttachmentId)).FirstOrDefault();

					cell = Builder.InsertCell();
					cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
					cell.CellFormat.HorizontalMerge = CellMerge.First;
					cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(251, 228, 213);
					border = cell.CellFormat.Borders;
					border.LineWidth = 0.5;
					border.Top.LineStyle = LineStyle.Single;
					border.Bottom.LineStyle = LineStyle.DashLargeGap;
					border.Right.LineStyle = LineStyle.None;
					Builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
					Builder.ParagraphFormat.SpaceBefore = 6;
					Builder.ParagraphFormat.SpaceAfter = 6;
					Builder.Font.ClearFormatting();
					Builder.Bold = true;
					Builder.Write(attachment.IsNotNull() ? attachment.ToString() : "Dokument główny:");

					InsertHorizontalMergeEmptyCell();
					InsertHorizontalMergeEmptyCell();

					Builder.EndRow();

					foreach (var unit in tab)
					{
						PopulateUnits(unit);
					}
				}
				Builder.EndTable();
				// Runs after EndTable. For every flagged number cell, the note is appended to the
				// last Run of the cell's last paragraph. When that paragraph has no Run, the cell
				// is left unchanged.
				UnitTextCells?.ForEach(info =>
				{
					if(info.UnitInCell)
					{
						var n = info.Cell.LastParagraph.ChildNodes.Cast<Node>().Where(x => x.NodeType == NodeType.Run).LastOrDefault();
						if (n.IsNotNull())
						{
							var run = n as Run;
							if (run.IsNotNull())
							{
								run.Text += " (występuje w komórce tabeli)";
							}
						}
					}
				});

				// Removes the nodes recorded for emptied after-text cells. A node that has already
				// been detached, with a null ParentNode, is skipped.
				UnitTextCells?.ForEach(info =>
				{
					if(info.Nodes.Count > 0)
					{
						info.Nodes.ForEach(n =>
						{
							if(n.ParentNode.IsNotNull())
								n.Remove();
						});
					}
				});
				// Clearing keeps marks and removals from reaching the tables of later versions.
				// The list object itself is reused.
				UnitTextCells?.Clear();

				// After EndTable, the builder is moved to the document end, and two blank
				// paragraphs separate this table from the next one.
				Builder.MoveToDocumentEnd();
				Builder.Writeln();
				Builder.Writeln();
			}
		}

		/// <summary>
		/// Emits the rows for one unit and then recurses into its child units. A parent's rows
		/// therefore always come before those of its children, in depth-first order.
		/// </summary>
		private void PopulateUnits(UnitTrackingChangeUnitInfo unit)
		{
			// Only units with no children get the "Jednostka:" number row and an UnitTextCells
			// entry. Parent units show only their change rows.
			if (unit.Count == 0)
			{
				var cell = Builder.InsertCell();
				// The first column is 20% wide in every unit row. The second cell takes the rest,
				// merged with the third.
				cell.CellFormat.PreferredWidth = PreferredWidth.FromPercent(20);
				cell.CellFormat.HorizontalMerge = CellMerge.None;
				cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(226, 239, 217);
				var border = cell.CellFormat.Borders;
				border.LineWidth = 0.5;
				border.Top.LineStyle = LineStyle.Single;
				border.Bottom.LineStyle = LineStyle.DashLargeGap;
				border.Right.LineStyle = LineStyle.None;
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
				border = cell.CellFormat.Borders;
				border.LineWidth = 0.5;
				border.Left.LineStyle = LineStyle.None;
				border.Bottom.LineStyle = LineStyle.DashLargeGap;
				border.Right.LineStyle = LineStyle.Single;
				Builder.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
				Builder.ParagraphFormat.SpaceBefore = 6;
				Builder.ParagraphFormat.SpaceAfter = 6;
				Builder.Bold = true;
				Builder.Write(unit.GetFullNumber());

				if(UnitTextCells.IsNull())
				{
					UnitTextCells = new List<UnitInCellInfo>();
				}
				// The number cell is remembered so that later rows can mark it or attach nodes to
				// remove. The lookups in the after-text row also cope with a list that does not
				// exist yet, when no unit has passed through here before.
				UnitTextCells.Add(new UnitInCellInfo { Cell = cell });

				InsertHorizontalMergeEmptyCell();

				Builder.EndRow();
			}
			// Each change of the unit produces, in order: an optional date header, an optional
			// before-text row, the proposers row, the history block, and an optional after-text
			// row.
			foreach (var change in unit.Changes)
			{
				Cell cell;
				BorderCollection border;
				// The header row takes its date from the first entry whose status is not None.
				// When every entry has status None, or the list is empty, the date header is
				// skipped.
				var user = change.Changes.Where(x => x.Status != UnitTrackingChangeStatus.None).FirstOrDefault();
				if (user.IsNotNull())
				{
					cell = Builder.InsertCell();
					cell.CellFormat.PreferredWidth = PreferredWidth.FromPercent(20);
					cell.CellFormat.HorizontalMerge = CellMerge.First;
					cell.CellFormat.Shading.BackgroundPatternColor = Color.RoyalBlue;
					cell.CellFormat.VerticalAlignment = CellVerticalAlignment.Top;
					border = cell.CellFormat.Borders;
					border.LineWidth = 0.5;
					border.Top.LineStyle = LineStyle.Single;
					border.Bottom.LineStyle = LineStyle.DashLargeGap;
					border.Right.LineStyle = LineStyle.None;
					Builder.ParagraphFormat.Alignment = ParagraphAlignment.Center;
					Builder.ParagraphFormat.SpaceBefore = 6;
					Builder.ParagraphFormat.SpaceAfter = 6;
					Builder.Font.ClearFormatting();
					Builder.Bold = true;
					Builder.Font.Color = Color.White;
					Builder.Write(user.Date.ToShortDateTimeStringPL());

					InsertHorizontalMergeEmptyCell();
					InsertHorizontalMergeEmptyCell();

					Builder.EndRow();
				}

				// The before-change text is stored as RTF. It is loaded into a separate Document
				// and inserted with the source formatting kept.
				if (change.BeforeRtfText.IsNotNullOrEmpty())
				{
					cell = Builder.InsertCell();
					cell.CellFormat.PreferredWidth = PreferredWidth.FromPercent(20);
					cell.CellFormat.HorizontalMerge = CellMerge.None;
					cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(240, 240, 240);
					cell.CellFormat.VerticalAlignment = CellVerticalAlignment.Top;
					border = cell.CellFormat.Borders;
					border.LineWidth = 0.5;
					border.Top.LineStyle = LineStyle.Single;
					border.Bottom.LineStyle = LineStyle.DashLargeGap;
					border.Right.LineStyle = LineStyle.None;
					Builder.ParagraphFormat.Alignment = ParagraphAlignment.Right;
					Builder.ParagraphFormat.SpaceBefore = 6;
					Builder.ParagraphFormat.SpaceAfter = 6;
					Builder.Font.ClearFormatting();
					Builder.Bold = true;
					Builder.Write("Brzmienie w trybie śledzenia zmian: ");


					cell = Builder.InsertCell();
					cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
					cell.CellFormat.HorizontalMerge = CellMerge.First;
					cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(240, 240, 240);
					border = cell.CellFormat.Borders;
					border.LineWidth = 0.5;
					border.Left.LineStyle = LineStyle.None;
					border.Bottom.LineStyle = LineStyle.DashLargeGap;
					border.Right.LineStyle = LineStyle.Single;
					Builder.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
					Builder.ParagraphFormat.SpaceBefore = 6;
					Builder.ParagraphFormat.SpaceAfter = 6;
					Builder.Font.ClearFormatting();
					// The RTF string is converted to bytes with ASCII encoding, so any character
					// outside ASCII becomes '?' before the RTF parser sees it.
					using (Stream stream = new MemoryStream(Encoding.ASCII.GetBytes(change.BeforeRtfText)))
					{
						Document doc = new Document(stream, new Aspose.Words.Loading.LoadOptions { LoadFormat  = LoadFormat.Rtf });
						Builder.InsertDocument(doc, ImportFormatMode.KeepSourceFormatting);
					}

					InsertHorizontalMergeEmptyCell();

					Builder.EndRow();
				}

				// Proposers row: the label cell and a cell listing every user of this change, each
				// written in that user's own change colour.
				cell = Builder.InsertCell();
				cell.CellFormat.PreferredWidth = PreferredWidth.FromPercent(20);
				cell.CellFormat.HorizontalMerge = CellMerge.None;
				cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(255, 245, 245);

				
				border = cell.CellFormat.Borders;
				border.LineWidth = 0.5;
				border.Top.LineStyle = LineStyle.DashLargeGap;
				border.Bottom.LineStyle = LineStyle.DashLargeGap;
				border.Right.LineStyle = LineStyle.None;
				Builder.ParagraphFormat.Alignment = ParagraphAlignment.Right;
				Builder.ParagraphFormat.SpaceBefore = 6;
				Builder.ParagraphFormat.SpaceAfter = 6;
				Builder.Bold = true;
				Builder.Write("Wprowadzający propozycje zmian: ");

				cell = Builder.InsertCell();
				cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
				cell.CellFormat.HorizontalMerge = CellMerge.First;
				cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(255, 245, 245);
				border = cell.CellFormat.Borders;
				border.LineWidth = 0.5;
				border.Left.LineStyle = LineStyle.None;
				border.Bottom.LineStyle = LineStyle.DashLargeGap;
				border.Right.LineStyle = LineStyle.Single;
				Builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
				Builder.ParagraphFormat.SpaceBefore = 6;
				Builder.ParagraphFormat.SpaceAfter = 6;
				Builder.Font.ClearFormatting();
				// A line break is inserted before every user except the first. For example, three
				// users give three lines with two breaks between them.
				var first_br = false;
				foreach (var usr in change.Users)
				{
					if (first_br)
					{
						Builder.InsertBreak(BreakType.LineBreak);
					}
					else
					{
						first_br = true;
					}
					Builder.Font.Color = usr.ChangeColor;
					Builder.Write(usr.StartDate.ToShortDateTimeStringPL() + " - " + usr.ToString());
				}

				InsertHorizontalMergeEmptyCell();

				Builder.EndRow();

				// The label is "Historia edycji" only when every entry is Modified. For example,
				// two modified entries out of three give "Rozpatrzenie propozycji", while an empty
				// list counts as all modified and gives "Historia edycji".
				var modified = change.Changes.Where(x => x.Modified).Count() == change.Changes.Count;

				cell = Builder.InsertCell();
				cell.CellFormat.PreferredWidth = PreferredWidth.FromPercent(20);
				cell.CellFormat.HorizontalMerge = CellMerge.None;
				// This label cell starts a vertical merge. Later rows of the block begin with
				// InsertVerticalMergeEmptyCell, so the label spans every row of the history.
				cell.CellFormat.VerticalMerge = CellMerge.First;
				cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(246, 249, 252);
				border = cell.CellFormat.Borders;
				border.LineWidth = 0.5;
				border.Top.LineStyle = LineStyle.DashLargeGap;
				border.Bottom.LineStyle = LineStyle.DashLargeGap;
				border.Right.LineStyle = LineStyle.DashLargeGap;
				Builder.ParagraphFormat.Alignment = ParagraphAlignment.Right;
				Builder.ParagraphFormat.SpaceBefore = 6;
				Builder.ParagraphFormat.SpaceAfter = 6;
				Builder.Font.ClearFormatting();
				Builder.Bold = true;
				Builder.Write(modified ? "Historia edycji: " : "Rozpatrzenie propozycji: ");

				// acceptance marks that the first entry has already used the label cell's row. end
				// records whether at least one row of the block was ended.
				var acceptance = false;
				var end = false;
				foreach (var change_ in change.Changes)
				{
					// The first entry writes into the row opened by the label cell. Every later
					// entry first adds a vertically merged cell in the label column.
					if (acceptance) InsertVerticalMergeEmptyCell();
					else acceptance = true;
					// A modified entry gets its own row: a "Rozpoczęto edycję" cell and the date
					// with the author's name, when found, which completes three cells before
					// EndRow.
					if (change_.Modified)
					{
						cell = Builder.InsertCell();
						cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
						cell.CellFormat.HorizontalMerge = CellMerge.None;
						cell.CellFormat.VerticalMerge = CellMerge.None;
						cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(246, 249, 252);
						border = cell.CellFormat.Borders;
						border.LineWidth = 0.5;
						border.Left.LineStyle = LineStyle.DashLargeGap;
						border.Bottom.LineStyle = LineStyle.DashLargeGap;
						border.Right.LineStyle = LineStyle.Single;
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
						border = cell.CellFormat.Borders;
						border.LineWidth = 0.5;
						border.Left.LineStyle = LineStyle.DashLargeGap;
						border.Bottom.LineStyle = LineStyle.DashLargeGap;
						border.Right.LineStyle = LineStyle.Single;
						Builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
						Builder.ParagraphFormat.SpaceBefore = 6;
						Builder.ParagraphFormat.SpaceAfter = 6;
						Builder.Font.ClearFormatting();
						// The author is looked up among this change's users by Key. When none
						// matches, only the date is written.
						var usr = change.Users.Where(x => x.Key.Equals(change_.AuthorKey)).FirstOrDefault();
						Builder.Write(change_.Date.ToShortDateTimeStringPL() + (usr.IsNotNull() ? " przez " + usr.ToString() : string.Empty));
						end = true;
						Builder.EndRow();
						// The edit row has already ended. When a result row follows, the next row needs
						// its own merged first cell to stay in the label's column.
						if (change_.Status != UnitTrackingChangeStatus.None || change_.RtfText.IsNotNullOrEmpty()) InsertVerticalMergeEmptyCell();
					}
					// A result row is written when the entry has a status or RTF text. Its middle
					// cell holds the text, and its last cell holds the review outcome.
					if (change_.Status != UnitTrackingChangeStatus.None || change_.RtfText.IsNotNullOrEmpty())
					{
						cell = Builder.InsertCell();
						cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
						cell.CellFormat.HorizontalMerge = CellMerge.None;
						cell.CellFormat.VerticalMerge = CellMerge.None;
						cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(246, 249, 252);
						border = cell.CellFormat.Borders;
						border.LineWidth = 0.5;
						border.Left.LineStyle = LineStyle.DashLargeGap;
						border.Bottom.LineStyle = LineStyle.DashLargeGap;
						border.Right.LineStyle = LineStyle.DashLargeGap;
						Builder.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
						Builder.ParagraphFormat.SpaceBefore = 6;
						Builder.ParagraphFormat.SpaceAfter = 6;
						Builder.Font.ClearFormatting();
						if (change_.RtfText.IsNotNullOrEmpty())
						{
							using (Stream stream = new MemoryStream(Encoding.ASCII.GetBytes(change_.RtfText)))
							{
								Document doc = new Document(stream, new Aspose.Words.Loading.LoadOptions { LoadFormat = LoadFormat.Rtf });
								Builder.InsertDocument(doc, ImportFormatMode.KeepSourceFormatting);
							}
						}

						cell = Builder.InsertCell();
						cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
						cell.CellFormat.HorizontalMerge = CellMerge.None;
						cell.CellFormat.VerticalMerge = CellMerge.None;
						cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(246, 249, 252);
						border = cell.CellFormat.Borders;
						border.LineWidth = 0.5;
						border.Left.LineStyle = LineStyle.DashLargeGap;
						border.Bottom.LineStyle = LineStyle.DashLargeGap;
						border.Right.LineStyle = LineStyle.Single;
						Builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
						Builder.ParagraphFormat.SpaceBefore = 6;
						Builder.ParagraphFormat.SpaceAfter = 6;
						Builder.Font.ClearFormatting();
						// An entry with text but status None is shown as "brak rozpatrzenia",
						// without any author lines.
						if (change_.Status == UnitTrackingChangeStatus.None)
						{
							Builder.Bold = true;
							Builder.Write("brak rozpatrzenia");
						}
						else
						{
							// Proposer, remover and status author are each looked up by key in the
							// global UsersChanges list. A line whose key has no match is left out,
							// except the added/deleted sentence, which is always written.
							var status = ZipxConf.UnitTrackingChanges.UsersChanges.Where(x => x.Key == change_.AuthorKey).FirstOrDefault();
							if (status.IsNotNull())
							{
								Builder.Font.Color = status.ChangeColor;
								Builder.Bold = true;
								Builder.Write(status.AuthorName + " ");
								Builder.Bold = false;
								Builder.Write("(" + status.AuthorFunction + ", " + status.AuthorOrganizationalUnit + ") ");
							}
							Builder.Font.Color = Color.Black;
							// Added picks the addition wording. Any other value picks the deletion
							// wording.
							Builder.Write(change_.Added ? "zaproponował dodanie treści." : "zaproponował usunięcie treści.");
							if (change_.RemoveChangeUser.IsNotNullOrEmpty())
							{
								var status_remove = ZipxConf.UnitTrackingChanges.UsersChanges.Where(x => x.Key == change_.RemoveChangeUser).FirstOrDefault();
								if (status_remove.IsNotNull())
								{
									Builder.InsertBreak(BreakType.ParagraphBreak);
									Builder.Font.Color = status_remove.ChangeColor;
									Builder.Bold = true;
									Builder.Write(status_remove.AuthorName + " ");
									Builder.Bold = false;
									Builder.Write("(" + status_remove.AuthorFunction + ", " + status_remove.AuthorOrganizationalUnit + ") ");
									Builder.Font.Color = Color.Black;
									Builder.Write("proponuje usunąć poprawkę.");
								}
							}
							var status_changes = ZipxConf.UnitTrackingChanges.UsersChanges.Where(x => x.Key == change_.StatusAuthor).FirstOrDefault();
							if (status_changes.IsNotNull())
							{
								Builder.InsertBreak(BreakType.ParagraphBreak);
								Builder.Font.Color = status_changes.ChangeColor;
								Builder.Bold = true;
								Builder.Write(status_changes.AuthorName + " ");
								Builder.Bold = false;
								Builder.Write("(" + status_changes.AuthorFunction + ", " + status_changes.AuthorOrganizationalUnit + ") ");
								Builder.Font.Color = Color.Black;
								Builder.Bold = true;
								// The status category is written in bold as the verb. When the
								// entry is both Added and Deleted, the object is the proposal to
								// remove the amendment, otherwise the amendment itself.
								Builder.Write(change_.Status.GetCategory());
								Builder.Bold = false;
								if(change_.Added && change_.Deleted)
								{
									Builder.Write(" propozycję usunięcia poprawki dnia ");
								}
								else
								{
									Builder.Write(" poprawkę dnia ");
								}
								Builder.Write(change_.StatusDate.ToShortDateTimeStringPL());
							}
							// Acceptance type and justification are each written on a new
							// paragraph, and only when they hold non-whitespace text.
							if (change_.AcceptanceType.IsNotNullOrWhiteSpace())
							{
								Builder.InsertBreak(BreakType.ParagraphBreak);
								Builder.Bold = true;
								Builder.Write(change_.AcceptanceType);
								Builder.Bold = false;
							}
							if (change_.StatusDescription.IsNotNullOrWhiteSpace())
							{
								Builder.InsertBreak(BreakType.ParagraphBreak);
								Builder.Italic = true;
								Builder.Write("Uzasadnienie: " + change_.StatusDescription);
							}
						}
						end = true;
						Builder.EndRow();
					}
				}
				// When no row was ended, the row opened by the label cell is still open.
				// Two empty cells fill it so it matches the three-column layout before EndRow.
				if(!end)
				{
					InsertEmptyCell(false);
					InsertEmptyCell();
					Builder.EndRow();
				}
				// After-change text row. The first cell has solid left and bottom borders, which
				// close the unit's block.
				if (change.AfterRtfText.IsNotNullOrEmpty())
				{
					cell = Builder.InsertCell();
					cell.CellFormat.PreferredWidth = PreferredWidth.FromPercent(20);
					cell.CellFormat.HorizontalMerge = CellMerge.None;
					cell.CellFormat.VerticalMerge = CellMerge.None;
					cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(255, 242, 204);
					cell.CellFormat.VerticalAlignment = CellVerticalAlignment.Top;
					border = cell.CellFormat.Borders;
					border.LineWidth = 0.5;
					border.Top.LineStyle = LineStyle.DashLargeGap;
					border.Bottom.LineStyle = LineStyle.Single;
					border.Left.LineStyle = LineStyle.Single;
					border.Right.LineStyle = LineStyle.None;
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
					border = cell.CellFormat.Borders;
					border.LineWidth = 0.5;
					border.Top.LineStyle = LineStyle.DashLargeGap;
					border.Left.LineStyle = LineStyle.None;
					border.Bottom.LineStyle = LineStyle.Single;
					border.Right.LineStyle = LineStyle.Single;
					Builder.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
					Builder.ParagraphFormat.SpaceBefore = 6;
					Builder.ParagraphFormat.SpaceAfter = 6;
					Builder.Font.ClearFormatting();
					using (Stream stream = new MemoryStream(Encoding.ASCII.GetBytes(change.AfterRtfText)))
					{
						Document doc = new Document(stream, new Aspose.Words.Loading.LoadOptions { LoadFormat = LoadFormat.Rtf });
						// The node returned by InsertDocument is kept. Its text decides whether
						// the unit's text was removed, and it may be recorded for later removal.
						var n = Builder.InsertDocument(doc, ImportFormatMode.KeepSourceFormatting);
						var nt = n.GetText();
						// Text that is empty once trimmed and stripped of '\x0007' counts as
						// removed, except for Rub units. "treść usunięto" is written, and the
						// inserted node is queued on the last recorded number cell so that render
						// removes it.
						if(nt.IsNotNull() && nt.Trim().Remove("\x0007").IsNullOrEmpty() && unit.Unit != RedactionalUnit.Rub)
						{
							Builder.Font.Italic = true;
							Builder.Write("treść usunięto");
							var info = UnitTextCells?.LastOrDefault();
							if (info.IsNotNull())
							{
								info.Nodes.Add(n);
							}
						}
						// '\x0007' is the character Aspose.Words puts in GetText output at the end
						// of a table cell. Its presence means the unit's text holds a table, so
						// the last recorded number cell is flagged for the note.
						if (nt.Contains("\x0007")) 
						{
							var ui = UnitTextCells?.LastOrDefault();
							if(ui.IsNotNull() && !ui.UnitInCell)
							{
								ui.UnitInCell = true;
							}
						}
					}

					InsertHorizontalMergeEmptyCell();

					Builder.EndRow();
				}
			}

			// Children are processed after the parent's own changes. Each recursion can add more
			// UnitTextCells entries, so LastOrDefault above refers to the most recently registered
			// leaf.
			foreach(var child in unit)
			{
				PopulateUnits(child);
			}
		}

		/// <summary>
		/// Pads an open row with an unmerged empty cell. Pass false for a cell in the middle: its
		/// right border is dashed instead of solid.
		/// </summary>
		private void InsertEmptyCell(bool last = true)
		{
			var cell = Builder.InsertCell();
			cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
			cell.CellFormat.HorizontalMerge = CellMerge.None;
			cell.CellFormat.VerticalMerge = CellMerge.None;
			cell.CellFormat.Shading.BackgroundPatternColor = Color.FromArgb(246, 249, 252);
			var border = cell.CellFormat.Borders;
			border.LineWidth = 0.5;
			border.Left.LineStyle = LineStyle.DashLargeGap;
			border.Bottom.LineStyle = LineStyle.DashLargeGap;
			if (last) border.Right.LineStyle = LineStyle.Single;
			else border.Right.LineStyle = LineStyle.DashLargeGap;
			Builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
			Builder.ParagraphFormat.SpaceBefore = 6;
			Builder.ParagraphFormat.SpaceAfter = 6;
			Builder.Font.ClearFormatting();
		}

		/// <summary>
		/// Continues a horizontal merge. It must follow a cell with HorizontalMerge First or
		/// Previous in the same row, and it adds no content.
		/// </summary>
		private void InsertHorizontalMergeEmptyCell()
		{
			var cell = Builder.InsertCell();
			cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
			cell.CellFormat.HorizontalMerge = CellMerge.Previous;
			var border = cell.CellFormat.Borders;
			border.Left.LineStyle = LineStyle.None;
			border.Bottom.LineStyle = LineStyle.DashLargeGap;
			border.Right.LineStyle = LineStyle.Single;
			Builder.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
		}

		/// <summary>
		/// Continues a vertical merge with the cell above in the first column, so the "Historia
		/// edycji"/"Rozpatrzenie propozycji" label spans the following rows.
		/// </summary>
		private void InsertVerticalMergeEmptyCell()
		{
			var cell = Builder.InsertCell();
			cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
			cell.CellFormat.HorizontalMerge = CellMerge.None;
			cell.CellFormat.VerticalMerge = CellMerge.Previous;
			var border = cell.CellFormat.Borders;
			border.Left.LineStyle = LineStyle.Single;
			border.Bottom.LineStyle = LineStyle.DashLargeGap;
			border.Right.LineStyle = LineStyle.DashLargeGap;
			Builder.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
		}
	}
}
