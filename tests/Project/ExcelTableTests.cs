/*
 * Tests XlsToHtml, which turns HTML tables from clipboard data or saved web pages into XElement
 * tables. Also tests the reverse direction through Converter.HtmlTableToXls, reached by
 * reflection, and the bold button of the table editor form. Styling that comes from CSS classes
 * becomes b elements inside the cells, while inline styles and spreadsheet-specific attributes are
 * dropped.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using VELVENEX.Project.Excel;
using Xunit;

namespace Tests.Project
{
    public class ExcelTableTests
    {
        /// <summary>
        /// The table sits between the fragment markers. It carries a class rule in the head style
        /// block, a colspan, a br, an x:num attribute, an inline style and a non-breaking space
        /// entity, each of which the first test checks.
        /// </summary>
        private const string ExcelClipboard =
            "<html xmlns:x=\"urn:schemas-microsoft-com:office:excel\"><head><meta name=Generator content=\"Microsoft Excel 15\">" +
            "<style>.xl65{font-weight:700;text-align:center}</style></head><body><!--StartFragment-->" +
            "<table border=0 style='border-collapse:collapse'><col width=64><tr height=20><td class=xl65 colspan=2>Razem<br>dochody</td></tr>" +
            "<tr><td x:num>10</td><td style='text-align:right'>20&nbsp;zł</td></tr></table><!--EndFragment--></body></html>";

        [Fact]
        public void ExcelClipboardTableIsReadAsRowsOfCells()
        {
            XElement table = XlsToHtml.ParseXlsTableData(ExcelClipboard, false);

            Assert.Equal("table", table.Name.LocalName);
            var rows = table.Elements("tr").ToList();
            Assert.Equal(2, rows.Count);
            XElement header = rows[0].Elements("td").Single();
            Assert.Equal("2", (string)header.Attribute("colspan"));
            // Bold comes from the xl65 class in the document's style block; the line break becomes "|".
            Assert.Equal("Razem|dochody", header.Element("b").Value);
            // The nbsp entity comes out as U+00A0, not as a plain space. The cells keep no
            // attributes, so x:num and the inline style are removed.
            Assert.Equal(new[] { "10", "20\u00A0zł" }, rows[1].Elements("td").Select(td => td.Value).ToArray());
            Assert.Empty(rows[1].Elements("td").SelectMany(td => td.Attributes()));
        }

        [Fact]
        public void SavedWebPageIsReadAsWindows1250AndTakesClassesFromItsStylesheet()
        {
            string folder = Path.Combine(Path.GetTempPath(), "excel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string page = Path.Combine(folder, "arkusz.htm");
                // The page is written in code page 1250, and its class rule sits in a separate
                // stylesheet.css beside it. The accented letters read back unchanged only if the
                // page is decoded with that code page, and bold appears only if the stylesheet is
                // found under that file name.
                File.WriteAllText(page, "<html><body><table><tr><td class=xl70>Łączna kwota</td></tr></table></body></html>", Encoding.GetEncoding(1250));
                File.WriteAllText(Path.Combine(folder, "stylesheet.css"), ".xl70{font-weight:bold}");

                XElement table = XlsToHtml.ParseXlsTable(page);

                Assert.Equal("Łączna kwota", table.Element("tr").Element("td").Element("b").Value);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void HtmlWithoutTableGivesNoTable()
        {
            Assert.Null(XlsToHtml.ParseXlsTableData("<html><body><p>tekst</p></body></html>", false));
        }

        [Fact]
        public void ExcelIsRecognisedBeforeWord()
        {
            // Both names are present and Excel is reported, so Excel is checked first. A null
            // string gives None.
            Assert.Equal(CompatibleApplication.Excel, XlsToHtml.GetCompatibleApplication("<meta content=\"Microsoft Word\"><meta content=\"Microsoft Excel\">"));
            Assert.Equal(CompatibleApplication.LibreOffice, XlsToHtml.GetCompatibleApplication("<meta content=\"LibreOffice\">"));
            Assert.Equal(CompatibleApplication.None, XlsToHtml.GetCompatibleApplication(null));
        }

        /// <summary>
        /// Looks up the static HtmlTableToXls by type and method name and calls it with the HTML
        /// and the destination path.
        /// </summary>
        private static void HtmlTableToXls(string html, string path)
        {
            typeof(XlsToHtml).Assembly.GetType("VELVENEX.Project.Excel.Internals.Converter")
                .GetMethod("HtmlTableToXls").Invoke(null, new object[] { html, path });
        }

        [Fact]
        public void HtmlTableIsWrittenAsWorkbookWithMergedCells()
        {
            string path = Path.Combine(Path.GetTempPath(), "tabela-" + Guid.NewGuid().ToString("N") + ".xlsx");
            try
            {
                HtmlTableToXls("<table border=1><tr><td colspan=2>Plan dochodów</td></tr><tr><td>Dział 010</td><td>1 200,00</td></tr></table>", path);

                var sheet = new Aspose.Cells.Workbook(path).Worksheets[0];
                Assert.Equal("Plan dochodów", sheet.Cells[0, 0].StringValue);
                // The colspan=2 header is merged across two cells: the text sits in the first
                // cell, and the second cell reports IsMerged.
                Assert.True(sheet.Cells[0, 1].IsMerged);
                Assert.Equal("Dział 010", sheet.Cells[1, 0].StringValue);
                // The value keeps its space and comma as text.
                Assert.Equal("1 200,00", sheet.Cells[1, 1].StringValue);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void BoldPressedOnAnItalicCellKeepsItalic()
        {
            using (var form = new TableEditorForm())
            {
                form.Show();
                form.Sheet.Cells[0, 0].SetFont(new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Italic));
                // The bold button is a private field, so it is fetched by reflection and clicked
                // while the italic cell has focus.
                form.Sheet.SetFocusedCell(0, 0);

                ((DevExpress.XtraBars.BarButtonItem)typeof(TableEditorForm).GetField("btnBold", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form)).PerformClick();

                var font = form.Sheet.Cells[0, 0].GetFont();
                Assert.True(font.Bold);
                Assert.True(font.Italic);
            }
        }

        [Fact]
        public void EmptyHtmlWritesNoFile()
        {
            string path = Path.Combine(Path.GetTempPath(), "pusta-" + Guid.NewGuid().ToString("N") + ".xlsx");
            // Empty input produces no workbook at all, not an empty file.
            HtmlTableToXls(string.Empty, path);
            Assert.False(File.Exists(path));
        }
    }
}
