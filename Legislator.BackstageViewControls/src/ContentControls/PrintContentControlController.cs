/*
 * Shows the print page for the document's PDF: a label naming the file and tiles that print it or
 * open it through the IPrintController. ShowPrintPreview stores the path and refreshes. The page
 * may be built before or after that call, because building it also refreshes. The tiles read
 * PdfFilePath only when clicked, so they always act on the latest path.
 */
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Legislator.BackstageViewControls.Controllers;

namespace Legislator.BackstageViewControls.ContentControls
{
    public class PrintContentControlController : IPrintContentControlController
    {
        public const string PRINT_ITEM_NAME = "PrintItemClick";
        public const string PREVIEW_ITEM_NAME = "PreviewItemClick";

        private BackstageContentControl contentControl;
        private LabelControl fileLabel;
        private SimpleButton printTile, previewTile;

        public IPrintController PrintController { get; }

        public string PdfFilePath { get; private set; }

        public PrintContentControlController(IPrintController printController)
        {
            PrintController = printController;
        }

        public Control ContentControl
        {
            get
            {
                if (contentControl == null)
                {
                    contentControl = new BackstageContentControl() { Name = "printContentControl" };
                    contentControl.AddHeader("Drukuj");
                    fileLabel = new LabelControl() { Name = "fileLabel", AutoSizeMode = LabelAutoSizeMode.None, Width = 2 * BackstageContentControl.TILE_WIDTH, Height = 24, Padding = new Padding(10, 5, 5, 0) };
                    contentControl.AddTiles().Controls.Add(fileLabel);
                    printTile = BackstageContentControl.CreateTile(PRINT_ITEM_NAME, "Drukuj", "Wydrukuj dokument na drukarce domyślnej.", (sender, e) => PrintController.Print(PdfFilePath));
                    previewTile = BackstageContentControl.CreateTile(PREVIEW_ITEM_NAME, "Podgląd wydruku", "Otwórz plik PDF dokumentu.", (sender, e) => PrintController.Preview(PdfFilePath));
                    contentControl.AddTiles(printTile, previewTile);
                    RefreshContent();
                }
                return contentControl;
            }
        }

        public void ShowPrintPreview(string pdfFilePath)
        {
            PdfFilePath = pdfFilePath;
            RefreshContent();
        }

        public void RefreshContent()
        {
            // Before the page is built there are no controls to update; the getter calls this
            // method once it has created them.
            if (contentControl == null)
                return;
            // File.Exists returns false for a null or empty path as well as for a missing file.
            // With no usable path, the label reads Brak dokumentu do wydruku and both tiles are
            // disabled.
            bool hasFile = File.Exists(PdfFilePath);
            fileLabel.Text = hasFile ? Path.GetFileName(PdfFilePath) : "Brak dokumentu do wydruku.";
            printTile.Enabled = previewTile.Enabled = hasFile;
        }
    }
}
