using System;
using System.Linq;
using Aspose.Cells;

namespace VELVENEX.Export
{
    /// <summary>
    /// Lays out worksheets as Word tables: one table per sheet, one row per used row, cell text
    /// as shown in the sheet (bold and italic of the cell font kept).
    /// </summary>
    public class ConverterXls2Doc
    {
        /// <summary>
        /// A new document with the chosen sheets, in the order of their indexes; a page break
        /// separates the sheets.
        /// </summary>
        public Aspose.Words.Document Convert(int[] selectedWorksheets, Workbook workbook)
        {
            var doc = new Aspose.Words.Document();
            var builder = new Aspose.Words.DocumentBuilder(doc);
            bool first = true;
            foreach (int index in selectedWorksheets.OrderBy(i => i))
            {
                if (index < 0 || index >= workbook.Worksheets.Count)
                    continue;
                if (!first)
                    builder.InsertBreak(Aspose.Words.BreakType.PageBreak);
                Convert(workbook.Worksheets[index], builder, null);
                first = false;
            }
            return doc;
        }

        /// <summary>
        /// Writes the used range of the sheet at the builder's cursor; drawHeader, when given,
        /// writes the header before the table.
        /// </summary>
        public void Convert(Worksheet worksheet, Aspose.Words.DocumentBuilder builder, Action<Aspose.Words.DocumentBuilder> drawHeader)
        {
            if (drawHeader != null)
                drawHeader(builder);

            int maxRow = worksheet.Cells.MaxRow;
            int maxColumn = worksheet.Cells.MaxColumn;
            if (maxRow < 0 || maxColumn < 0)
                return;

            builder.StartTable();
            for (int row = 0; row <= maxRow; row++)
            {
                for (int column = 0; column <= maxColumn; column++)
                {
                    builder.InsertCell();
                    var cell = worksheet.Cells[row, column];
                    var font = cell.GetStyle().Font;
                    builder.Font.Bold = font.IsBold;
                    builder.Font.Italic = font.IsItalic;
                    builder.Write(cell.StringValue);
                }
                builder.EndRow();
            }
            builder.EndTable();
            builder.Font.Bold = false;
            builder.Font.Italic = false;
        }
    }
}
