/*
 * Produces a text island: a blank portrait A4 .docx document is saved at the temporary path and
 * then copied into the zipx package under its file name. It asks the user nothing.
 */
using System.Drawing;
using DevExpress.XtraRichEdit;
using System.Linq;
using System.IO;
using Solmeren.Zipx;

namespace VELVENEX.Editor.UI.Controllers.IslandControllers {
    /// <summary>
    /// Unlike the other island controllers, this one reports success unconditionally unless an
    /// exception is thrown.
    /// </summary>
    class InsertIslandTextController : InsertIslandBaseController {
        public override string FileExt {
            get { return ".docx"; }
        }
        public override Color ForeColor {
            get { return Color.DarkBlue; }
        }
        /// <summary>
        /// Metoda odpowiedzialna za stworzenie pliku a nastepnie zapisanie w ZIPXie
        /// </summary>
        /// <param name="filePath">Ścieżka techniczna pliku</param>
        /// <param name="zipxFilePath">Ścieżka zipxa</param>
        /// <returns></returns>
        public override bool CreateDocumentAndSaveInZipx(string filePath, string zipxFilePath) {
            using (var richEditDocumentServer = new RichEditDocumentServer()) {
                richEditDocumentServer.CreateNewDocument(false);
                var section = richEditDocumentServer.Document.Sections.First();
                section.Page.PaperKind = System.Drawing.Printing.PaperKind.A4;
                section.Page.Landscape = false;
                // Saving must come before opening the package, since zipx.Save reads the file from
                // filePath.
                richEditDocumentServer.SaveDocument(filePath, DocumentFormat.OpenXml);

                string itemName = Path.GetFileName(filePath);
                using (var zipx = ZipxFileController.Open(zipxFilePath)) {
                    zipx.Save(itemName, filePath);
                }
            }
            return true;
        }
    }
}
