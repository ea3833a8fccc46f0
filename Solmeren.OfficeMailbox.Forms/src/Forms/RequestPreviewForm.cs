using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Solmeren.OfficeMailbox.Forms
{
    /// <summary>
    /// Podgląd wniosku: wyświetla plik HTML przygotowany z XML wniosku w panelu przeglądarki programu.
    /// </summary>
    public class RequestPreviewForm : XtraForm
    {
        public RequestPreviewForm(string filePath)
        {
            var browser = new WebBrowserControl { Dock = DockStyle.Fill };
            Controls.Add(browser);
            browser.Navigate(filePath);
            ClientSize = new Size(800, 600);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Podgląd wniosku";
        }
    }
}
