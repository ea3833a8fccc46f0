using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Solmeren.Zipx;

namespace VELVENEX.Editor.UI.Controllers.IslandControllers {
    /// <summary>
    /// Kontroler do wyspy PDF-owej.
    /// </summary>
    class InsertIslandPdfController : InsertIslandBaseController {
        /// <summary>
        /// Rozszerzenie tworzonego pliku
        /// </summary>
        public override string FileExt {
            get { return ".pdf";  }
        }
        /// <summary>
        /// Kolor wyróżnienia wyspy we właściwościach tekstu
        /// </summary>
        public override Color ForeColor {
            get { return Color.DarkRed; }
        }
        /// <summary>
        /// Metoda Nadpisana odpowiedzialna za tworzenie pliku
        /// </summary>
        /// <param name="filePath">Ścieżka techniczna pliku wyspy</param>
        /// <param name="zipxFilePath">Ścieżka zipxa</param>
        /// <returns></returns>
        public override bool CreateDocumentAndSaveInZipx(string filePath, string zipxFilePath) {
            // The dialog is created before the using block but is disposed by it on every path.
            var openDialog = new OpenFileDialog {
                Multiselect = false,
                Filter = "Plik PDF (*.pdf)|*.pdf"
            };
            
            using (openDialog) {
                if (openDialog.ShowDialog() == DialogResult.OK) {
                    // The chosen PDF is copied unchanged to the temporary path and then saved into
                    // the package under the generated name. Cancelling returns false, so no link
                    // is inserted.
                    openDialog.FileName.FileCopy(filePath);

                    string itemName = Path.GetFileName(filePath);
                    using (var zipx = ZipxFileController.Open(zipxFilePath)) {
                        zipx.Save(itemName, filePath);
                    }
                } else {
                    return false;
                }
                return true;
            }
        }
    }
}
