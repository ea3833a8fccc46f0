using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace VELVENEX.UI.Viewer {
    /// <summary>
    /// The older program's report preview (written from OrderReport's call): the report laid out as
    /// a PDF and shown in a modal window.
    /// </summary>
    public static class ReportViewer {
        public static void ShowCustomPreviewDialog(XtraReport report) {
            string fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            try {
                report.ExportToPdf(fileName, new PdfExportOptions());
                using (var form = new XtraForm() { Text = "Podgląd wydruku", Size = new Size(800, 1000), StartPosition = FormStartPosition.CenterParent })
                using (var viewer = new PdfViewer() { Dock = DockStyle.Fill }) {
                    viewer.LoadDocument(fileName);
                    form.Controls.Add(viewer);
                    form.ShowDialog();
                }
            } finally {
                if (File.Exists(fileName))
                    File.Delete(fileName);
            }
        }
    }
}
