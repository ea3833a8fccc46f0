// Stand-in for CefSharp.WinForms.WebView, written for this project: a plain browser with no Chromium
// engine. It fetches pages itself (http, https, file), shows their text with the links listed below
// it, keeps a history and asks the handlers what Chromium would ask them. It runs no scripts.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class WebView : Control, IWebBrowser, INotifyPropertyChanged
    {
        private readonly RichTextBox view;
        private readonly List<string> history = new List<string>();
        private int historyIndex = -1;
        private int loadId;
        private string html = string.Empty;
        private bool isLoading, canGoBack, canGoForward;

        public WebView(string address, BrowserSettings settings)
        {
            // Kept only so it can be read back: nothing in the settings changes how this stub
            // fetches or shows a page, whereas CefSharp hands them to the Chromium browser it
            // creates.
            BrowserSettings = settings;
            view = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, DetectUrls = true, BorderStyle = BorderStyle.None, BackColor = Color.White };
            view.LinkClicked += (s, e) => Navigate(e.LinkText, NavigationType.LinkClicked);
            view.MouseUp += new MouseEventHandler(this.view_MouseUp);
            Controls.Add(view);
            Address = address;
            if (!string.IsNullOrEmpty(address) && address != "about:blank")
            {
                Navigate(address, NavigationType.Other);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public BrowserSettings BrowserSettings { get; private set; }
        public IRequestHandler RequestHandler { get; set; }
        public IMenuHandler MenuHandler { get; set; }
        /// <summary>
        /// This stub never calls this handler because it opens no popup windows, while CefSharp
        /// asks it before a popup opens.
        /// </summary>
        public ILifeSpanHandler LifeSpanHandler { get; set; }
        public ILoadHandler LoadHandler { get; set; }

        /// <summary>
        /// Nothing native has to start, so the browser is ready once it exists.
        /// </summary>
        public bool IsBrowserInitialized
        {
            // Always true in this stub, unlike CefSharp, where it becomes true only after the
            // native Chromium browser has been created.
            get { return true; }
        }

        public string Address { get; private set; }
        public string Title { get; private set; }

        /// <summary>
        /// Text of the page as shown.
        /// </summary>
        public string PageText
        {
            get { return view.Text; }
        }

        public bool IsLoading
        {
            get { return isLoading; }
        }

        public bool CanGoBack
        {
            get { return canGoBack; }
        }

        public bool CanGoForward
        {
            get { return canGoForward; }
        }

        public void Load(string url)
        {
            Navigate(url, NavigationType.Other);
        }

        public void LoadHtml(string html)
        {
            SetState(true, canGoBack, canGoForward);
            Show("about:blank", html, "text/html");
            SetState(false, canGoBack, canGoForward);
        }

        public void Back()
        {
            if (historyIndex > 0)
            {
                Navigate(history[historyIndex - 1], NavigationType.BackForward, historyIndex - 1);
            }
        }

        public void Forward()
        {
            if (historyIndex < history.Count - 1)
            {
                Navigate(history[historyIndex + 1], NavigationType.BackForward, historyIndex + 1);
            }
        }

        public void Reload()
        {
            if (historyIndex >= 0)
            {
                Navigate(history[historyIndex], NavigationType.Reload, historyIndex);
            }
        }

        /// <summary>
        /// Drops the page being fetched; the one shown stays.
        /// </summary>
        public void Stop()
        {
            Interlocked.Increment(ref loadId);
            SetState(false, canGoBack, canGoForward);
        }

        public void SetNavState(bool isLoading, bool canGoBack, bool canGoForward)
        {
            SetState(isLoading, canGoBack, canGoForward);
        }

        public object EvaluateScript(string script, TimeSpan timeout)
        {
            // Scripts are never run here, whereas CefSharp evaluates the script in the page and
            // returns its value.
            throw new NotSupportedException("Przeglądarka zastępcza nie wykonuje skryptów.");
        }

        public void ExecuteScript(string script)
        {
            // This throws just as EvaluateScript does, where CefSharp would run the script in the
            // page's JavaScript context.
            throw new NotSupportedException("Przeglądarka zastępcza nie wykonuje skryptów.");
        }

        /// <summary>
        /// The stand-in's developer tools: the source of the page in a window.
        /// </summary>
        public void ShowDevTools()
        {
            var form = new Form { Text = Address, Size = new Size(800, 600) };
            form.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = html });
            form.Show();
        }

        /// <summary>
        /// Prints the page's text on the default printer.
        /// </summary>
        public void Print()
        {
            using (var document = new PrintDocument { DocumentName = Title ?? Address })
            {
                string[] lines = view.Lines;
                int next = 0;
                document.PrintPage += (s, e) =>
                {
                    float y = e.MarginBounds.Top;
                    while (next < lines.Length && y < e.MarginBounds.Bottom)
                    {
                        SizeF size = e.Graphics.MeasureString(lines[next], view.Font, e.MarginBounds.Width);
                        e.Graphics.DrawString(lines[next], view.Font, Brushes.Black, new RectangleF(e.MarginBounds.Left, y, e.MarginBounds.Width, size.Height));
                        y += Math.Max(size.Height, view.Font.GetHeight(e.Graphics));
                        next++;
                    }

                    e.HasMorePages = next < lines.Length;
                };
                document.Print();
            }
        }

        /// <summary>
        /// Writes the page's text as a PDF: Helvetica 10 pt on A4, 64 lines a page, long lines
        /// wrapped; Polish letters are mapped into the font's encoding, other letters outside
        /// Latin-1 become "?".
        /// </summary>
        public void PrintToPdf(string path)
        {
            const string polish = "ąćęłńóśźżĄĆĘŁŃÓŚŹŻ";
            const string glyphs = "/aogonek/cacute/eogonek/lslash/nacute/oacute/sacute/zacute/zdotaccent/Aogonek/Cacute/Eogonek/Lslash/Nacute/Oacute/Sacute/Zacute/Zdotaccent";
            var lines = new List<string>();
            foreach (string line in view.Text.Split('\n'))
            {
                string rest = line;
                do
                {
                    lines.Add(rest.Length > 95 ? rest.Substring(0, 95) : rest);
                    rest = rest.Length > 95 ? rest.Substring(95) : string.Empty;
                }
                while (rest.Length > 0);
            }

            var objects = new List<string> { null, null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding << /Type /Encoding /BaseEncoding /WinAnsiEncoding /Differences [128 " + glyphs + "] >> >>" };
            var kids = new List<string>();
            for (int first = 0; first == 0 || first < lines.Count; first += 64)
            {
                var content = new StringBuilder("BT /F1 10 Tf 12 TL 40 800 Td\n");
                for (int i = first; i < Math.Min(first + 64, lines.Count); i++)
                {
                    content.Append('(');
                    foreach (char c in lines[i])
                    {
                        int p = polish.IndexOf(c);
                        char code = p >= 0 ? (char)(128 + p) : c > 255 || (c >= 128 && c < 160) ? '?' : c;
                        content.Append(code == '(' || code == ')' || code == '\\' ? "\\" + code : code.ToString());
                    }

                    content.Append(") Tj T*\n");
                }

                content.Append("ET");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + objects.Count + " 0 R >>");
                kids.Add(objects.Count + " 0 R");
            }

            objects[0] = "<< /Type /Catalog /Pages 2 0 R >>";
            objects[1] = "<< /Type /Pages /Kids [" + string.Join(" ", kids) + "] /Count " + kids.Count + " >>";
            Encoding latin1 = Encoding.GetEncoding(28591);
            using (var stream = new FileStream(path, FileMode.Create))
            {
                var offsets = new List<long>();
                Action<string> write = text => { byte[] bytes = latin1.GetBytes(text); stream.Write(bytes, 0, bytes.Length); };
                write("%PDF-1.4\n");
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets.Add(stream.Position);
                    write((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
                }

                long xref = stream.Position;
                write("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long offset in offsets)
                {
                    write(offset.ToString("0000000000") + " 00000 n \n");
                }

                write("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            }
        }

        private void view_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && ContextMenuStrip == null && (MenuHandler == null || !MenuHandler.OnBeforeMenu(this)))
            {
                var menu = new ContextMenuStrip();
                menu.Items.Add("Wstecz", null, (s, a) => Back()).Enabled = canGoBack;
                menu.Items.Add("Dalej", null, (s, a) => Forward()).Enabled = canGoForward;
                menu.Items.Add("Odśwież", null, (s, a) => Reload());
                menu.Show(view, e.Location);
            }
            else if (e.Button == MouseButtons.Right && ContextMenuStrip != null)
            {
                ContextMenuStrip.Show(view, e.Location);
            }
        }

        private void Navigate(string url, NavigationType type)
        {
            Navigate(url, type, -1);
        }

        /// <summary>
        /// Asks the request handler first; the page is then fetched off the calling thread and
        /// shown back on it. historyAt names the history entry for back, forward and reload.
        /// </summary>
        private void Navigate(string url, NavigationType type, int historyAt)
        {
            // The redirect flag is always false here, because HttpWebRequest follows redirects on
            // its own without this handler being asked again, whereas Chromium calls
            // OnBeforeBrowse for a redirect with that flag set.
            if (RequestHandler != null && RequestHandler.OnBeforeBrowse(this, new Request(url), type, false))
            {
                return;
            }

            int id = Interlocked.Increment(ref loadId);
            SetState(true, canGoBack, canGoForward);
            // The window is made now, so the page comes back to the thread that asked for it.
            if (!IsHandleCreated)
            {
                CreateHandle();
            }

            Task.Run(() => Fetch(url)).ContinueWith(t =>
            {
                try
                {
                    BeginInvoke((Action)(() => Complete(id, url, t.Result, historyAt)));
                }
                catch (InvalidOperationException)
                {
                    // The browser was closed meanwhile.
                }
            });
        }

        private void Complete(int id, string url, Page page, int historyAt)
        {
            if (id != loadId || IsDisposed)
            {
                return;
            }

            if (page.Error != 0)
            {
                string errorText = string.Empty;
                if (LoadHandler != null && LoadHandler.OnLoadError(this, url, page.Error, ref errorText))
                {
                    SetState(false, canGoBack, canGoForward);
                    return;
                }

                page.Text = string.IsNullOrEmpty(errorText) ? WebUtility.HtmlEncode(url + " (" + page.Error + ")") : errorText;
                page.MimeType = "text/html";
            }
            else if (RequestHandler != null)
            {
                // Reported only for the main page, since this stub loads no images, scripts or
                // style sheets, while Chromium reports the response of each resource it loads.
                RequestHandler.OnResourceResponse(this, url, page.Status, page.StatusText, page.MimeType, page.Headers);
            }

            if (historyAt >= 0)
            {
                historyIndex = historyAt;
            }
            else
            {
                history.RemoveRange(historyIndex + 1, history.Count - historyIndex - 1);
                history.Add(url);
                historyIndex = history.Count - 1;
            }

            Show(url, page.Text, page.MimeType);
            SetState(false, historyIndex > 0, historyIndex < history.Count - 1);
        }

        private void Show(string url, string content, string mimeType)
        {
            html = content ?? string.Empty;
            SetProperty("Address", () => Address = url);
            bool isHtml = mimeType == null || mimeType.Contains("html");
            Match title = Regex.Match(html, "<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            SetProperty("Title", () => Title = title.Success ? WebUtility.HtmlDecode(title.Groups[1].Value).Trim() : url);
            view.Text = isHtml ? HtmlToText(html, url) : html;
        }

        private void SetState(bool loading, bool back, bool forward)
        {
            if (isLoading != loading) SetProperty("IsLoading", () => isLoading = loading);
            if (canGoBack != back) SetProperty("CanGoBack", () => canGoBack = back);
            if (canGoForward != forward) SetProperty("CanGoForward", () => canGoForward = forward);
        }

        private void SetProperty(string name, Action set)
        {
            set();
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Text of the markup: scripts, styles and the head dropped, block ends made line ends,
        /// each link followed by its number, and the numbered addresses listed at the end so that
        /// they can be clicked.
        /// </summary>
        internal static string HtmlToText(string html, string baseUrl)
        {
            string text = Regex.Replace(html, "<(script|style|head)[^>]*>.*?</\\1>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            var links = new List<string>();
            text = Regex.Replace(text, "<a\\s[^>]*href\\s*=\\s*[\"']?([^\"'\\s>]+)[^>]*>(.*?)</a>", m =>
            {
                string link = WebUtility.HtmlDecode(m.Groups[1].Value);
                Uri baseUri, absolute;
                if (Uri.TryCreate(baseUrl, UriKind.Absolute, out baseUri) && Uri.TryCreate(baseUri, link, out absolute))
                {
                    link = absolute.AbsoluteUri;
                }

                links.Add(link);
                return m.Groups[2].Value + " [" + links.Count + "]";
            }, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            text = Regex.Replace(text, "<li[^>]*>", "\n • ", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<br[^>]*>|</(p|div|h[1-6]|li|tr|table|ul|ol)>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]+>", string.Empty);
            text = WebUtility.HtmlDecode(text);
            text = Regex.Replace(text, "[ \\t\\r\\f]+", " ");
            text = Regex.Replace(text, " *\\n *", "\n");
            text = Regex.Replace(text, "\\n{3,}", "\n\n").Trim();

            var result = new StringBuilder(text);
            if (links.Count > 0)
            {
                result.Append("\n\n");
                for (int i = 0; i < links.Count; i++)
                {
                    result.Append("[" + (i + 1) + "] " + links[i] + "\n");
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Errors are given as Chromium's net error codes (e.g. -105 name not resolved, -102
        /// connection refused, -7 timed out, -6 file not found, -2 failed).
        /// </summary>
        private static Page Fetch(string url)
        {
            var page = new Page { Status = 200, StatusText = "OK", MimeType = "text/html", Headers = new WebHeaderCollection() };
            try
            {
                if (string.IsNullOrEmpty(url) || url == "about:blank")
                {
                    page.Text = string.Empty;
                    return page;
                }

                Uri uri = new Uri(url);
                if (uri.IsFile)
                {
                    page.Text = File.ReadAllText(uri.LocalPath);
                    string extension = Path.GetExtension(uri.LocalPath).ToLowerInvariant();
                    page.MimeType = extension == ".htm" || extension == ".html" ? "text/html" : extension == ".xml" ? "text/xml" : "text/plain";
                    return page;
                }

                var request = (HttpWebRequest)WebRequest.Create(uri);
                request.CookieContainer = CEF.Cookies;
                request.Timeout = 30000;
                CEF.NoteCookieSite(uri);
                HttpWebResponse response;
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException e) when (e.Response is HttpWebResponse)
                {
                    response = (HttpWebResponse)e.Response;
                }

                // The body is read as UTF-8 unless a byte order mark says otherwise, so the
                // charset in the Content-Type header is ignored, whereas Chromium decodes the page
                // by that charset.
                using (response)
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8, true))
                {
                    page.Status = (int)response.StatusCode;
                    page.StatusText = response.StatusDescription;
                    page.MimeType = (response.ContentType ?? "text/html").Split(';')[0].Trim();
                    page.Headers = response.Headers;
                    page.Text = reader.ReadToEnd();
                }
            }
            catch (WebException e)
            {
                // Only these three statuses get their own code, and every other network failure,
                // such as a TLS or protocol error, becomes -2, whereas Chromium reports distinct
                // codes for many of them.
                page.Error = e.Status == WebExceptionStatus.NameResolutionFailure ? -105
                    : e.Status == WebExceptionStatus.ConnectFailure ? -102
                    : e.Status == WebExceptionStatus.Timeout ? -7 : -2;
            }
            catch (FileNotFoundException)
            {
                page.Error = -6;
            }
            catch (DirectoryNotFoundException)
            {
                page.Error = -6;
            }
            catch (Exception)
            {
                page.Error = -2;
            }

            return page;
        }

        private class Page
        {
            public int Error;
            public int Status;
            public string StatusText;
            public string MimeType;
            public string Text;
            public WebHeaderCollection Headers;
        }

        private class Request : IRequest
        {
            public Request(string url)
            {
                Url = url;
            }

            public string Url { get; private set; }
        }
    }
}
