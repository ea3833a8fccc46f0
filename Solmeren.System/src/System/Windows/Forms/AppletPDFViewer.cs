// Plain stand-in for the Java applet PDF reader (no PDF engine here): it names the loaded document
// and hands it to the system's PDF program on request.
using System.Diagnostics;
using System.Drawing;
using System.IO;

namespace System.Windows.Forms
{
    /// <summary>
    /// A panel that shows the name of a local PDF file and, once Navigate has found the file, a
    /// button that hands it to the program the system associates with it. Navigate fills the label,
    /// Dir and the stored path. Close clears the label and hides the button, and RemoveViewer does
    /// the same and then detaches the panel from its parent. Neither a missing file nor a failed
    /// launch is thrown; each is kept in Error for the caller to read.
    /// </summary>
    internal class AppletPDFViewer : Panel, IPdfViewer
    {
        private readonly Label lblDocument;
        private readonly Button btnOpen;
        private string fileName;

        public AppletPDFViewer()
        {
            BackColor = SystemColors.Window;
            lblDocument = new Label { Location = new Point(12, 12), AutoSize = true };
            // The button stays hidden until a successful Navigate, so it can't launch anything
            // while no file is stored.
            btnOpen = new Button { Location = new Point(12, 40), Size = new Size(200, 25), Text = "Otwórz w programie PDF", Visible = false };
            btnOpen.Click += new EventHandler(this.btnOpen_Click);
            Controls.Add(lblDocument);
            Controls.Add(btnOpen);
        }

        public string Dir { get; private set; }

        public int AppletWidth { get; set; }

        public int AppletHeight { get; set; }

        public Exception Error { get; set; }

        /// <summary>
        /// A missing file is kept in Error, as the other viewers do.
        /// </summary>
        public void Navigate(string url)
        {
            // Cleared first, so an error from an earlier call doesn't outlive a later successful
            // one.
            Error = null;
            if (!File.Exists(url))
            {
                Error = new FileNotFoundException("Nie znaleziono pliku PDF.", url);
                return;
            }

            // Reached only for an existing file; a failed Navigate leaves the previously loaded
            // name, Dir and button as they were.
            fileName = url;
            Dir = Path.GetDirectoryName(url);
            lblDocument.Text = "Dokument PDF: " + Path.GetFileName(url);
            btnOpen.Visible = true;
        }

        public void Close()
        {
            fileName = null;
            lblDocument.Text = string.Empty;
            btnOpen.Visible = false;
        }

        public void RemoveViewer()
        {
            Close();
            if (Parent != null)
            {
                Parent.Controls.Remove(this);
            }
        }

        public Control GetSelfControl()
        {
            return this;
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                // A bare file path is opened through the shell association; any failure, for
                // example no program registered for PDF, is kept in Error.
                Process.Start(fileName);
            }
            catch (Exception ex)
            {
                Error = ex;
            }
        }
    }
}
