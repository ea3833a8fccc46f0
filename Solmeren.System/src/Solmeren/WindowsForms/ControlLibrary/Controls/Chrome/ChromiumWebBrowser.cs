/*
 * Hosts a CefSharp WebView inside a panel and registers itself as the view's request, menu,
 * life-span and load handler, so navigation decisions, popups, context menus and load errors pass
 * through this class. Navigations to URLs ending in listed file extensions, or matching configured
 * substrings, are cancelled and downloaded into a temp folder shared by all instances, using a
 * nested WebClient subclass that can carry cookies read from the CEF cookie store. A private
 * loading flag is set when a load starts and cleared when the view's IsLoading drops or a download
 * ends, which raises DocumentDownloadComplete. Status messages travel through StatusTextChanged,
 * with the text as sender, and the control listens to that event itself to show a bottom label.
 * CEF is started on the first LoadUrl or LoadHtml call if it is not running, and the static
 * Shutdown stops it and empties the temp folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Linq;
using System.Threading;
using System.Drawing;

using CefSharp;
using CefSharp.WinForms;

using Solmeren.CommonClasses.Networking;
using Solmeren.Common;

namespace Solmeren.WindowsForms.ControlLibrary.Controls.Chrome {
	/// <summary>
	/// Implements the CefSharp handler interfaces directly, so the WebView calls back into this
	/// instance for every navigation, resource response, popup, context menu and load error.
	/// </summary>
	public class ChromiumWebBrowser : Panel, IRequestHandler, IMenuHandler, ILifeSpanHandler, ILoadHandler {
        #region Zmienne
        /// <summary>
        /// Holds either the caller's settings or the defaults built in the constructor; it is
        /// passed to the WebView when that view is created.
        /// </summary>
        private BrowserSettings Settings = null;
        #endregion

        #region Kontrolki
        /// <summary>
        /// Status label, created on first use by SetStatusInfo and docked along the bottom edge
        /// under the browser view.
        /// </summary>
        private Label label = null;
        #endregion

        #region Właściwości
        /// <summary>
        /// When true, DownloadFile returns at once, but OnBeforeBrowse still returns true for
        /// matching file URLs, so those navigations end with nothing loaded and nothing saved.
        /// </summary>
        public bool DontDownloadFiles { get; set; }
        /// <summary>
        /// OnBeforeBrowse tests each navigated URL against these entries with ContainsInTable; a
        /// match is downloaded without a known extension, so the file name comes from the
        /// Content-Disposition lookup.
        /// </summary>
        public string[] AlwaysDownloadFilesContains { get; set; }
        /// <summary>
        /// Read only by OnBeforePopup, which raises OtherTargetLinkClicked for popups whose URL
        /// starts with the fixed host prefix instead of loading them.
        /// </summary>
        public bool OpenFacebookInDefaultBrowser { get; set; }
        /// <summary>
        /// Built once and kept in the static userAgent field, so every instance shares it; only
        /// DownloadFile uses it, to set the downloader's User-Agent header when none is present.
        /// </summary>
        public static string USER_AGENT {
            get {
                if (userAgent.IsNullOrEmpty())
                    userAgent = string.Format("Mozilla/5.0 ({0}{1}) AppleWebKit/537.4 (KHTML, like Gecko) Chrome/22.0.1229.79 Safari/537.4", OsHelper.GetSimpleName(), OsHelper.GetWowString());

                return userAgent;
            }
        }
        /// <summary>
        /// The URL most recently allowed through OnBeforeBrowse; unlike Address it is set before
        /// the page loads and also drives CanReload.
        /// </summary>
        private string m_Url = string.Empty;
        #endregion

        #region Eventy
        /// <summary>
        /// Raised for each navigation that survives the back/forward and LinkClicked checks, before
        /// the file download rules run, so it also fires for URLs that are then cancelled and
        /// downloaded.
        /// </summary>
        public event BeforeBrowseEventHandler DocumentDownloadBegin;
        public event EventHandler StateChanged;
        /// <summary>
        /// The sender carries the status text itself, not the control; an empty string clears the
        /// label.
        /// </summary>
        public event EventHandler StatusTextChanged;
        /// <summary>
        /// Lets a subclass veto a status message: if its handler sets Cancel, the label is left
        /// unchanged.
        /// </summary>
        protected event CancelEventHandler OnStatusTextChanged;
        public event EventHandler BrowserInitialized;
        public event EventHandler DocumentDownloadComplete;
        /// <summary>
        /// The sender is the popup URL string; the popup itself has already been cancelled by
        /// OnBeforePopup.
        /// </summary>
        public event EventHandler OtherTargetLinkClicked;
        public event AsyncCompletedEventHandler FileDownloadComplete;
        /// <summary>
        /// The sender is the target URL; setting Cancel makes OnBeforeBrowse return true and stops
        /// the navigation.
        /// </summary>
        public event CancelEventHandler LinkClicked;
        #endregion

        #region Właściwości
        /// <summary>
        /// Chooses what OnBeforePopup does with a popup: load it in this same view, or only raise
        /// OtherTargetLinkClicked.
        /// </summary>
        public BeforePopupHandleType BeforePopupHandle {
            get { return m_BeforePopupHandle; }
            set { m_BeforePopupHandle = value; }
        }

        /// <summary>
        /// The embedded view, created in the constructor and never replaced, so members that call
        /// it without a null check rely on construction having finished.
        /// </summary>
        protected WebView Browser { get; private set; }

        /// <summary>
        /// Adres ustawiony przez stronę
        /// </summary>
        public string Url {
            get {
                return m_Url;
            }
        }

        /// <summary>
        /// Returns the address reported by the view, or an empty string until the view is
        /// initialized and has a non-empty address.
        /// </summary>
        public string Address {
            get {
                if (Browser.IsNotNull() && Browser.IsBrowserInitialized && Browser.Address.IsNotNullOrEmpty())
                    return Browser.Address;

                return string.Empty;
            }
        }

        public string Title {
            get {
                if (Browser.IsNotNull())
                    return Browser.Title;

                return string.Empty;
            }
        }

        public bool IsLoading {
            get {
                return m_IsLoading;
            }
        }

        public string TemporaryDirectory {
            get {
                return tempPath;
            }
        }

        public bool CanGoBack {
            get {
                return Browser.IsNotNull() && Browser.CanGoBack;
            }
        }

        public bool CanGoForward {
            get {
                return Browser.IsNotNull() && Browser.CanGoForward;
            }
        }

        public bool CanStop {
            get {
                return Browser.IsNotNull() && Browser.IsLoading;
            }
        }

        /// <summary>
        /// Depends on m_Url rather than the view's address, so before any navigation has passed
        /// OnBeforeBrowse, or when it was "about:blank", Reload does nothing.
        /// </summary>
        public bool CanReload {
            get {
                if (Browser.IsNotNull() && Url.IsNotNullOrEmpty() && Url != "about:blank")
                    return true;

                return false;
            }
        }

        /// <summary>
        /// When true, OnBeforeBrowse hands clicked links to the shell with Process.Start and
        /// cancels them in the view; other navigation types are unaffected.
        /// </summary>
        public bool OpenLinksInDefaultBrowser { get; set; }

        /// <summary>
        /// ".xml" is in extendedFileTypes, so XML URLs are downloaded unless this is set; with it
        /// set they load as ordinary pages.
        /// </summary>
        public bool ViewXmlFiles { get; set; }

        public bool IsBrowserInitialized { 
            get {
                return Browser.IsNotNull() && Browser.IsBrowserInitialized;
            }
        }

        /// <summary>
        /// Read by OnBeforeMenu; while false (the default) the native menu is cancelled.
        /// </summary>
        public bool AllowContextMenu { get; set; }
        public bool AllowShowStatusText { get; set; }
        #endregion

        #region Zmienne lokalne
        /// <summary>
        /// URL endings that OnBeforeBrowse treats as files to download rather than pages to show.
        /// </summary>
        private string[] extendedFileTypes = new[] { ".pdf", ".doc", ".dot", ".dotx", ".docx", ".rtf", ".xls", ".xlsx", ".xlt", ".xltx", ".xml", ".lapx", ".zipx", ".jpg", ".png", ".zip", ".msi"};
        private BeforePopupHandleType m_BeforePopupHandle = BeforePopupHandleType.BrowseSelf;
        /// <summary>
        /// Created by the first DownloadFile call and reused afterwards, so only one download runs
        /// at a time per control.
        /// </summary>
        private FileDownloader webClient;
        /// <summary>
        /// Cache for USER_AGENT, filled on first read.
        /// </summary>
        private static string userAgent = null;

        /// <summary>
        /// Status ładowania dokumentu
        /// </summary>
        private bool m_IsLoading = false;

        /// <summary>
        /// Static folder under the system temp path, created by InitializeBrowser and emptied by
        /// Shutdown; every instance saves downloads here.
        /// </summary>
        private static string tempPath = Path.Combine(Path.GetTempPath(), "Chrominium");
        #endregion

        /// <summary>
        /// With null settings it builds defaults that turn off drag and drop, DOM paste and WebGL
        /// and leave developer tools on; a null address becomes "about:blank".
        /// </summary>
        public ChromiumWebBrowser(string address, BrowserSettings settings) {
            BackColor = Color.White;
            Padding = new Padding(0);
            Margin = new Padding(0);
            AllowShowStatusText = true;

            if (settings == null) {
                Settings = new BrowserSettings() {
                    DragDropDisabled = true,
                    DeveloperToolsDisabled = false,
                    DomPasteDisabled = true,
                    WebGlDisabled = true
                };
            } else
                Settings = settings;

            // Only null is replaced; an empty string is passed to the WebView as it is.
            if (address.IsNull())
                address = "about:blank";
            
            Browser = new WebView(address, Settings) {
                Dock = DockStyle.Fill
            };

            // Must run after the WebView exists, because it registers the handlers on the view and
            // adds it to the panel.
            InitializeBrowser();
        }

        public ChromiumWebBrowser(string address) : this(address, null) { }
        public ChromiumWebBrowser() : this(null, null) { }

        /// <summary>
        /// Hook for subclasses: the base returns false, so downloads carry no cookies unless an
        /// override returns true for the URL; DownloadFile and FileDownloader.GetWebRequest both
        /// ask it.
        /// </summary>
        public virtual bool CookiesNeedToDownload(string url) {
            return false;
        }

        /// <summary>
        /// Drukuje aktualnie wyświetlany w kontrolce dokument
        /// </summary>
        public void Print() {
            if (Browser.IsNotNull() && Browser.IsBrowserInitialized)
                Browser.Print();
        }

        /// <summary>
        /// Pozwala ustawić nadać kontrolce kontekst menu
        /// </summary>
        /// <param name="menu"></param>
        public void SetContextMenuStrip(ContextMenuStrip menu) {
            // Turns AllowContextMenu off so OnBeforeMenu cancels the native menu, leaving the
            // WinForms strip as the only context menu; nothing happens before the view exists.
            if (Browser.IsNotNull()) {
                AllowContextMenu = false;
                Browser.ContextMenuStrip = menu;
            }
        }

        public string GetHtml() {
            try {
                // Waits up to five seconds for the script; innerHTML of the root element excludes
                // the html tag itself, and any exception, including a null result or timeout,
                // yields an empty string.
                return Browser.EvaluateScript("document.getElementsByTagName('html')[0].innerHTML", TimeSpan.FromSeconds(5)).ToString();
            } catch { }

            return string.Empty;
        }

        /// <summary>
        /// Wstrzykuje skrypt do bierzacego dokumentu
        /// </summary>
        /// <param name="script"></param>
        public void ExecuteScript(string script) {
            Browser.ExecuteScript(script);
        }

        /// <summary>
        /// Otwiera okno do analizy strony
        /// </summary>
        public void ShowDevTools() {
            Browser.ShowDevTools();
        }

        /// <summary>
        /// Powinno zostać uruchomione w zdarzeniu FormClosed okna głównego.
        /// </summary>
        public static void Shutdown() {
            // CEF is stopped before the folder is cleaned; then each top-level file in tempPath is
            // deleted except names containing "Conf.xml", failures per file are ignored, and
            // subfolders are left alone.
            CEF.Shutdown();

            try {
                if (tempPath.DirectoryExists()) {
                    foreach (string filePath in Directory.GetFiles(tempPath)) {
                        try {
                            if (Path.GetFileName(filePath).Contains("Conf.xml"))
                                continue;
                            
                            filePath.FileDelete();
                        } catch { }
                    }
                }
            } catch { }
        }

        #region Metody ładowania stron
        /// <summary>
        /// Pomocnik przypisywania adresu www w przeglądarce
        /// </summary>
        /// <param name="url"></param>
        public void LoadUrl(string url) {
            // Starts CEF when needed, then polls every 50 ms for up to 30 seconds, pumping the
            // message loop so the view can finish initializing on this thread; on timeout it
            // throws, and the exception is rethrown only when WriteException returns false.
            try {
                if (CEF.IsInitialized.Not())
                    Init();

                DateTime limit = DateTime.Now.AddSeconds(30);
                while (Browser.IsBrowserInitialized.Not()) {
                    Thread.Sleep(50);
                    Application.DoEvents();
                    if (limit < DateTime.Now)
                        throw new Exception("Nie udało się zainicjować przeglądarki!");
                }

                // The flag must be set before Load so Browser_PropertyChanged treats the next end
                // of loading as this load's completion and raises DocumentDownloadComplete.
                m_IsLoading = true;
                Browser.Load(url);
            } catch (Exception e) {
                if (Common.Utils.WriteException(e).Not())
                    throw e;
            }
        }

        /// <summary>
        /// Załadowuje podany kod HTML
        /// </summary>
        /// <param name="html"></param>
        public void LoadHtml(string html) {
            // Follows the same start-and-wait sequence as LoadUrl, then hands the markup to the
            // view instead of a URL.
            try {
                if (CEF.IsInitialized.Not())
                    Init();

                DateTime limit = DateTime.Now.AddSeconds(30);
                while (Browser.IsBrowserInitialized.Not()) {
                    Thread.Sleep(50);
                    Application.DoEvents();
                    if (limit < DateTime.Now)
                        throw new Exception("Nie udało się zainicjować przeglądarki!");
                }

                m_IsLoading = true;
                Browser.LoadHtml(html);
            } catch (Exception e) {
                if (Common.Utils.WriteException(e).Not())
                    throw e;
            }
        }

        /// <summary>
        /// Unlike LoadUrl it neither waits for initialization nor sets the loading flag, and
        /// OnBeforeBrowse skips the flag for "about:blank", so clearing raises no
        /// DocumentDownloadComplete.
        /// </summary>
        public void Clear() {
            Browser.Load("about:blank");
            Application.DoEvents();
        }

        public void GoBack() {
            // Each navigation method checks its matching Can property first, so calling it when
            // the action is not possible does nothing.
            if (Browser.IsNotNull() && CanGoBack)
                Browser.Back();
        }

        public void GoForward() {
            if (Browser.IsNotNull() && CanGoForward)
                Browser.Forward();
        }

        public void Stop() {
            if (Browser.IsNotNull() && CanStop)
                Browser.Stop();
        }

        public void Reload() {
            if (Browser.IsNotNull() && CanReload)
                Browser.Reload();
        }
        #endregion

        #region Prywatne
        /// <summary>
        /// Process-wide CEF settings: locale files from the "locales" folder next to the
        /// executable, Polish locale, error-level logging to the application's log path and
        /// automatic proxy detection.
        /// </summary>
        private void Init() {
            if (CEF.IsInitialized.Not()) {
                CefSharp.Settings settings = new CefSharp.Settings();
                settings.LocalesDirPath = Path.Combine(Application.StartupPath, "locales");
                settings.LogFile = Common.Utils.GetLogFilePath();
                settings.LogSeverity = LogSeverity.Error;
                settings.AutoDetectProxySettings = true;
                settings.Locale = "pl";
                CEF.Initialize(settings);
            }
        }

        /// <summary>
        /// Inicjuje przeglądarkę
        /// </summary>
        private void InitializeBrowser() {
            // Also subscribes the control to its own StatusTextChanged and
            // DocumentDownloadComplete, so status messages reach the label and a finished load
            // clears it.
            if (tempPath.DirectoryExists().Not())
                tempPath.DirectoryCreate();

            Browser.RequestHandler = this;
            Browser.MenuHandler = this;
            Browser.LifeSpanHandler = this;
            Browser.LoadHandler = this;

            Browser.PropertyChanged += new PropertyChangedEventHandler(Browser_PropertyChanged);
            StatusTextChanged += new EventHandler(ChrominiumWebBrowser_StatusTextChanged);
            DocumentDownloadComplete += new EventHandler(ChrominiumWebBrowser_DocumentDownloadComplete);

            Controls.Add(Browser);
        }

        /// <summary>
        /// Clears the status label by raising StatusTextChanged with an empty string as the sender.
        /// </summary>
        void ChrominiumWebBrowser_DocumentDownloadComplete(object sender, EventArgs e) {
            if (StatusTextChanged.IsNotNull())
                StatusTextChanged(string.Empty, EventArgs.Empty);
        }

        /// <summary>
        /// Reacts to three view properties: IsBrowserInitialized becoming true raises
        /// BrowserInitialized; IsLoading raises StateChanged and, if a tracked load has ended,
        /// DocumentDownloadComplete; CanGoBack or CanGoForward raise StateChanged only.
        /// </summary>
        void Browser_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.IsNotNull()) {
                if (e.PropertyName == "IsBrowserInitialized" && Browser.IsBrowserInitialized) {
                    if (BrowserInitialized.IsNotNull())
                        BrowserInitialized(this, EventArgs.Empty);
                } else if (e.PropertyName == "IsLoading") {
                    // Completion fires only when this control started a load and the view reports
                    // it stopped; for example, LoadUrl sets the flag, IsLoading goes true then
                    // false, and on that false the flag is cleared and the event is raised once.
                    if (m_IsLoading && Browser.IsLoading.Not()) {
                        //Zdarzenie zakończeniea pobierania strony internetowej
                        m_IsLoading = false;
                        if (DocumentDownloadComplete.IsNotNull())
                            this.DocumentDownloadComplete(this, EventArgs.Empty);
                    }

                    if (StateChanged.IsNotNull())
                        StateChanged(this, EventArgs.Empty);
                } else if (e.PropertyName == "CanGoBack" || e.PropertyName == "CanGoForward") {
                    if (StateChanged.IsNotNull())
                        StateChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The sender is the status text; the body runs through this.SafeInvoke with the control as
        /// x, offers the text to a subclass through OnStatusTextChanged, and shows it only if not
        /// cancelled and AllowShowStatusText is true.
        /// </summary>
        void ChrominiumWebBrowser_StatusTextChanged(object sender, EventArgs e) {
            if (sender.IsNotNull()) {
                this.SafeInvoke(x => {
                    if (x.OnStatusTextChanged.IsNotNull()) {
                        CancelEventArgs args = new CancelEventArgs();
                        x.OnStatusTextChanged(sender, args);
                        if (args.Cancel)
                            return;
                    }

                    if(AllowShowStatusText)
                        x.SetStatusInfo(sender.ToString());
                });
            }
        }

        /// <summary>
        /// Creates the label on first call; text that is empty, or that is "no content" or "ok"
        /// after lower-casing and trimming (for example " OK " from a resource response), hides the
        /// label instead of showing it.
        /// </summary>
        private void SetStatusInfo(string text) {
            if (label.IsNull()) {
                label = new Label() {
                    Padding = new Padding(5),
                    Dock = DockStyle.Bottom,
                    Visible = false,
                    BackColor = SystemColors.Control,
                    ForeColor = SystemColors.ControlText
                };
                this.Controls.Add(label);
                label.Visible = false;
            }

            if (text.IsNotNullOrEmpty() && text.ToLower().Trim() != "no content" && text.ToLower().Trim() != "ok") {
                label.Text = text;
                label.Visible = true;
            } else {
                label.Text = string.Empty;
                label.Visible = false;
            }
        }
        #endregion

        #region Obsługa plików/zasobów
        public void ClearCookies() {
            this.SafeInvoke(x => {
                if (CEF.IsInitialized) {
                    if (m_Cookies.IsNotNull()) {
                        string url;
                        foreach (Cookie cookie in m_Cookies) {
                            try {
                                url = "http://" + cookie.Domain + cookie.Path;
                                CEF.DeleteCookies(url, cookie.Name);
                            } catch (Exception e) {
                                Solmeren.Common.Utils.WriteException(e);
                            }
                        }
                    }

                    ResetCookies();
                }
            });
        }

        /// <summary>
        /// Drops the cached list and the downloader's container, so the next read of Cookies
        /// queries the CEF store again and the next download rebuilds its cookies.
        /// </summary>
        protected void ResetCookies() {
            m_Cookies = null;
            if (webClient.IsNotNull())
                webClient.Cookies = null;   
        }

        /// <summary>
        /// Reading this property may trigger a full cookie store visit through Cookies.
        /// </summary>
        public bool HasCookies {
            get {
                List<Cookie> cookies = Cookies;
                return cookies.IsNotNull() && cookies.Count > 0;
            }
        }

        List<Cookie> m_Cookies;
        /// <summary>
        /// Lazily caches the store's cookies: it reads again while the cache is null or empty, and
        /// keeps null when the store returns nothing; once a non-empty list is cached it is reused
        /// until ResetCookies.
        /// </summary>
        protected List<Cookie> Cookies {
            get {
                if (m_Cookies.IsNull()) {
                    List<Cookie> cookies = GetCookies();
                    if (cookies.IsNotNull() && cookies.Count > 0)
                        m_Cookies = cookies;
                } else if (m_Cookies.Count() == 0) {
                    List<Cookie> cookies = GetCookies();
                    if (cookies.IsNotNull() && cookies.Count > 0)
                        m_Cookies = cookies;
                }

                return m_Cookies;
            }
        }

        /// <summary>
        /// Starts a visit over every cookie, pumps the message loop while the visitor reports more
        /// to come, giving up after 30 seconds, then copies what was collected; returns null when
        /// CEF is not running or the visit could not start.
        /// </summary>
        private List<Cookie> GetCookies() {
            if (CEF.IsInitialized) {
                MyCookieVisitor visitor = new MyCookieVisitor();
                bool res = CEF.VisitAllCookies(visitor);
                if (res) {
                    Application.DoEvents();
                    DateTime limit = DateTime.Now.AddSeconds(30);
                    while (visitor.IsLoading) {
                        Thread.Sleep(50);
                        Application.DoEvents();
                        if (limit < DateTime.Now)
                            break;
                    }

                    List<Cookie> cookies = new List<Cookie>();
                    foreach (Cookie cookie in visitor.Cookies) {
                        cookies.Add(cookie);
                        Application.DoEvents();
                    }

                    return cookies;
                }
            }

            return null;
        }

        /// <summary>
        /// Collects each visited cookie into a list without deleting it from the store, and reports
        /// IsLoading while the visit has not reached its last cookie.
        /// </summary>
        class MyCookieVisitor : ICookieVisitor {
            List<Cookie> list;

            public List<Cookie> Cookies {
                get {
                    return list;
                }
            }

            private bool m_IsLoading;

            public bool IsLoading {
                get {
                    return m_IsLoading;
                }
            }

            public MyCookieVisitor() {
                list = new List<Cookie>();
            }

            /// <summary>
            /// For three cookies the callback runs with count 0, 1 and 2: the first two set
            /// IsLoading, the last clears it; returning true lets the visit continue.
            /// </summary>
            public bool Visit(Cookie cookie, int count, int total, ref bool deleteCookie) {
                if (count < total - 1)
                    m_IsLoading = true;
                else
                    m_IsLoading = false;

                deleteCookie = false;
                list.Add(cookie);
                return true;
            }
        }

        /// <summary>
        /// Without an extension, DownloadFile asks the server for a Content-Disposition file name.
        /// </summary>
        private void DownloadFile(string url) {
            DownloadFile(url, string.Empty);
        }

        /// <summary>
        /// Saves the URL into tempPath, replacing any file of the same name; when ext is given the
        /// URL's file name loses its own extension and gets ext appended, otherwise the name from
        /// the URL is used until a server-supplied name replaces it.
        /// </summary>
        private void DownloadFile(string url, string ext) {
            if (DontDownloadFiles)
                return;

            if (StatusTextChanged.IsNotNull())
                StatusTextChanged("Pobieranie " + url + "...", EventArgs.Empty);

            //Zmienna w której trzymana będzie ścieżka do plilku
            string filePath = ext.IsNotNullOrEmpty() ? url.GetFileNameWithoutExtension().RemovePolishChars() : url.GetFileName().RemovePolishChars();
            filePath = Path.Combine(tempPath, filePath + ext);

            if (filePath.FileExists())
                filePath.FileDelete();

            // Reading Cookies here can run a full cookie store visit before the download starts.
            Cookie[] cookies = null;
            if (Cookies.IsNotNull())
                cookies = Cookies.ToArray();
            
            //Pobieranie pliku przy użyciu komponentu
            if (webClient.IsNull()) {
                // The first download creates the downloader, wires its progress and completion
                // handlers, and gives it cookies only when CookiesNeedToDownload agrees for this
                // URL.
                webClient = new FileDownloader(this);

                if (cookies.IsNotNull() && CookiesNeedToDownload(url))
                    webClient.SetCookies(cookies);

                webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(webClient_DownloadFileCompleted);
                webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);
            } else {
                // While a download is running a new request is ignored, and no status message
                // reports it.
                if (webClient.IsDownloading)
                    return;
                else {
                    // Cookies are added only if the downloader has no container yet, so the first
                    // set given to it stays in use until ResetCookies.
                    if (CookiesNeedToDownload(url) && cookies.IsNotNull() && webClient.Cookies.IsNull())
                        webClient.SetCookies(cookies);
                }
            }

            // The header is added only when missing, so a header already on the downloader is
            // kept.
            if (webClient.Headers["User-Agent"].IsNullOrEmpty())
                webClient.Headers.Add("User-Agent", USER_AGENT);

            webClient.BaseAddress = url;
            // Set before the asynchronous start and cleared by webClient_DownloadFileCompleted, on
            // error or on success.
            webClient.IsDownloading = true;

            // Without a known extension a HEAD request is made for the Content-Disposition name;
            // if it fails or gives nothing, the name derived from the URL is kept.
            if (ext.IsNullOrEmpty()) {
                if (StatusTextChanged.IsNotNull())
                    StatusTextChanged("Pobieranie informacji o pliku...", EventArgs.Empty);

                string name = string.Empty;
                try {
                    name = webClient.GetContentFileName(url);
                } catch (Exception ex) {
                    Common.Utils.WriteException(ex);
                }
                if (name.IsNotNullOrEmpty()) {
                    filePath = Path.Combine(tempPath, name.Trim());
                    if (filePath.FileExists())
                        filePath.FileDelete();

                    if (StatusTextChanged.IsNotNull())
                        StatusTextChanged("Pobieranie pliku " + name + "...", EventArgs.Empty);
                }
            }

            // The target path is passed again as the user state, so the completion handler knows
            // which file to offer to open.
            webClient.DownloadFileAsync(new Uri(url), filePath, filePath);
        }

        /// <summary>
        /// Turns each progress report into a status message, such as "Pobrano 40%".
        /// </summary>
        void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e) {
            if (StatusTextChanged.IsNotNull())
                StatusTextChanged("Pobrano " + e.ProgressPercentage + "%", EventArgs.Empty);
        }

        /// <summary>
        /// On error it logs and releases the downloader; on success it asks whether to open the
        /// saved file and starts it with the shell. Either way it clears the status, clears the
        /// loading flag and raises DocumentDownloadComplete and FileDownloadComplete, and any
        /// exception is swallowed.
        /// </summary>
        void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e) {
            try {
                if (e.Error.IsNotNull()) {
                    Common.Utils.WriteException(e.Error);
                    FileDownloader downloader = sender as FileDownloader;
                    if (downloader.IsNotNull())
                        downloader.IsDownloading = false;
                } else {
                    FileDownloader browser = sender as FileDownloader;
                    if (browser.IsNotNull()) {
                        browser.IsDownloading = false;
                        string path = e.UserState.ToString();
                        if (path.FileExists() && DevExpress.XtraEditors.SolmerenMessageBox.ShowQuestion("Pobrano plik " + Path.GetFileName(path) + ". Czy otworzyć go teraz?") == DialogResult.Yes) {
                            try {
                                Process.Start(path);
                            } catch (Exception ex) {
                                Common.Utils.WriteException(ex);
                            }
                        }
                    }
                }

                if (StatusTextChanged.IsNotNull())
                    StatusTextChanged(string.Empty, EventArgs.Empty);

                m_IsLoading = false;
                if (DocumentDownloadComplete.IsNotNull())
                    DocumentDownloadComplete(this, EventArgs.Empty);

                if (this.FileDownloadComplete.IsNotNull())
                    this.FileDownloadComplete(sender, e);
            } catch { }
        }
        #endregion

        #region Obsługa komponentu
        /// <summary>
        /// Metoda uruchamiana przy każdej zmianie strony internetowej
        /// </summary>
        /// <param name="browser"></param>
        /// <param name="request"></param>
        /// <param name="naigationvType"></param>
        /// <param name="isRedirect"></param>
        /// <returns></returns>
        public bool OnBeforeBrowse(IWebBrowser browser, IRequest request, NavigationType naigationvType, bool isRedirect) {
            // Returning true cancels the navigation. Back/forward moves onto an empty,
            // "about:blank" or non-http URL are cancelled and the back state is turned off through
            // SetNavState, so the user cannot step back onto such entries.
            if (naigationvType == NavigationType.BackForward) {
                if (request.Url.IsNullOrEmpty() || request.Url == "about:blank" || (request.Url.IsNotNullOrEmpty() && request.Url.StartsWith("http").Not())) {
                    m_IsLoading = false;
                    browser.SetNavState(browser.IsLoading, false, browser.CanGoForward);
                    return true;
                }
            }

            // Clicked links and URLs with the custom scheme prefix are offered to LinkClicked
            // first, and a handler can stop them here before any other rule runs.
            if (LinkClicked.IsNotNull()) {
                if (naigationvType == NavigationType.LinkClicked || request.Url.StartsWith("velvenex://")) {
                    CancelEventArgs eventArgs = new CancelEventArgs();
                    LinkClicked(request.Url, eventArgs);
                    if (eventArgs.Cancel)
                        return true;
                }
            }

            if (DocumentDownloadBegin.IsNotNull())
                DocumentDownloadBegin(browser, request, naigationvType, isRedirect);

            //Otwieranie pliku w zewnętrzny programie
            if (naigationvType == NavigationType.LinkClicked && OpenLinksInDefaultBrowser) {
                // The URL is handed to the shell and the in-view navigation is cancelled.
                Process.Start(request.Url);
                return true;
            }

            // URLs matching an extendedFileTypes ending, except those containing "&pdf=", are
            // downloaded instead of shown; for ".../report.xlsx" the extension is read and given a
            // leading dot, so ".xlsx" is passed on. Because of the else, a matching XML URL with
            // ViewXmlFiles set skips the AlwaysDownloadFilesContains test and loads normally.
            if (request.Url.EndsWith(true, extendedFileTypes) && !request.Url.Contains("&pdf=")) {
                bool download = true;
                if (ViewXmlFiles && request.Url.ToLower().EndsWith(".xml"))
                    download = false;

                if (download) {
                    string ext = request.Url.FileGetExt();
                    if (ext.IsNotNullOrEmpty())
                        ext = "." + ext;

                    DownloadFile(request.Url, ext);
                    return true;
                }
            } else if (AlwaysDownloadFilesContains.IsNotNull() && AlwaysDownloadFilesContains.Length > 0 && request.Url.ContainsInTable(false, AlwaysDownloadFilesContains)) {
                DownloadFile(request.Url);
                return true;
            }

            // Only navigations that reach this point update m_Url; the loading flag and the
            // "Otwieranie" message are set only when someone listens to StatusTextChanged and the
            // URL is not "about:blank".
            m_Url = request.Url;
            if (StatusTextChanged.IsNotNull() && request.Url != "about:blank") {
                m_IsLoading = true;
                StatusTextChanged("Otwieranie " + request.Url + "...", EventArgs.Empty);
            }

            return false;
        }
        
        /// <summary>
        /// Returning false lets every resource load without changes.
        /// </summary>
        public bool OnBeforeResourceLoad(IWebBrowser browser, IRequestResponse requestResponse) {
            return false;
        }

        /// <summary>
        /// Each response's status text becomes a status message; a PDF served under a URL that does
        /// not end in ".pdf" is also downloaded, with ".pdf" appended to the saved name.
        /// </summary>
        public void OnResourceResponse(IWebBrowser browser, string url, int status, string statusText, string mimeType, WebHeaderCollection headers) {
            if (StatusTextChanged.IsNotNull() && url != "about:blank")
                StatusTextChanged(statusText, EventArgs.Empty);

            //Wymuszam pobranie pliku
            if (!url.ToLower().EndsWith(".pdf") && mimeType.ToLower() == "application/pdf")
                DownloadFile(url, ".pdf");
        }

        /// <summary>
        /// Returning true cancels the native context menu, which happens whenever AllowContextMenu
        /// is false.
        /// </summary>
        public bool OnBeforeMenu(IWebBrowser browser) {
            if (AllowContextMenu)
                return false;

            return true;
        }

        /// <summary>
        /// Developer tools windows are allowed to open; every other popup is cancelled. URLs with
        /// the fixed host prefix raise OtherTargetLinkClicked when OpenFacebookInDefaultBrowser is
        /// set; otherwise BeforePopupHandle decides between raising that event and loading the URL
        /// in this view.
        /// </summary>
        public bool OnBeforePopup(IWebBrowser browser, string url, ref int x, ref int y, ref int width, ref int height) {
            if(url.StartsWith("chrome-devtools://"))
                return false;

            //Force facebook in external browser
            if(url.StartsWith("http://www.facebook.com") && OpenFacebookInDefaultBrowser) {
                if(OtherTargetLinkClicked.IsNotNull())
                    OtherTargetLinkClicked(url, EventArgs.Empty);
            } else if (BeforePopupHandle == BeforePopupHandleType.RaiseEvent) {
                if (OtherTargetLinkClicked.IsNotNull())
                    OtherTargetLinkClicked(url, EventArgs.Empty);
            } else if (BeforePopupHandle == BeforePopupHandleType.BrowseSelf)
                browser.Load(url);

            //Anulowanie obsługi tej metody przez przeglądarkę
            return true;
        }

        /// <summary>
        /// For a non-zero code the error page is built from a resource template, filling [HOST],
        /// [URL] and [ERROR]; returning false lets the view show that text.
        /// </summary>
        public bool OnLoadError(IWebBrowser browser, string url, int errorCode, ref string errorText) {
            if (errorCode != 0) {
                Uri uri = new Uri(url);
                errorText = Properties.Resources.ErrorPage.Replace("[HOST]", uri.Host).Replace("[URL]", url).Replace("[ERROR]", getErrorDescription(errorCode));
            }

            return false;
        }

        private string getErrorDescription(int errorCode) {
            // The minus sign is stripped before matching, so -105 becomes 105 and the result is
            // "105 (ERR_NAME_NOT_RESOLVED) ..."; a code with no case returns only the number and a
            // trailing space.
            int errCode = errorCode.ToString().Remove(new[] { "-" }).ToInt();
            string err = errCode.ToString() + " ";

            switch (errCode) {
                case 3:
                    {
                        err += "(ERR_ABORTED) Przewrano ładowanie strony";
                        break;
                    }
                case 10:
                    {
                        err += "(ERR_ACCESS_DENIED) Brak dostępu";
                        break;
                    }
                case 108:
                    {
                        err += "(ERR_ADDRESS_INVALID) Adres URL jest niepoprawny";
                        break;
                    }
                case 109:
                    {
                        err += "(ERR_ADDRESS_UNREACHABLE) Adres URL jest nieosiagalny";
                        break;
                    }
                case 400:
                    {
                        err += "(ERR_CACHE_MISS) Błąd Cache";
                        break;
                    }
                case 202:
                    {
                        err += "(ERR_CERT_AUTHORITY_INVALID) Niepoprawna autoryzacja certyfikatu SSL";
                        break;
                    }
                case 200:
                    {
                        err += "(ERR_CERT_COMMON_NAME_INVALID) Niepoprawna nazwa podmiotu w certyfikacie SSL";
                        break;
                    }
                case 203:
                    {
                        err += "(ERR_CERT_CONTAINS_ERRORS) Certyfikat SSL zawiera błędy";
                        break;
                    }
                case 201:
                    {
                        err += "(ERR_CERT_DATE_INVALID) Nieprawidłowa data certufikatu SSL";
                        break;
                    }
                case 208:
                    {
                        err += "(ERR_CERT_END) Certyfikat SSL wygasł";
                        break;
                    }
                case 207:
                    {
                        err += "(ERR_CERT_INVALID) Nieprawidłowy certyfikat SSL";
                        break;
                    }
                case 204:
                    {
                        err += "(ERR_CERT_NO_REVOCATION_MECHANISM) Nie znaleziomu mechanizmu sprawdzania odwołania certyfikatu SSL";
                        break;
                    }
                case 206:
                    {
                        err += "(ERR_CERT_REVOKED) Certyfikat SSL został odwołany";
                        break;
                    }
                case 205:
                    {
                        err += "(ERR_CERT_UNABLE_TO_CHECK_REVOCATION) Nie można sprawdzić odwołania certyfikatu SSL";
                        break;
                    }
                case 103:
                    {
                        err += "(ERR_CONNECTION_ABORTED) Połaczenie zostało przerwane";
                        break;
                    }
                case 100:
                    {
                        err += "(ERR_CONNECTION_CLOSED) Połączenie zostało zamknięte";
                        break;
                    }
                case 104:
                    {
                        err += "(ERR_CONNECTION_FAILED) Nie mozna nawiązać połączenia";
                        break;
                    }
                case 102:
                    {
                        err += "(ERR_CONNECTION_REFUSED) Odmowa nawiązania połączenia";
                        break;
                    }
                case 101:
                    {
                        err += "(ERR_CONNECTION_RESET) Połączenie zostało zresetowane";
                        break;
                    }
                case 118:
                    {
                        err += "(ERR_CONNECTION_TIMED_OUT) Przekroczono limit czasu operacji";
                        break;
                    }
                case 301:
                    {
                        err += "(ERR_DISALLOWED_URL_SCHEME) Ten rodzaj żądania nie jest obsługiwany";
                        break;
                    }
                case 324:
                    {
                        err += "(ERR_EMPTY_RESPONSE) ";
                        break;
                    }
                case 2:
                    {
                        err += "(ERR_FAILED) Błąd ogólny";
                        break;
                    }
                case 6:
                    {
                        err += "(ERR_FILE_NOT_FOUND) Nie znaleziono żądnego pliku";
                        break;
                    }
                case 8:
                    {
                        err += "(ERR_FILE_TOO_BIG) Plik jest za duży";
                        break;
                    }
                case 501:
                    {
                        err += "(ERR_INSECURE_RESPONSE) Niepewny wynik żądania";
                        break;
                    }
                case 106:
                    {
                        err += "(ERR_INTERNET_DISCONNECTED) Brak połączenia internetowego";
                        break;
                    }
                case 4:
                    {
                        err += "(ERR_INVALID_ARGUMENT) Nieprawidłowe argumenty";
                        break;
                    }
                case 321:
                    {
                        err += "(ERR_INVALID_CHUNKED_ENCODING) Niepoprawne kodowanie";
                        break;
                    }
                case 5:
                    {
                        err += "(ERR_INVALID_HANDLE) Nieprawidłowy uchwyt";
                        break;
                    }
                case 320:
                    {
                        err += "(ERR_INVALID_RESPONSE) Niepoprawna odpowiedź serwera";
                        break;
                    }
                case 300:
                    {
                        err += "(ERR_INVALID_URL) Niepoprawny adres URL";
                        break;
                    }
                case 322:
                    {
                        err += "(ERR_METHOD_NOT_SUPPORTED) Metoda nie jest obsługiwana";
                        break;
                    }
                case 105:
                    {
                        err += "(ERR_NAME_NOT_RESOLVED) Nie można rozpoznać adresu serwera w systemie DNS";
                        break;
                    }
                case 112:
                    {
                        err += "(ERR_NO_SSL_VERSIONS_ENABLED) Wersje SSL nie są włączone";
                        break;
                    }
                case 11:
                    {
                        err += "(ERR_NOT_IMPLEMENTED) Brak implementacji";
                        break;
                    }
                case 325:
                    {
                        err += "(ERR_RESPONSE_HEADERS_TOO_BIG) Nagłówek odpowiedzi jest za duży";
                        break;
                    }
                case 110:
                    {
                        err += "(ERR_SSL_CLIENT_AUTH_CERT_NEEDED) NIezbedna autoryzacja certyfikatu SSL po stronie klienta";
                        break;
                    }
                case 107:
                    {
                        err += "(ERR_SSL_PROTOCOL_ERROR) Błąd protokułu SSL";
                        break;
                    }
                case 114:
                    {
                        err += "(ERR_SSL_RENEGOTIATION_REQUESTED) Błąd renegocjacji zapytania SSL";
                        break;
                    }
                case 113:
                    {
                        err += "(ERR_SSL_VERSION_OR_CIPHER_MISMATCH) Niepoprawna wersja lub klucz SSL";
                        break;
                    }
                case 7:
                    {
                        err += "(ERR_TIMED_OUT) Upłynął limit czasu połączenia";
                        break;
                    }
                case 310:
                    {
                        err += "(ERR_TOO_MANY_REDIRECTS) Za duzo przekierowań";
                        break;
                    }
                case 111:
                    {
                        err += "(ERR_TUNNEL_CONNECTION_FAILED) Błąd tunelowania połączenia";
                        break;
                    }
                case 9:
                    {
                        err += "(ERR_UNEXPECTED) Nieoczekiwany wyjatek";
                        break;
                    }
                case 323:
                    {
                        err += "(ERR_UNEXPECTED_PROXY_AUTH) Nieoczekiwany bład autentykacji PROXY";
                        break;
                    }
                case 302:
                    {
                        err += "(ERR_UNKNOWN_URL_SCHEME) Nieznany schemat adresu URL";
                        break;
                    }
                case 312:
                    {
                        err += "(ERR_UNSAFE_PORT) Niebezpieczny port";
                        break;
                    }
                case 311:
                    {
                        err += "(ERR_UNSAFE_REDIRECT) Niebezpieczne przekierowanie";
                        break;
                    }
            }

            return err;
        }
        #endregion

        /// <summary>
        /// Values read by OnBeforePopup through BeforePopupHandle.
        /// </summary>
        public enum BeforePopupHandleType {
            /// <summary>
            /// Otwórz dowiązanie w bierzącej przeglądarce
            /// </summary>
            BrowseSelf,
            /// <summary>
            /// Zaniechaj działania i wyemituj tylko zdarzenie OtherTargetLinkClicked
            /// </summary>
            RaiseEvent
        }

        /// <summary>
        /// WebClient subclass that tracks a busy flag for its owner, holds an optional cookie
        /// container, and sends the previous request's address as the Referer.
        /// </summary>
        private class FileDownloader : WebClient {
            /// <summary>
            /// Address of the previous request made through GetWebRequest, used as the next
            /// Referer.
            /// </summary>
            private string lastPage;
            //Cookiecollection - which i'm gonna use for saving cookies inside it
            public bool IsDownloading { get; set; }
            /// <summary>
            /// Null until SetCookies runs or after ResetCookies; GetWebRequest and
            /// GetContentFileName attach it to requests.
            /// </summary>
            public CookieContainer Cookies { get; set; }
            public ChromiumWebBrowser WebBrowser { get; private set; }
            
            private HttpWebResponse _response;

            /// <summary>
            /// The private constructor leaves WebBrowser unset; only the public one, which supplies
            /// the owner, is used to create instances.
            /// </summary>
            private FileDownloader() {
                
            }
            public FileDownloader(ChromiumWebBrowser webBrowser) : this() {
                WebBrowser = webBrowser;
            }


            /// <summary>
            /// Creates the container on first use, then adds each given cookie; a null array still
            /// leaves an empty container.
            /// </summary>
            public void SetCookies(Cookie[] cookies) {
                if (Cookies.IsNull())
                    Cookies = new CookieContainer();

                if (cookies.IsNotNull()) {
                    foreach (Cookie cookie in cookies)
                        Cookies.Add(cookie);
                }
            }

            /// <summary>
            /// Sends a HEAD request built by the base class, so it skips the Referer logic of the
            /// override, and it attaches the cookie container whether or not the owner's hook asks
            /// for cookies. The header must begin like attachment; filename="Raport 2.pdf" to yield
            /// "Raport 2.pdf"; a name with a hyphen, or one without quotes, gives an empty result,
            /// as does a non-HTTP request.
            /// </summary>
            public string GetContentFileName(string url) {
                string fileName = string.Empty;
                if (url.IsNotNullOrEmpty()) {

                    WebRequest request = base.GetWebRequest(new Uri(url));

                    if (request is HttpWebRequest) {
                        HttpWebRequest req = request as HttpWebRequest;

                        req.Method = "HEAD";
                        req.CookieContainer = Cookies;

                        using (WebResponse response = req.GetResponse()) {
                            string contentDisposition = response.Headers.Get("Content-Disposition");
                            if (contentDisposition.IsNotNullOrEmpty()) {
                                string namePattern = @"^attachment; filename=\'(?<fileName>[\w\.\s]+)\'";
                                namePattern = namePattern.Replace("'", "\"");

                                Match match = Regex.Match(contentDisposition, namePattern, RegexOptions.IgnoreCase);
                                if (match.Success)
                                    fileName = match.Groups["fileName"].Value;
                            }

                            response.Close();
                        }
                    }
                }

                return fileName;
            }

            /// <summary>
            /// Zastępuje standardową implementację 
            /// </summary>
            /// <param name="address"></param>
            /// <returns></returns>
            protected override WebRequest GetWebRequest(Uri address) {
                // Every request of the download passes through here: cookies are attached only
                // when the owner's hook returns true for the address, the previous address becomes
                // the Referer, and lastPage is updated even for non-HTTP requests.
                WebRequest request = base.GetWebRequest(address);
                if (request is HttpWebRequest) {
                    HttpWebRequest req = (HttpWebRequest) request;

                    if (WebBrowser.CookiesNeedToDownload(address.AbsoluteUri))
                        req.CookieContainer = Cookies;

                    try {
                        if (lastPage != null)
                            req.Referer = lastPage;
                    } catch { }
                }
                
                lastPage = address.ToString();
                return request;
            }
        }
    }
}
