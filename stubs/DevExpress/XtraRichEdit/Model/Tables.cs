// Stand-in for DevExpress XtraRichEdit's internal model (tables, borders, fields and bookmarks), written for this project.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DevExpress.XtraRichEdit.Model
{
    /// <summary>A table: rows of cells, each cell holding paragraphs of the piece table. Widths and heights are in twips.</summary>
    public class Table
    {
        internal readonly List<TableRow> rows = new List<TableRow>();
        internal ParagraphIndex start, end;

        internal Table(PieceTable pieceTable)
        {
            PieceTable = pieceTable;
            Rows = new TableRowCollection(this);
            for (int i = 0; i < 4; i++) borders[i] = new BorderBase(BorderLineStyle.Single);
        }

        internal readonly BorderBase[] borders = new BorderBase[4];
        public PieceTable PieceTable { get; private set; }
        public TableRowCollection Rows { get; private set; }
        public TableRow FirstRow { get { return rows.Count > 0 ? rows[0] : null; } }
        public TableRow LastRow { get { return rows.Count > 0 ? rows[rows.Count - 1] : null; } }
        public ParagraphIndex StartParagraphIndex { get { PieceTable.EnsureLayout(); return start; } }
        public ParagraphIndex EndParagraphIndex { get { PieceTable.EnsureLayout(); return end; } }
        public int PreferredWidth { get; set; }
        public bool FixedColumnWidths { get; set; }
        public BorderBase GetActualTopBorder() { return borders[0]; }
        public BorderBase GetActualBottomBorder() { return borders[1]; }
        public BorderBase GetActualLeftBorder() { return borders[2]; }
        public BorderBase GetActualRightBorder() { return borders[3]; }

        /// <summary>The column grid of the first row, from the cells' widths.</summary>
        public TableLayoutInfo CachedTableLayoutInfo
        {
            // This stub builds a new grid on every read from the first row's cell widths only, and
            // splits 9000 twips evenly among the cells for any cell whose width is 0 (three fitted
            // cells give 3000 each). DevExpress instead keeps a cached grid that its table layout
            // works out from the whole table.
            get
            {
                var row = FirstRow;
                if (row == null) return null;
                var grid = new TableGrid();
                foreach (var c in row.cells) grid.Columns.Add(new TableGridColumn(c.PreferredWidth > 0 ? c.PreferredWidth : 9000 / Math.Max(1, row.cells.Count)));
                return new TableLayoutInfo(grid);
            }
        }

        public void ForEachCell(Action<TableCell> action)
        {
            foreach (var r in rows.ToList())
                foreach (var c in r.cells.ToList()) action(c);
        }

        internal void Layout()
        {
            foreach (var r in rows) r.cells.RemoveAll(c => c.start.Value < 0);
            rows.RemoveAll(r => r.cells.Count == 0);
            if (rows.Count == 0) return;
            start = rows.SelectMany(r => r.cells).Min(c => c.start);
            end = rows.SelectMany(r => r.cells).Max(c => c.end);
        }

        internal Table MoveTo(PieceTable pieceTable) { PieceTable = pieceTable; return this; }

        internal Table CloneStructure(Dictionary<TableCell, TableCell> map, PieceTable target = null)
        {
            var t = new Table(target ?? PieceTable) { PreferredWidth = PreferredWidth, FixedColumnWidths = FixedColumnWidths };
            for (int i = 0; i < 4; i++) t.borders[i] = borders[i].Clone();
            foreach (var r in rows)
            {
                var nr = new TableRow(t) { Height = new HeightUnit { Type = r.Height.Type, Value = r.Height.Value } };
                foreach (var c in r.cells)
                {
                    var nc = c.Clone(nr);
                    map[c] = nc;
                    nr.cells.Add(nc);
                }
                t.rows.Add(nr);
            }
            return t;
        }
    }

    public class TableLayoutInfo
    {
        internal TableLayoutInfo(TableGrid grid) { TableGrid = grid; }
        public TableGrid TableGrid { get; private set; }
    }

    public class TableGrid
    {
        public List<TableGridColumn> Columns { get; } = new List<TableGridColumn>();
    }

    public class TableGridColumn
    {
        public TableGridColumn(int width) { Width = width; }
        public int Width { get; private set; }
    }

    public class TableRowCollection : IEnumerable<TableRow>
    {
        readonly Table table;
        internal TableRowCollection(Table table) { this.table = table; }
        public int Count { get { return table.rows.Count; } }
        public TableRow this[int index] { get { return table.rows[index]; } }
        public TableRow First { get { return table.FirstRow; } }
        public TableRow Last { get { return table.LastRow; } }
        public IEnumerator<TableRow> GetEnumerator() { return table.rows.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class HeightUnit
    {
        public HeightUnitType Type { get; set; }
        public int Value { get; set; }
    }

    public class TableRow
    {
        internal readonly List<TableCell> cells = new List<TableCell>();
        internal TableRow(Table table) { Table = table; Height = new HeightUnit(); }
        public Table Table { get; internal set; }
        public List<TableCell> Cells { get { return cells; } }
        public TableCell FirstCell { get { return cells.Count > 0 ? cells[0] : null; } }
        public TableCell LastCell { get { return cells.Count > 0 ? cells[cells.Count - 1] : null; } }
        public HeightUnit Height { get; internal set; }
        public int IndexInTable { get { return Table.rows.IndexOf(this); } }
    }

    public class TableCellProperties
    {
        public VerticalAlignment VerticalAlignment { get; set; }
        public Color BackgroundColor { get; set; } = Color.Empty;
    }

    public class TableCell
    {
        internal ParagraphIndex start = new ParagraphIndex(-1), end = new ParagraphIndex(-1);
        internal readonly BorderBase[] borders = new BorderBase[4];

        internal TableCell(TableRow row)
        {
            Row = row;
            Properties = new TableCellProperties();
            ColumnSpan = 1;
            for (int i = 0; i < 4; i++) borders[i] = new BorderBase(BorderLineStyle.Single);
        }

        public TableRow Row { get; internal set; }
        public Table Table { get { return Row.Table; } }
        public PieceTable PieceTable { get { return Row.Table.PieceTable; } }
        public TableCellProperties Properties { get; private set; }
        public VerticalAlignment VerticalAlignment { get { return Properties.VerticalAlignment; } set { Properties.VerticalAlignment = value; } }
        public int ColumnSpan { get; set; }
        public MergingState VerticalMerging { get; set; }
        /// <summary>The cell's width in twips, 0 when it is fitted.</summary>
        public int PreferredWidth { get; set; }
        public int IndexInRow { get { return Row.cells.IndexOf(this); } }
        public ParagraphIndex StartParagraphIndex { get { PieceTable.EnsureLayout(); return start; } }
        public ParagraphIndex EndParagraphIndex { get { PieceTable.EnsureLayout(); return end; } }
        public BorderBase GetActualTopCellBorder() { return borders[0]; }
        public BorderBase GetActualBottomCellBorder() { return borders[1]; }
        public BorderBase GetActualLeftCellBorder() { return borders[2]; }
        public BorderBase GetActualRightCellBorder() { return borders[3]; }

        internal TableCell Clone(TableRow row)
        {
            var c = new TableCell(row) { ColumnSpan = ColumnSpan, VerticalMerging = VerticalMerging, PreferredWidth = PreferredWidth };
            c.Properties.VerticalAlignment = Properties.VerticalAlignment;
            c.Properties.BackgroundColor = Properties.BackgroundColor;
            for (int i = 0; i < 4; i++) c.borders[i] = borders[i].Clone();
            return c;
        }
    }

    public enum DocumentModelChangeActions { None = 0, Redraw = 1, ResetPrimaryLayout = 2 }

    public class BorderInfo
    {
        public static BorderInfo Empty { get { return new BorderInfo(); } }
        public BorderLineStyle Style { get; set; }
        public int Width { get; set; }
        public int ColorIndex { get; set; }
        public BorderInfo Clone() { return (BorderInfo)MemberwiseClone(); }
    }

    /// <summary>One border of a table or cell; width in twips, colour as an index into the document's colour table.</summary>
    public class BorderBase
    {
        BorderInfo info = new BorderInfo();
        internal BorderBase(BorderLineStyle style) { info.Style = style; info.Width = 10; }
        public BorderLineStyle Style { get { return info.Style; } set { info.Style = value; } }
        public int Width { get { return info.Width; } set { info.Width = value; } }
        public int ColorIndex { get { return info.ColorIndex; } set { info.ColorIndex = value; } }
        internal BorderBase Clone() { return new BorderBase(Style) { info = info.Clone() }; }
        /// <summary>
        /// The change-action argument is ignored here, so replacing a border's info only swaps in a
        /// copy and raises no change notice or undo step; in DevExpress, ReplaceInfo goes through
        /// the document model so the change is recorded and reported.
        /// </summary>
        protected internal void ReplaceInfo(BorderInfo newInfo, DocumentModelChangeActions changeActions) { info = newInfo.Clone(); }
        protected internal DocumentModelChangeActions GetBatchUpdateChangeActions() { return DocumentModelChangeActions.Redraw; }
    }

    /// <summary>A field in the runs: start mark, code, separator, result, end mark.</summary>
    public class Field
    {
        internal readonly FieldCodeStartRun startRun;
        internal readonly FieldCodeEndRun separatorRun;
        internal readonly FieldResultEndRun endRun;

        internal Field(PieceTable pieceTable, FieldCodeStartRun start, FieldCodeEndRun separator, FieldResultEndRun end)
        {
            PieceTable = pieceTable;
            startRun = start;
            separatorRun = separator;
            endRun = end;
        }

        public PieceTable PieceTable { get; private set; }
        public bool ShowCodes { get; set; }
        public bool Locked { get; set; }
        internal bool IsAlive { get { return startRun.paragraph != null && separatorRun.paragraph != null && endRun.paragraph != null; } }
        public RunIndex FirstRunIndex { get { return startRun.Index; } }
        public RunIndex LastRunIndex { get { return endRun.Index; } }
        internal int Start { get { return startRun.StartIndex; } }
        internal int CodeStart { get { return Start + 1; } }
        internal int CodeEnd { get { return separatorRun.StartIndex; } }
        internal int ResultStart { get { return CodeEnd + 1; } }
        internal int ResultEnd { get { return endRun.StartIndex; } }
        internal int End { get { return ResultEnd + 1; } }
        internal string Code { get { return PieceTable.TextBuffer.ToString(CodeStart, CodeEnd - CodeStart); } }
        internal string Result { get { return PieceTable.TextBuffer.ToString(ResultStart, ResultEnd - ResultStart); } }
    }

    /// <summary>A named range of the text.</summary>
    public class Bookmark
    {
        internal Bookmark(string name) { Name = name; }
        public string Name { get; internal set; }
        internal API.Native.DocumentPosition StartPosition, EndPosition;
    }
}
