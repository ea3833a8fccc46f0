/*
 * Builds the start page, a child window of the main form that shows recently opened documents,
 * update status, network licence users, a local news page, a FAQ grid and three embedded web
 * portals. The constructor that takes the parent form sets MainForm, fills the recent-documents
 * list, builds the news browser and sets tab visibility from connectivity and support level. Load
 * then fills the user list for network installations. MainForm later pushes update state in
 * through SetUpdatePanel, which can force the internet tabs on. FAQ posts are fetched on a
 * BackgroundWorker into MainForm.FaqData and bound to the grid when the worker completes, and
 * browser navigations after a first loaded page are redirected to separate browser windows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Solmeren.Common.Enumerations;
using Solmeren.ProjectsCommon;
using Solmeren.ProjectsCommon.LegalAct.Lic;
using VELVENEX.BlogEngine;
using VELVENEX.Configuration;
using VELVENEX.Configuration.Helpers;
using VELVENEX.UI.Controllers;
using VELVENEX.UI.ExternalResources;
using VELVENEX.UI.Properties;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using VELVENEX.MineroMasters;

namespace VELVENEX.UI
{
    public class StartPageForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// This holds the most recently constructed start page and is cleared in Dispose.
        /// </summary>
        private static StartPageForm m_Instance;
        /// <summary>
        /// File URL of the news page. loadPromotions builds it, and it stays "about:blank" until
        /// then.
        /// </summary>
        private string Url = "about:blank";
        /// <summary>
        /// Null until the first loadPromotions call. A non-null value marks the news browser as
        /// already built and added to pnPromotionContent.
        /// </summary>
        private WebBrowserControl wbPromotion = null;
        /// <summary>
        /// Set to true once, in the FAQ completion handler, for Lite installations.
        /// </summary>
        private bool m_OpenLiteWindowOpened = false;
        /// <summary>
        /// Re-entrancy guard for loadNetworkUserList. That method pumps messages with DoEvents, so
        /// another event could call it again while a read is in progress.
        /// </summary>
        private bool IsNetworkUserListLoading;

        public StartPageForm()
        {
            // The designer layout must exist before the handlers and SetTabFaq below touch its
            // controls.
            InitializeComponent();

            // The user list is filled on Load rather than here, so the parameterised constructor
            // has already set MainForm by the time it runs.
            this.Load += new EventHandler(StartPageForm_Load);

            // A new start page replaces any earlier instance in m_Instance.
            m_Instance = this;
            // Clears FaqItemLoaded so the first page opened in the FAQ browser loads in place
            // instead of being redirected.
            SetTabFaq(false);
        }

        /// <summary>
        /// Fires once, when the form is first shown, after whichever constructor built it.
        /// </summary>
        void StartPageForm_Load(object sender, EventArgs e)
        {
            this.ShowNetworkUserList();
        }

        public StartPageForm(MainForm parentForm)
            : this()
        {
            this.Icon = Resources.startpageicon;
            this.Text = "Strona startowa";
            // MainForm must be set before SetLastOpenedProjects and before Load fires. The user
            // list and MRU list both read it.
            this.MainForm = parentForm;
            // Makes the start page a child window of the main form. The browser links below use
            // this MdiParent as the owner of the windows they open.
            this.MdiParent = parentForm;

            // The shared wait form takes the skin's Control colour so it matches this page.
            Solmeren.WindowsForms.Splash.WaitForm.SetColors(getFormBackgroundColor());

            SetLastOpenedProjects();

            // The designer creates tabFaq hidden. It is shown only when there is a parent form.
            tabFaq.Visible = true;
            // Both branches inside end by calling ShowOrHideInternetTabs, which reads
            // Program.IsInternetConnected as it stands at this moment.
            this.loadPromotions();

            // This runs after loadPromotions, so it overrides the visibility
            // ShowOrHideInternetTabs has just set. Without Advanced support, Updates and FAQ stay
            // hidden until SetUpdatePanel or a forced ShowOrHideInternetTabs shows them again.
            if (ConfigFile.GetSupport(Program.IsInternetConnected) != Solmeren.ProjectsCommon.VELVENEX.APXSupport.Advanced)
            {
                tabUpdates.PageVisible = false;
                tabQuestions.PageVisible = false;
            }
        }

        /// <summary>
        /// Recolours every label to match the current skin. The designer's SteelBlue on link labels
        /// is replaced by the skin's HighlightText. SetUpdatePanel calls this after it changes the
        /// update texts.
        /// </summary>
        private void initializeLinks()
        {
            // Labels with a hand cursor are treated as links and take the skin's HighlightText
            // colour. All others take ControlText.
            var labelControls = this.GetControls<DevExpress.XtraEditors.LabelControl>();
            foreach (DevExpress.XtraEditors.LabelControl control in labelControls)
            {
                // Pumps pending messages before each label so the form keeps painting during the
                // walk.
                Application.DoEvents();
                if (control.Cursor == System.Windows.Forms.Cursors.Hand)
                {
                    control.ForeColor = getLinkForeColor();
                }
                else
                {
                    control.ForeColor = getFormForeColor();
                }
            }

            // Plain WinForms labels, such as lblUpdateInfo and lblUpdateHeader, get the same
            // colouring as the DevExpress labels above.
            var labels = this.GetControls<Label>();
            foreach (Label control in labels)
            {
                Application.DoEvents();
                if (control.Cursor == System.Windows.Forms.Cursors.Hand)
                {
                    control.ForeColor = getLinkForeColor();
                }
                else
                {
                    control.ForeColor = getFormForeColor();
                }
            }
        }

        private void loadPromotions()
        {
            // The browser is created once per form. The tab visibility below is still re-evaluated
            // on every call.
            if (wbPromotion == null)
            {
                // A hotnews.html in the backend directory takes precedence. Otherwise
                // StartPage.html is rewritten on every call, coloured with the current skin
                // background.
                var globalPath = Path.Combine(ConfigFile.BACKEND_DIRECTORY, "hotnews.html");
                var customPath = Path.Combine(ConfigFile.DEFAULT_DIRECTORY, "StartPage.html");
                
                if (File.Exists(globalPath) == false)
                {
                    // The template receives the skin background colour as a hex string, so the
                    // generated page blends with the form.
                    File.WriteAllText(customPath, ResourcesController.GetStartPageHtml(getFormBackgroundColor().ToHex()));
                }
                else
                {
                    customPath = globalPath;
                }
               
                Url = "file:///" + customPath.Replace("\\", "/");
                wbPromotion = new WebBrowserControl
                {
                    Dock = DockStyle.Fill,
                    ToolbarVisible = false,
                    StatusBarVisible = false,
                    TopLineVisible = false
                };

                wbPromotion.Navigate(Url);
                // The browser fills the news tab's panel. The panel is only filled, never cleared,
                // so this runs once.
                pnPromotionContent.Controls.Add(wbPromotion);
            }

            ShowOrHideInternetTabs();
        }

        /// <summary>
        /// Returns the default skin's mapping of the system Control colour. The WaitForm and the
        /// generated news page both use it.
        /// </summary>
        private Color getFormBackgroundColor()
        {
            Skin skin = CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
            Color defaultControlColor = skin.GetSystemColor(Color.FromKnownColor(KnownColor.Control));

            return defaultControlColor;

        }

        /// <summary>
        /// The default skin's mapping of ControlText. initializeLinks uses it for labels that are
        /// not links.
        /// </summary>
        private Color getFormForeColor()
        {
            Skin skin = CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
            Color defaultControlColor = skin.GetSystemColor(Color.FromKnownColor(KnownColor.ControlText));

            return defaultControlColor;

        }

        /// <summary>
        /// The default skin's mapping of HighlightText. initializeLinks uses it for labels with a
        /// hand cursor.
        /// </summary>
        Color getLinkForeColor()
        {
            Skin skin = CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
            Color defaultControlColor = skin.GetSystemColor(Color.FromKnownColor(KnownColor.HighlightText));

            return defaultControlColor;
        }

        /// <summary>
        /// Public so callers can refresh the list later. For any application type other than
        /// Network, the Users tab is hidden and the licence file is not read.
        /// </summary>
        public void ShowNetworkUserList()
        {
            tabUsers.PageVisible = Program.ApplicationType == Solmeren.ProjectsCommon.VELVENEX.APXType.Network;

            if (Program.ApplicationType == Solmeren.ProjectsCommon.VELVENEX.APXType.Network)
            {
                loadNetworkUserList();
            }
        }

        /// <summary>
        /// The list is rebuilt from the licence file on every call. Nothing is shown while MainForm
        /// is missing or closing.
        /// </summary>
        private void loadNetworkUserList()
        {
            if (IsNetworkUserListLoading)
                return;

            // The flag is raised before the MainForm checks. The finally block runs on every pass,
            // including each retry taken with continue.
            IsNetworkUserListLoading = true;

            if (this.MainForm == null)
                return;

            if (this.MainForm.IsClosing)
                return;

            // Up to 10 retries with a 500 ms pause each, so 11 reads in total and about 5 s of
            // sleeping on the UI thread before the exception is logged.
            int tryAgainCounter = 10;

            while (true)
            {
                try
                {
                    String text = String.Empty;
                    // Pumping messages keeps the form repainting while the licence file is read
                    // and between retries.
                    Application.DoEvents();
                    // Reading the licence file can throw, for example while another process holds
                    // it. The catch below turns that into a retry.
                    LicFile file = new LicFile(Program.NetworkLicenseFilePath);
                    text += "<b>Plik licencji:</b><br>" + Program.NetworkLicenseFilePath + "<br><br>";
                    text += "<b>Ilość licencji:</b> " + file.Maximum.ToString() + "<br>" +
                           "<b>Ilość wykorzystywanych licencji:</b> " + file.Current.ToInt() + "<br><br>";

                    // Entries with a null UserName are skipped. The entry whose ComputerName
                    // matches this machine is highlighted: maroon, or #FFF9DD under the darkroom
                    // skin. All other entries are black.
                    foreach (LicUser user in file.Users)
                    {
                        if (user.UserName != null)
                        {
                            // Plain string equality, so the match is exact and case-sensitive. For
                            // example, "pc01" does not match "PC01".
                            bool itsMine = user.ComputerName == Environment.MachineName;
                            string color = "maroon";

                            if (VelvenexBaseFormHelper.HasSkin("darkroom", this))
                            {
                                color = "#FFF9DD";
                            }
                            
                            // The <color> and <b> tags are DevExpress label markup. The designer
                            // sets AllowHtmlString on lblUserList, so they render rather than
                            // showing as text.
                            text += (itsMine ? "<color=" + color + ">" : "<color=black>");
                            text += "<b>Użytkownik:</b> " + user.UserName;
                            if (!String.IsNullOrEmpty(user.ComputerName))
                            {
                                text += "<br><b>Komputer:</b> " + user.ComputerName + "<br><br>";
                            }
                            else
                            {
                                text += "<br><br>";
                            }
                            text += "</color>";
                        }
                    }

                    // This label text is replaced only with a non-empty string.
                    if (!String.IsNullOrEmpty(text))
                    {
                        lblUserList.Text = text;
                    }
                }
                catch (Exception ex)
                {
                    // While tryAgainCounter is above zero, a failure sleeps, pumps messages and
                    // loops. With the starting value of 10, the eleventh consecutive failure
                    // reaches the log call.
                    if (tryAgainCounter > 0)
                    {
                        tryAgainCounter--;

                        System.Threading.Thread.Sleep(500);
                        Application.DoEvents();

                        continue;
                    }
                    ConfigFile.LogException(ex);
                }
                finally
                {
                    IsNetworkUserListLoading = false;
                }

                // Reached after a successful read or after the final failure has been logged. Only
                // the retry path skips it.
                break;
            }
        }

        /// <summary>
        /// This is set only by the constructor that takes the parent form. It stays null on the
        /// parameterless path.
        /// </summary>
        public MainForm MainForm { get; private set; }

        /// <summary>
        /// Copies update state from MainForm into the Updates tab. Because of the early return,
        /// header, image and links are refreshed only when UpdateInfo changes. Every exception is
        /// swallowed, including the NullReferenceException thrown when MainForm is null.
        /// </summary>
        public void SetUpdatePanel()
        {
            try
            {
                if (lblUpdateInfo.Text == MainForm.UpdateInfo)
                {
                    return;
                }

                // This can reveal the Updates tab even after the constructor hid it because
                // support is not Advanced.
                if (tabUpdates.PageVisible != true)
                {
                    tabUpdates.PageVisible = true;
                }

                // The "update now" link shows only for the NeedToUpdate status. The text is set
                // together with the visibility so the designer's "Więcej..." text never appears.
                if (lblHelp.Visible != (MainForm.UpdateStatusInfo.Status == MainForm.VelvenexUpdateStaus.NeedToUpdate))
                {
                    lblHelp.Visible = MainForm.UpdateStatusInfo.Status == MainForm.VelvenexUpdateStaus.NeedToUpdate;
                    lblHelp.Text = "Aktualizuj teraz...";
                }

                if (lblUpdateHeader.Text != MainForm.UpdateHeader)
                {
                    lblUpdateHeader.Text = MainForm.UpdateHeader;
                }

                if (lblUpdateInfo.Text != MainForm.UpdateInfo)
                {
                    lblUpdateInfo.Text = MainForm.UpdateInfo;
                }

                // Images are compared by reference, so a new Image object showing the same picture
                // is assigned again.
                if (imgUpdateImage.Image != MainForm.UpdateImage)
                {
                    imgUpdateImage.Image = MainForm.UpdateImage;
                }

                // The MSI and ZIP click handlers pass these paths to Process.Start. Disabling the
                // links for empty paths keeps an empty string out of those calls.
                lblMSI.Enabled = !String.IsNullOrEmpty(MainForm.UpdateStatusInfo.MSI);
                lblZIP.Enabled = !String.IsNullOrEmpty(MainForm.UpdateStatusInfo.ZIP);

                if (pnlHeaderUpdate.Visible != true)
                {
                    pnlHeaderUpdate.Visible = true;
                }

                // Runs after the header panel is shown, so the newly visible labels are recoloured
                // as well.
                initializeLinks();

                // Any status other than Error counts as a working connection. The forced call sets
                // the global Program.IsInternetConnected to true and shows every internet tab.
                if (MainForm.UpdateStatusInfo.Status != MainForm.VelvenexUpdateStaus.Error)
                {
                    ShowOrHideInternetTabs(true);
                }
            }
            catch
            {
            }
        }

        public void SelectUpdatePanel()
        {
            // SelectUpdatePanel can be called at any time. It has no effect while connectivity or
            // the support level keeps the tab hidden.
            if (tabUpdates.PageVisible)
            {
                // A hidden Updates tab is never selected.
                tabsLeft.SelectedTabPage = tabUpdates;
            }
        }

        /// <summary>
        /// Only false has an effect. It resets FaqItemLoaded so the next FAQ page loads in place.
        /// </summary>
        public void SetTabFaq(bool flag)
        {
            if (!flag)
            {
                FaqItemLoaded = flag;
            }
        }

        /// <summary>
        /// This is true when at least one FAQ row is selected.
        /// </summary>
        public bool QuestionIsSelected
        {
            get { return view.SelectedRowsCount != 0; }
        }

        /// <summary>
        /// Member access on a null MainForm throws here. Callers must use this only after the
        /// parameterised constructor has set it.
        /// </summary>
        public void SetLastOpenedProjects()
        {
            MainForm.LoadMRUList(new Control[] { this.pnlLastOpenedProjects });
        }

        /// <summary>
        /// The designer wires this to btnOpenProject's Click event.
        /// </summary>
        private void lblOpenProject_LinkClicked(object sender, EventArgs e)
        {
            this.MainForm.OpenLegalActFileDialog();
        }

        /// <summary>
        /// The designer wires this to btnNewProject's Click event.
        /// </summary>
        private void lblCreateProject_LinkClicked(object sender, EventArgs e)
        {
            this.MainForm.NewProject();
        }

        /// <summary>
        /// Wired to lblHelp. That link is visible only while the status is NeedToUpdate.
        /// </summary>
        private void lblHelp_LinkClicked(object sender, EventArgs e)
        {
            this.MainForm.UpdateNow();
        }

        /// <summary>
        /// Created lazily by InitializeFAQInfoWorker and then reused for every later fetch. Its
        /// handlers are attached only once.
        /// </summary>
        private BackgroundWorker FAQInfoWorker;

        private void InitializeFAQInfoWorker()
        {
            if (FAQInfoWorker == null)
            {
                FAQInfoWorker = new BackgroundWorker();
                FAQInfoWorker.WorkerReportsProgress = true;
                FAQInfoWorker.WorkerSupportsCancellation = true;

                FAQInfoWorker.DoWork += FAQInfoWorker_DoWork;
                FAQInfoWorker.RunWorkerCompleted += FAQInfoWorker_RunWorkerCompleted;
            }
        }

        /// <summary>
        /// Set by wb_DocumentCompleted and reset by SetTabFaq(false). While it is true,
        /// wb_Navigating redirects every navigation.
        /// </summary>
        private bool FaqItemLoaded = false;
        /// <summary>
        /// The same role as FaqItemLoaded, for the handlers named wbFlash.
        /// </summary>
        private bool FlashLoaded = false;

        /// <summary>
        /// Runs on the UI thread after DoWork, whatever DoWork stored in e.Result. Binding depends
        /// only on MainForm.FaqData, so the result flag is never read here.
        /// </summary>
        void FAQInfoWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The grid is bound only to a non-empty list. An empty or null result leaves the
                // previous data source in place.
                if (this.MainForm.FaqData != null && this.MainForm.FaqData.Count > 0)
                {
                    grid.DataSource = this.MainForm.FaqData;
                    this.MainForm.DoFaqLoaded();
                }
                
            }
            catch (Exception ex)
            {
                ConfigFile.LogException("Błąd FAQ", ex);
            }
            finally
            {
                // This runs whether binding succeeded, found no data or threw.
                if (Program.ApplicationType == Solmeren.ProjectsCommon.VELVENEX.APXType.Lite)
                {
                    if (!m_OpenLiteWindowOpened)
                    {
                        m_OpenLiteWindowOpened = true;
                    }
                }
            }
        }

        /// <summary>
        /// Setting ReturnValue to false suppresses the browser's own context menu for the document.
        /// </summary>
        private void Document_ContextMenuShowing(object sender, HtmlElementEventArgs e)
        {
            e.ReturnValue = false;
        }

        void FAQInfoWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The configured proxy is used for both blog requests below.
                IWebProxy proxy = ConfigFileElements.ProxyData.GetProxy();

                // This runs on the worker thread. FaqData is filled at most once per MainForm,
                // with posts first and then important items. Once FaqData is non-null, later runs
                // and tab switches do not fetch again.
                if (Program.IsInternetConnected)
                {
                    if (this.MainForm.FaqData == null)
                    {
                        var faqData = new System.Collections.Generic.List<VELVENEX.BlogEngine.Post>();
                        faqData.AddRange(BlogController.GetPosts(proxy));
                        faqData.AddRange(BlogController.GetImportant(proxy));
                        // This is assigned on the worker thread. RunWorkerCompleted then reads it
                        // on the UI thread, after DoWork has returned.
                        this.MainForm.FaqData = faqData;
                        e.Result = true;
                    }
                }
                else
                {
                    // Without a connection FaqData stays null, so selecting the FAQ tab again
                    // retries the fetch.
                    e.Result = false;
                }
            }
            catch (WebException ex)
            {
                ConfigFile.LogException("Błąd odczytu FAQ", ex);
                e.Result = false;
            }
            catch (Exception ex)
            {
                ConfigFile.LogException("Błąd odczytu FAQ", ex);
                e.Result = false;
            }
        }

        /// <summary>
        /// Reached from the FAQ tab selection while FaqData is still null. It creates the worker on
        /// first use.
        /// </summary>
        internal void setFAQInfo()
        {
            InitializeFAQInfoWorker();

            // RunWorkerAsync throws while the worker is busy, so a second request during a fetch
            // is dropped.
            if (!FAQInfoWorker.IsBusy)
            {
                FAQInfoWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Opens the product site in a separate browser window owned by the main form.
        /// </summary>
        private void lblGoToFAQWebsite_Click(object sender, EventArgs e)
        {
            WebBrowserForm.ShowBrowser("http://velvenex.example", this.MdiParent);
        }

        /// <summary>
        /// Passes the whole grid view to MainForm rather than the clicked row. Cell clicks and the
        /// Enter key lead to the same call.
        /// </summary>
        private void view_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            MainForm.ShowFaqInfo(view);
        }

        /// <summary>
        /// This and the three label handlers below each open a fixed address in a browser window
        /// owned by MdiParent.
        /// </summary>
        private void imgLogo_Click(object sender, EventArgs e)
        {
            WebBrowserForm.ShowBrowser("http://www.vendor.example", this.MdiParent);
        }

        private void lblVersionHistory_Click(object sender, EventArgs e)
        {
            WebBrowserForm.ShowBrowser("http://velvenex.example/category/Historia-zmian.aspx", this.MdiParent);
        }

        private void lblWhatNew_Click(object sender, EventArgs e)
        {
            WebBrowserForm.ShowBrowser("http://velvenex.example/category/Co-nowego.aspx", this.MdiParent);
        }

        private void lblExercises_Click(object sender, EventArgs e)
        {
            WebBrowserForm.ShowBrowser("http://velvenex.example/category/Cwiczenia.aspx", this.MdiParent);
        }
        
        void wb_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // The first page loads in place. After a document has completed, every further
            // navigation opens in a separate browser window and is cancelled here.
            if (FaqItemLoaded)
            {
                WebBrowserForm.ShowBrowser(e.Url.ToString(), this.MdiParent);
                e.Cancel = true;
            }
            return;
        }

        /// <summary>
        /// Only a completed document with a non-null Url arms the redirect, so everything after the
        /// first loaded page opens in a separate window.
        /// </summary>
        void wb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (e.Url != null)
            {
                FaqItemLoaded = true;
            }
        }
        
        void wbFlash_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (e.Url != null)
            {
                FlashLoaded = true;
            }
        }

        void wbFlash_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // This follows the same rule as wb_Navigating, with FlashLoaded as the marker.
            if (FlashLoaded)
            {
                WebBrowserForm.ShowBrowser(e.Url.ToString(), this.MdiParent);
                e.Cancel = true;
            }
            return;
        }

        /// <summary>
        /// Each internet tab does its work when it is selected, so no portal is loaded until the
        /// user opens it.
        /// </summary>
        private void tabFaq_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (e.Page == this.tabQuestions)
            {
                // Once FaqData holds data, reselecting the FAQ tab reuses it without a fetch.
                if (MainForm.FaqData == null)
                {
                    setFAQInfo();
                }
            }
            else if (e.Page == this.tabPrawoMiejscowePL)
            {
                // Each portal tab builds its browser on first selection, using an empty Controls
                // collection as the marker.
                if (tabPrawoMiejscowePL.Controls.Count == 0)
                {
                    var wb = new WebBrowserControl
                    {
                        PrintButtonVisible = false,
                        ToolbarVisible = true,
                        StatusBarVisible = true,
                        Dock = DockStyle.Fill
                    };

                    // The image indices match the imageList keys: 0 is "Baza wiedzy" and 2 is
                    // "Dziennik Urzędowy".
                    wb.AddButton("Baza wiedzy", imageList.Images[0], "http://journals.example/SolmerenKeywordsList.aspx");
                    // The journal button's caption and address both come from the registration's
                    // DbName.
                    wb.AddButton(getMyJournalName(), imageList.Images[2], getMyJournalUrl());

                    tabPrawoMiejscowePL.Controls.Add(wb);
                }

                // Returns the browser added on first selection, either just now or on an earlier
                // visit to this tab.
                var control = tabPrawoMiejscowePL.GetControl<WebBrowserControl>();
                // The portal home is loaded only once, so returning to the tab keeps the page the
                // user reached.
                if (control.Url == null)
                    control.Navigate("http://journals.example");
            }
            else if (e.Page == this.tabISAP)
            {
                // Same lazy pattern as the portal above, without extra toolbar buttons.
                if (tabISAP.Controls.Count == 0)
                {
                    var wb = new WebBrowserControl
                    {
                        PrintButtonVisible = false,
                        ToolbarVisible = true,
                        StatusBarVisible = true,
                        Dock = DockStyle.Fill
                    };

                    tabISAP.Controls.Add(wb);
                }

                var control = tabISAP.GetControl<WebBrowserControl>();
                if (control.Url == null)
                    control.Navigate("http://isap.sejm.gov.pl");
            }
            else if (e.Page == this.tabNSA)
            {
                // Same lazy pattern again, for the NSA rulings portal.
                if (tabNSA.Controls.Count == 0)
                {
                    var wb = new WebBrowserControl
                    {
                        PrintButtonVisible = false,
                        ToolbarVisible = true,
                        StatusBarVisible = true,
                        Dock = DockStyle.Fill
                    };

                    tabNSA.Controls.Add(wb);
                }

                var control = tabNSA.GetControl<WebBrowserControl>();
                if (control.Url == null)
                    control.Navigate("http://orzeczenia.nsa.gov.pl/");
            }
        }

        private void btnEraseMRUList_Click(object sender, EventArgs e)
        {
            // The MRU list is cleared only after the user confirms.
            if (DevExpress.XtraEditors.VelvenexMessageBox.ShowQuestion("Czy na pewno chcesz wyczyścić listę ostatnio edytowanych plików ?") == DialogResult.Yes)
            {
                // Clears the list through the static MainForm.Instance rather than this form's
                // MainForm property.
                MainForm.Instance.ClearMRUList(this.pnlLastOpenedProjects);
            }
        }

        private void wbAlerts_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (e.Url != null && e.Url.ToString().StartsWith("http://"))
            {
                var form = MainForm.Instance as DevExpress.XtraEditors.XtraForm;
                WebBrowserForm.ShowBrowser(e.Url.ToString(), form);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// For InstitutionId 42, the result is the LegalActForInstitution address with InstID=42
        /// and key set to the journal's symbol.
        /// </summary>
        private string getMyActsUrl()
        {
            try
            {
                var inst = ConfigFile.GetInstitutionDataFirst().InstitutionId;
                var journal = ConfigFile.GetRegistrationData().DbName.GetOfficialJournalByDbName();

                // An institution id of 0, or any exception, falls back to the portal home page.
                if (inst != 0)
                    return string.Format("http://journals.example/LegalActForInstitution.aspx?InstID={0}&key={1}", inst,
                                         journal.GetSymbol());
            }catch{}
            
            return ("http://journals.example");
        }

        /// <summary>
        /// The address of the official journal for the registered database, used by the portal
        /// tab's journal button.
        /// </summary>
        private string getMyJournalUrl()
        {
            
            return MineroSystemHelper.GetPMJournalPageUrl(ConfigFile.GetRegistrationData().DbName);
        }

        /// <summary>
        /// The caption for that same journal button, from the same DbName.
        /// </summary>
        private string getMyJournalName()
        {
            return MineroSystemHelper.GetPMJournalName(ConfigFile.GetRegistrationData().DbName);
        }

        private void view_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter opens the focused FAQ item, the same as a cell click.
            if (e.KeyCode == Keys.Return)
            {
                MainForm.ShowFaqInfo(view);
            }
        }

        private void lblMSI_Click(object sender, EventArgs e)
        {
            try
            {
                // The link is enabled only when MSI is non-empty. Any start failure is ignored.
                System.Diagnostics.Process.Start(MainForm.UpdateStatusInfo.MSI);
            }
            catch
            {
            }
        }

        private void lblZIP_Click(object sender, EventArgs e)
        {
            try
            {
                // The link is enabled only when ZIP is non-empty. Any start failure is ignored.
                System.Diagnostics.Process.Start(MainForm.UpdateStatusInfo.ZIP);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows or hides the internet tabs from the current Program.IsInternetConnected without
        /// changing it.
        /// </summary>
        internal void ShowOrHideInternetTabs()
        {
            ShowOrHideInternetTabs(false);
        }

        internal void ShowOrHideInternetTabs(bool force)
        {
            // Forcing overwrites the application-wide connectivity flag, not just this form's
            // tabs.
            if (force)
            {
                Program.IsInternetConnected = true;
            }

            // Read after any forcing, so a forced call always shows all tabs.
            bool access = Program.IsInternetConnected;

            tabQuestions.PageVisible = access;
            tabPrawoMiejscowePL.PageVisible = access;
            tabNSA.PageVisible = access;
            tabISAP.PageVisible = access;
            // The news tab is never hidden because it shows a local file.
            panelLinks.Visible = access;
            // The Updates tab follows connectivity here. The constructor may hide it again
            // afterwards when support is not Advanced.
            tabUpdates.PageVisible = access;
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);

            // The static reference is dropped after the controls are disposed.
            m_Instance = null;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The FAQ grid is grouped by TypeText, with the newest DateModified first. tabFaq,
        /// pnlHeaderUpdate and lblHelp start hidden until code shows them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartPageForm));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.grLastOpenedProjects = new DevExpress.XtraEditors.GroupControl();
            this.pnlLastOpenedProjects = new System.Windows.Forms.Panel();
            this.pnlLastOpenedProjectsOptions = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnEraseList = new DevExpress.XtraEditors.SimpleButton();
            this.btnNewProject = new DevExpress.XtraEditors.SimpleButton();
            this.btnOpenProject = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panel = new DevExpress.XtraEditors.PanelControl();
            this.tabFaq = new DevExpress.XtraTab.XtraTabControl();
            this.tabPromotion = new DevExpress.XtraTab.XtraTabPage();
            this.pnPromotionContent = new DevExpress.XtraEditors.PanelControl();
            this.tabQuestions = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.grid = new DevExpress.XtraGrid.GridControl();
            this.view = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.lblGoToFAQWebsite = new DevExpress.XtraEditors.LabelControl();
            this.tabPrawoMiejscowePL = new DevExpress.XtraTab.XtraTabPage();
            this.tabISAP = new DevExpress.XtraTab.XtraTabPage();
            this.tabNSA = new DevExpress.XtraTab.XtraTabPage();
            this.grUpdates = new DevExpress.XtraEditors.GroupControl();
            this.panelLinks = new System.Windows.Forms.Panel();
            this.lblExercises = new DevExpress.XtraEditors.LabelControl();
            this.lblWhatNew = new DevExpress.XtraEditors.LabelControl();
            this.lblVersionHistory = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lblMSI = new DevExpress.XtraEditors.LabelControl();
            this.lblZIP = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.pnlHeaderUpdate = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.lblUpdateInfo = new System.Windows.Forms.Label();
            this.lblUpdateHeader = new System.Windows.Forms.Label();
            this.lblHelp = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.imgUpdateImage = new System.Windows.Forms.PictureBox();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.lblUserList = new DevExpress.XtraEditors.LabelControl();
            this.StartPageDockManagerImages = new DevExpress.Utils.ImageCollection();
            this.imageList = new System.Windows.Forms.ImageList();
            this.xtraGridBlending1 = new DevExpress.XtraGrid.Blending.XtraGridBlending();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.pnlLeft = new DevExpress.XtraEditors.PanelControl();
            this.tabsLeft = new DevExpress.XtraTab.XtraTabControl();
            this.tabUpdates = new DevExpress.XtraTab.XtraTabPage();
            this.tabUsers = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.grLastOpenedProjects)).BeginInit();
            this.grLastOpenedProjects.SuspendLayout();
            this.pnlLastOpenedProjectsOptions.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel)).BeginInit();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabFaq)).BeginInit();
            this.tabFaq.SuspendLayout();
            this.tabPromotion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnPromotionContent)).BeginInit();
            this.tabQuestions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.view)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grUpdates)).BeginInit();
            this.grUpdates.SuspendLayout();
            this.panelLinks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeaderUpdate)).BeginInit();
            this.pnlHeaderUpdate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgUpdateImage)).BeginInit();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StartPageDockManagerImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLeft)).BeginInit();
            this.pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabsLeft)).BeginInit();
            this.tabsLeft.SuspendLayout();
            this.tabUpdates.SuspendLayout();
            this.tabUsers.SuspendLayout();
            this.SuspendLayout();
            // 
            // grLastOpenedProjects
            // 
            this.grLastOpenedProjects.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.grLastOpenedProjects.Appearance.Options.UseBackColor = true;
            this.grLastOpenedProjects.CaptionImage = ((System.Drawing.Image)(resources.GetObject("grLastOpenedProjects.CaptionImage")));
            this.grLastOpenedProjects.Controls.Add(this.pnlLastOpenedProjects);
            this.grLastOpenedProjects.Controls.Add(this.pnlLastOpenedProjectsOptions);
            this.grLastOpenedProjects.Dock = System.Windows.Forms.DockStyle.Top;
            this.grLastOpenedProjects.Location = new System.Drawing.Point(0, 0);
            this.grLastOpenedProjects.Name = "grLastOpenedProjects";
            this.grLastOpenedProjects.ShowCaption = false;
            this.grLastOpenedProjects.Size = new System.Drawing.Size(318, 299);
            this.grLastOpenedProjects.TabIndex = 0;
            this.grLastOpenedProjects.Text = "Ostatnio otwarte dokumenty";
            // 
            // pnlLastOpenedProjects
            // 
            this.pnlLastOpenedProjects.BackColor = System.Drawing.Color.Transparent;
            this.pnlLastOpenedProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLastOpenedProjects.Location = new System.Drawing.Point(2, 2);
            this.pnlLastOpenedProjects.Name = "pnlLastOpenedProjects";
            this.pnlLastOpenedProjects.Size = new System.Drawing.Size(314, 256);
            this.pnlLastOpenedProjects.TabIndex = 2;
            // 
            // pnlLastOpenedProjectsOptions
            // 
            this.pnlLastOpenedProjectsOptions.Controls.Add(this.panel1);
            this.pnlLastOpenedProjectsOptions.Controls.Add(this.labelControl1);
            this.pnlLastOpenedProjectsOptions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLastOpenedProjectsOptions.Location = new System.Drawing.Point(2, 258);
            this.pnlLastOpenedProjectsOptions.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLastOpenedProjectsOptions.Name = "pnlLastOpenedProjectsOptions";
            this.pnlLastOpenedProjectsOptions.Size = new System.Drawing.Size(314, 39);
            this.pnlLastOpenedProjectsOptions.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnEraseList);
            this.panel1.Controls.Add(this.btnNewProject);
            this.panel1.Controls.Add(this.btnOpenProject);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(314, 34);
            this.panel1.TabIndex = 8;
            // 
            // btnEraseList
            // 
            this.btnEraseList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEraseList.Image = ((System.Drawing.Image)(resources.GetObject("btnEraseList.Image")));
            this.btnEraseList.Location = new System.Drawing.Point(219, 2);
            this.btnEraseList.Name = "btnEraseList";
            this.btnEraseList.Size = new System.Drawing.Size(90, 23);
            this.btnEraseList.TabIndex = 2;
            this.btnEraseList.Text = "Wyczyść listę";
            this.btnEraseList.Click += new System.EventHandler(this.btnEraseMRUList_Click);
            // 
            // btnNewProject
            // 
            this.btnNewProject.Image = ((System.Drawing.Image)(resources.GetObject("btnNewProject.Image")));
            this.btnNewProject.Location = new System.Drawing.Point(4, 2);
            this.btnNewProject.Name = "btnNewProject";
            this.btnNewProject.Size = new System.Drawing.Size(75, 23);
            this.btnNewProject.TabIndex = 0;
            this.btnNewProject.Text = "Nowy";
            this.btnNewProject.Click += new System.EventHandler(this.lblCreateProject_LinkClicked);
            // 
            // btnOpenProject
            // 
            this.btnOpenProject.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenProject.Image")));
            this.btnOpenProject.Location = new System.Drawing.Point(85, 2);
            this.btnOpenProject.Name = "btnOpenProject";
            this.btnOpenProject.Size = new System.Drawing.Size(75, 23);
            this.btnOpenProject.TabIndex = 1;
            this.btnOpenProject.Text = "Otwórz";
            this.btnOpenProject.Click += new System.EventHandler(this.lblOpenProject_LinkClicked);
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl1.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            this.labelControl1.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl1.LineVisible = true;
            this.labelControl1.Location = new System.Drawing.Point(0, 0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(314, 5);
            this.labelControl1.TabIndex = 7;
            // 
            // panel
            // 
            this.panel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel.Controls.Add(this.tabFaq);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(318, 0);
            this.panel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.panel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panel.Margin = new System.Windows.Forms.Padding(0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(527, 614);
            this.panel.TabIndex = 1;
            // 
            // tabFaq
            // 
            this.tabFaq.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabFaq.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabFaq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabFaq.Location = new System.Drawing.Point(0, 0);
            this.tabFaq.LookAndFeel.SkinName = "Metropolis";
            this.tabFaq.Name = "tabFaq";
            this.tabFaq.SelectedTabPage = this.tabPromotion;
            this.tabFaq.Size = new System.Drawing.Size(527, 614);
            this.tabFaq.TabIndex = 1;
            this.tabFaq.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPromotion,
            this.tabQuestions,
            this.tabPrawoMiejscowePL,
            this.tabISAP,
            this.tabNSA});
            this.tabFaq.Visible = false;
            this.tabFaq.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabFaq_SelectedPageChanged);
            // 
            // tabPromotion
            // 
            this.tabPromotion.Controls.Add(this.pnPromotionContent);
            this.tabPromotion.Image = ((System.Drawing.Image)(resources.GetObject("tabPromotion.Image")));
            this.tabPromotion.Name = "tabPromotion";
            this.tabPromotion.Size = new System.Drawing.Size(521, 583);
            this.tabPromotion.Text = "Aktualności";
            // 
            // pnPromotionContent
            // 
            this.pnPromotionContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnPromotionContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnPromotionContent.Location = new System.Drawing.Point(0, 0);
            this.pnPromotionContent.Name = "pnPromotionContent";
            this.pnPromotionContent.Size = new System.Drawing.Size(521, 583);
            this.pnPromotionContent.TabIndex = 3;
            // 
            // tabQuestions
            // 
            this.tabQuestions.Controls.Add(this.panelControl6);
            this.tabQuestions.Controls.Add(this.panelControl5);
            this.tabQuestions.Image = ((System.Drawing.Image)(resources.GetObject("tabQuestions.Image")));
            this.tabQuestions.Name = "tabQuestions";
            this.tabQuestions.Size = new System.Drawing.Size(525, 586);
            this.tabQuestions.Text = "FAQ";
            // 
            // panelControl6
            // 
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.grid);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl6.Location = new System.Drawing.Point(0, 0);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(525, 561);
            this.panelControl6.TabIndex = 3;
            // 
            // grid
            // 
            this.grid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grid.BackgroundImage")));
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.LookAndFeel.SkinName = "Office 2010 Silver";
            this.grid.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grid.MainView = this.view;
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(525, 561);
            this.grid.TabIndex = 0;
            this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.view});
            // 
            // view
            // 
            this.view.Appearance.GroupRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.view.Appearance.GroupRow.Options.UseFont = true;
            this.view.Appearance.Preview.Options.UseTextOptions = true;
            this.view.Appearance.Preview.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.view.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.view.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5});
            this.view.GridControl = this.grid;
            this.view.GroupCount = 1;
            this.view.Name = "view";
            this.view.OptionsBehavior.AutoExpandAllGroups = true;
            this.view.OptionsBehavior.Editable = false;
            this.view.OptionsBehavior.ReadOnly = true;
            this.view.OptionsCustomization.AllowColumnMoving = false;
            this.view.OptionsCustomization.AllowColumnResizing = false;
            this.view.OptionsCustomization.AllowFilter = false;
            this.view.OptionsCustomization.AllowQuickHideColumns = false;
            this.view.OptionsCustomization.AllowRowSizing = true;
            this.view.OptionsDetail.ShowDetailTabs = false;
            this.view.OptionsDetail.SmartDetailExpand = false;
            this.view.OptionsMenu.EnableColumnMenu = false;
            this.view.OptionsMenu.EnableFooterMenu = false;
            this.view.OptionsMenu.EnableGroupPanelMenu = false;
            this.view.OptionsView.ColumnAutoWidth = false;
            this.view.OptionsView.ShowColumnHeaders = false;
            this.view.OptionsView.ShowGroupPanel = false;
            this.view.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.view.OptionsView.ShowIndicator = false;
            this.view.OptionsView.ShowPreview = true;
            this.view.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.view.PreviewFieldName = "ShortDescription";
            this.view.PreviewLineCount = 2;
            this.view.RowSeparatorHeight = 5;
            this.view.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn4, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn1, DevExpress.Data.ColumnSortOrder.Descending)});
            this.view.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.view_RowCellClick);
            this.view.KeyUp += new System.Windows.Forms.KeyEventHandler(this.view_KeyUp);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Data";
            this.gridColumn1.FieldName = "DateModified";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 120;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn2.AppearanceCell.Options.UseFont = true;
            this.gridColumn2.Caption = "Tytuł";
            this.gridColumn2.FieldName = "Title";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 600;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Id";
            this.gridColumn3.FieldName = "ID";
            this.gridColumn3.Name = "gridColumn3";
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Dział";
            this.gridColumn4.FieldName = "TypeText";
            this.gridColumn4.Name = "gridColumn4";
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Wstęp";
            this.gridColumn5.FieldName = "ShortDescription";
            this.gridColumn5.Name = "gridColumn5";
            // 
            // panelControl5
            // 
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.lblGoToFAQWebsite);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl5.Location = new System.Drawing.Point(0, 561);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(525, 25);
            this.panelControl5.TabIndex = 2;
            // 
            // lblGoToFAQWebsite
            // 
            this.lblGoToFAQWebsite.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblGoToFAQWebsite.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblGoToFAQWebsite.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblGoToFAQWebsite.Appearance.Image")));
            this.lblGoToFAQWebsite.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblGoToFAQWebsite.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblGoToFAQWebsite.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblGoToFAQWebsite.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblGoToFAQWebsite.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblGoToFAQWebsite.Location = new System.Drawing.Point(211, 0);
            this.lblGoToFAQWebsite.Name = "lblGoToFAQWebsite";
            this.lblGoToFAQWebsite.Size = new System.Drawing.Size(314, 25);
            this.lblGoToFAQWebsite.TabIndex = 11;
            this.lblGoToFAQWebsite.Text = "Więcej informacji dotyczących Edytora Aktów Prawnych XML";
            this.lblGoToFAQWebsite.Click += new System.EventHandler(this.lblGoToFAQWebsite_Click);
            // 
            // tabPrawoMiejscowePL
            // 
            this.tabPrawoMiejscowePL.Image = ((System.Drawing.Image)(resources.GetObject("tabPrawoMiejscowePL.Image")));
            this.tabPrawoMiejscowePL.Name = "tabPrawoMiejscowePL";
            this.tabPrawoMiejscowePL.Size = new System.Drawing.Size(525, 586);
            this.tabPrawoMiejscowePL.Text = "Journals.example";
            // 
            // tabISAP
            // 
            this.tabISAP.Image = ((System.Drawing.Image)(resources.GetObject("tabISAP.Image")));
            this.tabISAP.Name = "tabISAP";
            this.tabISAP.Size = new System.Drawing.Size(525, 586);
            this.tabISAP.Text = "ISAP";
            // 
            // tabNSA
            // 
            this.tabNSA.Image = ((System.Drawing.Image)(resources.GetObject("tabNSA.Image")));
            this.tabNSA.Name = "tabNSA";
            this.tabNSA.Size = new System.Drawing.Size(525, 586);
            this.tabNSA.Text = "Orzeczenia NSA";
            // 
            // grUpdates
            // 
            this.grUpdates.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.grUpdates.Appearance.Options.UseBackColor = true;
            this.grUpdates.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.grUpdates.AppearanceCaption.Options.UseFont = true;
            this.grUpdates.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grUpdates.CaptionImage = ((System.Drawing.Image)(resources.GetObject("grUpdates.CaptionImage")));
            this.grUpdates.Controls.Add(this.panelLinks);
            this.grUpdates.Controls.Add(this.pnlHeaderUpdate);
            this.grUpdates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grUpdates.Location = new System.Drawing.Point(0, 0);
            this.grUpdates.Name = "grUpdates";
            this.grUpdates.ShowCaption = false;
            this.grUpdates.Size = new System.Drawing.Size(312, 284);
            this.grUpdates.TabIndex = 4;
            this.grUpdates.Text = "Aktualizacje automatyczne";
            // 
            // panelLinks
            // 
            this.panelLinks.Controls.Add(this.lblExercises);
            this.panelLinks.Controls.Add(this.lblWhatNew);
            this.panelLinks.Controls.Add(this.lblVersionHistory);
            this.panelLinks.Controls.Add(this.labelControl2);
            this.panelLinks.Controls.Add(this.lblMSI);
            this.panelLinks.Controls.Add(this.lblZIP);
            this.panelLinks.Controls.Add(this.labelControl3);
            this.panelLinks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLinks.Location = new System.Drawing.Point(0, 84);
            this.panelLinks.Margin = new System.Windows.Forms.Padding(0);
            this.panelLinks.Name = "panelLinks";
            this.panelLinks.Size = new System.Drawing.Size(312, 200);
            this.panelLinks.TabIndex = 10;
            // 
            // lblExercises
            // 
            this.lblExercises.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblExercises.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblExercises.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblExercises.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblExercises.Location = new System.Drawing.Point(0, 134);
            this.lblExercises.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblExercises.Name = "lblExercises";
            this.lblExercises.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.lblExercises.Size = new System.Drawing.Size(312, 20);
            this.lblExercises.TabIndex = 9;
            this.lblExercises.TabStop = true;
            this.lblExercises.Text = "Wyświetl najnowsze ćwiczenia";
            this.lblExercises.Click += new System.EventHandler(this.lblExercises_Click);
            // 
            // lblWhatNew
            // 
            this.lblWhatNew.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblWhatNew.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblWhatNew.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblWhatNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblWhatNew.Location = new System.Drawing.Point(0, 114);
            this.lblWhatNew.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblWhatNew.Name = "lblWhatNew";
            this.lblWhatNew.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.lblWhatNew.Size = new System.Drawing.Size(312, 20);
            this.lblWhatNew.TabIndex = 8;
            this.lblWhatNew.TabStop = true;
            this.lblWhatNew.Text = "Wyświetl informacje o nowościach";
            this.lblWhatNew.Click += new System.EventHandler(this.lblWhatNew_Click);
            // 
            // lblVersionHistory
            // 
            this.lblVersionHistory.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblVersionHistory.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblVersionHistory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblVersionHistory.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblVersionHistory.Location = new System.Drawing.Point(0, 94);
            this.lblVersionHistory.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblVersionHistory.Name = "lblVersionHistory";
            this.lblVersionHistory.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.lblVersionHistory.Size = new System.Drawing.Size(312, 20);
            this.lblVersionHistory.TabIndex = 7;
            this.lblVersionHistory.TabStop = true;
            this.lblVersionHistory.Text = "Wyświetl historię wersji";
            this.lblVersionHistory.Click += new System.EventHandler(this.lblVersionHistory_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl2.Location = new System.Drawing.Point(0, 67);
            this.labelControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Padding = new System.Windows.Forms.Padding(3, 10, 0, 0);
            this.labelControl2.Size = new System.Drawing.Size(312, 27);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "Dodatkowe informacje:";
            // 
            // lblMSI
            // 
            this.lblMSI.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblMSI.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblMSI.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMSI.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMSI.Location = new System.Drawing.Point(0, 47);
            this.lblMSI.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblMSI.Name = "lblMSI";
            this.lblMSI.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.lblMSI.Size = new System.Drawing.Size(312, 20);
            this.lblMSI.TabIndex = 12;
            this.lblMSI.TabStop = true;
            this.lblMSI.Text = "Instalator MSI";
            this.lblMSI.Click += new System.EventHandler(this.lblMSI_Click);
            // 
            // lblZIP
            // 
            this.lblZIP.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblZIP.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblZIP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblZIP.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblZIP.Location = new System.Drawing.Point(0, 27);
            this.lblZIP.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblZIP.Name = "lblZIP";
            this.lblZIP.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.lblZIP.Size = new System.Drawing.Size(312, 20);
            this.lblZIP.TabIndex = 13;
            this.lblZIP.TabStop = true;
            this.lblZIP.Text = "Archiwum ZIP";
            this.lblZIP.Click += new System.EventHandler(this.lblZIP_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl3.Location = new System.Drawing.Point(0, 0);
            this.labelControl3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Padding = new System.Windows.Forms.Padding(3, 10, 0, 0);
            this.labelControl3.Size = new System.Drawing.Size(312, 27);
            this.labelControl3.TabIndex = 11;
            this.labelControl3.Text = "Pobierz:";
            // 
            // pnlHeaderUpdate
            // 
            this.pnlHeaderUpdate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlHeaderUpdate.Controls.Add(this.panelControl2);
            this.pnlHeaderUpdate.Controls.Add(this.panelControl1);
            this.pnlHeaderUpdate.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeaderUpdate.Location = new System.Drawing.Point(0, 0);
            this.pnlHeaderUpdate.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHeaderUpdate.Name = "pnlHeaderUpdate";
            this.pnlHeaderUpdate.Size = new System.Drawing.Size(312, 84);
            this.pnlHeaderUpdate.TabIndex = 6;
            this.pnlHeaderUpdate.Visible = false;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.lblUpdateInfo);
            this.panelControl2.Controls.Add(this.lblUpdateHeader);
            this.panelControl2.Controls.Add(this.lblHelp);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(48, 0);
            this.panelControl2.Margin = new System.Windows.Forms.Padding(0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(264, 84);
            this.panelControl2.TabIndex = 7;
            // 
            // lblUpdateInfo
            // 
            this.lblUpdateInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUpdateInfo.ForeColor = System.Drawing.Color.Black;
            this.lblUpdateInfo.Location = new System.Drawing.Point(0, 19);
            this.lblUpdateInfo.Name = "lblUpdateInfo";
            this.lblUpdateInfo.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lblUpdateInfo.Size = new System.Drawing.Size(264, 52);
            this.lblUpdateInfo.TabIndex = 2;
            this.lblUpdateInfo.Text = "Proszę czekać...";
            // 
            // lblUpdateHeader
            // 
            this.lblUpdateHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblUpdateHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblUpdateHeader.ForeColor = System.Drawing.Color.Black;
            this.lblUpdateHeader.Location = new System.Drawing.Point(0, 0);
            this.lblUpdateHeader.Name = "lblUpdateHeader";
            this.lblUpdateHeader.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblUpdateHeader.Size = new System.Drawing.Size(264, 19);
            this.lblUpdateHeader.TabIndex = 5;
            this.lblUpdateHeader.Text = "Pobieranie informacji o aktualizacji...";
            // 
            // lblHelp
            // 
            this.lblHelp.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblHelp.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblHelp.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblHelp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblHelp.Location = new System.Drawing.Point(0, 71);
            this.lblHelp.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblHelp.Size = new System.Drawing.Size(264, 13);
            toolTipTitleItem1.Text = "Aktualizuj teraz";
            toolTipItem1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            toolTipItem1.Appearance.Options.UseImage = true;
            toolTipItem1.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem1.Image")));
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "- Zamyka aplikację \"Edytor Aktów Prawnych XML\";\r\n- Uruchamia oprogramowanie \r\n  odpowiedzialne za pobranie i zainstalowanie\r\n  nowej wersji aplikacji;\r\n- Ponownie uruchamia zaktualizowaną aplikację.";
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = "Jeżeli posiadasz otwarte dokumenty to musisz je zamknąć przed rozpoczęciem procesu aktualizacji";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.lblHelp.SuperTip = superToolTip1;
            this.lblHelp.TabIndex = 3;
            this.lblHelp.TabStop = true;
            this.lblHelp.Text = "Więcej...";
            this.lblHelp.Visible = false;
            this.lblHelp.Click += new System.EventHandler(this.lblHelp_LinkClicked);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.imgUpdateImage);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(48, 84);
            this.panelControl1.TabIndex = 4;
            // 
            // imgUpdateImage
            // 
            this.imgUpdateImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgUpdateImage.Enabled = false;
            this.imgUpdateImage.Image = Resources.NeedToUpdate4;
            this.imgUpdateImage.Location = new System.Drawing.Point(0, 0);
            this.imgUpdateImage.Name = "imgUpdateImage";
            this.imgUpdateImage.Size = new System.Drawing.Size(48, 84);
            this.imgUpdateImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgUpdateImage.TabIndex = 2;
            this.imgUpdateImage.TabStop = false;
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.xtraScrollableControl1.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControl1.Controls.Add(this.lblUserList);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(316, 287);
            this.xtraScrollableControl1.TabIndex = 1;
            // 
            // lblUserList
            // 
            this.lblUserList.AllowHtmlString = true;
            this.lblUserList.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblUserList.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblUserList.Location = new System.Drawing.Point(0, 0);
            this.lblUserList.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblUserList.Name = "lblUserList";
            this.lblUserList.Padding = new System.Windows.Forms.Padding(5);
            this.lblUserList.Size = new System.Drawing.Size(10, 23);
            this.lblUserList.TabIndex = 0;
            // 
            // StartPageDockManagerImages
            // 
            this.StartPageDockManagerImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("StartPageDockManagerImages.ImageStream")));
            this.StartPageDockManagerImages.Images.SetKeyName(0, "Alerts16.png");
            this.StartPageDockManagerImages.Images.SetKeyName(1, "StartPage_Files16.png");
            this.StartPageDockManagerImages.Images.SetKeyName(2, "StartPage_Updates16.png");
            this.StartPageDockManagerImages.Images.SetKeyName(3, "16x16_typy_organow_rady.png");
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Baza wiedzy");
            this.imageList.Images.SetKeyName(1, "Akty własne");
            this.imageList.Images.SetKeyName(2, "Dziennik Urzędowy");
            this.imageList.Images.SetKeyName(3, "Print16.png");
            // 
            // xtraGridBlending1
            // 
            this.xtraGridBlending1.GridControl = this.grid;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(604, 221);
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // pnlLeft
            // 
            this.pnlLeft.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeft.Appearance.Options.UseBackColor = true;
            this.pnlLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlLeft.Controls.Add(this.tabsLeft);
            this.pnlLeft.Controls.Add(this.grLastOpenedProjects);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(318, 614);
            this.pnlLeft.TabIndex = 0;
            // 
            // tabsLeft
            // 
            this.tabsLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabsLeft.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabsLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabsLeft.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.tabsLeft.Images = this.StartPageDockManagerImages;
            this.tabsLeft.Location = new System.Drawing.Point(0, 299);
            this.tabsLeft.LookAndFeel.SkinName = "Metropolis";
            this.tabsLeft.Name = "tabsLeft";
            this.tabsLeft.SelectedTabPage = this.tabUpdates;
            this.tabsLeft.Size = new System.Drawing.Size(318, 315);
            this.tabsLeft.TabIndex = 1;
            this.tabsLeft.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabUpdates,
            this.tabUsers});
            // 
            // tabUpdates
            // 
            this.tabUpdates.Controls.Add(this.grUpdates);
            this.tabUpdates.ImageIndex = 2;
            this.tabUpdates.Name = "tabUpdates";
            this.tabUpdates.Size = new System.Drawing.Size(312, 284);
            this.tabUpdates.Text = "Aktualizacja";
            // 
            // tabUsers
            // 
            this.tabUsers.Controls.Add(this.xtraScrollableControl1);
            this.tabUsers.ImageIndex = 3;
            this.tabUsers.Name = "tabUsers";
            this.tabUsers.Size = new System.Drawing.Size(316, 287);
            this.tabUsers.Text = "Uzytkownicy";
            // 
            // StartPageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(845, 614);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.pnlLeft);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.LookAndFeel.SkinName = "Seven";
            this.Name = "StartPageForm";
            ((System.ComponentModel.ISupportInitialize)(this.grLastOpenedProjects)).EndInit();
            this.grLastOpenedProjects.ResumeLayout(false);
            this.pnlLastOpenedProjectsOptions.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel)).EndInit();
            this.panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabFaq)).EndInit();
            this.tabFaq.ResumeLayout(false);
            this.tabPromotion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnPromotionContent)).EndInit();
            this.tabQuestions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.view)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grUpdates)).EndInit();
            this.grUpdates.ResumeLayout(false);
            this.panelLinks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeaderUpdate)).EndInit();
            this.pnlHeaderUpdate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgUpdateImage)).EndInit();
            this.xtraScrollableControl1.ResumeLayout(false);
            this.xtraScrollableControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StartPageDockManagerImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLeft)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabsLeft)).EndInit();
            this.tabsLeft.ResumeLayout(false);
            this.tabUpdates.ResumeLayout(false);
            this.tabUsers.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.GroupControl grLastOpenedProjects;
        private DevExpress.XtraEditors.PanelControl panel;
        private System.Windows.Forms.Panel pnlLastOpenedProjects;
        private System.Windows.Forms.Panel pnlLastOpenedProjectsOptions;
        private DevExpress.XtraEditors.GroupControl grUpdates;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// Holds the news, FAQ and three portal tabs. It starts hidden, and only the parameterised
        /// constructor shows it.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl tabFaq;
        private DevExpress.XtraTab.XtraTabPage tabQuestions;
        private DevExpress.XtraEditors.LabelControl lblGoToFAQWebsite;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.PictureBox imgUpdateImage;
        private DevExpress.XtraEditors.PanelControl pnlHeaderUpdate;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private System.Windows.Forms.Label lblUpdateInfo;
        private System.Windows.Forms.Label lblUpdateHeader;
        private DevExpress.XtraEditors.LabelControl lblHelp;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.LabelControl lblVersionHistory;
        private DevExpress.XtraEditors.LabelControl lblWhatNew;
        private DevExpress.XtraEditors.LabelControl lblExercises;
        /// <summary>
        /// Holds the download and information links. ShowOrHideInternetTabs shows or hides it with
        /// connectivity.
        /// </summary>
        private System.Windows.Forms.Panel panelLinks;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraTab.XtraTabPage tabPrawoMiejscowePL;
        private DevExpress.Utils.ImageCollection StartPageDockManagerImages;
        /// <summary>
        /// Renders the HTML-like user list that loadNetworkUserList builds.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblUserList;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraTab.XtraTabPage tabISAP;
        /// <summary>
        /// Its images at indices 0 and 2 are used by the buttons added to the portal tab browser.
        /// </summary>
        private System.Windows.Forms.ImageList imageList;
        private DevExpress.XtraTab.XtraTabPage tabNSA;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private DevExpress.XtraGrid.GridControl grid;
        /// <summary>
        /// Read by QuestionIsSelected and passed whole to MainForm.ShowFaqInfo on click or Enter.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView view;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraEditors.SimpleButton btnEraseList;
        private DevExpress.XtraEditors.SimpleButton btnOpenProject;
        private DevExpress.XtraEditors.SimpleButton btnNewProject;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Blending.XtraGridBlending xtraGridBlending1;
        private DevExpress.XtraTab.XtraTabPage tabPromotion;
        private DevExpress.XtraBars.Bar bar1;
        /// <summary>
        /// Hosts the news browser that loadPromotions creates.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnPromotionContent;
        private DevExpress.XtraEditors.LabelControl lblZIP;
        private DevExpress.XtraEditors.LabelControl lblMSI;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.PanelControl pnlLeft;
        /// <summary>
        /// Holds the Updates and Users tabs. SelectUpdatePanel switches it to Updates only when
        /// that tab is visible.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl tabsLeft;
        private DevExpress.XtraTab.XtraTabPage tabUpdates;
        private DevExpress.XtraTab.XtraTabPage tabUsers;
    }
}
