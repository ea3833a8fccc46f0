/*
 * Turns spreadsheet workbooks into print or document output. ExportToPdf loads an xlsx with
 * DevExpress, settles a print range, can insert a blank header row sized for a wrapped title, sets
 * margins, blank headers and footers and fit-to-width printing, then writes a PDF. The
 * Aspose.Cells methods create or reload workbooks as A4, keep only chosen worksheets, or hand
 * worksheets to ConverterXls2Doc and save the Word result in the temp folder.
 * AddWorksheetToDocumentBuilder appends a worksheet to a caller's builder and falls back to
 * DevExpress HTML export when the Aspose path throws. GetPrintArea and CalculatePrintArea supply
 * the starting range for both DevExpress paths.
 */
using CommonShared.Extensions;
using DevExpress.Spreadsheet;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace VELVENEX.Export
{
    public class LegislatorExcelConverter : IDisposable
    {
        /// <summary>
        /// Subtracted from the page width to get the usable width. It equals the 10 mm left plus 10
        /// mm right margins set later in ExportToPdf.
        /// </summary>
        private const float LeftAndRightMarginInMillimeters = 20f;
        /// <summary>
        /// Height added to the header for each line the wrapped title takes.
        /// </summary>
        private const float DefaultLineHeightInMillimeters = 15f;
        /// <summary>
        /// Taken off the fit percentage in GetScale so the content comes out a little narrower than
        /// the usable width.
        /// </summary>
        private const int percentLessIfScaling = 2;
        /// <summary>
        /// Base height of the inserted header row, before the title lines and the scale factor are
        /// applied.
        /// </summary>
        private double DefaultHeaderHeightInMillimeters = 35;

        #region [+] Construct ()
        public LegislatorExcelConverter(
            )
        {
        }
        #endregion

        #region [+] Export ()
        public void ExportToPdf(string fileName, string pdfFileName, Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData formatting, Solmeren.Zipx.Common.IXmlInfo xmlInfo)
        {
            DevExpress.Spreadsheet.Workbook workbook = new DevExpress.Spreadsheet.Workbook();
            workbook.LoadDocument(fileName, DevExpress.Spreadsheet.DocumentFormat.Xlsx);
            // From here on, ColumnWidth and row.Height are read and written in millimetres, which
            // is the unit GetPageWidth and the constants use.
            workbook.Unit = DevExpress.Office.DocumentUnit.Millimeter;


            int percent = 100;
            double koef = 0;
            bool usedTempArea = false;

            Worksheet worksheet = workbook.Worksheets.ActiveWorksheet;

            #region [+] prints Area ()

            try
            {
                string printArea = string.Empty;
                // Null unless the sheet defines a print area name.
                var rangePrintArea = GetPrintArea(worksheet);
                usedTempArea = rangePrintArea.IsNotNull();

                // With no defined area, the range runs from A1 to the farthest cell with text that
                // CalculatePrintArea finds.
                if (rangePrintArea.IsNull())
                {
                    printArea = CalculatePrintArea(worksheet);
                    rangePrintArea = worksheet.Range[printArea];
                }

                // If there is still no range, it is built from the last used row and column and
                // made the sheet's only print range. For example, column index 4 and row index 9
                // become column number 5 and row 10.
                if (rangePrintArea.IsNull())
                {
                    printArea = "A1:{0}{1}".FormatString((worksheet.Columns.LastUsedIndex + 1).GetExcelColumnName(), (worksheet.Rows.LastUsedIndex + 1));
                    rangePrintArea = worksheet.Range[printArea];
                    worksheet.ClearPrintRange();
                    worksheet.AddPrintRange(rangePrintArea);
                }

                int TopRowIndex = rangePrintArea.TopRowIndex;

                // Negative indexes are clamped to 0 so the loops and the range string below stay
                // in bounds.
                int BottomRowIndex = rangePrintArea.IsNotNull() ? rangePrintArea.BottomRowIndex : worksheet.Rows.LastUsedIndex;
                if (BottomRowIndex < 0)
                    BottomRowIndex = 0;

                int RightColumnIndex = rangePrintArea.IsNotNull() ? rangePrintArea.RightColumnIndex : worksheet.Columns.LastUsedIndex;
                if (RightColumnIndex < 0)
                    RightColumnIndex = 0;

                int LeftColumnIndex = rangePrintArea.IsNotNull() ? rangePrintArea.LeftColumnIndex : 0;

                Row row = null;

                double headerHeightInMillimeters = 0;

                // Header branch: reserves room above the data by inserting a row whose height
                // covers the base header plus the title lines.
                if (xmlInfo.IsNotNull() && xmlInfo.DrawBinaryHeader)
                {
                    headerHeightInMillimeters = DefaultHeaderHeightInMillimeters;

                    // Usable width. For A4 portrait this is 210 - 20 = 190 mm.
                    var pure = GetPageWidth(worksheet) - LeftAndRightMarginInMillimeters;
                    double allSizes = 0;

                    // Sums the widths of the columns in the print area, measured on its top row,
                    // to get the printed content width.
                    for (int i = LeftColumnIndex; i <= RightColumnIndex; i++)
                    {
                        Cell cell = worksheet[TopRowIndex, i];
                        allSizes += cell.ColumnWidth;
                    }


                    if (xmlInfo.DrawBinaryTitle && xmlInfo.Title.IsNotNullOrEmpty())
                    {
                        using (var splitter = new VELVENEX.Export.Stampers.TextToLinesSpliter())
                        {
                            // Wraps the title to the usable width, converted to points, using the
                            // legal-act font size. Each resulting line adds 15 mm, so 3 lines give
                            // 35 + 45 = 80 mm.
                            var title = splitter.SplitTextToSeparateLinesifTooLong(xmlInfo.Title, splitter.GetFont(formatting),
                                                                               (float)Aspose.Words.ConvertUtil.MillimeterToPoint(pure),
                                                                               formatting.LegalActFormatting.FontSize);
                            headerHeightInMillimeters = headerHeightInMillimeters + (title.Length * DefaultLineHeightInMillimeters);
                        }
                    }

                    // Keeps the unscaled height so the scale factor can be applied to it once the
                    // width ratio is known.
                    double defaultHeaderHeight = headerHeightInMillimeters;

                    // The new row pushes the data down one row, which is why BottomRowIndex is
                    // incremented below.
                    worksheet.Rows.Insert(TopRowIndex);
                    row = worksheet.Rows[TopRowIndex];

                    // Lets pending window messages run, but only in a GUI process.
                    if (Solmeren.CommonClasses.AssemblyInformation.IsGuiApplication)
                        Application.DoEvents();

                    // Removes the left, top and right borders on the new row's cells within the
                    // area. Bottom borders are not changed.
                    for (int i = LeftColumnIndex; i <= RightColumnIndex; i++)
                    {
                        Cell cell = worksheet[TopRowIndex, i];
                        cell.Borders.LeftBorder.LineStyle = BorderLineStyle.None;
                        cell.Borders.TopBorder.LineStyle = BorderLineStyle.None;
                        cell.Borders.RightBorder.LineStyle = BorderLineStyle.None;

                    }
                    // koef is the ratio of content width to usable width, never below 1.
                    percent = GetScale(allSizes, pure, out koef);

                    // Fit-to-width later shrinks the whole sheet by about koef, so the header row
                    // is enlarged by the same factor to keep its printed height. For example, 380
                    // mm of columns on 190 mm gives koef 2, and an 80 mm header becomes 160 mm.
                    double newHeight = defaultHeaderHeight * koef;

                    row.Height = newHeight;
                    BottomRowIndex++;
                }
                else
                {
                    double allSizes = 0;
                    for (int i = LeftColumnIndex; i <= RightColumnIndex; i++)
                    {
                        Cell cell = worksheet[TopRowIndex, i];
                        allSizes += cell.ColumnWidth;
                    }
                    var pure = GetPageWidth(worksheet) - LeftAndRightMarginInMillimeters;
                    // No header row is inserted here, so only the scale is computed and the
                    // indexes stay unchanged.
                    percent = GetScale(allSizes, pure, out koef);

                }
                // Rebuilds the range from the final 0-based indexes as 1-based column numbers and
                // rows. This covers the inserted header row when there is one.
                printArea = "{0}{1}:{2}{3}".FormatString(
                                                          (LeftColumnIndex + 1).GetExcelColumnName(),
                                                          TopRowIndex + 1,

                                                          (RightColumnIndex + 1).GetExcelColumnName(),
                                                          BottomRowIndex + 1);

                rangePrintArea = worksheet.Range[printArea];

                // Replaces any earlier print ranges with this single one.
                worksheet.SetPrintRange(rangePrintArea);

            }
            catch (Exception ex)
            {
                // A failure anywhere in the print-area setup is only logged, and the export still
                // runs with whatever state had been reached.
                Solmeren.Common.Utils.WriteException(ex);
            }
            #endregion

            worksheet.ActiveView.ShowHeadings = true;

            // These margins are set after the print range, so they apply to the PDF whatever
            // happened in the try block.
            worksheet.ActiveView.Margins.Left = 10;
            worksheet.ActiveView.Margins.Right = 10;
            worksheet.ActiveView.Margins.Footer = 2;
            worksheet.ActiveView.Margins.Header = 2;
            worksheet.ActiveView.Margins.Bottom = 14;
            worksheet.ActiveView.Margins.Top = 21;


            #region [+] headFoot ()
            DevExpress.Spreadsheet.WorksheetHeaderFooterOptions headFootOptions = worksheet.HeaderFooterOptions;

            // Blanks the even, first and odd footer texts and the even and odd header texts.
            headFootOptions.EvenFooter.Center = string.Empty;
            headFootOptions.EvenFooter.Left = string.Empty;
            headFootOptions.EvenFooter.Right = string.Empty;

            headFootOptions.EvenHeader.Center = string.Empty;
            headFootOptions.EvenHeader.Left = string.Empty;
            headFootOptions.EvenHeader.Right = string.Empty;

            headFootOptions.FirstFooter.Center = string.Empty;
            headFootOptions.FirstFooter.Left = string.Empty;
            headFootOptions.FirstFooter.Right = string.Empty;

            headFootOptions.OddFooter.Center = string.Empty;
            headFootOptions.OddFooter.Left = string.Empty;
            headFootOptions.OddFooter.Right = string.Empty;

            headFootOptions.OddHeader.Center = string.Empty;
            headFootOptions.OddHeader.Left = string.Empty;
            headFootOptions.OddHeader.Right = string.Empty;
            #endregion

            #region [+] Print ()
            DevExpress.Spreadsheet.WorksheetPrintOptions printOptions = worksheet.PrintOptions;

            printOptions.BlackAndWhite = true;
            printOptions.PrintGridlines = false;
            printOptions.CenterHorizontally = false;
            printOptions.CenterVertically = false;
            // With FitToHeight 0 the page count down the sheet is unlimited, so fitting only
            // constrains the width.
            printOptions.FitToPage = true;
            printOptions.FitToHeight = 0;
            printOptions.ErrorsPrintMode = DevExpress.Spreadsheet.ErrorsPrintMode.Dash;
            printOptions.CommentsPrintMode = DevExpress.Spreadsheet.CommentsPrintMode.AtEnd;
            #endregion

            #region [+] export ()
            DevExpress.XtraPrinting.PdfExportOptions exportOptions = new DevExpress.XtraPrinting.PdfExportOptions();
            exportOptions.DocumentOptions.Application = Application.ProductName;
            exportOptions.DocumentOptions.Author = string.Empty;
            // Writes the PDF with highest JPEG image quality and PDF/A compatibility.
            workbook.ExportToPdf(pdfFileName, new DevExpress.XtraPrinting.PdfExportOptions { ImageQuality = DevExpress.XtraPrinting.PdfJpegImageQuality.Highest, PdfACompatible = true });

            #endregion

        }
        /// <summary>
        /// Returns the fit percentage and gives the enlargement factor through multiplier. With a
        /// row of 380 and a page of 190, multiplier is 2 and percent is 50 - 2 = 48. With a row of
        /// 100 and a page of 190, multiplier is raised from 0.53 to 1 and percent 188 is capped at
        /// 100.
        /// </summary>
        private int GetScale(double rowWidth, double pageWidth, out double multiplier)
        {
            int percent = 100;
            multiplier = rowWidth / pageWidth;
            if (multiplier < 1)
                multiplier = 1;
            percent = ((pageWidth * 100) / rowWidth).ToInt() - percentLessIfScaling;
            if (percent > 100)
                percent = 100;

            return percent;
        }
        /// <summary>
        /// Page width in millimetres. It is 297 for A4 landscape or A3 portrait and 420 for A3
        /// landscape. Any other paper and orientation, or a null worksheet, gives 210.
        /// </summary>
        private double GetPageWidth(Worksheet worksheet)
        {
            var pageWidth = 210.0;
            if (worksheet.IsNotNull())
            {
                if (worksheet.ActiveView.PaperKind == System.Drawing.Printing.PaperKind.A4
                    && worksheet.ActiveView.Orientation == PageOrientation.Landscape)
                    pageWidth = 297;
                else if (worksheet.ActiveView.PaperKind == System.Drawing.Printing.PaperKind.A3
                    && worksheet.ActiveView.Orientation == PageOrientation.Portrait)
                    pageWidth = 297;
                else if (worksheet.ActiveView.PaperKind == System.Drawing.Printing.PaperKind.A3
                    && worksheet.ActiveView.Orientation == PageOrientation.Landscape)
                    pageWidth = 420;
            }
            return pageWidth;
        }
        #endregion

        #region [+] CreateEmptyWorkbook <Use With No Forms>
        /// <summary>
        /// Licenses Aspose, then saves a new default workbook as xlsx with every sheet set to A4
        /// portrait. A null or empty file name does nothing.
        /// </summary>
        public void CreateEmptyWorkbook(string fileName)
        {
            if (fileName.IsNotNullOrEmpty())
            {
                ControllerLegislator.GetAsposeLicenses();

                var workbook = new Aspose.Cells.Workbook();

                workbook.Worksheets.ToList().ForEach(x =>
                {
                    x.PageSetup.PaperSize = Aspose.Cells.PaperSizeType.PaperA4;
                    x.PageSetup.Orientation = Aspose.Cells.PageOrientationType.Portrait;
                });

                workbook.Save(fileName, Aspose.Cells.SaveFormat.Xlsx);
            }
        }
        /// <summary>
        /// Works like the overload above, but starts from the workbook bytes in fileData instead of
        /// a blank workbook.
        /// </summary>
        public void CreateEmptyWorkbook(string fileName, byte[] fileData)
        {
            if (fileName.IsNotNullOrEmpty())
            {
                ControllerLegislator.GetAsposeLicenses();

                var workbook = new Aspose.Cells.Workbook(new System.IO.MemoryStream(fileData));

                workbook.Worksheets.ToList().ForEach(x =>
                {
                    x.PageSetup.PaperSize = Aspose.Cells.PaperSizeType.PaperA4;
                    x.PageSetup.Orientation = Aspose.Cells.PageOrientationType.Portrait;
                });

                workbook.Save(fileName, Aspose.Cells.SaveFormat.Xlsx);
            }
        }
        #endregion

        #region [+] SaveSelectedWorksheetIntoNewFile <Use With Aspose>
        /// <summary>
        /// Keeps only the chosen worksheets and saves them as xlsx, with each remaining sheet set
        /// to A4 paper. The orientation is left unchanged. Nothing is saved when the source file is
        /// missing.
        /// </summary>
        public void SaveSelectedWorksheetIntoNewFile(string existingFilePath, string newFilePath)
        {
            if (System.StringExtensions.FileExists(existingFilePath))
            {
                ControllerLegislator.GetAsposeLicenses();

                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook(existingFilePath);

                int[] selectedWorksheets = null;

                if (workbook.Worksheets.Count > 1)
                {
                    selectedWorksheets = Forms.WorksheetDialog.ShowDialog(workbook, false);// open dialog
                }
                else if (workbook.Worksheets.Count == 1)
                {
                    // A single sheet needs no dialog: a new int[1] holds 0, so sheet 0 is kept.
                    selectedWorksheets = new int[1];
                }

                // Null means no selection, either from the dialog or because the workbook has no
                // sheets, and the method returns without saving.
                if (selectedWorksheets.IsNotNull())
                {
                    int count = workbook.Worksheets.Count - 1;
                    // Removes sheets from the highest index down, so removing one does not shift
                    // the indexes still to be tested.
                    for (int i = count; i >= 0; i--)
                    {
                        if (!selectedWorksheets.Contains(i))
                        {
                            workbook.Worksheets.RemoveAt(i);
                        }
                    }

                }
                else
                {
                    return;
                }

                workbook.Worksheets.ToList().ForEach(x =>
                {
                    x.PageSetup.PaperSize = Aspose.Cells.PaperSizeType.PaperA4;
                });


                workbook.Save(newFilePath, Aspose.Cells.SaveFormat.Xlsx);

            }
        }
        #endregion

        #region [+] ConvertWorkbookToWordDocument <Use With Aspose>
        /// <summary>
        /// Returns the path of a new temp .docx built from the chosen sheets, or null. When
        /// showWorksheetDialog is false no selection is made, so the result is null.
        /// </summary>
        public string ConvertWorkbookToWordDocument(string inputFileName, Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData options, bool showWorksheetDialog)
        {
            if (System.StringExtensions.FileExists(inputFileName))
            {
                ControllerLegislator.GetAsposeLicenses();

                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook(inputFileName);

                Aspose.Words.DocumentBuilder builder = null;
                int[] selectedWorksheets = null;

                if (showWorksheetDialog)
                {
                    // Uses the normal cursor while the dialog is open and the wait cursor during
                    // conversion.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                    if (workbook.Worksheets.Count > 1)
                    {
                        selectedWorksheets = Forms.WorksheetDialog.ShowDialog(workbook);// open dialog
                    }
                    else if (workbook.Worksheets.Count == 1)
                    {
                        selectedWorksheets = new int[1];
                    }
                }

                if (selectedWorksheets.IsNotNull())
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    ConverterXls2Doc converter = new ConverterXls2Doc();

                    Aspose.Words.Document doc = converter.Convert(selectedWorksheets, workbook);

                    builder = new Aspose.Words.DocumentBuilder(doc);

                    // The file name is a generated id in the temp folder. The caller gets the path
                    // and owns the file.
                    string fileName = Path.Combine(Path.GetTempPath(),
                                                  string.Empty.GenerateId() + ".docx");
                    builder.Document.Save(fileName);
                    return fileName;
                }
            }
            return null;
        }

        /// <summary>
        /// Converts only worksheet 0, without any dialog. It returns null when the input file does
        /// not exist.
        /// </summary>
        public string ConvertWorkbookToWordDocument(string inputFileName)
        {
            if (System.StringExtensions.FileExists(inputFileName))
            {
                ControllerLegislator.GetAsposeLicenses();

                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook(inputFileName);

                Aspose.Words.DocumentBuilder builder = null;
                int[] selectedWorksheets = new int[1];

                if (selectedWorksheets.IsNotNull())
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    ConverterXls2Doc converter = new ConverterXls2Doc();

                    Aspose.Words.Document doc = converter.Convert(selectedWorksheets, workbook);

                    builder = new Aspose.Words.DocumentBuilder(doc);

                    string fileName = Path.Combine(Path.GetTempPath(),
                                                   string.Empty.GenerateId() + ".docx");
                    builder.Document.Save(fileName);
                    return fileName;
                }
            }
            return null;
        }
        #endregion

        #region [+] AddWorksheetToDocumentBuilder <Use With Visualisation>
        /// <summary>
        /// First tries the Aspose conversion of worksheet 0, passing headrDraw to it. On any
        /// exception it falls back to exporting the DevExpress active worksheet's print range as
        /// HTML into the same builder. The fallback does not call headrDraw.
        /// </summary>
        public static void AddWorksheetToDocumentBuilder(string inputFileName, Aspose.Words.DocumentBuilder builder, Action<Aspose.Words.DocumentBuilder> headrDraw)
        {
            try
            {
                ControllerLegislator.GetAsposeLicenses();
                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook(inputFileName);
                var worksheet = workbook.Worksheets[0];
                ConverterXls2Doc converter = new ConverterXls2Doc();
                converter.Convert(worksheet, builder, headrDraw);
            }
            catch
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    DevExpress.Spreadsheet.Workbook workbook = new DevExpress.Spreadsheet.Workbook();
                    workbook.LoadDocument(inputFileName, DevExpress.Spreadsheet.DocumentFormat.Xlsx);
                    workbook.Unit = DevExpress.Office.DocumentUnit.Millimeter;

                    Worksheet worksheet = workbook.Worksheets.ActiveWorksheet;

                    #region [+] prints Area ()

                    string printArea = string.Empty;
                    var rangePrintArea = GetPrintArea(worksheet);
                    // With no defined print area, a scanned A1-based range is registered as the
                    // sheet's only print range before export.
                    if (rangePrintArea.IsNull())
                    {
                        printArea = CalculatePrintArea(worksheet);
                        rangePrintArea = worksheet.Range[printArea];
                        worksheet.ClearPrintRange();
                        worksheet.AddPrintRange(rangePrintArea);
                    }

                    if (rangePrintArea.IsNotNull())
                    {
                        // Writes only the print range as HTML, which is then decoded as UTF-8 and
                        // inserted at the builder's position.
                        workbook.ExportToHtml(ms, rangePrintArea);
                        Byte[] htmlbytes = ms.ToArray();
                        string ouputHtml = UTF8Encoding.UTF8.GetString(htmlbytes);
                        builder.InsertHtml(ouputHtml);

                        #region[+]alse ()
                        try
                        {
                            // Takes the last table in the last section, which is the one just
                            // inserted. If no table exists, the index is -1 and the exception is
                            // swallowed below.
                            var doc1Table = builder.Document.LastSection.Body.Tables[builder.Document.LastSection.Body.Tables.Count - 1];
                            foreach (Aspose.Words.Tables.Row row in doc1Table.Rows)
                            {
                                foreach (Aspose.Words.Tables.Cell cell in row.Cells)
                                {
                                    // Cells wrap their text instead of shrinking it, and the table
                                    // is then stretched to the page width.
                                    cell.CellFormat.FitText = false;
                                    cell.CellFormat.WrapText = true;
                                }
                            }
                            doc1Table.AutoFit(Aspose.Words.Tables.AutoFitBehavior.AutoFitToWindow);

                        }
                        catch
                        {
                        }
                        #endregion
                    }
                    #endregion
                }

            }
        }

        #endregion

        #region [+] Dispose ()
        /// <summary>
        /// The instance holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion

        #region [+] Private ()
        /// <summary>
        /// Scans columns 0 to 62 and up to 1,048,576 rows in each, tracking the largest column and
        /// row index whose DisplayText is not empty. A column's scan stops once 300 empty cells
        /// have been counted in it, whether or not they are in a row. A cell whose read throws
        /// counts as empty. For example, text whose farthest cell is at row 12, column 3 gives
        /// column number 4 and row 13. An empty sheet gives column number 1 and row 1.
        /// </summary>
        private static string CalculatePrintArea(Worksheet sheet)
        {
            int minX = 0;
            int minY = 0;
            if (sheet.IsNotNull())
            {
                for (int x = 0; x < 63; x++)
                {
                    int requestIterationCols = 300;
                    for (int y = 0; y < (1024 * 1024); y++)
                    {
                        string cellValue = string.Empty;
                        try
                        {
                            cellValue = sheet[y, x].DisplayText;
                        }
                        catch { }
                        if (cellValue.IsNotNullOrEmpty())
                        {
                            if (minX < x) minX = x;
                            if (minY < y) minY = y;
                        }
                        else
                        {
                            requestIterationCols--;
                        }
                        if (requestIterationCols == 0)
                        {
                            break;
                        }
                    }
                }
            }
            return "A1:{0}{1}".FormatString((minX + 1).GetExcelColumnName(), (minY + 1));
        }

        /// <summary>
        /// Looks up the worksheet-level defined name _xlnm.Print_Area, which holds the print area
        /// in the xlsx format. It returns null when the sheet is null or has no such name.
        /// </summary>
        private static Range GetPrintArea(Worksheet sheet)
        {
            if (sheet.IsNotNull() && sheet.DefinedNames.IsNotNull() && sheet.DefinedNames.Count > 0)
            {
                var range = sheet.DefinedNames.Where(x => x.Name == "_xlnm.Print_Area").FirstOrDefault();
                if(range.IsNotNull())
                {
                    return range.Range;
                }
            }
            return null;
        }
        #endregion

    }
}
