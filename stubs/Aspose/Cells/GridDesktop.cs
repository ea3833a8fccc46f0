// Stand-in for Aspose.Cells.GridDesktop, written for this project from its callers: a
// spreadsheet grid control on a WinForms DataGridView, over the Aspose.Cells stand-in's
// sheets, with merging, row and column insertion, styles, fonts, undo and XLSX import/export.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SD = System.Drawing;
using CellsSheet = Aspose.Cells.Worksheet;

namespace Aspose.Cells.GridDesktop
{
    public enum HorizontalAlignmentType { General, Left, Center, Right }
    public enum VerticalAlignmentType { Top, Middle, Bottom }
    public enum FileFormatType { ExcelXP, Excel2007 }

    public delegate void CellEventHandler(object sender, CellEventArgs e);
    public delegate void CellKeyEventHandler(object sender, CellKeyEventArgs e);
    public delegate void CellComboBoxEventHandler(object sender, CellComboBoxEventArgs e);

    public class CellEventArgs : EventArgs
    {
        internal CellEventArgs(int row, int column) { Row = row; Column = column; }
        public int Row { get; }
        public int Column { get; }
    }

    public class CellKeyEventArgs : CellEventArgs
    {
        internal CellKeyEventArgs(int row, int column, char key) : base(row, column) { KeyChar = key; }
        public char KeyChar { get; }
    }

    public class CellComboBoxEventArgs : CellEventArgs
    {
        internal CellComboBoxEventArgs(int row, int column) : base(row, column) { }
    }

    public class CellLocation
    {
        public CellLocation(int row, int column) { Row = row; Column = column; }
        public int Row { get; }
        public int Column { get; }
    }

    public class CellRange
    {
        public CellRange(int startRow, int startColumn, int endRow, int endColumn) { StartRow = startRow; StartColumn = startColumn; EndRow = endRow; EndColumn = endColumn; }
        public int StartRow { get; }
        public int StartColumn { get; }
        public int EndRow { get; }
        public int EndColumn { get; }
    }

    public class Style
    {
        public HorizontalAlignmentType HAlignment { get; set; }
        public VerticalAlignmentType VAlignment { get; set; } = VerticalAlignmentType.Bottom;
    }

    public class GridCell
    {
        readonly Worksheet sheet; readonly Cell cell;
        internal GridCell(Worksheet sheet, Cell cell) { this.sheet = sheet; this.cell = cell; }

        public object Value { get => cell.Value; set { sheet.Grid.Remember(); cell.Value = value; sheet.Grid.Show(); } }

        public Style GetStyle()
        {
            var s = cell.style;
            return new Style
            {
                HAlignment = s.HorizontalAlignment == TextAlignmentType.Left ? HorizontalAlignmentType.Left : s.HorizontalAlignment == TextAlignmentType.Center ? HorizontalAlignmentType.Center
                    : s.HorizontalAlignment == TextAlignmentType.Right ? HorizontalAlignmentType.Right : HorizontalAlignmentType.General,
                VAlignment = s.VerticalAlignment == TextAlignmentType.Top ? VerticalAlignmentType.Top : s.VerticalAlignment == TextAlignmentType.Center ? VerticalAlignmentType.Middle : VerticalAlignmentType.Bottom
            };
        }

        public void SetStyle(Style style)
        {
            sheet.Grid.Remember();
            cell.style.HorizontalAlignment = style.HAlignment == HorizontalAlignmentType.Left ? TextAlignmentType.Left : style.HAlignment == HorizontalAlignmentType.Center ? TextAlignmentType.Center
                : style.HAlignment == HorizontalAlignmentType.Right ? TextAlignmentType.Right : TextAlignmentType.General;
            cell.style.VerticalAlignment = style.VAlignment == VerticalAlignmentType.Top ? TextAlignmentType.Top : style.VAlignment == VerticalAlignmentType.Middle ? TextAlignmentType.Center : TextAlignmentType.Bottom;
            sheet.Grid.Show();
        }

        public SD.Font GetFont()
        {
            var f = cell.style.Font;
            var st = (f.IsBold ? SD.FontStyle.Bold : 0) | (f.IsItalic ? SD.FontStyle.Italic : 0) | (f.Underline != FontUnderlineType.None ? SD.FontStyle.Underline : 0) | (f.IsStrikeout ? SD.FontStyle.Strikeout : 0);
            return new SD.Font(f.Name, (float)f.Size, st);
        }

        public void SetFont(SD.Font font)
        {
            sheet.Grid.Remember();
            var f = cell.style.Font;
            f.Name = font.Name; f.Size = font.SizeInPoints; f.IsBold = font.Bold; f.IsItalic = font.Italic; f.IsStrikeout = font.Strikeout;
            f.Underline = font.Underline ? FontUnderlineType.Single : FontUnderlineType.None;
            sheet.Grid.Show();
        }
    }

    public class GridCells
    {
        readonly Worksheet sheet;
        internal GridCells(Worksheet sheet) { this.sheet = sheet; }
        public GridCell this[int row, int column] => new GridCell(sheet, sheet.Model.Cells[row, column]);
    }

    public class Worksheet
    {
        internal GridDesktop Grid;
        internal CellsSheet Model;
        int rows = 20, columns = 10;

        internal Worksheet(GridDesktop grid, CellsSheet model) { Grid = grid; Model = model; }

        public string Name { get => Model.Name; set => Model.Name = value; }
        public GridCells Cells => new GridCells(this);
        public int RowsCount { get => Math.Max(rows, Model.Cells.MaxRow + 1); set { rows = value; Grid.Show(); } }
        public int ColumnsCount { get => Math.Max(columns, Model.Cells.MaxColumn + 1); set { columns = value; Grid.Show(); } }

        public void SetFocusedCell(CellLocation location) => Grid.Focus(location.Row, location.Column);
        public void SetFocusedCell(int row, int column) => Grid.Focus(row, column);
        public CellLocation GetFocusedCellLocation() => Grid.Focused();
        public CellRange GetLastSelection() => Grid.Selection();

        public void Merge(CellRange range)
        {
            Grid.Remember();
            Model.Cells.Merge(range.StartRow, range.StartColumn, range.EndRow - range.StartRow + 1, range.EndColumn - range.StartColumn + 1);
            Grid.Show();
        }

        public void Unmerge(CellLocation location)
        {
            Grid.Remember();
            Model.Cells.merges.RemoveAll(m => m.Contains(location.Row, location.Column));
            Grid.Show();
        }

        public void InsertRow(int index) => Shift(index, true, 1);
        public void InsertColumn(int index) => Shift(index, false, 1);
        public void RemoveRow(int index) => Shift(index, true, -1);
        public void RemoveColumn(int index) => Shift(index, false, -1);
        public void AddRow() { Grid.Remember(); rows = RowsCount + 1; Grid.Show(); }
        public void AddColumn() { Grid.Remember(); columns = ColumnsCount + 1; Grid.Show(); }

        /// <summary>Inserts (by = 1) or removes (by = -1) a row or column at the index, moving the cells after it.</summary>
        void Shift(int index, bool row, int by)
        {
            Grid.Remember();
            var all = Model.Cells.cells.Values.Where(c => by > 0 || (row ? c.Row : c.Column) != index).ToList();
            Model.Cells.cells.Clear();
            foreach (var c in all)
            {
                if (row && c.Row >= index) c.Row += by;
                if (!row && c.Column >= index) c.Column += by;
                Model.Cells.cells[((long)c.Row << 20) | (uint)c.Column] = c;
            }
            var merges = Model.Cells.merges.Where(m => by > 0 || !(row ? m.FirstRow == index && m.RowCount == 1 : m.FirstColumn == index && m.ColumnCount == 1)).ToList();
            Model.Cells.merges.Clear();
            foreach (var m in merges)
                Model.Cells.merges.Add(new Range(row && m.FirstRow >= index ? m.FirstRow + by : m.FirstRow, !row && m.FirstColumn >= index ? m.FirstColumn + by : m.FirstColumn, m.RowCount, m.ColumnCount));
            if (row) rows = Math.Max(1, RowsCount + by); else columns = Math.Max(1, ColumnsCount + by);
            Grid.Show();
        }
    }

    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        readonly GridDesktop grid;
        internal readonly List<Worksheet> list = new List<Worksheet>();
        internal WorksheetCollection(GridDesktop grid) { this.grid = grid; }
        public int Count => list.Count;
        public Worksheet this[int index] => list[index];
        public Worksheet Add(string name) { var w = new Worksheet(grid, new Workbook().Worksheets[0]) { Name = name }; list.Add(w); grid.Show(); return w; }
        public void Remove(int index) { list.RemoveAt(index); grid.Show(); }
        public IEnumerator<Worksheet> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Undo history kept as copies of the sheets taken before each change.</summary>
    public class UndoManager
    {
        readonly GridDesktop grid;
        internal readonly Stack<byte[]> undo = new Stack<byte[]>(), redo = new Stack<byte[]>();
        internal UndoManager(GridDesktop grid) { this.grid = grid; }
        public bool Enabled { get; set; }
        public void Undo() { if (undo.Count > 0) { redo.Push(grid.Snapshot()); grid.Restore(undo.Pop()); } }
        public void Redo() { if (redo.Count > 0) { undo.Push(grid.Snapshot()); grid.Restore(redo.Pop()); } }
    }

    public class GridDesktop : UserControl
    {
        readonly DataGridView view = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersWidth = 50 };
        bool showing;

        public GridDesktop()
        {
            Worksheets = new WorksheetCollection(this);
            UndoManager = new UndoManager(this);
            Controls.Add(view);
            Worksheets.Add("Sheet1");
            view.CellClick += (s, e) => CellClick?.Invoke(this, new CellEventArgs(e.RowIndex, e.ColumnIndex));
            view.KeyPress += (s, e) => { var c = view.CurrentCellAddress; CellKeyPressed?.Invoke(this, new CellKeyEventArgs(c.Y, c.X, e.KeyChar)); };
            // Raised on every change of the view's current cell while Show is not running, unlike
            // GridDesktop, whose CellSelectedIndexChanged comes only when a combo box cell's
            // selected item changes.
            view.SelectionChanged += (s, e) => { if (!showing) { var c = view.CurrentCellAddress; CellSelectedIndexChanged?.Invoke(this, new CellComboBoxEventArgs(c.Y, c.X)); } };
            view.CellBeginEdit += (s, e) => Remember();
            view.CellEndEdit += (s, e) =>
            {
                if (Active == null) return;
                Active.Model.Cells[e.RowIndex, e.ColumnIndex].Value = view[e.ColumnIndex, e.RowIndex].Value;
            };
        }

        public WorksheetCollection Worksheets { get; }
        public UndoManager UndoManager { get; }
        public bool EnableUndo { get; set; }
        /// <summary>
        /// Setting this only stores the index and does not redraw, so the view keeps the old sheet
        /// until some other change calls Show. GridDesktop switches the displayed sheet at once.
        /// </summary>
        public int ActiveSheetIndex { get; set; }
        /// <summary>
        /// This stub draws no sheet tabs, so the value has no effect, unlike GridDesktop, where it
        /// shows or hides the sheet tab bar.
        /// </summary>
        public bool SheetsBarVisible { get; set; }
        /// <summary>
        /// Only stored: this stub has no context menu for it to show or hide.
        /// </summary>
        public bool ShowContextMenu { get; set; }
        public SD.Font CommentDisplayingFont { get; set; }

        public event CellEventHandler CellClick;
        public event CellKeyEventHandler CellKeyPressed;
        public event CellComboBoxEventHandler CellSelectedIndexChanged;

        internal Worksheet Active => Worksheets.Count == 0 ? null : Worksheets[Math.Max(0, Math.Min(ActiveSheetIndex, Worksheets.Count - 1))];

        internal byte[] Snapshot()
        {
            var wb = new Workbook();
            wb.Worksheets.RemoveAt(0);
            foreach (var w in Worksheets) { int i = wb.Worksheets.Add(w.Name); Copy(w.Model, wb.Worksheets[i]); }
            var ms = new MemoryStream(); wb.Save(ms, SaveFormat.Xlsx); return ms.ToArray();
        }

        static void Copy(CellsSheet from, CellsSheet to)
        {
            foreach (var c in from.Cells) { var t = to.Cells[c.Row, c.Column]; t.Value = c.Value; t.style = c.style.Copy(); }
            to.Cells.merges.AddRange(from.Cells.merges);
            foreach (var kv in from.Cells.widths) to.Cells.widths[kv.Key] = kv.Value;
        }

        internal void Restore(byte[] data) => Load(new Workbook(new MemoryStream(data)));

        internal void Remember()
        {
            if (!EnableUndo && !UndoManager.Enabled) return;
            UndoManager.undo.Push(Snapshot()); UndoManager.redo.Clear();
        }

        void Load(Workbook wb)
        {
            Worksheets.list.Clear();
            foreach (var w in wb.Worksheets) Worksheets.list.Add(new Worksheet(this, w));
            Show();
        }

        public void ImportExcelFile(string fileName) => Load(new Workbook(fileName));

        /// <summary>Writes the sheets as an XLSX package whatever the file type asked.</summary>
        public void ExportExcelFile(string fileName, FileFormatType fileFormatType)
        {
            var wb = new Workbook();
            wb.Worksheets.RemoveAt(0);
            foreach (var w in Worksheets) { int i = wb.Worksheets.Add(w.Name); Copy(w.Model, wb.Worksheets[i]); }
            wb.Save(fileName, SaveFormat.Xlsx);
        }

        internal void Focus(int row, int column)
        {
            if (row < view.RowCount && column < view.ColumnCount) { view.EndEdit(); view.CurrentCell = view[column, row]; }
        }

        internal CellLocation Focused() { var c = view.CurrentCellAddress; return new CellLocation(Math.Max(0, c.Y), Math.Max(0, c.X)); }

        internal CellRange Selection()
        {
            var cells = view.SelectedCells.Cast<DataGridViewCell>().ToList();
            if (cells.Count == 0) return null;
            return new CellRange(cells.Min(c => c.RowIndex), cells.Min(c => c.ColumnIndex), cells.Max(c => c.RowIndex), cells.Max(c => c.ColumnIndex));
        }

        /// <summary>Puts the active sheet's values, alignment and fonts into the view.</summary>
        internal void Show()
        {
            var ws = Active;
            if (ws == null) return;
            showing = true;
            try
            {
                view.ColumnCount = ws.ColumnsCount;
                view.RowCount = ws.RowsCount;
                for (int c = 0; c < view.ColumnCount; c++) { view.Columns[c].HeaderText = Cell.ColumnName(c); view.Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable; }
                for (int r = 0; r < view.RowCount; r++) view.Rows[r].HeaderCell.Value = (r + 1).ToString();
                foreach (var cell in ws.Model.Cells)
                {
                    if (cell.Row >= view.RowCount || cell.Column >= view.ColumnCount) continue;
                    var vc = view[cell.Column, cell.Row];
                    vc.Value = cell.Value;
                    var s = cell.style;
                    var h = s.HorizontalAlignment == TextAlignmentType.Center ? 1 : s.HorizontalAlignment == TextAlignmentType.Right ? 2 : 0;
                    var v = s.VerticalAlignment == TextAlignmentType.Top ? 0 : s.VerticalAlignment == TextAlignmentType.Center ? 1 : 2;
                    vc.Style.Alignment = (DataGridViewContentAlignment)(1 << (v * 4 + h));
                    vc.Style.Font = new GridCell(ws, cell).GetFont();
                    // Merged cells are only tinted and each keeps its own box and value, unlike
                    // GridDesktop, which draws a merged range as one cell showing its first cell's
                    // content.
                    vc.Style.BackColor = cell.IsMerged ? SD.Color.FromArgb(240, 244, 255) : SD.Color.Empty;
                }
            }
            finally { showing = false; }
        }
    }
}
