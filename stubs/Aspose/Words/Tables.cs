// Stand-in for Aspose.Words, written for this project from its callers: tables, rows, cells
// and their formatting.
using System;
using System.Drawing;
using System.Linq;

namespace Aspose.Words.Tables
{
    public enum CellMerge { None, First, Previous }
    public enum CellVerticalAlignment { Top, Center, Bottom }
    public enum PreferredWidthType { Auto, Percent, Points }
    public enum AutoFitBehavior { AutoFitToContents, AutoFitToWindow, FixedColumnWidths }
    public enum TableAlignment { Left, Center, Right }
    public enum VerticalAlignment { Top, Center, Bottom }

    public sealed class PreferredWidth
    {
        PreferredWidth(PreferredWidthType type, double value) { Type = type; Value = value; }
        public static readonly PreferredWidth Auto = new PreferredWidth(PreferredWidthType.Auto, 0);
        public static PreferredWidth FromPercent(double percent) => new PreferredWidth(PreferredWidthType.Percent, percent);
        public static PreferredWidth FromPoints(double points) => new PreferredWidth(PreferredWidthType.Points, points);
        public PreferredWidthType Type { get; }
        public double Value { get; }
        public override bool Equals(object obj) => obj is PreferredWidth p && p.Type == Type && p.Value == Value;
        public override int GetHashCode() => Type.GetHashCode() ^ Value.GetHashCode();
        public override string ToString() => Type == PreferredWidthType.Auto ? "Auto" : Type == PreferredWidthType.Percent ? Value + "%" : Value + "pt";
    }

    public class CellFormat
    {
        internal readonly PropBag bag;
        internal CellFormat(PropBag bag) { this.bag = bag; }
        T Get<T>(string k, T def) => bag.TryGet(k, out var v) && v is T ? (T)v : def;

        public double Width { get => Get("Width", 0d); set => bag.Set("Width", value); }
        public PreferredWidth PreferredWidth { get => Get("PreferredWidth", PreferredWidth.Auto); set => bag.Set("PreferredWidth", value); }
        public CellMerge HorizontalMerge { get => Get("HorizontalMerge", CellMerge.None); set => bag.Set("HorizontalMerge", value); }
        public CellMerge VerticalMerge { get => Get("VerticalMerge", CellMerge.None); set => bag.Set("VerticalMerge", value); }
        public CellVerticalAlignment VerticalAlignment { get => Get("VerticalAlignment", CellVerticalAlignment.Top); set => bag.Set("VerticalAlignment", value); }
        public TextOrientation Orientation { get => Get("Orientation", TextOrientation.Horizontal); set => bag.Set("Orientation", value); }
        public bool WrapText { get => Get("WrapText", true); set => bag.Set("WrapText", value); }
        public bool FitText { get => Get("FitText", false); set => bag.Set("FitText", value); }
        public double TopPadding { get => Get("TopPadding", 0d); set => bag.Set("TopPadding", value); }
        public double BottomPadding { get => Get("BottomPadding", 0d); set => bag.Set("BottomPadding", value); }
        public double LeftPadding { get => Get("LeftPadding", 5.4); set => bag.Set("LeftPadding", value); }
        public double RightPadding { get => Get("RightPadding", 5.4); set => bag.Set("RightPadding", value); }
        public BorderCollection Borders => new BorderCollection(bag, "Borders.");
        public Shading Shading => new Shading(bag, "Shading.");
        public void ClearFormatting() => bag.Clear();
    }

    public class RowFormat
    {
        internal readonly PropBag bag;
        internal RowFormat(PropBag bag) { this.bag = bag; }
        T Get<T>(string k, T def) => bag.TryGet(k, out var v) && v is T ? (T)v : def;

        public double Height { get => Get("Height", 0d); set => bag.Set("Height", value); }
        public HeightRule HeightRule { get => Get("HeightRule", HeightRule.Auto); set => bag.Set("HeightRule", value); }
        public bool HeadingFormat { get => Get("HeadingFormat", false); set => bag.Set("HeadingFormat", value); }
        public bool AllowBreakAcrossPages { get => Get("AllowBreakAcrossPages", true); set => bag.Set("AllowBreakAcrossPages", value); }
        public BorderCollection Borders => new BorderCollection(bag, "Borders.");
        public void ClearFormatting() => bag.Clear();
    }

    public class Table : CompositeNode
    {
        internal PropBag bag = new PropBag();
        public Table(DocumentBase doc) : base(doc) { }

        public override NodeType NodeType => NodeType.Table;
        public RowCollection Rows => new RowCollection(this);
        public Row FirstRow => (Row)children.FirstOrDefault(n => n is Row);
        public Row LastRow => (Row)children.LastOrDefault(n => n is Row);
        T Get<T>(string k, T def) => bag.TryGet(k, out var v) && v is T ? (T)v : def;

        public PreferredWidth PreferredWidth { get => Get("PreferredWidth", PreferredWidth.Auto); set => bag.Set("PreferredWidth", value); }
        public bool AllowAutoFit { get => Get("AllowAutoFit", true); set => bag.Set("AllowAutoFit", value); }
        public TableAlignment Alignment { get => Get("Alignment", TableAlignment.Left); set => bag.Set("Alignment", value); }
        public double LeftIndent { get => Get("LeftIndent", 0d); set => bag.Set("LeftIndent", value); }
        public double LeftPadding { get => Get("LeftPadding", 5.4); set => bag.Set("LeftPadding", value); }
        public double RightPadding { get => Get("RightPadding", 5.4); set => bag.Set("RightPadding", value); }
        public double TopPadding { get => Get("TopPadding", 0d); set => bag.Set("TopPadding", value); }
        public double BottomPadding { get => Get("BottomPadding", 0d); set => bag.Set("BottomPadding", value); }
        public string Title { get => Get("Title", ""); set => bag.Set("Title", value); }
        public BorderCollection Borders => new BorderCollection(bag, "Borders.");

        /// <summary>
        /// Only the table's PreferredWidth and AllowAutoFit flags change here, and cell widths are
        /// left as they are. Aspose.Words also recalculates cell and column widths for each
        /// behavior.
        /// </summary>
        public void AutoFit(AutoFitBehavior behavior)
        {
            if (behavior == AutoFitBehavior.AutoFitToWindow) { PreferredWidth = PreferredWidth.FromPercent(100); AllowAutoFit = true; }
            else if (behavior == AutoFitBehavior.AutoFitToContents) { PreferredWidth = PreferredWidth.Auto; AllowAutoFit = true; }
            else AllowAutoFit = false;
        }

        /// <summary>Sets every border of the table and of its cells.</summary>
        public void SetBorders(LineStyle lineStyle, double lineWidth, Color color)
        {
            Borders.LineStyle = lineStyle; Borders.LineWidth = lineWidth; Borders.Color = color;
            foreach (var c in Descendants().OfType<Cell>().Where(c => c.ParentRow?.ParentTable == this))
            { c.CellFormat.Borders.LineStyle = lineStyle; c.CellFormat.Borders.LineWidth = lineWidth; c.CellFormat.Borders.Color = color; }
        }


        public void ClearBorders() => SetBorders(LineStyle.None, 0, Color.Empty);
        public void EnsureMinimum() { if (FirstRow == null) { var r = new Row(doc); AppendChild(r); r.EnsureMinimum(); } }

        internal override void CopyState(Node source, bool deep) { base.CopyState(source, deep); bag = ((Table)source).bag.Copy(); }

        public override string GetText() => base.GetText();
    }

    public class Row : CompositeNode
    {
        internal PropBag bag = new PropBag();
        public Row(DocumentBase doc) : base(doc) { }
        public override NodeType NodeType => NodeType.Row;
        public CellCollection Cells => new CellCollection(this);
        public Cell FirstCell => (Cell)children.FirstOrDefault(n => n is Cell);
        public Cell LastCell => (Cell)children.LastOrDefault(n => n is Cell);
        public Table ParentTable => ParentNode as Table;
        public RowFormat RowFormat => new RowFormat(bag);
        public void EnsureMinimum() { if (FirstCell == null) { var c = new Cell(doc); AppendChild(c); c.EnsureMinimum(); } }
        internal override void CopyState(Node source, bool deep) { base.CopyState(source, deep); bag = ((Row)source).bag.Copy(); }
        public override string GetText() => base.GetText() + ControlChar.Cell;
    }

    public class Cell : CompositeNode
    {
        internal PropBag bag = new PropBag();
        public Cell(DocumentBase doc) : base(doc) { }
        public override NodeType NodeType => NodeType.Cell;
        public CellFormat CellFormat => new CellFormat(bag);
        public Row ParentRow => ParentNode as Row;
        public ParagraphCollection Paragraphs => new ParagraphCollection(this, false);
        public TableCollection Tables => new TableCollection(this);
        public Paragraph FirstParagraph => (Paragraph)children.FirstOrDefault(n => n is Paragraph);
        public Paragraph LastParagraph => (Paragraph)children.LastOrDefault(n => n is Paragraph);
        public void EnsureMinimum() { if (!(LastChild is Paragraph)) AppendChild(new Paragraph(doc)); }
        internal override void CopyState(Node source, bool deep) { base.CopyState(source, deep); bag = ((Cell)source).bag.Copy(); }
    }

    public class RowCollection : NodeCollection<Row>
    {
        internal RowCollection(Table t) : base(t, NodeType.Row, false) { }
    }

    public class CellCollection : NodeCollection<Cell>
    {
        internal CellCollection(Row r) : base(r, NodeType.Cell, false) { }
    }

    public class TableCollection : NodeCollection<Table>
    {
        internal TableCollection(CompositeNode parent) : base(parent, NodeType.Table, false) { }
    }
}
