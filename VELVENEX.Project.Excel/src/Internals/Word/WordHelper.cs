/*
 * Turns an HTML fragment into an Aspose.Words table by inserting it into a blank document and
 * taking the last table of the builder's current story. Before the table is returned, every cell
 * that continues a horizontal or vertical merge has its content removed, so only the first cell of
 * each merged block keeps text.
 */
using Aspose.Words.Drawing;
using Aspose.Words;
using Aspose.Words.Tables;

namespace VELVENEX.Project.Excel.Internals.Word
{
    static class WordHelper
    {
        public static Table GetTable(string htmlTable)
        {
            DocumentBuilder builder = new DocumentBuilder(new Document());
            builder.InsertHtml(htmlTable);

            Table parentTable = builder.CurrentStory.Tables[builder.CurrentStory.Tables.Count - 1];
            if (parentTable != null)
            {
                RemoveTableMergedContent(parentTable);
                return (parentTable);
            }
            return null;
        }

        private static void RemoveTableMergedContent(Table table)
        {
            foreach (Row tableRow in table.Rows)
            {
                foreach (Cell cell in tableRow.Cells)
                {
                    if (cell.CellFormat.HorizontalMerge == CellMerge.Previous || cell.CellFormat.VerticalMerge == CellMerge.Previous)
                    {
                        cell.RemoveAllChildren();
                    }
                }
            }
        }
    }
}
