// Stand-in for DevExpress Spreadsheet (written for this project from its callers): reads and writes the
// workbook model as an .xlsx package through NuGet DocumentFormat.OpenXml. A workbook that was read from a
// file is saved as that file with the edited cells written into it, so the rest of its content is kept.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using X = DocumentFormat.OpenXml.Spreadsheet;

namespace DevExpress.Spreadsheet
{
    internal static class SpreadsheetFile
    {
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        static void ParseReference(string reference, out int row, out int column)
        {
            int i = 0; column = 0;
            while (i < reference.Length && char.IsLetter(reference[i])) column = column * 26 + char.ToUpperInvariant(reference[i++]) - 'A' + 1;
            column--;
            row = int.Parse(reference.Substring(i), inv) - 1;
        }

        static string Reference(int row, int column) => Range.ColumnName(column) + (row + 1).ToString(inv);

        public static void Read(Workbook book, byte[] data)
        {
            book.Source = data;
            // Formulas are not loaded, only each cell's cached value, unlike DevExpress, which
            // keeps formulas. Shared and inline rich text are flattened to their plain InnerText.
            using (var doc = SpreadsheetDocument.Open(new MemoryStream(data), false))
            {
                var wbp = doc.WorkbookPart;
                var strings = wbp.SharedStringTablePart?.SharedStringTable?.Elements<X.SharedStringItem>().Select(s => s.InnerText).ToList() ?? new List<string>();
                var formats = ReadFormats(wbp.WorkbookStylesPart?.Stylesheet);
                var sheetList = wbp.Workbook.Sheets?.Elements<X.Sheet>().ToList() ?? new List<X.Sheet>();
                foreach (var s in sheetList)
                {
                    var sheet = book.Worksheets.Add(s.Name?.Value ?? "Sheet" + (book.Worksheets.Count + 1));
                    if (!(wbp.GetPartById(s.Id) is WorksheetPart wsp)) continue;
                    var ws = wsp.Worksheet;
                    var fp = ws.GetFirstChild<X.SheetFormatProperties>();
                    if (fp?.DefaultColumnWidth != null) sheet.defaultColumnWidth = fp.DefaultColumnWidth.Value;
                    else if (fp?.BaseColumnWidth != null) sheet.defaultColumnWidth = fp.BaseColumnWidth.Value + 0.71;
                    if (fp?.DefaultRowHeight != null) sheet.defaultRowHeight = fp.DefaultRowHeight.Value;
                    foreach (var col in ws.Elements<X.Columns>().SelectMany(c => c.Elements<X.Column>()))
                        for (uint i = col.Min?.Value ?? 1; i <= (col.Max?.Value ?? 0) && i <= 16384; i++)
                            sheet.columnWidths[(int)i - 1] = col.Hidden?.Value == true ? 0 : col.Width?.Value ?? sheet.defaultColumnWidth;
                    foreach (var row in ws.GetFirstChild<X.SheetData>()?.Elements<X.Row>() ?? Enumerable.Empty<X.Row>())
                    {
                        if (row.RowIndex != null && row.Height != null && row.CustomHeight?.Value == true) sheet.rowHeights[(int)row.RowIndex.Value - 1] = row.Height.Value;
                        foreach (var c in row.Elements<X.Cell>())
                        {
                            if (c.CellReference == null) continue;
                            ParseReference(c.CellReference.Value, out int r, out int k);
                            var cell = sheet[r, k];
                            if (c.StyleIndex != null && c.StyleIndex.Value < formats.Count) cell.Format.CopyFrom(formats[(int)c.StyleIndex.Value]);
                            cell.Load(ReadValue(c, strings));
                        }
                    }
                    var setup = ws.GetFirstChild<X.PageSetup>();
                    if (setup?.Orientation != null) sheet.ActiveView.Orientation = setup.Orientation.Value == X.OrientationValues.Landscape ? PageOrientation.Landscape : PageOrientation.Portrait;
                    if (setup?.PaperSize != null) sheet.ActiveView.PaperKind = (PaperKind)(int)setup.PaperSize.Value;
                    var fit = ws.GetFirstChild<X.SheetProperties>()?.GetFirstChild<X.PageSetupProperties>();
                    if (fit?.FitToPage?.Value == true) { sheet.PrintOptions.FitToPage = true; sheet.PrintOptions.FitToWidth = (int)(setup?.FitToWidth?.Value ?? 1); sheet.PrintOptions.FitToHeight = (int)(setup?.FitToHeight?.Value ?? 1); }
                    if (setup?.Scale != null) sheet.PrintOptions.Scale = (int)setup.Scale.Value;
                    var pm = ws.GetFirstChild<X.PageMargins>();
                    if (pm != null)
                    {
                        var m = sheet.ActiveView.Margins;
                        m.left = pm.Left?.Value ?? m.left; m.right = pm.Right?.Value ?? m.right; m.top = pm.Top?.Value ?? m.top;
                        m.bottom = pm.Bottom?.Value ?? m.bottom; m.header = pm.Header?.Value ?? m.header; m.footer = pm.Footer?.Value ?? m.footer;
                    }
                    var po = ws.GetFirstChild<X.PrintOptions>();
                    // Header and footer text, black-and-white printing and the error and comment
                    // print modes are not read from the file, so those options keep their defaults
                    // after loading, unlike DevExpress.
                    if (po != null) { sheet.PrintOptions.PrintGridlines = po.GridLines?.Value == true; sheet.PrintOptions.CenterHorizontally = po.HorizontalCentered?.Value == true; sheet.PrintOptions.CenterVertically = po.VerticalCentered?.Value == true; }
                }
                // Every name here is stored on a worksheet, and a name whose sheet cannot be found
                // is dropped, unlike DevExpress, which keeps workbook-scoped names in
                // Workbook.DefinedNames.
                foreach (var dn in wbp.Workbook.DefinedNames?.Elements<X.DefinedName>() ?? Enumerable.Empty<X.DefinedName>())
                {
                    if (dn.Name == null) continue;
                    string text = dn.Text ?? "";
                    int bang = text.LastIndexOf('!');
                    var sheet = dn.LocalSheetId != null && dn.LocalSheetId.Value < book.Worksheets.Count ? book.Worksheets[(int)dn.LocalSheetId.Value]
                        : bang > 0 ? book.Worksheets[text.Substring(0, bang).Trim('\'')] : null;
                    // A print area may list several ranges; the first one is kept.
                    var range = sheet == null ? null : Range.Parse(sheet, text.Split(',')[0]);
                    if (range != null) sheet.DefinedNames.Add(dn.Name.Value, range);
                }
                var active = wbp.Workbook.BookViews?.Elements<X.WorkbookView>().FirstOrDefault()?.ActiveTab?.Value ?? 0;
                if (active < book.Worksheets.Count) book.Worksheets.ActiveWorksheet = book.Worksheets[(int)active];
            }
        }

        static object ReadValue(X.Cell c, List<string> strings)
        {
            string v = c.CellValue?.Text;
            var t = c.DataType?.Value;
            if (t == X.CellValues.SharedString) return int.TryParse(v, NumberStyles.Integer, inv, out int i) && i < strings.Count ? strings[i] : "";
            if (t == X.CellValues.InlineString) return c.InlineString?.InnerText ?? "";
            if (t == X.CellValues.Boolean) return v == "1";
            if (t == X.CellValues.String || t == X.CellValues.Error) return v;
            if (t == X.CellValues.Date) return DateTime.TryParse(v, inv, DateTimeStyles.None, out var d) ? (object)d : v;
            return v != null && double.TryParse(v, NumberStyles.Float, inv, out double n) ? (object)n : v;
        }

        static readonly HashSet<uint> dateFormatIds = new HashSet<uint> { 14, 15, 16, 17, 18, 19, 20, 21, 22, 45, 46, 47 };
        static readonly Dictionary<uint, string> builtInFormats = new Dictionary<uint, string> { { 1, "0" }, { 2, "0.00" }, { 3, "#,##0" }, { 4, "#,##0.00" }, { 9, "0%" }, { 10, "0.00%" }, { 11, "0.00E+00" } };

        static List<CellFormat> ReadFormats(X.Stylesheet styles)
        {
            var result = new List<CellFormat>();
            if (styles?.CellFormats == null) return result;
            var numFmts = styles.NumberingFormats?.Elements<X.NumberingFormat>().Where(n => n.NumberFormatId != null).ToDictionary(n => n.NumberFormatId.Value, n => n.FormatCode?.Value ?? "") ?? new Dictionary<uint, string>();
            var fonts = styles.Fonts?.Elements<X.Font>().ToList() ?? new List<X.Font>();
            var borders = styles.Borders?.Elements<X.Border>().ToList() ?? new List<X.Border>();
            // Fills, font colours, underline and vertical alignment are not read, so they do not
            // reach CellFormat, unlike DevExpress.
            foreach (var xf in styles.CellFormats.Elements<X.CellFormat>())
            {
                var f = new CellFormat();
                uint id = xf.NumberFormatId?.Value ?? 0;
                f.NumberFormat = numFmts.TryGetValue(id, out var code) ? code : builtInFormats.TryGetValue(id, out code) ? code : "";
                string plain = System.Text.RegularExpressions.Regex.Replace(f.NumberFormat, "\"[^\"]*\"|\\[[^\\]]*\\]", "");
                f.IsDate = dateFormatIds.Contains(id) || (numFmts.ContainsKey(id) && plain.IndexOfAny("dmyhs".ToCharArray()) >= 0 && plain.IndexOf('#') < 0 && plain.IndexOf('0') < 0);
                if (xf.FontId != null && xf.FontId.Value < fonts.Count)
                {
                    var font = fonts[(int)xf.FontId.Value];
                    f.Font.Name = font.GetFirstChild<X.FontName>()?.Val?.Value ?? f.Font.Name;
                    f.Font.Size = font.GetFirstChild<X.FontSize>()?.Val?.Value ?? f.Font.Size;
                    f.Font.Bold = font.GetFirstChild<X.Bold>() is X.Bold b && (b.Val == null || b.Val.Value);
                    f.Font.Italic = font.GetFirstChild<X.Italic>() is X.Italic it && (it.Val == null || it.Val.Value);
                }
                if (xf.BorderId != null && xf.BorderId.Value < borders.Count)
                {
                    var b = borders[(int)xf.BorderId.Value];
                    f.Borders.LeftBorder.LineStyle = Style(b.LeftBorder?.Style); f.Borders.RightBorder.LineStyle = Style(b.RightBorder?.Style);
                    f.Borders.TopBorder.LineStyle = Style(b.TopBorder?.Style); f.Borders.BottomBorder.LineStyle = Style(b.BottomBorder?.Style);
                }
                var al = xf.Alignment;
                if (al?.Horizontal != null) f.HorizontalAlignment = al.Horizontal.InnerText;
                f.WrapText = al?.WrapText?.Value == true;
                result.Add(f);
            }
            return result;
        }

        static BorderLineStyle Style(EnumValue<X.BorderStyleValues> s)
        {
            if (s == null || !s.HasValue || s.Value == X.BorderStyleValues.None) return BorderLineStyle.None;
            var v = s.Value;
            if (v == X.BorderStyleValues.Medium || v == X.BorderStyleValues.MediumDashed || v == X.BorderStyleValues.MediumDashDot) return BorderLineStyle.Medium;
            if (v == X.BorderStyleValues.Thick) return BorderLineStyle.Thick;
            if (v == X.BorderStyleValues.Double) return BorderLineStyle.Double;
            if (v == X.BorderStyleValues.Dashed) return BorderLineStyle.Dashed;
            if (v == X.BorderStyleValues.Dotted) return BorderLineStyle.Dotted;
            if (v == X.BorderStyleValues.Hair) return BorderLineStyle.Hair;
            return BorderLineStyle.Thin;
        }

        static X.BorderStyleValues XStyle(BorderLineStyle s) =>
            s == BorderLineStyle.Medium ? X.BorderStyleValues.Medium : s == BorderLineStyle.Thick ? X.BorderStyleValues.Thick : s == BorderLineStyle.Double ? X.BorderStyleValues.Double :
            s == BorderLineStyle.Dashed ? X.BorderStyleValues.Dashed : s == BorderLineStyle.Dotted ? X.BorderStyleValues.Dotted : s == BorderLineStyle.Hair ? X.BorderStyleValues.Hair : X.BorderStyleValues.Thin;

        public static void Write(Workbook book, Stream output)
        {
            var ms = new MemoryStream();
            // After a file is loaded, only the values of cells marked Dirty are saved, unlike
            // DevExpress, which saves the whole model. Changes to formats, row heights, margins,
            // page setup, print ranges and sheet names are lost, as are sheets added beyond those
            // in the file. A dirty cell's formula is replaced by its value.
            if (book.Source != null) { ms.Write(book.Source, 0, book.Source.Length); WriteEdits(book, ms); }
            else WriteNew(book, ms);
            ms.Position = 0;
            ms.CopyTo(output);
            book.Source = ms.ToArray();
            foreach (var c in book.Worksheets.SelectMany(s => s.cells.Values)) c.Dirty = false;
        }

        static void SetValue(X.Cell c, object value, uint? style)
        {
            c.CellFormula = null;
            c.InlineString = null;
            c.CellValue = null;
            c.DataType = null;
            if (style.HasValue) c.StyleIndex = style.Value;
            switch (value)
            {
                case null: break;
                case bool b: c.DataType = X.CellValues.Boolean; c.CellValue = new X.CellValue(b ? "1" : "0"); break;
                case double d: c.CellValue = new X.CellValue(d.ToString("R", inv)); break;
                case DateTime t: c.CellValue = new X.CellValue(t.ToOADate().ToString("R", inv)); break;
                default: c.DataType = X.CellValues.InlineString; c.InlineString = new X.InlineString(new X.Text(Convert.ToString(value, CultureInfo.CurrentCulture)) { Space = SpaceProcessingModeValues.Preserve }); break;
            }
        }

        /// <summary>Writes the cells set since the file was read into the sheets of the original package.</summary>
        static void WriteEdits(Workbook book, MemoryStream ms)
        {
            using (var doc = SpreadsheetDocument.Open(ms, true))
            {
                var wbp = doc.WorkbookPart;
                var sheets = wbp.Workbook.Sheets.Elements<X.Sheet>().ToList();
                bool any = false;
                for (int i = 0; i < sheets.Count && i < book.Worksheets.Count; i++)
                {
                    // Rows.Insert moves cells in memory without marking them Dirty, so the saved
                    // package keeps them at their old rows, unlike DevExpress.
                    var dirty = book.Worksheets[i].cells.Values.Where(c => c.Dirty).ToList();
                    if (dirty.Count == 0 || !(wbp.GetPartById(sheets[i].Id) is WorksheetPart wsp)) continue;
                    any = true;
                    var data = wsp.Worksheet.GetFirstChild<X.SheetData>() ?? wsp.Worksheet.AppendChild(new X.SheetData());
                    foreach (var cell in dirty)
                    {
                        uint r = (uint)cell.RowIndex + 1;
                        var row = data.Elements<X.Row>().FirstOrDefault(x => x.RowIndex?.Value == r);
                        if (row == null)
                        {
                            row = new X.Row { RowIndex = r };
                            var after = data.Elements<X.Row>().LastOrDefault(x => x.RowIndex?.Value < r);
                            if (after == null) data.PrependChild(row); else after.InsertAfterSelf(row);
                        }
                        string reference = Reference(cell.RowIndex, cell.ColumnIndex);
                        var xc = row.Elements<X.Cell>().FirstOrDefault(x => x.CellReference?.Value == reference);
                        if (xc == null)
                        {
                            xc = new X.Cell { CellReference = reference };
                            var before = row.Elements<X.Cell>().FirstOrDefault(x => { ParseReference(x.CellReference.Value, out _, out int k); return k > cell.ColumnIndex; });
                            if (before == null) row.AppendChild(xc); else before.InsertBeforeSelf(xc);
                        }
                        SetValue(xc, cell.Value, null);
                    }
                    wsp.Worksheet.Save();
                }
                // Cached formula order may name cells that are plain values now; Excel rebuilds it.
                if (any && wbp.CalculationChainPart != null) wbp.DeletePart(wbp.CalculationChainPart);
            }
        }

        /// <summary>
        /// Horizontal alignment, text wrapping, headers and footers, black-and-white printing and
        /// the error and comment print modes are not written to a new package, unlike DevExpress,
        /// which saves them.
        /// </summary>
        static void WriteNew(Workbook book, MemoryStream ms)
        {
            using (var doc = SpreadsheetDocument.Create(ms, SpreadsheetDocumentType.Workbook))
            {
                var wbp = doc.AddWorkbookPart();
                wbp.Workbook = new X.Workbook();
                var styles = new StyleTable();
                var sheets = wbp.Workbook.AppendChild(new X.Sheets());
                var names = new X.DefinedNames();
                uint id = 1;
                foreach (var sheet in book.Worksheets)
                {
                    var wsp = wbp.AddNewPart<WorksheetPart>();
                    var ws = new X.Worksheet();
                    ws.Append(new X.SheetProperties(new X.PageSetupProperties { FitToPage = sheet.PrintOptions.FitToPage }));
                    ws.Append(new X.SheetFormatProperties { DefaultRowHeight = sheet.defaultRowHeight, DefaultColumnWidth = sheet.defaultColumnWidth });
                    if (sheet.columnWidths.Count > 0)
                        ws.Append(new X.Columns(sheet.columnWidths.OrderBy(k => k.Key).Select(k => new X.Column { Min = (uint)k.Key + 1, Max = (uint)k.Key + 1, Width = k.Value, CustomWidth = true })));
                    var data = new X.SheetData();
                    var rows = sheet.UsedCells.GroupBy(c => c.RowIndex).ToDictionary(g => g.Key, g => g.OrderBy(c => c.ColumnIndex).ToList());
                    foreach (int r in rows.Keys.Concat(sheet.rowHeights.Keys).Distinct().OrderBy(r => r))
                    {
                        var row = new X.Row { RowIndex = (uint)r + 1 };
                        if (sheet.rowHeights.TryGetValue(r, out double h)) { row.Height = h; row.CustomHeight = true; }
                        if (rows.TryGetValue(r, out var cells))
                            foreach (var c in cells) { var xc = new X.Cell { CellReference = Reference(c.RowIndex, c.ColumnIndex) }; SetValue(xc, c.Value, styles.Index(c.Format)); row.Append(xc); }
                        data.Append(row);
                    }
                    ws.Append(data);
                    var po = sheet.PrintOptions;
                    ws.Append(new X.PrintOptions { GridLines = po.PrintGridlines, HorizontalCentered = po.CenterHorizontally, VerticalCentered = po.CenterVertically });
                    var m = sheet.ActiveView.Margins;
                    ws.Append(new X.PageMargins { Left = m.left, Right = m.right, Top = m.top, Bottom = m.bottom, Header = m.header, Footer = m.footer });
                    ws.Append(new X.PageSetup
                    {
                        PaperSize = (uint)sheet.ActiveView.PaperKind,
                        Orientation = sheet.ActiveView.Orientation == PageOrientation.Landscape ? X.OrientationValues.Landscape : X.OrientationValues.Portrait,
                        FitToWidth = (uint)Math.Max(0, po.FitToWidth), FitToHeight = (uint)Math.Max(0, po.FitToHeight), Scale = (uint)po.Scale
                    });
                    wsp.Worksheet = ws;
                    sheets.Append(new X.Sheet { Id = wbp.GetIdOfPart(wsp), SheetId = id, Name = sheet.Name });
                    foreach (var dn in sheet.DefinedNames) names.Append(new X.DefinedName(dn.RefersTo) { Name = dn.Name, LocalSheetId = id - 1 });
                    id++;
                }
                if (names.HasChildren) wbp.Workbook.Append(names);
                wbp.AddNewPart<WorkbookStylesPart>().Stylesheet = styles.ToStylesheet();
            }
        }

        /// <summary>Collects the distinct fonts, borders and number formats of the cells written.</summary>
        sealed class StyleTable
        {
            readonly List<string> fonts = new List<string> { "Calibri|11|False|False" };
            readonly List<string> borders = new List<string> { "None|None|None|None" };
            readonly List<string> numFmts = new List<string>();
            readonly List<string> xfs = new List<string> { "0|0|0" };

            static int IndexIn(List<string> list, string key) { int i = list.IndexOf(key); if (i < 0) { list.Add(key); i = list.Count - 1; } return i; }

            public uint Index(CellFormat f)
            {
                int font = IndexIn(fonts, string.Join("|", f.Font.Name, f.Font.Size.ToString(inv), f.Font.Bold, f.Font.Italic));
                var b = f.Borders;
                int border = IndexIn(borders, string.Join("|", b.LeftBorder.LineStyle, b.RightBorder.LineStyle, b.TopBorder.LineStyle, b.BottomBorder.LineStyle));
                int numFmt = string.IsNullOrEmpty(f.NumberFormat) ? 0 : 164 + IndexIn(numFmts, f.NumberFormat);
                return (uint)IndexIn(xfs, font + "|" + border + "|" + numFmt);
            }

            public X.Stylesheet ToStylesheet()
            {
                var s = new X.Stylesheet();
                if (numFmts.Count > 0) s.Append(new X.NumberingFormats(numFmts.Select((c, i) => new X.NumberingFormat { NumberFormatId = (uint)(164 + i), FormatCode = c })));
                s.Append(new X.Fonts(fonts.Select(k =>
                {
                    var p = k.Split('|');
                    var font = new X.Font();
                    if (p[2] == "True") font.Append(new X.Bold());
                    if (p[3] == "True") font.Append(new X.Italic());
                    font.Append(new X.FontSize { Val = double.Parse(p[1], inv) }, new X.FontName { Val = p[0] });
                    return font;
                })));
                s.Append(new X.Fills(new X.Fill(new X.PatternFill { PatternType = X.PatternValues.None }), new X.Fill(new X.PatternFill { PatternType = X.PatternValues.Gray125 })));
                s.Append(new X.Borders(borders.Select(k =>
                {
                    var p = k.Split('|').Select(x => (BorderLineStyle)Enum.Parse(typeof(BorderLineStyle), x)).ToArray();
                    T Side<T>(T e, BorderLineStyle st) where T : X.BorderPropertiesType { if (st != BorderLineStyle.None) e.Style = XStyle(st); return e; }
                    return new X.Border(Side(new X.LeftBorder(), p[0]), Side(new X.RightBorder(), p[1]), Side(new X.TopBorder(), p[2]), Side(new X.BottomBorder(), p[3]), new X.DiagonalBorder());
                })));
                s.Append(new X.CellStyleFormats(new X.CellFormat()));
                s.Append(new X.CellFormats(xfs.Select(k =>
                {
                    var p = k.Split('|').Select(uint.Parse).ToArray();
                    return new X.CellFormat { FontId = p[0], BorderId = p[1], NumberFormatId = p[2], FillId = 0, FormatId = 0, ApplyFont = p[0] > 0, ApplyBorder = p[1] > 0, ApplyNumberFormat = p[2] > 0 };
                })));
                return s;
            }
        }
    }
}
