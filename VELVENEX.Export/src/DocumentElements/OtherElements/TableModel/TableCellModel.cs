/*
 * Holds one column position of a table row, read from its XML cell: merge flags, 1-based column
 * Index, widths, alignment, font size and text orientation, plus references back to its row and
 * table.
 */
using Aspose.Words;
using System.Xml.Linq;

namespace VELVENEX.Export.DocumentElements.OtherElements.TableModel
{
    public class TableCellModel
    {
        /// <summary>
        /// Number of columns the cell spans; the placeholder cells created for a span carry 0.
        /// </summary>
        public int HorizontallyCellMargeCount { get; set; }
        public bool IsMergedVertically { get; set; }
        public bool IsMergedHorizontally { get; set; }
        public int Index { get; set; }
        public XElement XML { get; set; }
        public string VerticalAlligment { get; set; }
        public double Width { get; set; }
        public int FontSize { get; internal set; }
        public bool IsMergedVerticallyStart { get; set; }
        public bool IsMergedHorizontallyStart { get; set; }
        public ParagraphAlignment CellAlligment { get; set; }
        public string TextOrientation { get; set; }
        public TableRowModel Row { get; set; }
        public WholeTableModel Table { get; set; }
        public double PreferredWidth { get; set; }
    }
}
