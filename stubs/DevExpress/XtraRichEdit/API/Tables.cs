// Stand-in for DevExpress XtraRichEdit API.Native (tables, rows, cells and their borders), written for this project.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using Model = DevExpress.XtraRichEdit.Model;

namespace DevExpress.XtraRichEdit.API.Native
{
    public enum AutoFitBehaviorType { AutoFitToContents, AutoFitToWindow, FixedColumnWidth }
    /// <summary>
    /// Only a few line styles are declared in this stub. DevExpress's border line style enum has
    /// many more, and the values here are cast straight to the model's style.
    /// </summary>
    public enum TableBorderLineStyle { Nil, None, Single, Double, Dotted, Dashed, Thick }
    public enum TableCellVerticalAlignment { Top, Center, Bottom }
    public enum WidthType { None, Auto, Fixed, FiftiethsOfPercent }
    public enum HeightType { Auto, AtLeast, Exact }
    public enum TableLayoutType { Autofit, Fixed }
    public delegate void TableCellProcessorDelegate(TableCell cell, int rowIndex, int cellIndex);

    public class TableCollection : IEnumerable<Table>
    {
        readonly NativeSubDocument document;
        internal TableCollection(NativeSubDocument document) { this.document = document; }
        public int Count { get { return document.PieceTable.Tables.Count; } }
        public Table this[int index] { get { return new Table(document, document.PieceTable.Tables[index]); } }
        public Table First { get { return Count > 0 ? this[0] : null; } }
        public Table Last { get { return Count > 0 ? this[Count - 1] : null; } }

        public Table Create(DocumentPosition pos, int rowCount, int columnCount) { return Create(pos, rowCount, columnCount, AutoFitBehaviorType.AutoFitToWindow); }

        public Table Create(DocumentPosition pos, int rowCount, int columnCount, AutoFitBehaviorType autoFitBehavior)
        {
            var t = document.PieceTable.InsertTable(pos.ToInt(), rowCount, columnCount);
            // Only FixedColumnWidth is told apart in this stub, so AutoFitToContents and
            // AutoFitToWindow produce the same table. In DevExpress, the first sizes columns to
            // their content and the second stretches the table to the page width.
            t.FixedColumnWidths = autoFitBehavior == AutoFitBehaviorType.FixedColumnWidth;
            return new Table(document, t);
        }

        public bool Remove(Table table)
        {
            document.Delete(table.Range);
            return true;
        }

        public TableCell GetTableCell(DocumentPosition pos)
        {
            var cell = document.PieceTable.FindParagraph(pos.ToInt()).GetCell();
            return cell != null ? new TableCell(document, cell) : null;
        }

        public IEnumerable<Table> Get(DocumentRange range)
        {
            return this.Where(t => t.Range.Start.ToInt() < range.End.ToInt() && t.Range.End.ToInt() > range.Start.ToInt()).ToList();
        }

        public IEnumerator<Table> GetEnumerator() { return document.PieceTable.Tables.ToList().Select(t => new Table(document, t)).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Table
    {
        readonly NativeSubDocument document;
        internal Table(NativeSubDocument document, Model.Table table) { this.document = document; Inner = table; Borders = new TableBorders(table.borders, document.DocumentModel); }
        internal Model.Table Inner { get; private set; }
        public DocumentRange Range
        {
            get
            {
                var pt = document.PieceTable;
                var first = pt.Paragraphs[Inner.StartParagraphIndex];
                var last = pt.Paragraphs[Inner.EndParagraphIndex];
                return document.MakeRange(first.LogPosition, last.LogPosition + last.Length);
            }
        }
        public TableRowCollection Rows { get { return new TableRowCollection(document, Inner); } }
        public TableRow FirstRow { get { return Inner.FirstRow != null ? new TableRow(document, Inner.FirstRow) : null; } }
        public TableRow LastRow { get { return Inner.LastRow != null ? new TableRow(document, Inner.LastRow) : null; } }
        public int Index { get { return document.PieceTable.Tables.IndexOf(Inner); } }
        public TableBorders Borders { get; private set; }
        public TableLayoutType TableLayout { get { return Inner.FixedColumnWidths ? TableLayoutType.Fixed : TableLayoutType.Autofit; } set { Inner.FixedColumnWidths = value == TableLayoutType.Fixed; } }
        /// <summary>
        /// PreferredWidthType is only stored in this stub and never changes how PreferredWidth is
        /// read or written; that width always goes through twips and the document's unit. In
        /// DevExpress the type decides whether the width is a length or fiftieths of a percent.
        /// TableCell's PreferredWidthType behaves the same way here.
        /// </summary>
        public WidthType PreferredWidthType { get; set; }
        public float PreferredWidth { get { return document.ToUnits(Model.DocumentModelUnits.FromTwips(Inner.PreferredWidth)); } set { Inner.PreferredWidth = Model.DocumentModelUnits.ToTwips(document.FromUnits(value)); } }
        public TableCell this[int row, int column] { get { return Cell(row, column); } }
        public TableCell Cell(int row, int column) { return new TableCell(document, Inner.rows[row].cells[column]); }
        public void BeginUpdate() { document.BeginUpdate(); }
        public void EndUpdate() { document.EndUpdate(); }

        public void ForEachCell(TableCellProcessorDelegate processor)
        {
            for (int r = 0; r < Inner.rows.Count; r++)
                for (int c = 0; c < Inner.rows[r].cells.Count; c++)
                    processor(new TableCell(document, Inner.rows[r].cells[c]), r, c);
        }

        public void ForEachRow(Action<TableRow, int> processor)
        {
            for (int r = 0; r < Inner.rows.Count; r++) processor(new TableRow(document, Inner.rows[r]), r);
        }

        /// <summary>Joins cells of one row into the first of them; the others' paragraphs move into it.</summary>
        public void MergeCells(TableCell from, TableCell to)
        {
            var row = from.Inner.Row;
            // If the two cells lie in different rows, this stub returns without merging anything.
            // DevExpress merges the whole rectangle of cells between the two given cells, across
            // rows as well.
            if (to.Inner.Row != row) return;
            int a = row.cells.IndexOf(from.Inner), b = row.cells.IndexOf(to.Inner);
            if (a > b) { int t = a; a = b; b = t; }
            var keep = row.cells[a];
            for (int i = b; i > a; i--)
            {
                var gone = row.cells[i];
                keep.ColumnSpan += gone.ColumnSpan;
                keep.PreferredWidth += gone.PreferredWidth;
                foreach (var p in document.PieceTable.paragraphs.Where(p => p.cell == gone)) p.cell = keep;
                row.cells.RemoveAt(i);
            }
            document.PieceTable.Changed();
        }

        public override bool Equals(object obj) { var t = obj as Table; return t != null && t.Inner == Inner; }
        public override int GetHashCode() { return Inner.GetHashCode(); }
    }

    public class TableRowCollection : IEnumerable<TableRow>
    {
        readonly NativeSubDocument document;
        readonly Model.Table table;
        internal TableRowCollection(NativeSubDocument document, Model.Table table) { this.document = document; this.table = table; }
        public int Count { get { return table.rows.Count; } }
        public TableRow this[int index] { get { return new TableRow(document, table.rows[index]); } }
        public TableRow First { get { return this[0]; } }
        public TableRow Last { get { return this[Count - 1]; } }

        /// <summary>Adds a row of empty cells like the given row after it.</summary>
        public TableRow InsertAfter(int rowIndex) { return InsertAt(rowIndex + 1, rowIndex); }
        public TableRow InsertBefore(int rowIndex) { return InsertAt(rowIndex, rowIndex); }
        public TableRow Append() { return InsertAt(table.rows.Count, table.rows.Count - 1); }

        TableRow InsertAt(int at, int like)
        {
            var pt = document.PieceTable;
            pt.BeforeChange();
            var model = table.rows[like];
            var row = new Model.TableRow(table);
            row.Height.Type = model.Height.Type;
            row.Height.Value = model.Height.Value;
            Model.Paragraph anchor;
            pt.EnsureLayout();
            if (at < table.rows.Count) anchor = pt.paragraphs[table.rows[at].cells[0].StartParagraphIndex.Value];
            else { int end = table.EndParagraphIndex.Value; anchor = end + 1 < pt.paragraphs.Count ? pt.paragraphs[end + 1] : null; }
            int index = anchor != null ? pt.paragraphs.IndexOf(anchor) : pt.paragraphs.Count;
            foreach (var c in model.cells)
            {
                var cell = c.Clone(row);
                row.cells.Add(cell);
                var source = pt.paragraphs[c.StartParagraphIndex.Value];
                var p = new Model.Paragraph(pt, source.info, source.runs[0].info) { cell = cell };
                pt.paragraphs.Insert(index++, p);
            }
            table.rows.Insert(at, row);
            pt.Changed();
            return new TableRow(document, row);
        }

        public IEnumerator<TableRow> GetEnumerator() { return table.rows.ToList().Select(r => new TableRow(document, r)).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class TableRow
    {
        readonly NativeSubDocument document;
        internal TableRow(NativeSubDocument document, Model.TableRow row) { this.document = document; Inner = row; }
        internal Model.TableRow Inner { get; private set; }
        public Table Table { get { return new Table(document, Inner.Table); } }
        public TableCellCollection Cells { get { return new TableCellCollection(document, Inner); } }
        public TableCell FirstCell { get { return Inner.FirstCell != null ? new TableCell(document, Inner.FirstCell) : null; } }
        public TableCell LastCell { get { return Inner.LastCell != null ? new TableCell(document, Inner.LastCell) : null; } }
        public TableCell this[int column] { get { return new TableCell(document, Inner.cells[column]); } }
        public int Index { get { return Inner.IndexInTable; } }
        public bool IsFirst { get { return Index == 0; } }
        public bool IsLast { get { return Index == Inner.Table.rows.Count - 1; } }
        public TableRow Previous { get { return IsFirst ? null : new TableRow(document, Inner.Table.rows[Index - 1]); } }
        public TableRow Next { get { return IsLast ? null : new TableRow(document, Inner.Table.rows[Index + 1]); } }
        public DocumentRange Range { get { return CellsRange(Inner.cells.First(), Inner.cells.Last()); } }
        public float Height { get { return document.ToUnits(Model.DocumentModelUnits.FromTwips(Inner.Height.Value)); } set { Inner.Height.Value = Model.DocumentModelUnits.ToTwips(document.FromUnits(value)); } }
        public HeightType HeightType { get { return (HeightType)Inner.Height.Type; } set { Inner.Height.Type = (Model.HeightUnitType)value; } }
        public void Delete()
        {
            var r = Range;
            if (Inner.Table.rows.Count == 1) { document.Delete(Table.Range); return; }
            var pt = document.PieceTable;
            pt.BeforeChange();
            pt.paragraphs.RemoveAll(p => p.cell != null && p.cell.Row == Inner);
            Inner.Table.rows.Remove(Inner);
            pt.Changed();
        }

        DocumentRange CellsRange(Model.TableCell a, Model.TableCell b)
        {
            var pt = document.PieceTable;
            var first = pt.Paragraphs[a.StartParagraphIndex];
            var last = pt.Paragraphs[b.EndParagraphIndex];
            return document.MakeRange(first.LogPosition, last.LogPosition + last.Length);
        }

        public override bool Equals(object obj) { var t = obj as TableRow; return t != null && t.Inner == Inner; }
        public override int GetHashCode() { return Inner.GetHashCode(); }
    }

    public class TableCellCollection : IEnumerable<TableCell>
    {
        readonly NativeSubDocument document;
        readonly Model.TableRow row;
        internal TableCellCollection(NativeSubDocument document, Model.TableRow row) { this.document = document; this.row = row; }
        public int Count { get { return row.cells.Count; } }
        public TableCell this[int index] { get { return new TableCell(document, row.cells[index]); } }
        public TableCell First { get { return this[0]; } }
        public TableCell Last { get { return this[Count - 1]; } }
        public IEnumerator<TableCell> GetEnumerator() { return row.cells.ToList().Select(c => new TableCell(document, c)).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class TableCell
    {
        readonly NativeSubDocument document;
        internal TableCell(NativeSubDocument document, Model.TableCell cell) { this.document = document; Inner = cell; Borders = new TableCellBorders(cell.borders, document.DocumentModel); }
        internal Model.TableCell Inner { get; private set; }
        public Table Table { get { return new Table(document, Inner.Table); } }
        public TableRow Row { get { return new TableRow(document, Inner.Row); } }
        public int Index { get { return Inner.IndexInRow; } }
        public TableCellBorders Borders { get; private set; }

        /// <summary>The cell's paragraphs, with the last one's mark.</summary>
        public DocumentRange Range
        {
            get
            {
                var pt = document.PieceTable;
                var first = pt.Paragraphs[Inner.StartParagraphIndex];
                var last = pt.Paragraphs[Inner.EndParagraphIndex];
                return document.MakeRange(first.LogPosition, last.LogPosition + last.Length);
            }
        }

        /// <summary>The cell's text without the last paragraph mark.</summary>
        public DocumentRange ContentRange { get { var r = Range; return document.MakeRange(r.Start.ToInt(), r.End.ToInt() - 1); } }
        public TableCellVerticalAlignment VerticalAlignment
        {
            get { var v = Inner.VerticalAlignment; return v == Model.VerticalAlignment.Bottom ? TableCellVerticalAlignment.Bottom : v == Model.VerticalAlignment.Top ? TableCellVerticalAlignment.Top : TableCellVerticalAlignment.Center; }
            set { Inner.VerticalAlignment = value == TableCellVerticalAlignment.Bottom ? Model.VerticalAlignment.Bottom : value == TableCellVerticalAlignment.Top ? Model.VerticalAlignment.Top : Model.VerticalAlignment.Center; document.PieceTable.Changed(false); }
        }
        public Color BackgroundColor { get { return Inner.Properties.BackgroundColor; } set { Inner.Properties.BackgroundColor = value; document.PieceTable.Changed(false); } }
        public WidthType PreferredWidthType { get; set; }
        public float PreferredWidth { get { return document.ToUnits(Model.DocumentModelUnits.FromTwips(Inner.PreferredWidth)); } set { Inner.PreferredWidth = Model.DocumentModelUnits.ToTwips(document.FromUnits(value)); document.PieceTable.Changed(false); } }
        public float Height { get { return Row.Height; } set { Row.Height = value; } }
        public HeightType HeightType { get { return Row.HeightType; } set { Row.HeightType = value; } }
        public int ColumnSpan { get { return Inner.ColumnSpan; } }
        public TableCell NextCell { get { int i = Index; return i + 1 < Inner.Row.cells.Count ? new TableCell(document, Inner.Row.cells[i + 1]) : null; } }
        public TableCell PreviousCell { get { int i = Index; return i > 0 ? new TableCell(document, Inner.Row.cells[i - 1]) : null; } }

        public override bool Equals(object obj) { var t = obj as TableCell; return t != null && t.Inner == Inner; }
        public override int GetHashCode() { return Inner.GetHashCode(); }
    }

    public class TableBorder
    {
        readonly Model.BorderBase[] borders;
        readonly int index;
        readonly Model.DocumentModel model;
        internal TableBorder(Model.BorderBase[] borders, int index, Model.DocumentModel model) { this.borders = borders; this.index = index; this.model = model; }
        Model.BorderBase B { get { return borders[index]; } }
        public TableBorderLineStyle LineStyle { get { return (TableBorderLineStyle)B.Style; } set { B.Style = (Model.BorderLineStyle)value; } }
        /// <summary>The border's thickness in points.</summary>
        public float LineThickness { get { return B.Width / 20f; } set { B.Width = (int)Math.Round(value * 20f); } }
        public Color LineColor { get { return model.GetColor(B.ColorIndex); } set { B.ColorIndex = model.GetColorIndex(value); } }
    }

    public class TableCellBorders
    {
        internal TableCellBorders(Model.BorderBase[] b, Model.DocumentModel m)
        {
            Top = new TableBorder(b, 0, m); Bottom = new TableBorder(b, 1, m); Left = new TableBorder(b, 2, m); Right = new TableBorder(b, 3, m);
        }
        public TableBorder Top { get; private set; }
        public TableBorder Bottom { get; private set; }
        public TableBorder Left { get; private set; }
        public TableBorder Right { get; private set; }
    }

    public class TableBorders : TableCellBorders
    {
        internal TableBorders(Model.BorderBase[] b, Model.DocumentModel m) : base(b, m)
        {
            // In this stub the inside horizontal border shares its slot with Top, and the inside
            // vertical border shares its slot with Left. Setting either inside border therefore
            // also changes that outer border. In DevExpress the inside borders are separate from
            // the outer ones.
            InsideHorizontalBorder = new TableBorder(b, 0, m);
            InsideVerticalBorder = new TableBorder(b, 2, m);
        }
        public TableBorder InsideHorizontalBorder { get; private set; }
        public TableBorder InsideVerticalBorder { get; private set; }
    }
}

namespace DevExpress.XtraRichEdit.Model
{
    internal static class DocumentModelUnits
    {
        internal static float FromTwips(int twips) { return twips * DevExpress.Office.Utils.Units.DocumentsPerInch / 1440f; }
        internal static int ToTwips(float documents) { return (int)Math.Round(documents * 1440f / DevExpress.Office.Utils.Units.DocumentsPerInch); }
    }
}

namespace DevExpress.XtraRichEdit.Tables.Native
{
    /// <summary>Changes to a table's grid that the editor's commands make.</summary>
    internal static class TableEditing
    {
        /// <summary>Adds a cell like the given one to its right in every row that has that column; each new cell gets an empty paragraph.</summary>
        internal static void InsertColumnRight(Model.PieceTable pt, Model.TableCell cell)
        {
            pt.BeforeChange();
            int column = cell.IndexInRow;
            foreach (var row in cell.Table.rows)
            {
                if (column >= row.cells.Count) continue;
                var left = row.cells[column];
                var added = left.Clone(row);
                row.cells.Insert(column + 1, added);
                var after = pt.paragraphs.FindLastIndex(p => p.cell == left);
                var source = pt.paragraphs[after];
                pt.paragraphs.Insert(after + 1, new Model.Paragraph(pt, source.info, source.runs[0].info) { cell = added });
            }
            pt.Changed();
        }
    }
}
