// Stand-in for Aspose.Cells, written for this project from its callers: workbooks of sheets
// with cell values, styles and merged ranges, read and written as XLSX through
// DocumentFormat.OpenXml, and saved as PDF through the Aspose.Words stand-in's writer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;

namespace Aspose.Cells
{
    public enum SaveFormat { Auto, Xlsx, Excel97To2003, Pdf, Csv, Html }
    public enum BorderType { TopBorder, BottomBorder, LeftBorder, RightBorder, DiagonalDown, DiagonalUp }
    public enum CellBorderType { None, Thin, Medium, Dashed, Dotted, Thick, Double, Hair }
    public enum TextAlignmentType { General, Left, Center, Right, Top, Bottom, Justify, Fill, Distributed, CenterAcross }
    public enum FontUnderlineType { None, Single, Double, Accounting, DoubleAccounting }
    public enum PaperSizeType { PaperLetter, PaperA3, PaperA4, PaperA5 }
    public enum PageOrientationType { Portrait, Landscape }

    public class Font
    {
        public string Name { get; set; } = "Calibri";
        public double Size { get; set; } = 11;
        public bool IsBold { get; set; }
        public bool IsItalic { get; set; }
        public bool IsStrikeout { get; set; }
        public bool IsSubscript { get; set; }
        public bool IsSuperscript { get; set; }
        public FontUnderlineType Underline { get; set; }
        public Color Color { get; set; } = Color.Empty;
        internal Font Copy() => (Font)MemberwiseClone();
        internal string Key => $"{Name}|{Size}|{IsBold}|{IsItalic}|{IsStrikeout}|{IsSubscript}|{IsSuperscript}|{Underline}|{Color.ToArgb()}";
    }

    public class Border
    {
        public CellBorderType LineStyle { get; set; }
        public Color Color { get; set; } = Color.Black;
    }

    public class BorderCollection
    {
        internal Border[] items = Enumerable.Range(0, 6).Select(i => new Border()).ToArray();
        public Border this[BorderType borderType] => items[(int)borderType];
    }

    public class Style
    {
        public TextAlignmentType HorizontalAlignment { get; set; } = TextAlignmentType.General;
        public TextAlignmentType VerticalAlignment { get; set; } = TextAlignmentType.Bottom;
        public bool IsTextWrapped { get; set; }
        public Font Font { get; private set; } = new Font();
        public BorderCollection Borders { get; private set; } = new BorderCollection();
        public Color ForegroundColor { get; set; } = Color.Empty;

        internal Style Copy()
        {
            var s = (Style)MemberwiseClone();
            s.Font = Font.Copy();
            s.Borders = new BorderCollection { items = Borders.items.Select(b => new Border { LineStyle = b.LineStyle, Color = b.Color }).ToArray() };
            return s;
        }

        internal string Key => $"{HorizontalAlignment}|{VerticalAlignment}|{IsTextWrapped}|{Font.Key}|{ForegroundColor.ToArgb()}|" + string.Join(",", Borders.items.Select(b => b.LineStyle + ":" + b.Color.ToArgb()));
    }

    /// <summary>Font of a span of characters of a cell.</summary>
    public class FontSetting
    {
        internal FontSetting(int start, int length, Font font) { StartIndex = start; Length = length; Font = font; }
        public int StartIndex { get; }
        public int Length { get; }
        public Font Font { get; }
    }

    public class Range
    {
        internal Range(int firstRow, int firstColumn, int rowCount, int columnCount) { FirstRow = firstRow; FirstColumn = firstColumn; RowCount = rowCount; ColumnCount = columnCount; }
        public int FirstRow { get; }
        public int FirstColumn { get; }
        public int RowCount { get; }
        public int ColumnCount { get; }
        internal bool Contains(int r, int c) => r >= FirstRow && r < FirstRow + RowCount && c >= FirstColumn && c < FirstColumn + ColumnCount;
    }

    public class Cell
    {
        readonly Cells owner;
        internal Style style = new Style();
        internal readonly List<FontSetting> spans = new List<FontSetting>();

        internal Cell(Cells owner, int row, int column) { this.owner = owner; Row = row; Column = column; }

        public int Row { get; internal set; }
        public int Column { get; internal set; }
        public object Value { get; set; }
        public string Name => ColumnName(Column) + (Row + 1);
        public string StringValue => Value == null ? "" : Convert.ToString(Value, CultureInfo.CurrentCulture);

        public void PutValue(object value) => Value = value;
        public void PutValue(string value) => Value = value;

        public Style GetStyle() => style.Copy();
        /// <summary>
        /// Gives the same copy as GetStyle, unlike Aspose.Cells, where the display style also
        /// reflects conditional formatting applied to the cell.
        /// </summary>
        public Style GetDisplayStyle() => style.Copy();
        public void SetStyle(Style style) => this.style = style.Copy();

        /// <summary>Font of part of the text; what the caller changes on it is kept with the cell.</summary>
        public FontSetting Characters(int startIndex, int length)
        {
            var fs = new FontSetting(startIndex, length, style.Font.Copy());
            spans.RemoveAll(s => s.StartIndex == startIndex && s.Length == length);
            spans.Add(fs);
            return fs;
        }

        public bool IsMerged => owner.merges.Any(m => m.Contains(Row, Column));
        public Range GetMergedRange() => owner.merges.FirstOrDefault(m => m.Contains(Row, Column));

        internal static string ColumnName(int c)
        {
            var s = "";
            for (c++; c > 0; c = (c - 1) / 26) s = (char)('A' + (c - 1) % 26) + s;
            return s;
        }
    }

    public class Cells : IEnumerable<Cell>
    {
        internal readonly SortedDictionary<long, Cell> cells = new SortedDictionary<long, Cell>();
        internal readonly List<Range> merges = new List<Range>();
        internal readonly Dictionary<int, double> widths = new Dictionary<int, double>(), heights = new Dictionary<int, double>();

        static long Key(int r, int c) => ((long)r << 20) | (uint)c;

        public Cell this[int row, int column]
        {
            get
            {
                if (row < 0 || column < 0) throw new ArgumentOutOfRangeException();
                if (!cells.TryGetValue(Key(row, column), out var c)) cells[Key(row, column)] = c = new Cell(this, row, column);
                return c;
            }
        }

        public Cell this[string cellName]
        {
            get
            {
                int i = 0, col = 0;
                while (i < cellName.Length && char.IsLetter(cellName[i])) col = col * 26 + char.ToUpperInvariant(cellName[i++]) - 'A' + 1;
                return this[int.Parse(cellName.Substring(i)) - 1, col - 1];
            }
        }

        public int MaxRow => cells.Count == 0 ? -1 : cells.Values.Max(c => c.Row);
        public int MaxColumn => cells.Count == 0 ? -1 : cells.Values.Max(c => c.Column);
        public int Count => cells.Count;

        public void Merge(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            var r = new Range(firstRow, firstColumn, totalRows, totalColumns);
            if (merges.Any(m => m.FirstRow < firstRow + totalRows && firstRow < m.FirstRow + m.RowCount && m.FirstColumn < firstColumn + totalColumns && firstColumn < m.FirstColumn + m.ColumnCount))
                throw new InvalidOperationException("The range overlaps a merged range.");
            merges.Add(r);
        }

        /// <summary>
        /// Only the first row and column are matched and both sizes are ignored, so any merge that
        /// starts at that cell is removed whatever its extent. Aspose.Cells acts on the whole range
        /// given.
        /// </summary>
        public void UnMerge(int firstRow, int firstColumn, int totalRows, int totalColumns) =>
            merges.RemoveAll(m => m.FirstRow == firstRow && m.FirstColumn == firstColumn);

        public void SetColumnWidth(int column, double width) => widths[column] = width;
        public double GetColumnWidth(int column) => widths.TryGetValue(column, out var w) ? w : 8.43;

        public IEnumerator<Cell> GetEnumerator() => cells.Values.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PageSetup
    {
        public PaperSizeType PaperSize { get; set; } = PaperSizeType.PaperA4;
        public PageOrientationType Orientation { get; set; }
    }

    public class Worksheet
    {
        internal Worksheet(string name) { Name = name; }
        public string Name { get; set; }
        public Cells Cells { get; } = new Cells();
        public PageSetup PageSetup { get; } = new PageSetup();
        public int Index { get; internal set; }

        /// <summary>Row heights from the number of text lines of the cells.</summary>
        public void AutoFitRows()
        {
            // Each row gets 15 points per text line whatever the font size, unlike Aspose.Cells,
            // which measures the text with each cell's font.
            foreach (var g in Cells.cells.Values.GroupBy(c => c.Row))
                Cells.heights[g.Key] = 15 * Math.Max(1, g.Max(c => c.StringValue.Split('\n').Length));
        }

        /// <summary>Column widths from the longest text line of the cells (in characters).</summary>
        public void AutoFitColumns()
        {
            // A longest line of 10 characters gives 10 × 1.1 + 2 = 13, held between 4 and 80.
            // Aspose.Cells measures the rendered text width instead.
            foreach (var g in Cells.cells.Values.Where(c => !c.IsMerged).GroupBy(c => c.Column))
                Cells.widths[g.Key] = Math.Min(80, Math.Max(4, g.Max(c => c.StringValue.Split('\n').Max(l => l.Length)) * 1.1 + 2));
        }
    }

    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        readonly List<Worksheet> list = new List<Worksheet>();
        public int Count => list.Count;
        public Worksheet this[int index] => list[index];
        public Worksheet this[string name] => list.FirstOrDefault(w => w.Name == name);
        public int Add() => Add("Sheet" + (list.Count + 1));
        public int Add(string name) { list.Add(new Worksheet(name) { Index = list.Count }); return list.Count - 1; }
        public void RemoveAt(int index) { list.RemoveAt(index); for (int i = 0; i < list.Count; i++) list[i].Index = i; }
        public IEnumerator<Worksheet> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PdfSaveOptions
    {
        public bool OnePagePerSheet { get; set; }
    }

    public class Workbook : IDisposable
    {
        public Workbook() { Worksheets.Add(); }
        /// <summary>
        /// Both public reading constructors accept only XLSX packages, unlike Aspose.Cells, which
        /// detects and loads other formats such as XLS and CSV.
        /// </summary>
        public Workbook(string file) : this(new MemoryStream(File.ReadAllBytes(file)), true) { }
        public Workbook(Stream stream) : this(stream, true) { }
        Workbook(Stream stream, bool read) { Xlsx.Read(this, stream); if (Worksheets.Count == 0) Worksheets.Add(); }

        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();

        /// <summary>
        /// Only a .pdf extension picks PDF. Every other extension, .xls and .csv included, is
        /// written as XLSX, unlike Aspose.Cells, which chooses the format from the extension.
        /// </summary>
        public void Save(string fileName) => Save(fileName, Path.GetExtension(fileName).Equals(".pdf", StringComparison.OrdinalIgnoreCase) ? SaveFormat.Pdf : SaveFormat.Xlsx);

        public void Save(string fileName, SaveFormat format)
        {
            // Formats other than Pdf, such as Csv, Html and Excel97To2003, are written as XLSX
            // here, whereas Aspose.Cells writes the requested format.
            if (format == SaveFormat.Pdf) { Save(fileName, new PdfSaveOptions()); return; }
            using (var fs = File.Create(fileName)) Xlsx.Write(this, fs);
        }

        /// <summary>
        /// The format argument is ignored and the stream always receives XLSX, unlike Aspose.Cells.
        /// </summary>
        public void Save(Stream stream, SaveFormat format) => Xlsx.Write(this, stream);

        /// <summary>Each sheet becomes a table of the used cells laid out by the Words stand-in's PDF writer.</summary>
        public void Save(string fileName, PdfSaveOptions options)
        {
            // The options are never read, so OnePagePerSheet has no effect, unlike Aspose.Cells,
            // which then puts each sheet's content on a single page.
            var doc = new Aspose.Words.Document();
            var b = new Aspose.Words.DocumentBuilder(doc);
            bool first = true;
            foreach (var ws in Worksheets)
            {
                if (!first) b.InsertBreak(Aspose.Words.BreakType.SectionBreakNewPage);
                first = false;
                b.PageSetup.PaperSize = ws.PageSetup.PaperSize == PaperSizeType.PaperA3 ? Aspose.Words.PaperSize.A3 : ws.PageSetup.PaperSize == PaperSizeType.PaperLetter ? Aspose.Words.PaperSize.Letter : Aspose.Words.PaperSize.A4;
                b.PageSetup.Orientation = ws.PageSetup.Orientation == PageOrientationType.Landscape ? Aspose.Words.Orientation.Landscape : Aspose.Words.Orientation.Portrait;
                b.PageSetup.LeftMargin = b.PageSetup.RightMargin = b.PageSetup.TopMargin = b.PageSetup.BottomMargin = 36;
                int rows = ws.Cells.MaxRow, cols = ws.Cells.MaxColumn;
                if (rows < 0) continue;
                double total = Enumerable.Range(0, cols + 1).Sum(c => ws.Cells.GetColumnWidth(c));
                b.StartTable();
                for (int r = 0; r <= rows; r++)
                {
                    for (int c = 0; c <= cols; c++)
                    {
                        var cell = ws.Cells[r, c];
                        var wc = b.InsertCell();
                        var m = cell.GetMergedRange();
                        wc.CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(100 * ws.Cells.GetColumnWidth(c) / total);
                        if (m != null && m.ColumnCount > 1) wc.CellFormat.HorizontalMerge = c == m.FirstColumn ? Aspose.Words.Tables.CellMerge.First : Aspose.Words.Tables.CellMerge.Previous;
                        if (m != null && m.RowCount > 1) wc.CellFormat.VerticalMerge = r == m.FirstRow ? Aspose.Words.Tables.CellMerge.First : Aspose.Words.Tables.CellMerge.Previous;
                        var st = cell.style;
                        wc.CellFormat.Borders.Top.LineStyle = st.Borders[BorderType.TopBorder].LineStyle != CellBorderType.None ? Aspose.Words.LineStyle.Single : Aspose.Words.LineStyle.None;
                        wc.CellFormat.Borders.Bottom.LineStyle = st.Borders[BorderType.BottomBorder].LineStyle != CellBorderType.None ? Aspose.Words.LineStyle.Single : Aspose.Words.LineStyle.None;
                        wc.CellFormat.Borders.Left.LineStyle = st.Borders[BorderType.LeftBorder].LineStyle != CellBorderType.None ? Aspose.Words.LineStyle.Single : Aspose.Words.LineStyle.None;
                        wc.CellFormat.Borders.Right.LineStyle = st.Borders[BorderType.RightBorder].LineStyle != CellBorderType.None ? Aspose.Words.LineStyle.Single : Aspose.Words.LineStyle.None;
                        wc.CellFormat.VerticalAlignment = st.VerticalAlignment == TextAlignmentType.Top ? Aspose.Words.Tables.CellVerticalAlignment.Top : st.VerticalAlignment == TextAlignmentType.Center ? Aspose.Words.Tables.CellVerticalAlignment.Center : Aspose.Words.Tables.CellVerticalAlignment.Bottom;
                        b.ParagraphFormat.Alignment = st.HorizontalAlignment == TextAlignmentType.Center ? Aspose.Words.ParagraphAlignment.Center : st.HorizontalAlignment == TextAlignmentType.Right || (st.HorizontalAlignment == TextAlignmentType.General && cell.Value is IConvertible && !(cell.Value is string)) ? Aspose.Words.ParagraphAlignment.Right : Aspose.Words.ParagraphAlignment.Left;
                        // Only font name, size, bold and italic reach the PDF. Font colours,
                        // fills, underline and character spans are dropped, though Aspose.Cells
                        // renders them.
                        b.Font.Name = st.Font.Name; b.Font.Size = st.Font.Size; b.Font.Bold = st.Font.IsBold; b.Font.Italic = st.Font.IsItalic;
                        b.Write(cell.StringValue.Replace("\n", "\v"));
                    }
                    b.EndRow();
                }
                b.EndTable();
            }
            doc.Save(fileName, Aspose.Words.SaveFormat.Pdf);
        }

        public void Dispose() { }
    }

    /// <summary>Licence of the library: it reads what it is handed and keeps it; nothing checks it.</summary>
    public class License
    {
        internal byte[] Data { get; private set; }
        public void SetLicense(string licenseName) => Data = File.ReadAllBytes(licenseName);
        public void SetLicense(Stream stream) { var ms = new MemoryStream(); stream.CopyTo(ms); Data = ms.ToArray(); }
    }

    /// <summary>SpreadsheetML of a workbook: values, styles, merged ranges and column widths.</summary>
    internal static class Xlsx
    {
        static readonly XNamespace S = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        static readonly XNamespace R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

        static void Feed(OpenXmlPart part, XElement root)
        {
            using (var s = part.GetStream(FileMode.Create, FileAccess.Write)) new XDocument(root).Save(s);
        }

        static XElement Load(OpenXmlPart p) { using (var s = p.GetStream(FileMode.Open, FileAccess.Read)) return XDocument.Load(s).Root; }

        static string Argb(Color c) => $"FF{c.R:X2}{c.G:X2}{c.B:X2}";

        internal static void Write(Workbook wb, Stream output)
        {
            var ms = new MemoryStream();
            using (var pkg = SpreadsheetDocument.Create(ms, SpreadsheetDocumentType.Workbook))
            {
                var wbPart = pkg.AddWorkbookPart();
                var styles = new List<Style> { new Style() };
                var keys = new Dictionary<string, int> { { styles[0].Key, 0 } };
                var sheets = new XElement(S + "sheets");
                int id = 1;
                foreach (var ws in wb.Worksheets)
                {
                    var part = wbPart.AddNewPart<WorksheetPart>();
                    var data = new XElement(S + "sheetData");
                    foreach (var row in ws.Cells.cells.Values.GroupBy(c => c.Row).OrderBy(g => g.Key))
                    {
                        var rowEl = new XElement(S + "row", new XAttribute("r", row.Key + 1),
                            ws.Cells.heights.TryGetValue(row.Key, out var h) ? new object[] { new XAttribute("ht", h.ToString(CultureInfo.InvariantCulture)), new XAttribute("customHeight", 1) } : null);
                        foreach (var c in row.OrderBy(x => x.Column))
                        {
                            if (!keys.TryGetValue(c.style.Key, out var si)) { keys[c.style.Key] = si = styles.Count; styles.Add(c.style); }
                            // Character spans set through Cell.Characters are not written, so rich
                            // text is lost on save, unlike Aspose.Cells.
                            var el = new XElement(S + "c", new XAttribute("r", c.Name), si > 0 ? new XAttribute("s", si) : null);
                            // DateTime values fall through to the inline-string branch and are
                            // stored as text, unlike Aspose.Cells, which stores dates as serial
                            // numbers with a date format.
                            if (c.Value is bool bv) el.Add(new XAttribute("t", "b"), new XElement(S + "v", bv ? 1 : 0));
                            else if (c.Value is IConvertible conv && !(c.Value is string) && !(c.Value is DateTime))
                                el.Add(new XElement(S + "v", Convert.ToDouble(conv, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture)));
                            else if (c.Value != null) el.Add(new XAttribute("t", "inlineStr"), new XElement(S + "is", new XElement(S + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), c.StringValue)));
                            rowEl.Add(el);
                        }
                        data.Add(rowEl);
                    }
                    var cols = ws.Cells.widths.Count == 0 ? null : new XElement(S + "cols", ws.Cells.widths.OrderBy(k => k.Key).Select(k =>
                        new XElement(S + "col", new XAttribute("min", k.Key + 1), new XAttribute("max", k.Key + 1), new XAttribute("width", k.Value.ToString(CultureInfo.InvariantCulture)), new XAttribute("customWidth", 1))));
                    var merges = ws.Cells.merges.Count == 0 ? null : new XElement(S + "mergeCells", new XAttribute("count", ws.Cells.merges.Count),
                        ws.Cells.merges.Select(m => new XElement(S + "mergeCell", new XAttribute("ref", Cell.ColumnName(m.FirstColumn) + (m.FirstRow + 1) + ":" + Cell.ColumnName(m.FirstColumn + m.ColumnCount - 1) + (m.FirstRow + m.RowCount)))));
                    Feed(part, new XElement(S + "worksheet", new XAttribute(XNamespace.Xmlns + "r", R), cols, data, merges,
                        new XElement(S + "pageSetup", new XAttribute("paperSize", ws.PageSetup.PaperSize == PaperSizeType.PaperA3 ? 8 : ws.PageSetup.PaperSize == PaperSizeType.PaperLetter ? 1 : 9),
                            new XAttribute("orientation", ws.PageSetup.Orientation == PageOrientationType.Landscape ? "landscape" : "portrait"))));
                    sheets.Add(new XElement(S + "sheet", new XAttribute("name", ws.Name), new XAttribute("sheetId", id++), new XAttribute(R + "id", wbPart.GetIdOfPart(part))));
                }
                Feed(wbPart.AddNewPart<WorkbookStylesPart>(), Styles(styles));
                Feed(wbPart, new XElement(S + "workbook", new XAttribute(XNamespace.Xmlns + "r", R), sheets));
            }
            ms.Position = 0; ms.CopyTo(output);
        }

        static readonly string[] BorderNames = { "thin", "medium", "dashed", "dotted", "thick", "double", "hair" };

        static XElement Styles(List<Style> styles)
        {
            XElement FontEl(Font f) => new XElement(S + "font", f.IsBold ? new XElement(S + "b") : null, f.IsItalic ? new XElement(S + "i") : null,
                f.IsStrikeout ? new XElement(S + "strike") : null,
                f.Underline != FontUnderlineType.None ? new XElement(S + "u", new XAttribute("val", f.Underline == FontUnderlineType.Double ? "double" : f.Underline == FontUnderlineType.Accounting ? "singleAccounting" : f.Underline == FontUnderlineType.DoubleAccounting ? "doubleAccounting" : "single")) : null,
                f.IsSuperscript ? new XElement(S + "vertAlign", new XAttribute("val", "superscript")) : f.IsSubscript ? new XElement(S + "vertAlign", new XAttribute("val", "subscript")) : null,
                new XElement(S + "sz", new XAttribute("val", f.Size.ToString(CultureInfo.InvariantCulture))),
                f.Color.IsEmpty ? null : new XElement(S + "color", new XAttribute("rgb", Argb(f.Color))),
                new XElement(S + "name", new XAttribute("val", f.Name)));
            XElement Side(string name, Border b) => new XElement(S + name, b.LineStyle == CellBorderType.None ? null : new object[] { new XAttribute("style", BorderNames[(int)b.LineStyle - 1]), new XElement(S + "color", new XAttribute("rgb", Argb(b.Color.IsEmpty ? Color.Black : b.Color))) });
            string Align(TextAlignmentType t) => t == TextAlignmentType.General ? "general" : t == TextAlignmentType.CenterAcross ? "centerContinuous" : char.ToLower(t.ToString()[0]) + t.ToString().Substring(1);
            return new XElement(S + "styleSheet",
                new XElement(S + "fonts", new XAttribute("count", styles.Count), styles.Select(s => FontEl(s.Font))),
                new XElement(S + "fills", new XAttribute("count", styles.Count + 2),
                    new XElement(S + "fill", new XElement(S + "patternFill", new XAttribute("patternType", "none"))),
                    new XElement(S + "fill", new XElement(S + "patternFill", new XAttribute("patternType", "gray125"))),
                    styles.Select(s => new XElement(S + "fill", s.ForegroundColor.IsEmpty ? new XElement(S + "patternFill", new XAttribute("patternType", "none"))
                        : new XElement(S + "patternFill", new XAttribute("patternType", "solid"), new XElement(S + "fgColor", new XAttribute("rgb", Argb(s.ForegroundColor))))))),
                new XElement(S + "borders", new XAttribute("count", styles.Count), styles.Select(s => new XElement(S + "border",
                    Side("left", s.Borders[BorderType.LeftBorder]), Side("right", s.Borders[BorderType.RightBorder]), Side("top", s.Borders[BorderType.TopBorder]), Side("bottom", s.Borders[BorderType.BottomBorder]), new XElement(S + "diagonal")))),
                new XElement(S + "cellStyleXfs", new XAttribute("count", 1), new XElement(S + "xf", new XAttribute("numFmtId", 0), new XAttribute("fontId", 0), new XAttribute("fillId", 0), new XAttribute("borderId", 0))),
                new XElement(S + "cellXfs", new XAttribute("count", styles.Count), styles.Select((s, i) => new XElement(S + "xf", new XAttribute("numFmtId", 0), new XAttribute("fontId", i),
                    new XAttribute("fillId", i + 2), new XAttribute("borderId", i), new XAttribute("xfId", 0), new XAttribute("applyFont", 1), new XAttribute("applyBorder", 1), new XAttribute("applyAlignment", 1),
                    new XElement(S + "alignment", new XAttribute("horizontal", Align(s.HorizontalAlignment)), new XAttribute("vertical", s.VerticalAlignment == TextAlignmentType.Center ? "center" : Align(s.VerticalAlignment)),
                        s.IsTextWrapped ? new XAttribute("wrapText", 1) : null)))),
                new XElement(S + "cellStyles", new XAttribute("count", 1), new XElement(S + "cellStyle", new XAttribute("name", "Normal"), new XAttribute("xfId", 0), new XAttribute("builtinId", 0))));
        }

        internal static void Read(Workbook wb, Stream input)
        {
            var ms = new MemoryStream(); input.CopyTo(ms); ms.Position = 0;
            using (var pkg = SpreadsheetDocument.Open(ms, false))
            {
                var wbPart = pkg.WorkbookPart;
                var shared = wbPart.SharedStringTablePart == null ? new List<string>() : Load(wbPart.SharedStringTablePart).Elements(S + "si").Select(si => string.Concat(si.Descendants(S + "t").Select(t => t.Value))).ToList();
                var styles = wbPart.WorkbookStylesPart == null ? new List<Style>() : ReadStyles(Load(wbPart.WorkbookStylesPart));
                foreach (var sheet in Load(wbPart).Element(S + "sheets")?.Elements(S + "sheet") ?? Enumerable.Empty<XElement>())
                {
                    var ws = wb.Worksheets[wb.Worksheets.Add((string)sheet.Attribute("name"))];
                    if (!(wbPart.GetPartById((string)sheet.Attribute(R + "id")) is WorksheetPart part)) continue;
                    // Row heights and page setup are not read back from the sheet part, so a saved
                    // and reopened workbook loses them, unlike Aspose.Cells.
                    var root = Load(part);
                    foreach (var col in root.Element(S + "cols")?.Elements(S + "col") ?? Enumerable.Empty<XElement>())
                        for (int c = (int)col.Attribute("min"); c <= (int)col.Attribute("max") && c < 1000; c++) ws.Cells.widths[c - 1] = (double)col.Attribute("width");
                    foreach (var c in root.Descendants(S + "c"))
                    {
                        var cell = ws.Cells[(string)c.Attribute("r")];
                        var t = (string)c.Attribute("t");
                        var v = (string)c.Element(S + "v");
                        if (t == "s" && int.TryParse(v, out var si) && si < shared.Count) cell.Value = shared[si];
                        else if (t == "inlineStr") cell.Value = string.Concat(c.Descendants(S + "t").Select(x => x.Value));
                        else if (t == "b") cell.Value = v == "1";
                        else if (t == "str" || t == "e") cell.Value = v;
                        else if (v != null) cell.Value = double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? (object)d : v;
                        if (int.TryParse((string)c.Attribute("s"), out var st) && st < styles.Count) cell.style = styles[st].Copy();
                    }
                    foreach (var m in root.Element(S + "mergeCells")?.Elements(S + "mergeCell") ?? Enumerable.Empty<XElement>())
                    {
                        var refs = ((string)m.Attribute("ref")).Split(':');
                        if (refs.Length != 2) continue;
                        var a = ws.Cells[refs[0]]; var b = ws.Cells[refs[1]];
                        try { ws.Cells.Merge(a.Row, a.Column, b.Row - a.Row + 1, b.Column - a.Column + 1); } catch { }
                    }
                }
            }
        }

        static List<Style> ReadStyles(XElement root)
        {
            // Fills and font colours are not read, and any underline other than double comes back
            // as Single, so background colours, font colours and accounting underlines written by
            // Write are lost on reload, unlike Aspose.Cells.
            var fonts = root.Element(S + "fonts")?.Elements(S + "font").Select(f => new Font
            {
                Name = (string)f.Element(S + "name")?.Attribute("val") ?? "Calibri",
                Size = double.TryParse((string)f.Element(S + "sz")?.Attribute("val"), NumberStyles.Float, CultureInfo.InvariantCulture, out var sz) ? sz : 11,
                IsBold = f.Element(S + "b") != null, IsItalic = f.Element(S + "i") != null, IsStrikeout = f.Element(S + "strike") != null,
                IsSuperscript = (string)f.Element(S + "vertAlign")?.Attribute("val") == "superscript", IsSubscript = (string)f.Element(S + "vertAlign")?.Attribute("val") == "subscript",
                Underline = f.Element(S + "u") == null ? FontUnderlineType.None : ((string)f.Element(S + "u").Attribute("val") ?? "single") == "double" ? FontUnderlineType.Double : FontUnderlineType.Single,
            }).ToList() ?? new List<Font>();
            var borders = root.Element(S + "borders")?.Elements(S + "border").ToList() ?? new List<XElement>();
            var list = new List<Style>();
            foreach (var xf in root.Element(S + "cellXfs")?.Elements(S + "xf") ?? Enumerable.Empty<XElement>())
            {
                var s = new Style();
                if (int.TryParse((string)xf.Attribute("fontId"), out var fi) && fi < fonts.Count) s.Font.Name = fonts[fi].Name;
                if (fi < fonts.Count) { var f = fonts[fi]; s.Font.Size = f.Size; s.Font.IsBold = f.IsBold; s.Font.IsItalic = f.IsItalic; s.Font.IsStrikeout = f.IsStrikeout; s.Font.Underline = f.Underline; s.Font.IsSuperscript = f.IsSuperscript; s.Font.IsSubscript = f.IsSubscript; }
                if (int.TryParse((string)xf.Attribute("borderId"), out var bi) && bi < borders.Count)
                    foreach (var side in new[] { "left", "right", "top", "bottom" })
                    {
                        var st = (string)borders[bi].Element(S + side)?.Attribute("style");
                        var idx = Array.IndexOf(BorderNames, st);
                        s.Borders[side == "left" ? BorderType.LeftBorder : side == "right" ? BorderType.RightBorder : side == "top" ? BorderType.TopBorder : BorderType.BottomBorder].LineStyle = idx < 0 ? CellBorderType.None : (CellBorderType)(idx + 1);
                    }
                var al = xf.Element(S + "alignment");
                TextAlignmentType Parse(string v, TextAlignmentType def) => v == null ? def : v == "centerContinuous" ? TextAlignmentType.CenterAcross : Enum.TryParse<TextAlignmentType>(v, true, out var r) ? r : def;
                s.HorizontalAlignment = Parse((string)al?.Attribute("horizontal"), TextAlignmentType.General);
                s.VerticalAlignment = Parse((string)al?.Attribute("vertical"), TextAlignmentType.Bottom);
                s.IsTextWrapped = (string)al?.Attribute("wrapText") == "1" || (string)al?.Attribute("wrapText") == "true";
                list.Add(s);
            }
            return list;
        }
    }
}
