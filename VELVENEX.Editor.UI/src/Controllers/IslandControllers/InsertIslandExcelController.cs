/*
 * Produces a spreadsheet island. A three-button dialog lets the user either create a blank A4
 * landscape workbook or pick an existing spreadsheet file, whose selected worksheet is written
 * into a new file. In both cases the result is saved at the temporary path and then copied into
 * the zipx package, with the file's name as the entry name. Closing the dialog or cancelling the
 * file picker returns false, and the base controller then inserts nothing.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Solmeren.Zipx;
using DevExpress.LookAndFeel;
using DevExpress.Spreadsheet;
using DevExpress.XtraEditors;
using DevExpress.XtraSpreadsheet;
using VELVENEX.Export;

namespace VELVENEX.Editor.UI.Controllers.IslandControllers {
    /// <summary>
    /// Klasa odpowiedzialna za tworzenie załączników arkuszowych
    /// </summary>
    class InsertIslandExcelController : InsertIslandBaseController {
        /// <summary>
        /// Rozszerzenie tworzonego dokumentu
        /// </summary>
        public override string FileExt {
            // The base appends this to the island file name; both creation paths write an .xlsx
            // file.
            get { return ".xlsx";  }
        }
        /// <summary>
        /// Kolor wyróżnienia wyspy we właściwościach tekstu
        /// </summary>
        public override Color ForeColor {
            get { return Color.DarkGreen; }
        }
        /// <summary>
        /// Nadpisana metoda odpowiedzialna za tworzenie wyspy
        /// </summary>
        /// <param name="filePath">Ścieżka techniczna</param>
        /// <param name="zipxFilePath">Ścieżka zipx</param>
        /// <returns></returns>
        public override bool CreateDocumentAndSaveInZipx(string filePath, string zipxFilePath) {
            // Yes means "Nowy" (new workbook), No means "Z pliku" (from file); any other result
            // aborts.
            DialogResult dialogResult = GetWorksheetDialogResult();
            if (dialogResult == DialogResult.Yes) {
                using (var excelControl = new SpreadsheetControl()) {
                    excelControl.Document.CreateNewDocument();
                    excelControl.Document
                        .Worksheets.ActiveWorksheet.ActiveView.PaperKind = PaperKind.A4;
                    excelControl.Document
                        .Worksheets.ActiveWorksheet.ActiveView.Orientation = PageOrientation.Landscape;
                    // The workbook must be on disk first, because zipx.Save reads the item from
                    // filePath.
                    excelControl.Document.SaveDocument(filePath, DocumentFormat.OpenXml);

                    // For "C:\Temp\Wyspa3.xlsx" the entry name is "Wyspa3.xlsx", matching the file
                    // name the base registers in the relation.
                    string itemName = Path.GetFileName(filePath);
                    using (var zipx = ZipxFileController.Open(zipxFilePath)) {
                        zipx.Save(itemName, filePath);
                    }
                }
            } else if (dialogResult == DialogResult.No) {
                // Filter entries come in description|pattern pairs; the first groups all accepted
                // formats.
                const string filterText = "Arkusz kalkulacyjny|*.xlsx;*.xls;*.xlsm;*.xltx;*.xlt;*.xltm;*.csv;*.ods" +
                                          "|Arkusz kalkulacyjny programu Microsoft Excel 97-2003 (*.xls)|*.xls" +
                                          "|Arkusz kalkulacyjny programu Microsoft Excel 2007 (*.xlsx)|*.xlsx";

                using (var openDialog = new OpenFileDialog { Filter = filterText }) {
                    if (openDialog.ShowDialog() == DialogResult.OK) {
                        using (var excelConverter = new LegislatorExcelConverter()) {
                            // Writes to filePath, which the following Save then reads into the
                            // package.
                            excelConverter.SaveSelectedWorksheetIntoNewFile(openDialog.FileName, filePath);

                            string itemName = Path.GetFileName(filePath);
                            using (var zipx = ZipxFileController.Open(zipxFilePath)) {
                                zipx.Save(itemName, filePath);
                            }
                        }
                    } else {
                        // Cancelling the picker returns false, so no link or relation is added.
                        return false;
                    }
                }
            } else {
                // Reached when the dialog returns None or any other result, e.g. when it is closed
                // without a choice.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Zwraca dialog "Arkusz kalkulacyjny do wyspy". Pozwala wstawić z pliku
        /// lub utyworzyć nowy
        /// </summary>
        /// <returns>Wynik zapytania</returns>
        private DialogResult GetWorksheetDialogResult() {
            // The third button has empty text and maps to None; the default is the second button,
            // "Z pliku".
            return BetterDialog.ShowDialog(Application.ProductName, "Dodaj arkusz kalkulacyjny",
                "Utwórz załącznik zawierający arkusz kalkulacyjny", "Nowy", "Z pliku", string.Empty,
                DialogResult.Yes, DialogResult.No, DialogResult.None,
                BetterDialog.GetLargeSystemIcon(MessageBoxIcon.Question),
                UserLookAndFeel.Default, MessageBoxDefaultButton.Button2);
        }
    }
}
