/*
 * Builds, on first use, the backstage page with one tile per export format, and turns a tile click
 * into an ExportItemClick event carrying that format's extension. The page is created once and
 * cached, so every later access returns the same control.
 */
using System;
using System.Windows.Forms;
using Legislator.BackstageViewControls.Models;

namespace Legislator.BackstageViewControls.ContentControls
{
    public class ExportContentControlController : IExportContentControlController
    {
        private BackstageContentControl contentControl;

        public event EventHandler<ExportFormatEventArgs> ExportItemClick;

        public Control ContentControl
        {
            get
            {
                if (contentControl == null)
                {
                    contentControl = new BackstageContentControl() { Name = "exportContentControl" };
                    contentControl.AddHeader("Eksportuj");
                    contentControl.AddTiles(
                        CreateTile("pdf", "PDF", "Zapisz dokument jako plik PDF."),
                        CreateTile("docx", "DOCX", "Zapisz dokument jako plik programu Word."),
                        CreateTile("odt", "ODT", "Zapisz dokument jako plik tekstowy OpenDocument."),
                        CreateTile("rtf", "RTF", "Zapisz dokument jako tekst sformatowany RTF."));
                }
                return contentControl;
            }
        }

        /// <summary>
        /// Reading ContentControl builds the page first if needed, so ShowItem always has the tiles
        /// to search.
        /// </summary>
        public void SelectTab(string tabName)
        {
            ((BackstageContentControl)ContentControl).ShowItem(tabName);
        }

        public void RefreshContent()
        {
        }

        private DevExpress.XtraEditors.SimpleButton CreateTile(string extension, string header, string description)
        {
            // Each tile is named after its extension plus ExportItem, e.g. pdfExportItem, and its
            // handler captures that extension. Clicking the DOCX tile raises ExportItemClick with
            // docx, and with no subscribers the click does nothing.
            return BackstageContentControl.CreateTile(extension + "ExportItem", header, description, (sender, e) => ExportItemClick?.Invoke(this, new ExportFormatEventArgs(extension)));
        }
    }
}
