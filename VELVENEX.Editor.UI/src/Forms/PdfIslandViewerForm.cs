using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraPdfViewer;

namespace VELVENEX.Editor.UI.Forms
{
    /// <summary>
    /// The editor's window for a PDF made of the open package (ExportFileHelper's PDF preview and
    /// print). DocumentActivated is raised once the window is shown with the document loaded.
    /// </summary>
    public class PdfIslandViewerForm : XtraForm
    {
        private readonly PdfViewer pdfViewer = new PdfViewer { Dock = DockStyle.Fill };
        private int printedPage;

        public event EventHandler DocumentActivated;

        /// <param name="fileName">the PDF shown</param>
        /// <param name="zipxFileName">the package the PDF was made of, named in the title</param>
        /// <param name="isLocked">whether that package is locked; the viewer shows the PDF the same way</param>
        public PdfIslandViewerForm(string fileName, string zipxFileName, bool isLocked)
        {
            FileName = fileName;
            Text = "Podgląd dokumentu " + (!string.IsNullOrEmpty(zipxFileName) ? Path.GetFileNameWithoutExtension(zipxFileName) : string.Empty);
            Width = 900;
            Height = 700;
            Controls.Add(pdfViewer);
            pdfViewer.LoadDocument(fileName);
        }

        public string FileName { get; private set; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            DocumentActivated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Prints every page of the document on the default printer.
        /// </summary>
        public void PrintDocument()
        {
            using (var document = new PrintDocument { DocumentName = Path.GetFileName(FileName) })
            {
                printedPage = 1;
                document.PrintPage += Document_PrintPage;
                document.Print();
            }
        }

        private void Document_PrintPage(object sender, PrintPageEventArgs e)
        {
            using (var stream = new MemoryStream())
            {
                pdfViewer.CreateTiff(stream, Math.Max(e.PageBounds.Width, e.PageBounds.Height) * 2, new[] { printedPage });
                using (var image = Image.FromStream(stream))
                    e.Graphics.DrawImage(image, e.PageBounds);
            }
            printedPage++;
            e.HasMorePages = printedPage <= pdfViewer.PageCount;
        }
    }
}
