// Stand-in for DevExpress Spreadsheet (written for this project from its callers): prints worksheets to PDF
// (NuGet PDFsharp) by their print area, paper, margins and fit-to-page settings, and writes a range as an
// HTML table; SpreadsheetControl shows and edits the active worksheet in a DataGridView.
// SpreadsheetBarController holds the spreadsheet the bar items act on.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using DevExpress.XtraPrinting;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;

namespace DevExpress.Spreadsheet
{
    internal static class SpreadsheetPrinter
    {
        static readonly string[] errors = { "#N/A", "#DIV/0!", "#VALUE!", "#REF!", "#NAME?", "#NUM!", "#NULL!" };

        public static void ExportToPdf(Workbook book, Stream stream, PdfExportOptions options)
        {
            var doc = PdfOutput.Create(options);
            foreach (var sheet in book.Worksheets) PrintSheet(doc, sheet);
            PdfOutput.Save(doc, stream);
        }

        static SizeF PaperPoints(PaperKind kind)
        {
            switch (kind)
            {
                case PaperKind.A3: return new SizeF(842, 1191);
                case PaperKind.A5: return new SizeF(420, 595);
                case PaperKind.Letter: return new SizeF(612, 792);
                case PaperKind.Legal: return new SizeF(612, 1008);
                // Any paper kind other than A3, A5, Letter and Legal is laid out as A4 here, while
                // DevExpress prints on the paper size that was chosen.
                default: return new SizeF(595, 842);
            }
        }

        /// <summary>Splits sizes into runs that fit the length; a size larger than the length gets a run of its own.</summary>
        static List<(int start, int end)> Split(double[] sizes, double length)
        {
            var runs = new List<(int, int)>();
            int start = 0; double used = 0;
            for (int i = 0; i < sizes.Length; i++)
            {
                if (i > start && used + sizes[i] > length + 0.01) { runs.Add((start, i - 1)); start = i; used = 0; }
                used += sizes[i];
            }
            if (sizes.Length > 0) runs.Add((start, sizes.Length - 1));
            return runs;
        }

        static void PrintSheet(PdfDocument doc, Worksheet sheet)
        {
            var range = sheet.GetPrintRange() ?? (sheet.UsedCells.Any() ? sheet.UsedRange : null);
            if (range == null) return;
            var view = sheet.ActiveView;
            var paper = PaperPoints(view.PaperKind);
            double pageW = view.Orientation == PageOrientation.Landscape ? paper.Height : paper.Width, pageH = view.Orientation == PageOrientation.Landscape ? paper.Width : paper.Height;
            var m = view.Margins;
            double left = m.left * 72, top = m.top * 72, width = pageW - left - m.right * 72, height = pageH - top - m.bottom * 72;
            var colW = Enumerable.Range(range.LeftColumnIndex, range.ColumnCount).Select(sheet.ColumnWidthPoints).ToArray();
            var rowH = Enumerable.Range(range.TopRowIndex, range.RowCount).Select(sheet.RowHeightPoints).ToArray();
            var po = sheet.PrintOptions;
            double scale = Math.Max(0.1, po.Scale / 100.0);
            if (po.FitToPage)
            {
                scale = 1;
                if (po.FitToWidth > 0 && colW.Sum() > 0) scale = Math.Min(scale, width * po.FitToWidth / colW.Sum());
                if (po.FitToHeight > 0 && rowH.Sum() > 0) scale = Math.Min(scale, height * po.FitToHeight / rowH.Sum());
            }
            int pageNumber = 0;
            var colRuns = Split(colW, width / scale);
            var rowRuns = Split(rowH, height / scale);
            foreach (var cols in colRuns)
                foreach (var rows in rowRuns)
                {
                    var page = doc.AddPage();
                    page.Width = XUnit.FromPoint(pageW);
                    page.Height = XUnit.FromPoint(pageH);
                    pageNumber++;
                    using (var g = XGraphics.FromPdfPage(page))
                    {
                        DrawHeaderFooter(g, sheet, pageW, pageH, pageNumber, colRuns.Count * rowRuns.Count);
                        double usedW = colW.Skip(cols.start).Take(cols.end - cols.start + 1).Sum() * scale, usedH = rowH.Skip(rows.start).Take(rows.end - rows.start + 1).Sum() * scale;
                        g.TranslateTransform(left + (po.CenterHorizontally ? Math.Max(0, (width - usedW) / 2) : 0), top + (po.CenterVertically ? Math.Max(0, (height - usedH) / 2) : 0));
                        g.ScaleTransform(scale);
                        DrawCells(g, sheet, range, colW, rowH, cols, rows);
                    }
                }
        }

        static void DrawHeaderFooter(XGraphics g, Worksheet sheet, double pageW, double pageH, int page, int pages)
        {
            var o = sheet.HeaderFooterOptions;
            var m = sheet.ActiveView.Margins;
            var font = new XFont("Calibri", 9);
            void Draw(HeaderFooterCode code, double y, bool bottom)
            {
                if (code.IsEmpty) return;
                // Only &P and &N are filled in. Every other code, such as &D, &T, &A, &F and the
                // font codes, is dropped. DevExpress puts in the date, time, sheet name and file
                // name, and applies the font codes.
                string Text(string s) => System.Text.RegularExpressions.Regex.Replace((s ?? "").Replace("&P", page.ToString()).Replace("&N", pages.ToString()).Replace("&&", "\u0001"), "&(\"[^\"]*\"|\\d+|.)", "").Replace("\u0001", "&");
                var r = new XRect(m.left * 72, y, pageW - (m.left + m.right) * 72, 12);
                g.DrawString(Text(code.Left), font, XBrushes.Black, r, bottom ? XStringFormats.BottomLeft : XStringFormats.TopLeft);
                g.DrawString(Text(code.Center), font, XBrushes.Black, r, bottom ? XStringFormats.BottomCenter : XStringFormats.TopCenter);
                g.DrawString(Text(code.Right), font, XBrushes.Black, r, bottom ? XStringFormats.BottomRight : XStringFormats.TopRight);
            }
            // Only the odd-page header and footer are drawn, and they appear on every page, so
            // first-page and even-page texts never show. DevExpress uses those texts when
            // different first or odd/even pages are set.
            Draw(o.OddHeader, m.header * 72, false);
            Draw(o.OddFooter, pageH - m.footer * 72 - 12, true);
        }

        static void DrawCells(XGraphics g, Worksheet sheet, Range range, double[] colW, double[] rowH, (int start, int end) cols, (int start, int end) rows)
        {
            var grid = new XPen(XColors.LightGray, 0.25);
            double y = 0;
            for (int ri = rows.start; ri <= rows.end; ri++)
            {
                double x = 0;
                int r = range.TopRowIndex + ri;
                for (int ci = cols.start; ci <= cols.end; ci++)
                {
                    int c = range.LeftColumnIndex + ci;
                    var cell = sheet.Find(r, c);
                    var rect = new XRect(x, y, colW[ci], rowH[ri]);
                    if (sheet.PrintOptions.PrintGridlines) g.DrawRectangle(grid, rect);
                    if (cell != null)
                    {
                        DrawBorders(g, cell.Borders, rect);
                        string text = cell.DisplayText;
                        if (errors.Contains(text)) text = sheet.PrintOptions.ErrorsPrintMode == ErrorsPrintMode.Blank ? "" : sheet.PrintOptions.ErrorsPrintMode == ErrorsPrintMode.Dash ? "--" : sheet.PrintOptions.ErrorsPrintMode == ErrorsPrintMode.NA ? "#N/A" : text;
                        if (text.Length > 0) DrawText(g, sheet, cell, text, rect, colW, ci, cols.end, range);
                    }
                    x += colW[ci];
                }
                y += rowH[ri];
            }
        }

        static void DrawBorders(XGraphics g, Borders b, XRect r)
        {
            XPen Pen(BorderLineStyle s)
            {
                var p = new XPen(XColors.Black, s == BorderLineStyle.Medium ? 1 : s == BorderLineStyle.Thick || s == BorderLineStyle.Double ? 1.5 : 0.5);
                if (s == BorderLineStyle.Dashed) p.DashStyle = XDashStyle.Dash;
                if (s == BorderLineStyle.Dotted || s == BorderLineStyle.Hair) p.DashStyle = XDashStyle.Dot;
                return p;
            }
            if (b.LeftBorder.LineStyle != BorderLineStyle.None) g.DrawLine(Pen(b.LeftBorder.LineStyle), r.Left, r.Top, r.Left, r.Bottom);
            if (b.TopBorder.LineStyle != BorderLineStyle.None) g.DrawLine(Pen(b.TopBorder.LineStyle), r.Left, r.Top, r.Right, r.Top);
            if (b.RightBorder.LineStyle != BorderLineStyle.None) g.DrawLine(Pen(b.RightBorder.LineStyle), r.Right, r.Top, r.Right, r.Bottom);
            if (b.BottomBorder.LineStyle != BorderLineStyle.None) g.DrawLine(Pen(b.BottomBorder.LineStyle), r.Left, r.Bottom, r.Right, r.Bottom);
        }

        static void DrawText(XGraphics g, Worksheet sheet, Cell cell, string text, XRect rect, double[] colW, int ci, int lastColumn, Range range)
        {
            var f = cell.Font;
            var font = new XFont(f.Name, f.Size, (f.Bold ? XFontStyleEx.Bold : 0) | (f.Italic ? XFontStyleEx.Italic : 0));
            string align = cell.Format.HorizontalAlignment ?? (cell.Value is double || cell.Value is DateTime ? "right" : cell.Value is bool ? "center" : "left");
            // Left-aligned text runs on over the empty cells to its right, as in a spreadsheet program.
            if (align == "left" && !cell.Format.WrapText)
                for (int k = ci + 1; k <= lastColumn && (sheet.Find(cell.RowIndex, range.LeftColumnIndex + k)?.IsEmpty ?? true); k++) rect.Width += colW[k];
            var inner = new XRect(rect.X + 2, rect.Y + 1, Math.Max(1, rect.Width - 4), Math.Max(1, rect.Height - 2));
            g.Save();
            g.IntersectClip(rect);
            if (cell.Format.WrapText)
            {
                var tf = new XTextFormatter(g) { Alignment = align == "center" ? XParagraphAlignment.Center : align == "right" ? XParagraphAlignment.Right : XParagraphAlignment.Left };
                tf.DrawString(text, font, XBrushes.Black, inner, XStringFormats.TopLeft);
            }
            else
                g.DrawString(text, font, XBrushes.Black, inner, align == "center" ? XStringFormats.BottomCenter : align == "right" ? XStringFormats.BottomRight : XStringFormats.BottomLeft);
            g.Restore();
        }

        public static void ExportToHtml(Range range, Stream stream)
        {
            var sheet = range.Worksheet;
            var sb = new StringBuilder("<!DOCTYPE html><html><head><meta charset=\"utf-8\"></head><body><table style=\"border-collapse:collapse\">");
            sb.Append("<colgroup>");
            for (int c = range.LeftColumnIndex; c <= range.RightColumnIndex; c++) sb.AppendFormat(CultureInfo.InvariantCulture, "<col style=\"width:{0:0.##}pt\">", sheet.ColumnWidthPoints(c));
            sb.Append("</colgroup>");
            string Css(Border b) => b.LineStyle == BorderLineStyle.None ? "none" : (b.LineStyle == BorderLineStyle.Medium || b.LineStyle == BorderLineStyle.Thick ? "1.5pt" : "0.5pt") + (b.LineStyle == BorderLineStyle.Double ? " double" : b.LineStyle == BorderLineStyle.Dashed ? " dashed" : b.LineStyle == BorderLineStyle.Dotted ? " dotted" : " solid") + " black";
            for (int r = range.TopRowIndex; r <= range.BottomRowIndex; r++)
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, "<tr style=\"height:{0:0.##}pt\">", sheet.RowHeightPoints(r));
                for (int c = range.LeftColumnIndex; c <= range.RightColumnIndex; c++)
                {
                    var cell = sheet.Find(r, c);
                    if (cell == null) { sb.Append("<td></td>"); continue; }
                    var b = cell.Borders;
                    string align = cell.Format.HorizontalAlignment ?? (cell.Value is double || cell.Value is DateTime ? "right" : "left");
                    sb.AppendFormat(CultureInfo.InvariantCulture, "<td style=\"border-left:{0};border-top:{1};border-right:{2};border-bottom:{3};text-align:{4};font-family:'{5}';font-size:{6}pt{7}{8}\">",
                        Css(b.LeftBorder), Css(b.TopBorder), Css(b.RightBorder), Css(b.BottomBorder), align, cell.Font.Name, cell.Font.Size, cell.Font.Bold ? ";font-weight:bold" : "", cell.Font.Italic ? ";font-style:italic" : "");
                    sb.Append(WebUtility.HtmlEncode(cell.DisplayText).Replace("\n", "<br>")).Append("</td>");
                }
                sb.Append("</tr>");
            }
            sb.Append("</table></body></html>");
            var bytes = Encoding.UTF8.GetBytes(sb.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}

namespace DevExpress.XtraSpreadsheet
{
    /// <summary>Shows the active worksheet of its Document in a grid; edited cells go into the workbook.</summary>
    public class SpreadsheetControl : UserControl
    {
        readonly DataGridView grid = new DataGridView();

        public SpreadsheetControl()
        {
            Document = new Workbook();
            Document.DocumentChanged += (s, e) => RefreshView();
            Document.ModifiedChanged += (s, e) => ModifiedChanged?.Invoke(this, e);
            grid.Dock = DockStyle.Fill;
            grid.VirtualMode = true;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grid.RowHeadersWidth = 50;
            grid.BackgroundColor = SystemColors.Window;
            grid.CellValueNeeded += (s, e) => e.Value = ActiveWorksheet.Find(e.RowIndex, e.ColumnIndex)?.DisplayText;
            grid.CellValuePushed += (s, e) => SetCell(e.RowIndex, e.ColumnIndex, e.Value as string);
            grid.RowPostPaint += (s, e) => TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), grid.Font, new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth, e.RowBounds.Height), grid.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            Controls.Add(grid);
            RefreshView();
        }

        public Workbook Document { get; }
        public Worksheet ActiveWorksheet => Document.Worksheets.ActiveWorksheet;
        public bool Modified => Document.Modified;
        public bool ReadOnly { get => grid.ReadOnly; set => grid.ReadOnly = value; }
        public event EventHandler ModifiedChanged;

        /// <summary>The selected cells of the active worksheet.</summary>
        public Range Selection
        {
            get
            {
                var cells = grid.SelectedCells.Cast<DataGridViewCell>().ToList();
                if (cells.Count == 0) return ActiveWorksheet.Range["A1"];
                return ActiveWorksheet.Range[Range.ColumnName(cells.Min(c => c.ColumnIndex)) + (cells.Min(c => c.RowIndex) + 1) + ":" + Range.ColumnName(cells.Max(c => c.ColumnIndex)) + (cells.Max(c => c.RowIndex) + 1)];
            }
            set
            {
                // A range that reaches past the rows or columns the grid shows right now is
                // ignored, and the selection does not change. DevExpress selects any range within
                // the worksheet.
                if (value == null || value.BottomRowIndex >= grid.RowCount || value.RightColumnIndex >= grid.ColumnCount) return;
                grid.ClearSelection();
                try { grid.CurrentCell = grid[value.LeftColumnIndex, value.TopRowIndex]; } catch (InvalidOperationException) { }
                for (int r = value.TopRowIndex; r <= value.BottomRowIndex; r++)
                    for (int c = value.LeftColumnIndex; c <= value.RightColumnIndex; c++) grid[c, r].Selected = true;
            }
        }

        void SetCell(int row, int column, string text)
        {
            // Only numbers are recognized. Text starting with = stays a plain string, and dates,
            // percentages and TRUE/FALSE are not converted. DevExpress parses formulas and these
            // values when they are entered.
            object value = string.IsNullOrEmpty(text) ? null : double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out double n) ? (object)n : text;
            ActiveWorksheet[row, column].Value = value;
        }

        void RefreshView()
        {
            var sheet = ActiveWorksheet;
            grid.Columns.Clear();
            // Shows only the used columns plus one (at least 26) and the used rows plus twenty (at
            // least 100). DevExpress lets the user scroll over the whole worksheet.
            int columns = Math.Max(26, sheet.Columns.LastUsedIndex + 2);
            for (int c = 0; c < columns; c++)
                grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = Range.ColumnName(c), SortMode = DataGridViewColumnSortMode.NotSortable, Width = Math.Max(20, (int)(sheet.ColumnWidthPoints(c) * 96 / 72)) });
            grid.RowCount = Math.Max(100, sheet.Rows.LastUsedIndex + 21);
            grid.Invalidate();
        }
    }
}

namespace DevExpress.XtraSpreadsheet.UI
{
    /// <summary>Binds the spreadsheet bar items to the spreadsheet they act on.</summary>
    public class SpreadsheetBarController : System.ComponentModel.Component
    {
        /// <summary>
        /// Only holds the control. Nothing here connects bar items to commands or updates their
        /// enabled state, which the DevExpress controller does.
        /// </summary>
        public SpreadsheetControl Control { get; set; }
    }
}
