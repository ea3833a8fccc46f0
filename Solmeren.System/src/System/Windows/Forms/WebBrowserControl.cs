/*
 * Puts a Chromium browser in a WinForms pane with its own navigation toolbar and a one-pixel line
 * beside it. The constructor builds the toolbar and hooks three browser events. State changes set
 * which navigation buttons are enabled. A finished download is passed on as DocumentCompleted with
 * the current address. A clicked link is passed on as LinkCliked, and its Cancel flag is copied
 * back to stop the navigation. The visibility properties each switch one child control or base
 * browser flag, so they can be set in any order.
 */
using System.ComponentModel;
using System.Drawing;
using Solmeren.CommonClasses;
using Solmeren.WindowsForms.ControlLibrary.Controls.Chrome;

namespace System.Windows.Forms
{
    /// <summary>
    /// The program's browser pane: ChromiumWebBrowser with a toolbar (back, forward, stop,
    /// refresh, print, save as PDF and the caller's own address buttons), a thin top line and the
    /// status line, each of which the caller can hide. Its events carry the WinForms browser's
    /// event arguments.
    /// </summary>
    public class WebBrowserControl : ChromiumWebBrowser
    {
        private readonly ToolStrip toolbar;
        private readonly ToolStripButton btnBack, btnForward, btnStop, btnRefresh, btnPrint, btnSaveAsPdf;
        private readonly Panel topLine;

        /// <summary>
        /// Raised when a page or an HTML text has been loaded.
        /// </summary>
        public event EventHandler<EventArgs<WebBrowserDocumentCompletedEventArgs>> DocumentCompleted;

        /// <summary>
        /// Raised when the user follows a link; setting Cancel keeps the browser where it is.
        /// </summary>
        public event EventHandler<EventArgs<WebBrowserNavigatingEventArgs>> LinkCliked;

        public WebBrowserControl()
        {
            toolbar = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            btnBack = new ToolStripButton("Wstecz", null, (s, e) => GoBack());
            btnForward = new ToolStripButton("Dalej", null, (s, e) => GoForward());
            btnStop = new ToolStripButton("Zatrzymaj", null, (s, e) => Stop());
            btnRefresh = new ToolStripButton("Odśwież", null, (s, e) => Reload());
            btnPrint = new ToolStripButton("Drukuj", null, (s, e) => Print());
            btnSaveAsPdf = new ToolStripButton("Zapisz jako PDF", null, (s, e) => SaveAsPdf());
            toolbar.Items.AddRange(new ToolStripItem[] { btnBack, btnForward, btnStop, btnRefresh, btnPrint, btnSaveAsPdf });
            topLine = new Panel { Dock = DockStyle.Top, Height = 1, BackColor = SystemColors.ControlDark };
            // Both controls dock to the top. The toolbar is added after the line, so it docks
            // first and takes the top edge, with the line just below it.
            Controls.Add(topLine);
            Controls.Add(toolbar);

            // Button states follow the browser on every state change rather than being set by the
            // button handlers.
            StateChanged += (s, e) => UpdateButtons();
            DocumentDownloadComplete += (s, e) =>
            {
                // With no subscriber the end of the download is dropped. The argument carries this
                // class's Url, which is null when the address is not absolute.
                if (DocumentCompleted != null)
                {
                    DocumentCompleted(this, new EventArgs<WebBrowserDocumentCompletedEventArgs>(new WebBrowserDocumentCompletedEventArgs(Url)));
                }
            };
            LinkClicked += new CancelEventHandler(this.WebBrowserControl_LinkClicked);
            // Sets the buttons once before any state change arrives, so they match the browser
            // from the start.
            UpdateButtons();
        }

        public bool ToolbarVisible
        {
            get { return toolbar.Visible; }
            set { toolbar.Visible = value; }
        }

        public bool StatusBarVisible
        {
            // Maps onto the base browser's status text flag; there is no status control of its
            // own.
            get { return AllowShowStatusText; }
            set { AllowShowStatusText = value; }
        }

        public bool PrintButtonVisible
        {
            get { return btnPrint.Visible; }
            set { btnPrint.Visible = value; }
        }

        public bool SaveAsPDFButtonVisible
        {
            get { return btnSaveAsPdf.Visible; }
            set { btnSaveAsPdf.Visible = value; }
        }

        public bool TopLineVisible
        {
            get { return topLine.Visible; }
            set { topLine.Visible = value; }
        }

        public bool ContextMenuEnabled
        {
            get { return AllowContextMenu; }
            set { AllowContextMenu = value; }
        }

        /// <summary>
        /// The address last navigated to; null until the first navigation.
        /// </summary>
        public new Uri Url
        {
            get
            {
                Uri uri;
                // The base address is parsed rather than converted directly, so a relative or
                // empty address gives null instead of an exception.
                return Uri.TryCreate(base.Url, UriKind.Absolute, out uri) ? uri : null;
            }
        }

        public void Navigate(string url)
        {
            LoadUrl(url);
        }

        public void LoadHtmlText(string html)
        {
            LoadHtml(html);
        }

        /// <summary>
        /// Adds a toolbar button that opens the address.
        /// </summary>
        public void AddButton(string text, Image image, string url)
        {
            // Each button captures its own url. Without an image only the text is shown.
            toolbar.Items.Add(new ToolStripButton(text, image, (s, e) => Navigate(url)) { DisplayStyle = image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText });
        }

        private void WebBrowserControl_LinkClicked(object sender, CancelEventArgs e)
        {
            Uri uri;
            // The link's address arrives as the sender. When nobody listens or it is not an
            // absolute URI, such as "page.html", e is left unchanged and the browser follows the
            // link.
            if (LinkCliked != null && Uri.TryCreate(sender as string, UriKind.Absolute, out uri))
            {
                var args = new WebBrowserNavigatingEventArgs(uri, null);
                LinkCliked(this, new EventArgs<WebBrowserNavigatingEventArgs>(args));
                e.Cancel = args.Cancel;
            }
        }

        private void UpdateButtons()
        {
            btnBack.Enabled = CanGoBack;
            btnForward.Enabled = CanGoForward;
            btnStop.Enabled = CanStop;
            btnRefresh.Enabled = CanReload;
        }

        private void SaveAsPdf()
        {
            // The suggested file name is the page title plus ".pdf", or "strona.pdf" when there is
            // no title. Cancelling the dialog writes nothing.
            using (var dialog = new SaveFileDialog { Filter = "Dokument PDF (*.pdf)|*.pdf", FileName = (Title ?? "strona") + ".pdf" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Browser.PrintToPdf(dialog.FileName);
                }
            }
        }
    }
}
