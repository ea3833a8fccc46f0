/*
 * Converts an HTML table into an Excel workbook file. Aspose.Words parses the HTML into a Word
 * table. Each Word cell's text, run fonts and alignment are copied to the sheet cell at the same
 * row and column position, and a TableMatrix records that cell's merge flags. Once all rows are
 * imported, cells that start a merge are found in the matrix, their spans are measured and the
 * matching sheet ranges are merged. Borders are then drawn and rows and columns refitted before
 * saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aspose.Words;
using Aspose.Words.Tables;
using VELVENEX.Project.Excel.Internals.Word;
using System.Drawing;
using Aspose.Cells;

namespace VELVENEX.Project.Excel.Internals
{
   static class Converter
    {
       /// <summary>
       /// Nothing is written when the HTML is null or empty, or when no table is obtained from it.
       /// </summary>
       public static void HtmlTableToXls(string htmlTable, string outFilePath)
       {
           if (!string.IsNullOrEmpty(htmlTable))
           {
               TableMatrix matrix = new TableMatrix();
               Workbook book = new Workbook();
               Worksheet sheet = book.Worksheets[0];

               Table wordTable = WordHelper.GetTable(htmlTable);
               if (wordTable != null)
               {
                   // rowIndex and columnIndex are positions within the Word table, so the Word
                   // cell at row r, position c lands in sheet cell (r, c). Cells that continue a
                   // merge still take a position; WordHelper has already emptied them.
                   int rowIndex = 0;
                   foreach (Aspose.Words.Tables.Row wordRow in wordTable.Rows)
                   {
                       int columnIndex = 0;
                       RowMatrix rowMatrix = new RowMatrix(matrix) { Rowindex = rowIndex };
                       foreach (Aspose.Words.Tables.Cell wordCell in wordRow.Cells)
                       {
                           // Constructing the CellMatrix attaches it to rowMatrix, so no separate
                           // Add call is needed.
                           CellMatrix cellMatrix = new CellMatrix(rowMatrix);
                           cellMatrix.CellIndex = columnIndex;
                           // First marks the cell that opens a merge, and Previous marks a cell
                           // that continues it from the left or from above. mergeCells reads these
                           // flags.
                           cellMatrix.IsFirstHorizontalMerge = wordCell.CellFormat.HorizontalMerge == CellMerge.First;
                           cellMatrix.IsFirstVerticalMerge = wordCell.CellFormat.VerticalMerge == CellMerge.First;
                           cellMatrix.IsHorizontalMerged = wordCell.CellFormat.HorizontalMerge == CellMerge.Previous;
                           cellMatrix.IsVerticalMerged = wordCell.CellFormat.VerticalMerge == CellMerge.Previous;

                           Aspose.Cells.Cell excelCell = sheet.Cells[rowIndex, columnIndex];
                           importCell(wordCell, excelCell);

                           columnIndex++;
                       }
                       matrix.Add(rowMatrix);

                       rowIndex++;
                   }

                   // Sizes are fitted once from the imported text and again at the end, after
                   // merges and borders are applied.
                   sheet.AutoFitRows();
                   sheet.AutoFitColumns();

                   // Merging waits until every row is in the matrix, because span lengths read
                   // cells of later rows.
                   mergeCells(sheet, matrix);

                   setBorders(sheet);
                   
                   sheet.AutoFitRows();
                   sheet.AutoFitColumns();
                   
                   book.Save(outFilePath); 
               }
           }
       }

       /// <summary>
       /// Gives thin black borders on all four sides to each unmerged cell and to the top-left cell
       /// of each merged range. Other cells inside a merged range are left as they are; for B2:D3
       /// only B2 is styled.
       /// </summary>
       private static void setBorders(Worksheet sheet)
       {
           foreach (Aspose.Cells.Cell cell in sheet.Cells)
           {
               Aspose.Cells.Range range = cell.GetMergedRange();
               // IsMerged is tested first, so range bounds are only read for merged cells. For a
               // merged cell, a dimension of size 1 has only its first row or column, so the test
               // reduces to being the range's top-left cell. In a 1x3 range, only the leftmost
               // cell passes.
               if (!cell.IsMerged || (cell.Column == range.FirstColumn || range.ColumnCount <= 1) && (cell.Row == range.FirstRow || range.RowCount <= 1))
               {
                   Aspose.Cells.Style style = cell.GetStyle();
                   style.Borders[Aspose.Cells.BorderType.TopBorder].LineStyle = CellBorderType.Thin;
                   style.Borders[Aspose.Cells.BorderType.TopBorder].Color = Color.Black;
                   style.Borders[Aspose.Cells.BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
                   style.Borders[Aspose.Cells.BorderType.BottomBorder].Color = Color.Black;
                   style.Borders[Aspose.Cells.BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
                   style.Borders[Aspose.Cells.BorderType.LeftBorder].Color = Color.Black;
                   style.Borders[Aspose.Cells.BorderType.RightBorder].LineStyle = CellBorderType.Thin;
                   style.Borders[Aspose.Cells.BorderType.RightBorder].Color = Color.Black;
                   cell.SetStyle(style);
               }
           }
       }

       /// <summary>
       /// Adds a MergeRange for each cell flagged as the first of a horizontal or vertical merge,
       /// then merges those ranges on the sheet.
       /// </summary>
       private static void mergeCells(Worksheet sheet, TableMatrix matrix)
       {
           List<MergeRange> ranges = getMergeRanges(matrix);
           foreach (RowMatrix row in matrix.Rows)
           {
               foreach (CellMatrix cell in row.Cells)
               {
                   if (cell.IsFirstHorizontalMerge || cell.IsFirstVerticalMerge)
                   {
                       // A cell that opens both kinds of merge yields one rectangle. With two
                       // horizontally continued cells to its right and one vertically continued
                       // cell below it, the range is 3 columns by 2 rows.
                       ranges.Add(new MergeRange()
                                      {
                                          StartRow = cell.RowIndex,
                                          StartColumn = cell.CellIndex,
                                          ColumnsCount = getHLength(cell),
                                          RowsCount = getVLength(cell)
                                      });
                   }
               }
           }

           foreach (MergeRange item in ranges)
           {
               // A range that Aspose.Cells rejects is skipped without stopping the remaining
               // merges.
               try
               {
                   sheet.Cells.Merge(item.StartRow, item.StartColumn, item.RowsCount, item.ColumnsCount);
               }
               catch
               { }
           }
       }
       /// <summary>
       /// Counts the cell itself plus the consecutive horizontally continued cells after it in the
       /// same row, stopping at the first cell that is not continued. Flags First, Previous,
       /// Previous, None starting at position 0 give 3.
       /// </summary>
       private static int getHLength(CellMatrix cell)
       {
           int len = 1;
           bool stop = true;
           foreach (CellMatrix next in cell.Parent.Cells)
           {
               if (next.CellIndex > cell.CellIndex)
               {
                   if (stop)
                   {
                       if (next.IsHorizontalMerged)
                           len++;
                       else
                       {
                           stop = false;
                           break;
                       }
                   }
               }
           }
           return (len);
       }
       /// <summary>
       /// Counts the cell itself plus the following rows whose cell at the same position continues
       /// the merge vertically. The first row where that cell is not continued clears stop, so
       /// later rows add nothing; the inner break only ends that row's scan. A row with no cell at
       /// that position neither counts nor ends the run. Flags First, Previous, Previous, None down
       /// one column give 3.
       /// </summary>
       private static int getVLength(CellMatrix cell)
       {
           int len = 1;
           bool stop = true;
           TableMatrix table = cell.Parent.Parent;
           foreach (RowMatrix next in table.Rows)
           {
               if (next.Rowindex > cell.RowIndex)
               {
                   foreach (CellMatrix n in next.Cells)
                   {
                       if (n.CellIndex == cell.CellIndex)
                       {
                           if (stop)
                           {
                               if (n.IsVerticalMerged)
                                   len++;
                               else
                               {
                                   stop = false;
                                   break;
                               }
                           }
                       }
                   }
               }
           }
           return (len);
       }

       /// <summary>
       /// Returns a new empty list on each call, which mergeCells then fills.
       /// </summary>
       private static List<MergeRange> getMergeRanges(TableMatrix matrix)
       {
           List<MergeRange> ranges = new List<MergeRange>();
           return (ranges);
       }

       /// <summary>
       /// Returns the largest cell count of any row, and 1 for a table with no rows.
       /// </summary>
       private static int GetColumnsCount(Table wordTable)
       {
           int count = 1;
           foreach (Aspose.Words.Tables.Row item in wordTable.Rows)
           {
               if (count < item.Cells.Count)
                   count = item.Cells.Count;
           }
           return count;
       }

       /// <summary>
       /// Builds the Excel cell's text paragraph by paragraph and applies each Word run's font to
       /// its span of characters. charsCount holds where the next run starts. For paragraphs "ab"
       /// (runs "a", "b") and "c", fonts go to offsets 0, 1 and then 3, because the joining newline
       /// takes offset 2.
       /// </summary>
       private static void importCell(Aspose.Words.Tables.Cell wordCell, Aspose.Cells.Cell excelCell)
       {
           // Wrapping is turned on so the newlines between paragraphs show as separate lines.
           Aspose.Cells.Style excelCellStyle = excelCell.GetDisplayStyle();

           excelCellStyle.IsTextWrapped = true;

           int charsCount = 0;
           foreach (Paragraph paragraph in wordCell.Paragraphs)
           {
               // Newline, carriage return, form feed and bell characters are trimmed from both
               // ends of the paragraph text before it is appended.
               excelCell.PutValue(excelCell.StringValue + paragraph.ToTxt().Trim(new[] { '\n', '\r', '\f', '\a' }));
               foreach (Run run in paragraph.Runs)
               {
                   // An exception while styling a span is ignored, and the offset still advances
                   // so later runs keep their positions.
                   try
                   {
                       importFont(excelCell.Characters(charsCount, run.Text.Length).Font, run.Font);
                   }
                   catch
                   { }

                   charsCount += run.Text.Length;
               }
               // Paragraphs are joined by one newline rather than ended by one, so the last
               // paragraph adds none.
               if (!paragraph.Equals(wordCell.LastParagraph))
               {
                   excelCell.PutValue(excelCell.StringValue + "\n");
                   charsCount++;
               }
           }

           // Horizontal alignment comes from the first paragraph only. It is left unchanged for a
           // cell with no paragraphs, such as one emptied because it continues a merge.
           if (wordCell.FirstParagraph != null)
               excelCellStyle.HorizontalAlignment = convertHorizontalAlignment(wordCell.FirstParagraph.ParagraphFormat.Alignment);
           excelCellStyle.VerticalAlignment = convertVerticalAlignment(wordCell.CellFormat.VerticalAlignment);

           excelCell.SetStyle(excelCellStyle);
       }
       /// <summary>
       /// Copies the font name, bold, italic, strikethrough, subscript, superscript and underline
       /// settings from the Word run.
       /// </summary>
       private static void importFont(Aspose.Cells.Font excelFont, Aspose.Words.Font wordsFont)
       {
           excelFont.Name = wordsFont.Name;
           excelFont.IsBold = wordsFont.Bold;
           excelFont.IsItalic = wordsFont.Italic;
           excelFont.IsStrikeout = wordsFont.StrikeThrough;
           excelFont.IsSubscript = wordsFont.Subscript;
           excelFont.IsSuperscript = wordsFont.Superscript;

           excelFont.Underline = convertUnderline(wordsFont.Underline);
       }

       /// <summary>
       /// Wavy underlines become the Excel accounting types. Any style not listed, such as dotted,
       /// becomes no underline.
       /// </summary>
       private static FontUnderlineType convertUnderline(Underline wordsUnderline)
       {
           FontUnderlineType unType = FontUnderlineType.None;
           switch (wordsUnderline)
           {
               case Underline.Wavy:
                   unType = FontUnderlineType.Accounting;
                   break;
               case Underline.Double:
                   unType = FontUnderlineType.Double;
                   break;
               case Underline.WavyDouble:
                   unType = FontUnderlineType.DoubleAccounting;
                   break;
               case Underline.None:
                   unType = FontUnderlineType.None;
                   break;
               case Underline.Single:
                   unType = FontUnderlineType.Single;
                   break;
               default:
                   unType = FontUnderlineType.None;
                   break;
           }
           return (unType);
       }
       /// <summary>
       /// Any alignment not listed falls back to Top.
       /// </summary>
       private static TextAlignmentType convertVerticalAlignment(CellVerticalAlignment verticalAlignment)
       {
           TextAlignmentType vAlignment = TextAlignmentType.Top;
           switch (verticalAlignment)
           {
               case CellVerticalAlignment.Bottom:
                   vAlignment = TextAlignmentType.Bottom;
                   break;
               case CellVerticalAlignment.Center:
                   vAlignment = TextAlignmentType.Center;
                   break;
               case CellVerticalAlignment.Top:
                   vAlignment = TextAlignmentType.Top;
                   break;
               default:
                   vAlignment = TextAlignmentType.Top;
                   break;
           }
           return (vAlignment);
       }
       /// <summary>
       /// Any alignment not listed falls back to Left.
       /// </summary>
       private static TextAlignmentType convertHorizontalAlignment(ParagraphAlignment wordsParagraphAlignment)
       {
           TextAlignmentType hAlignment = TextAlignmentType.Left;
           switch (wordsParagraphAlignment)
           {
               case ParagraphAlignment.Center:
                   hAlignment = TextAlignmentType.Center;
                   break;
               case ParagraphAlignment.Justify:
                   hAlignment = TextAlignmentType.Justify;
                   break;
               case ParagraphAlignment.Right:
                   hAlignment = TextAlignmentType.Right;
                   break;
               case ParagraphAlignment.Left:
                   hAlignment = TextAlignmentType.Left;
                   break;
               case ParagraphAlignment.Distributed:
                   hAlignment = TextAlignmentType.Distributed;
                   break;
               default:
                   hAlignment = TextAlignmentType.Left;
                   break;
           }
           return (hAlignment);
       }
    }
}
