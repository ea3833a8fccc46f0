/*
 * Two table helpers. TableRepairAndUpdate works on a TableMatrix. RepairRowsIndex renumbers rows
 * and cells and completes row-span markers for blocks merged across both columns and rows.
 * UpdateCellWidth gives each column one width and one minimum width, then scales the columns until
 * the first row fits the page width. TableRepairHelper works on a built table: it empties cells
 * that are merged into a previous cell, replaces '^' with no-break spaces, and turns "przypis;"
 * markers in run text into footnotes.
 */
using Aspose.Words;
using Aspose.Words.Notes;
using Aspose.Words.Tables;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.ReferencesUnits;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System;
using System.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.TableElements
{
	internal class TableRepairAndUpdate
	{
		/// <summary>
		/// Rows are numbered in enumeration order, and each cell takes its row's index. The
		/// previous-row check reads matrix[rowIndex - 1], so rows must be indexable in that same
		/// order. AutoCellWidth is switched on whenever a span marker is added.
		/// </summary>
		public void RepairRowsIndex(TableMatrix matrix)
		{
			int rowIndex = 0;
			if (TypeExtensions.IsNotNull(matrix) && matrix.Count() > 0)
			{
				foreach (TableMatrixRow row in matrix)
				{
					row.RowIndex = rowIndex;
					foreach (TableMatrixCell cell in row.GetCells())
					{
						cell.RowIndex = row.RowIndex;
						int colIndex = cell.ColumnIndex;
						if (colIndex > 0)
						{
							TableMatrixCell prevCell = row[colIndex - 1];
							// A cell to the right of one that starts both a column span and a row
							// span, with no row span of its own, also becomes a row-span start.
							// The block's row span then begins in every column it covers.
							if (prevCell.ColumnSpan == TableMatrixCellSpan.SpanStart && prevCell.RowSpan == TableMatrixCellSpan.SpanStart && cell.RowSpan == TableMatrixCellSpan.None)
							{
								cell.RowSpan = TableMatrixCellSpan.SpanStart;

								if (!matrix.AutoCellWidth)
								{
									matrix.AutoCellWidth = true;
								}
							}
						}
						if (rowIndex > 0)
						{
							TableMatrixRow prevRow = matrix[rowIndex - 1];
							// A cell covered by a column span, below a cell with any row span,
							// becomes Spaned. This continues the vertical merge down the block.
							if (cell.ColumnSpan == TableMatrixCellSpan.Spaned && prevRow[colIndex].RowSpan != TableMatrixCellSpan.None && cell.RowSpan == TableMatrixCellSpan.None)
							{
								cell.RowSpan = TableMatrixCellSpan.Spaned;

								if (!matrix.AutoCellWidth)
								{
									matrix.AutoCellWidth = true;
								}
							}
						}
					}
					rowIndex++;
				}
			}
		}
		public void UpdateCellWidth(TableMatrix matrix, double pageWidth)
		{
			if (TypeExtensions.IsNotNull(matrix) && matrix.Count() > 0)
			{
				// The column count comes from the first row, and both the equal share and the fit
				// loop use it.
				int maxCellCount = matrix.First().Count();
				for (int i = 0; i < maxCellCount; i++)
				{
					var cells = matrix.Select(xe => xe.GetCells().Where(x => x.ColumnIndex == i));
					var mergedItems = new System.Collections.Generic.List<TableMatrixCell>();
					foreach (var list in cells)
					{
						mergedItems.AddRange(list);
					}
					if (mergedItems.Count() > 0)
					{
						foreach (var item in mergedItems)
						{
							// A cell with no width gets an equal share: page width 600 over 4
							// columns gives 150.
							if (item.Width == 0.0)
							{
								item.Width = pageWidth / maxCellCount;
							}
							// Cells covered by a merge are set to 0 so that they cannot raise the
							// column maximum.
							if (item.RowSpan == TableMatrixCellSpan.Spaned || item.ColumnSpan == TableMatrixCellSpan.Spaned)
							{
								item.Width = 0.0;
							}
						}
						// Each column takes the largest width and largest minimum width of its
						// cells. Values below 1 fall back to the equal share, and then every cell
						// in the column gets both values.
						double updateDataWidth = mergedItems.Max(x => x.Width);
						double maxMinWidth = mergedItems.Max(x => x.MinimumWidth);
						if (updateDataWidth < 1)
						{
							updateDataWidth = pageWidth / maxCellCount;
						}
						if (maxMinWidth < 1)
						{
							maxMinWidth = pageWidth / maxCellCount;
						}
						foreach (var item in mergedItems)
						{
							item.Width = updateDataWidth;
							item.MinimumWidth = maxMinWidth;
						}
					}
				}
				// Cell must to be use minimum width property 
				// maxsimum sum of cell width lesss that table width 
				var sumWidth = matrix.First().Sum(x => x.Width);
				// At most ten passes. If the row still does not fit after that, the method returns
				// with the last widths.
				var sumVobli = 10;
				do
				{
					sumVobli--;
					if (sumVobli < 0)
					{
						return;
					}
					if (sumWidth <= pageWidth)
					{
						break;
					}
					else
					{
						foreach (var item in matrix.First().GetCells())
						{
							var columnIndex = item.ColumnIndex;
							// Widths are scaled in proportion: 300, 300 and 200 (sum 800) fitted
							// to 600 become 225, 225 and 150. A cell whose minimum width exceeds
							// its share keeps the minimum, so the sum can still be too large, and
							// the loop then runs again.
							var columnWidth = item.Width / sumWidth * pageWidth;
							var cells = matrix.Select(xe => xe.GetCells().Where(x => x.ColumnIndex == columnIndex));
							var mergedItems = new System.Collections.Generic.List<TableMatrixCell>();
							foreach (var list in cells)
							{
								mergedItems.AddRange(list);
							}
							if (mergedItems.Count() > 0)
							{
								foreach (var cell in mergedItems)
								{
									if (cell.MinimumWidth < columnWidth)
									{
										cell.Width = columnWidth;
									}
									else
									{
										cell.Width = cell.MinimumWidth;
									}
								}
							}
						}
					}
					// The check uses only the first row's widths.
					sumWidth = matrix.First().Sum(x => x.Width);
				}
				while (sumWidth > pageWidth);
			}
		}
	}

	public class TableRepairHelper
	{
		public static void ReplaceCellsWhiteSpacesAndRemoveMergedContent(Table table, DocumentElementBuilder builder, DocumentElement sender)
		{
			TableElementFormatting additionalTableFormatting = new TableElementFormatting();
			foreach (Row row in table.Rows)
			{
				foreach (Cell cell in row.Cells)
				{
					// Cells merged into a previous cell lose their content, so only the first cell
					// of a merge shows text.
					if (cell.CellFormat.HorizontalMerge == CellMerge.Previous || cell.CellFormat.VerticalMerge == CellMerge.Previous)
					{
						cell.RemoveAllChildren();
					}
					string fontName = string.Empty;
					int fontSize = additionalTableFormatting.FontSize;
					if (IsNotHorisontoalAndVerticalMarge(cell) && cell.Paragraphs.Count > 0)
					{
						foreach (Paragraph paragraph in cell.Paragraphs)
						{
							foreach (Run run in paragraph.Runs)
							{
								if (!string.IsNullOrEmpty(fontName) && run.Font.Name != fontName)
								{
									run.Font.Name = fontName;
								}
								if (run.Text.Contains('^'))
								{
									// Each '^' becomes U+00A0, a no-break space.
									run.Text = run.Text.Replace('^', '\u00A0');
								}
								if (run.Text.Contains("przypis;"))
								{
									// For run text "a przypis;7;Note) b" the marker is
									// "przypis;7;Note)". It splits into three parts, giving
									// reference id "7" and footnote text "Note". Without a ')' the
									// marker runs to the end of the text. A marker with fewer than
									// three parts leaves the run unchanged, and only the first
									// marker in a run is handled.
									int markerStart = run.Text.IndexOf("przypis;");
									int markerEnd = run.Text.IndexOf(')', markerStart);
									string marker = markerEnd < 0 ? run.Text.Substring(markerStart) : run.Text.Substring(markerStart, markerEnd - markerStart + 1);
									string[] footnoteElements = marker.Split(';');
									if (footnoteElements != null && footnoteElements.Length > 2)
									{
										string referenceId = footnoteElements[1];
										string footnoteText = footnoteElements[2].Remove(")").Trim();
										// The marker text is removed before the footnote is added,
										// so the surrounding run text stays in the paragraph.
										run.Text = run.Text.Substring(0, markerStart) + (markerEnd < 0 ? string.Empty : run.Text.Substring(markerEnd + 1));
										// The builder is moved to the run's paragraph so the
										// footnote is added in the cell being processed.
										builder.MoveTo(run.ParentParagraph);
										ReferencesUnits.Footnote.AddStandardFootnote(builder, sender, referenceId, footnoteText, FootnoteType.Footnote);
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// True only when the cell is merged into a previous cell neither horizontally nor
		/// vertically.
		/// </summary>
		static bool IsNotHorisontoalAndVerticalMarge(Cell c)
		{
			return (c.CellFormat.HorizontalMerge != CellMerge.Previous && !(c.CellFormat.VerticalMerge == CellMerge.Previous));
		}
	}
}
