// Stand-in for DevExpress Spreadsheet (written for this project from its callers): a plain workbook model
// of worksheets and cells that its callers set and read, with the page settings they print with. Files are
// read and written by SpreadsheetFile (NuGet DocumentFormat.OpenXml); PDF and HTML by SpreadsheetPrinter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.Office;
using DevExpress.XtraPrinting;

namespace DevExpress.Spreadsheet
{
    public enum DocumentFormat { Undefined, Xlsx, OpenXml }
    public enum PageOrientation { Default, Portrait, Landscape }
    public enum ErrorsPrintMode { Displayed, Blank, Dash, NA }
    public enum CommentsPrintMode { None, AtEnd, AsDisplayed }
    public enum BorderLineStyle { None, Thin, Medium, Dashed, Dotted, Thick, Double, Hair }

    public class Workbook : IDisposable
    {
        public Workbook() { Worksheets = new WorksheetCollection(this); CreateNewDocument(); }

        public WorksheetCollection Worksheets { get; }
        /// <summary>The unit of column widths, row heights and margins that callers read and set.</summary>
        public DocumentUnit Unit { get; set; } = DocumentUnit.Document;
        bool modified;
        public bool Modified { get => modified; internal set { if (modified == value) return; modified = value; ModifiedChanged?.Invoke(this, EventArgs.Empty); } }
        internal event EventHandler ModifiedChanged;
        /// <summary>The file this workbook was read from; saving writes the edited cells back into a copy of it.</summary>
        internal byte[] Source { get; set; }
        internal event EventHandler DocumentChanged;

        public void CreateNewDocument()
        {
            Source = null;
            Worksheets.Clear();
            Worksheets.Add("Sheet1");
            Loaded();
        }

        public void LoadDocument(string fileName, DocumentFormat format) { using (var fs = File.OpenRead(fileName)) LoadDocument(fs, format); }
        /// <summary>
        /// The format argument is ignored here, unlike DevExpress, which loads the format it is
        /// given: every stream is parsed as an xlsx package, so CSV or XLS input fails when
        /// SpreadsheetDocument.Open reads it.
        /// </summary>
        public void LoadDocument(Stream stream, DocumentFormat format)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            Worksheets.Clear();
            SpreadsheetFile.Read(this, ms.ToArray());
            if (Worksheets.Count == 0) Worksheets.Add("Sheet1");
            Loaded();
        }

        void Loaded() { Modified = false; DocumentChanged?.Invoke(this, EventArgs.Empty); }

        public void SaveDocument(string fileName, DocumentFormat format) { using (var fs = File.Create(fileName)) SaveDocument(fs, format); }
        /// <summary>
        /// The format argument is ignored and an xlsx package is always written, unlike DevExpress,
        /// which saves in the format it is given.
        /// </summary>
        public void SaveDocument(Stream stream, DocumentFormat format) { SpreadsheetFile.Write(this, stream); Modified = false; }

        public void ExportToPdf(string fileName, PdfExportOptions options) { using (var fs = File.Create(fileName)) ExportToPdf(fs, options); }
        public void ExportToPdf(Stream stream, PdfExportOptions options) => SpreadsheetPrinter.ExportToPdf(this, stream, options);
        public void ExportToHtml(Stream stream, Range range) => SpreadsheetPrinter.ExportToHtml(range, stream);

        internal double FromPoints(double points)
        {
            switch (Unit)
            {
                case DocumentUnit.Inch: return points / 72;
                case DocumentUnit.Millimeter: return points * 25.4 / 72;
                case DocumentUnit.Centimeter: return points * 2.54 / 72;
                case DocumentUnit.Point: return points;
                default: return points * 300 / 72;
            }
        }
        internal double ToPoints(double value) => value * 72 / FromPoints(72);

        /// <summary>
        /// The body is empty in this stub, unlike DevExpress, whose Workbook releases its resources
        /// on Dispose.
        /// </summary>
        public void Dispose() { }
    }

    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        readonly Workbook workbook;
        readonly List<Worksheet> sheets = new List<Worksheet>();
        int active;
        internal WorksheetCollection(Workbook workbook) { this.workbook = workbook; }

        public int Count => sheets.Count;
        public Worksheet this[int index] => sheets[index];
        public Worksheet this[string name] => sheets.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        public Worksheet ActiveWorksheet { get => sheets.Count == 0 ? null : sheets[Math.Min(active, sheets.Count - 1)]; set => active = Math.Max(0, sheets.IndexOf(value)); }
        public Worksheet Add(string name) { var s = new Worksheet(workbook, name); sheets.Add(s); return s; }
        internal void Clear() { sheets.Clear(); active = 0; }
        public IEnumerator<Worksheet> GetEnumerator() => sheets.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Worksheet
    {
        internal readonly SortedDictionary<long, Cell> cells = new SortedDictionary<long, Cell>();
        internal readonly Dictionary<int, double> columnWidths = new Dictionary<int, double>();  // in characters, as in the file
        internal readonly Dictionary<int, double> rowHeights = new Dictionary<int, double>();    // in points
        internal double defaultColumnWidth = 8.43, defaultRowHeight = 15;

        internal Worksheet(Workbook workbook, string name)
        {
            Workbook = workbook;
            Name = name;
            Rows = new RowCollection(this);
            Columns = new ColumnCollection(this);
            Range = new RangeAccessor(this);
            ActiveView = new WorksheetView(this);
        }

        public Workbook Workbook { get; }
        public string Name { get; set; }
        public RowCollection Rows { get; }
        public ColumnCollection Columns { get; }
        public RangeAccessor Range { get; }
        public WorksheetView ActiveView { get; }
        public DefinedNameCollection DefinedNames { get; } = new DefinedNameCollection();
        public WorksheetHeaderFooterOptions HeaderFooterOptions { get; } = new WorksheetHeaderFooterOptions();
        public WorksheetPrintOptions PrintOptions { get; } = new WorksheetPrintOptions();

        static long Key(int row, int column) => ((long)row << 16) | (uint)column;

        /// <summary>The cell at a zero-based row and column; an empty cell is made when it is first asked for.</summary>
        public Cell this[int rowIndex, int columnIndex]
        {
            get
            {
                if (!cells.TryGetValue(Key(rowIndex, columnIndex), out var c)) cells[Key(rowIndex, columnIndex)] = c = new Cell(this, rowIndex, columnIndex);
                return c;
            }
        }

        internal Cell Find(int row, int column) => cells.TryGetValue(Key(row, column), out var c) ? c : null;
        internal IEnumerable<Cell> UsedCells => cells.Values.Where(c => !c.IsEmpty);

        internal double ColumnWidthPoints(int column)
        {
            double chars = columnWidths.TryGetValue(column, out var w) ? w : defaultColumnWidth;
            return chars <= 0 ? 0 : Math.Truncate((256 * chars + Math.Truncate(128.0 / 7)) / 256 * 7) * 0.75;
        }
        internal double RowHeightPoints(int row) => rowHeights.TryGetValue(row, out var h) ? h : defaultRowHeight;

        const string PrintArea = "_xlnm.Print_Area";
        public void ClearPrintRange() => DefinedNames.Remove(PrintArea);
        public void SetPrintRange(Range range) { ClearPrintRange(); AddPrintRange(range); }
        public void AddPrintRange(Range range) { if (range != null && DefinedNames[PrintArea] == null) DefinedNames.Add(PrintArea, range); }
        internal Range GetPrintRange() => DefinedNames[PrintArea]?.Range;

        internal Range UsedRange => new Range(this, 0, 0, Math.Max(0, Rows.LastUsedIndex), Math.Max(0, Columns.LastUsedIndex));

        /// <summary>
        /// Only cells, row heights and the new row's formats move here; defined names such as the
        /// print area keep their old rows, unlike DevExpress, which shifts references when rows are
        /// inserted.
        /// </summary>
        internal void InsertRow(int index)
        {
            foreach (var c in cells.Values.Where(c => c.RowIndex >= index).OrderByDescending(c => c.RowIndex).ToList())
            {
                cells.Remove(Key(c.RowIndex, c.ColumnIndex));
                c.RowIndex++;
                cells[Key(c.RowIndex, c.ColumnIndex)] = c;
            }
            foreach (var r in rowHeights.Keys.Where(r => r >= index).OrderByDescending(r => r).ToList()) { rowHeights[r + 1] = rowHeights[r]; rowHeights.Remove(r); }
            // The new row takes the format of the row it was inserted above, as in a spreadsheet program.
            foreach (var below in cells.Values.Where(c => c.RowIndex == index + 1).ToList()) this[index, below.ColumnIndex].Format.CopyFrom(below.Format);
            Workbook.Modified = true;
        }
    }

    public class Row
    {
        readonly Worksheet sheet;
        internal Row(Worksheet sheet, int index) { this.sheet = sheet; Index = index; }
        public int Index { get; }
        /// <summary>The row height in the workbook's unit.</summary>
        public double Height { get => sheet.Workbook.FromPoints(sheet.RowHeightPoints(Index)); set { sheet.rowHeights[Index] = sheet.Workbook.ToPoints(value); sheet.Workbook.Modified = true; } }
    }

    public class RowCollection
    {
        readonly Worksheet sheet;
        internal RowCollection(Worksheet sheet) { this.sheet = sheet; }
        public Row this[int index] => new Row(sheet, index);
        /// <summary>The last row holding a value, -1 for an empty sheet.</summary>
        public int LastUsedIndex => sheet.UsedCells.Select(c => c.RowIndex).DefaultIfEmpty(-1).Max();
        public void Insert(int index) => sheet.InsertRow(index);
    }

    public class Column
    {
        readonly Worksheet sheet;
        internal Column(Worksheet sheet, int index) { this.sheet = sheet; Index = index; }
        public int Index { get; }
        /// <summary>
        /// This stub has no setter, unlike DevExpress, where Column.Width can be assigned; column
        /// widths here come only from a loaded file or the defaults.
        /// </summary>
        public double Width => sheet.Workbook.FromPoints(sheet.ColumnWidthPoints(Index));
    }

    public class ColumnCollection
    {
        readonly Worksheet sheet;
        internal ColumnCollection(Worksheet sheet) { this.sheet = sheet; }
        public Column this[int index] => new Column(sheet, index);
        public int LastUsedIndex => sheet.UsedCells.Select(c => c.ColumnIndex).DefaultIfEmpty(-1).Max();
    }

    public class Cell
    {
        object value;
        internal Cell(Worksheet sheet, int row, int column) { Worksheet = sheet; RowIndex = row; ColumnIndex = column; }

        public Worksheet Worksheet { get; }
        public int RowIndex { get; internal set; }
        public int ColumnIndex { get; internal set; }
        internal bool Dirty { get; set; }
        internal CellFormat Format { get; } = new CellFormat();
        internal bool IsEmpty => value == null || (value is string s && s.Length == 0);

        /// <summary>A string, number (double), boolean or date.</summary>
        public object Value
        {
            get => value;
            set
            {
                // In this stub Value is a plain object (string, double, bool or DateTime, other
                // numbers becoming double), unlike DevExpress, where Cell.Value is a CellValue.
                this.value = value is DateTime d ? (object)d : value is IConvertible && !(value is string) && !(value is bool) && !(value is char) ? Convert.ToDouble(value, CultureInfo.InvariantCulture) : value;
                if (value is DateTime && string.IsNullOrEmpty(Format.NumberFormat)) Format.NumberFormat = "yyyy-mm-dd";
                Dirty = true;
                Worksheet.Workbook.Modified = true;
            }
        }

        internal void Load(object v) => value = v;

        /// <summary>
        /// This stub renders text through .NET formatting, unlike DevExpress, which applies the
        /// whole spreadsheet number format. Date cells show the culture's short date, or date and
        /// time when the code holds h or s. Numbers use only the first section of the format as a
        /// .NET custom format.
        /// </summary>
        public string DisplayText
        {
            get
            {
                switch (value)
                {
                    case null: return "";
                    case bool b: return b ? "TRUE" : "FALSE";
                    case DateTime d: return FormatDate(d);
                    case double n: return Format.IsDate ? FormatDate(DateTime.FromOADate(n)) : FormatNumber(n);
                    default: return Convert.ToString(value, CultureInfo.CurrentCulture);
                }
            }
        }

        string FormatDate(DateTime d) => Regex.IsMatch(Format.NumberFormat ?? "", "[hs]", RegexOptions.IgnoreCase) ? d.ToString("g", CultureInfo.CurrentCulture) : d.ToString("d", CultureInfo.CurrentCulture);

        string FormatNumber(double n)
        {
            string code = (Format.NumberFormat ?? "").Split(';')[0];
            code = Regex.Replace(code, "\\[[^\\]]*\\]|_.|\\*.|\\\\", "");
            if (code.Length == 0 || code.Equals("General", StringComparison.OrdinalIgnoreCase) || code == "@") return n.ToString("0.##########", CultureInfo.CurrentCulture);
            try { return n.ToString(code, CultureInfo.CurrentCulture); } catch (FormatException) { return n.ToString(CultureInfo.CurrentCulture); }
        }

        /// <summary>The width of the cell's column in the workbook's unit.</summary>
        public double ColumnWidth => Worksheet.Columns[ColumnIndex].Width;
        public Borders Borders => Format.Borders;
        public SpreadsheetFont Font => Format.Font;
    }

    /// <summary>A cell's number format, font and borders, as read from or written to the file's styles.</summary>
    internal class CellFormat
    {
        public string NumberFormat { get; set; }
        public bool IsDate { get; set; }
        public SpreadsheetFont Font { get; } = new SpreadsheetFont();
        public Borders Borders { get; } = new Borders();
        public string HorizontalAlignment { get; set; }
        public bool WrapText { get; set; }
        public void CopyFrom(CellFormat f)
        {
            NumberFormat = f.NumberFormat; IsDate = f.IsDate; HorizontalAlignment = f.HorizontalAlignment; WrapText = f.WrapText;
            Font.Name = f.Font.Name; Font.Size = f.Font.Size; Font.Bold = f.Font.Bold; Font.Italic = f.Font.Italic;
            Borders.LeftBorder.LineStyle = f.Borders.LeftBorder.LineStyle; Borders.TopBorder.LineStyle = f.Borders.TopBorder.LineStyle;
            Borders.RightBorder.LineStyle = f.Borders.RightBorder.LineStyle; Borders.BottomBorder.LineStyle = f.Borders.BottomBorder.LineStyle;
        }
    }

    public class SpreadsheetFont
    {
        public string Name { get; set; } = "Calibri";
        public double Size { get; set; } = 11;
        public bool Bold { get; set; }
        public bool Italic { get; set; }
    }

    public class Border { public BorderLineStyle LineStyle { get; set; } }
    public class Borders
    {
        public Border LeftBorder { get; } = new Border();
        public Border TopBorder { get; } = new Border();
        public Border RightBorder { get; } = new Border();
        public Border BottomBorder { get; } = new Border();
    }

    /// <summary>A rectangle of cells with zero-based bounds.</summary>
    public class Range
    {
        internal Range(Worksheet sheet, int top, int left, int bottom, int right) { Worksheet = sheet; TopRowIndex = top; LeftColumnIndex = left; BottomRowIndex = bottom; RightColumnIndex = right; }
        public Worksheet Worksheet { get; }
        public int TopRowIndex { get; }
        public int BottomRowIndex { get; }
        public int LeftColumnIndex { get; }
        public int RightColumnIndex { get; }
        public int RowCount => BottomRowIndex - TopRowIndex + 1;
        public int ColumnCount => RightColumnIndex - LeftColumnIndex + 1;

        public static string ColumnName(int index) { string s = ""; for (index++; index > 0; index = (index - 1) / 26) s = (char)('A' + (index - 1) % 26) + s; return s; }
        public string GetReferenceA1() => "$" + ColumnName(LeftColumnIndex) + "$" + (TopRowIndex + 1) + ":$" + ColumnName(RightColumnIndex) + "$" + (BottomRowIndex + 1);

        static readonly Regex reference = new Regex(@"^\$?([A-Za-z]{1,3})\$?(\d+)(?::\$?([A-Za-z]{1,3})\$?(\d+))?$");
        /// <summary>Reads "A1", "B2:D9" or "Sheet1!$B$2:$D$9"; null when the text is no cell reference.</summary>
        internal static Range Parse(Worksheet sheet, string a1)
        {
            if (a1 == null) return null;
            int bang = a1.LastIndexOf('!');
            var m = reference.Match(bang >= 0 ? a1.Substring(bang + 1) : a1.Trim());
            if (!m.Success) return null;
            int Col(string s) => s.ToUpperInvariant().Aggregate(0, (acc, ch) => acc * 26 + ch - 'A' + 1) - 1;
            int c1 = Col(m.Groups[1].Value), r1 = int.Parse(m.Groups[2].Value) - 1;
            int c2 = m.Groups[3].Success ? Col(m.Groups[3].Value) : c1, r2 = m.Groups[4].Success ? int.Parse(m.Groups[4].Value) - 1 : r1;
            return new Range(sheet, Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2));
        }
    }

    public class RangeAccessor
    {
        readonly Worksheet sheet;
        internal RangeAccessor(Worksheet sheet) { this.sheet = sheet; }
        public Range this[string reference] => Range.Parse(sheet, reference);
    }

    public class DefinedName
    {
        internal DefinedName(string name, Range range) { Name = name; Range = range; }
        public string Name { get; }
        public Range Range { get; }
        public string RefersTo => "'" + Range.Worksheet.Name + "'!" + Range.GetReferenceA1();
    }

    public class DefinedNameCollection : IEnumerable<DefinedName>
    {
        readonly List<DefinedName> names = new List<DefinedName>();
        public int Count => names.Count;
        public DefinedName this[string name] => names.FirstOrDefault(n => string.Equals(n.Name, name, StringComparison.OrdinalIgnoreCase));
        public DefinedName Add(string name, Range range) { var n = new DefinedName(name, range); names.Add(n); return n; }
        public bool Remove(string name) => names.RemoveAll(n => string.Equals(n.Name, name, StringComparison.OrdinalIgnoreCase)) > 0;
        public IEnumerator<DefinedName> GetEnumerator() => names.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Page margins in the workbook's unit (kept in inches).</summary>
    public class Margins
    {
        readonly Worksheet sheet;
        internal double left = 0.7, right = 0.7, top = 0.75, bottom = 0.75, header = 0.3, footer = 0.3;
        internal Margins(Worksheet sheet) { this.sheet = sheet; }
        double Get(double inches) => sheet.Workbook.FromPoints(inches * 72);
        double Set(double value) => sheet.Workbook.ToPoints(value) / 72;
        public double Left { get => Get(left); set => left = Set(value); }
        public double Right { get => Get(right); set => right = Set(value); }
        public double Top { get => Get(top); set => top = Set(value); }
        public double Bottom { get => Get(bottom); set => bottom = Set(value); }
        public double Header { get => Get(header); set => header = Set(value); }
        public double Footer { get => Get(footer); set => footer = Set(value); }
    }

    public class WorksheetView
    {
        internal WorksheetView(Worksheet sheet) { Margins = new Margins(sheet); }
        public bool ShowHeadings { get; set; } = true;
        public Margins Margins { get; }
        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        public PageOrientation Orientation { get; set; } = PageOrientation.Portrait;
    }

    public class HeaderFooterCode
    {
        public string Left { get; set; } = "";
        public string Center { get; set; } = "";
        public string Right { get; set; } = "";
        internal bool IsEmpty => string.IsNullOrEmpty(Left) && string.IsNullOrEmpty(Center) && string.IsNullOrEmpty(Right);
    }

    public class WorksheetHeaderFooterOptions
    {
        public HeaderFooterCode OddHeader { get; } = new HeaderFooterCode();
        public HeaderFooterCode OddFooter { get; } = new HeaderFooterCode();
        public HeaderFooterCode EvenHeader { get; } = new HeaderFooterCode();
        public HeaderFooterCode EvenFooter { get; } = new HeaderFooterCode();
        public HeaderFooterCode FirstHeader { get; } = new HeaderFooterCode();
        public HeaderFooterCode FirstFooter { get; } = new HeaderFooterCode();
    }

    public class WorksheetPrintOptions
    {
        public bool BlackAndWhite { get; set; }
        public bool PrintGridlines { get; set; }
        public bool CenterHorizontally { get; set; }
        public bool CenterVertically { get; set; }
        public bool FitToPage { get; set; }
        /// <summary>Pages the sheet is fitted to across and down; 0 leaves that direction free.</summary>
        public int FitToWidth { get; set; } = 1;
        public int FitToHeight { get; set; } = 1;
        public int Scale { get; set; } = 100;
        public ErrorsPrintMode ErrorsPrintMode { get; set; }
        public CommentsPrintMode CommentsPrintMode { get; set; }
    }
}
