// Stand-in for DevExpress XtraExport (written for this project from its callers): writes a grid's rows
// to an Excel 2007 workbook (through the Spreadsheet stand-in) or to an Excel 2003 XML spreadsheet.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DevExpress.Spreadsheet;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraExport.Helpers
{
    /// <summary>The captions and cell values of a view's visible columns, row by row as shown.</summary>
    public class GridViewExportTable
    {
        public List<string> Captions { get; } = new List<string>();
        public List<object[]> Rows { get; } = new List<object[]>();

        public static GridViewExportTable From(ColumnView view)
        {
            var t = new GridViewExportTable();
            var columns = view.VisibleColumns;
            t.Captions.AddRange(columns.Select(c => c.ToString()));
            for (int r = 0; r < view.RowCount; r++)
                t.Rows.Add(columns.Select(c =>
                {
                    object v = view.GetRowCellValue(r, c);
                    return v is DateTime || v is bool || (v is IConvertible && !(v is string) && !(v is Enum) && !(v is char)) ? v : view.GetRowCellDisplayText(r, c);
                }).ToArray());
            return t;
        }
    }
}

namespace DevExpress.XtraExport
{
    using DevExpress.XtraExport.Helpers;

    public class ExportXlsxProvider
    {
        readonly string fileName;
        public ExportXlsxProvider(string fileName) { this.fileName = fileName; }

        public void Write(GridViewExportTable table)
        {
            var workbook = new Workbook();
            var sheet = workbook.Worksheets[0];
            for (int c = 0; c < table.Captions.Count; c++) { sheet[0, c].Value = table.Captions[c]; sheet[0, c].Font.Bold = true; }
            for (int r = 0; r < table.Rows.Count; r++)
                for (int c = 0; c < table.Rows[r].Length; c++) sheet[r + 1, c].Value = table.Rows[r][c];
            workbook.SaveDocument(fileName, Spreadsheet.DocumentFormat.Xlsx);
        }
    }

    /// <summary>Writes the XML spreadsheet format of Excel 2002/2003, which Excel and LibreOffice open as a workbook.</summary>
    public class ExportXlsProvider
    {
        static readonly XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
        readonly string fileName;
        public ExportXlsProvider(string fileName) { this.fileName = fileName; }

        public void Write(GridViewExportTable table)
        {
            XElement Row(IEnumerable<object> values, bool header) => new XElement(ss + "Row", values.Select(v => new XElement(ss + "Cell",
                header ? new XAttribute(ss + "StyleID", "h") : null,
                new XElement(ss + "Data", new XAttribute(ss + "Type", v is bool ? "Boolean" : v is DateTime ? "DateTime" : v is IConvertible && !(v is string) ? "Number" : "String"),
                    v is bool b ? (b ? "1" : "0") : v is DateTime d ? d.ToString("s") : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)))));
            var doc = new XDocument(new XProcessingInstruction("mso-application", "progid=\"Excel.Sheet\""),
                new XElement(ss + "Workbook", new XAttribute(XNamespace.Xmlns + "ss", ss),
                    new XElement(ss + "Styles", new XElement(ss + "Style", new XAttribute(ss + "ID", "h"), new XElement(ss + "Font", new XAttribute(ss + "Bold", "1")))),
                    new XElement(ss + "Worksheet", new XAttribute(ss + "Name", "Sheet1"),
                        new XElement(ss + "Table", Row(table.Captions, true), table.Rows.Select(r => Row(r, false))))));
            doc.Save(fileName);
        }
    }
}

namespace DevExpress.XtraVerticalGrid
{
    /// <summary>A grid with rows and columns swapped; no part creates one, the stand-in is a plain DataGridView.</summary>
    public class VGridControl : System.Windows.Forms.DataGridView { }
}
