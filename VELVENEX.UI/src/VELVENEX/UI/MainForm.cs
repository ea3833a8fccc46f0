/*
 * Main ribbon window of the application: the constructor builds the designer UI, then runs
 * licensing, update, folder and timer setup in a fixed order while posting progress text to the
 * splash screen, and publishes itself through the static Instance property. A chain of read-only
 * properties resolves "the current project" from the foreground or active MDI window, and the
 * application-menu handlers route Save, Save As and Close to that window. The version label
 * combines licence dates, days remaining and assembly version. Startup ends in two steps: Load
 * runs once the handle exists and loads a file from the command line, and the first Activated call
 * opens the start page and hides the splash.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Solmeren.Common;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.CommonClasses;
using Solmeren.ProjectsCommon.VELVENEX;
using Solmeren.Skins._2010VS;
using Solmeren.WindowsForms.ControlLibrary;
using Solmeren.WindowsForms.Splash;
using Solmeren.Zipx;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Helpers;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTabbedMdi;
using DevExpress.XtraWizard;
using VELVENEX.BlogEngine;
using VELVENEX.Configuration;
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Configuration.Dictionaries;
using VELVENEX.Configuration.Export;
using VELVENEX.Data;
using VELVENEX.Export;
using VELVENEX.Project;
using VELVENEX.Project.Excel;
using VELVENEX.Project.Zipx;
using VELVENEX.UI.ExternalResources;
using VELVENEX.UI.Ribbon;
using VELVENEX.UI.Viewer;
using VELVENEX.UI.Viewer.FTPCommunication;
using VELVENEX.UI.Viewer.Home;
using VELVENEX.UI.Viewer.Projects;
using Microsoft.Win32;
using Application = System.Windows.Forms.Application;
using Config = VELVENEX.Configuration.ConfigFile;
using EventArgs = System.EventArgs;
#pragma warning disable 1591
namespace VELVENEX.UI
{
    public partial class MainForm : VelvenexBaseRibbonForm
    {
        private const int MRU_MAX = 10;
        /// <summary>
        /// Equals 1024 × 1024, the number of bytes in one mebibyte.
        /// </summary>
        private const int MB = 1048576;

        private XSPCreatorForm XSPForm;

        private IContainer components;
        private RibbonControl ribbonControl1;
        private RibbonPage rpMainPage;
        private RibbonPageGroup rgProject;
        private BarButtonItem btnNewProject;
        private BarButtonItem btnClose;
        private BarButtonItem btnCloseProject;
        private RibbonStatusBar ribbonStatusBar1;
        private BarButtonItem btnHelp;
        private ImageCollection imageCollectionRecentProjectsMenu;
        private BarSubItem mnuOpen;
        private BarButtonItem btnOpenZipx;
        private RibbonPageGroup rgImport;
        private BarButtonItem btnImportNordaria;
        private RibbonGalleryBarItem rgbiSkins;
        private BarSubItem iPaintStyle;
        private BarStaticItem lblLogonetAs;
        private Timer timer;
        private BarSubItem mnuSave;
        private BarButtonItem btnSaveLapx;
        private BarButtonItem btnLoadLapx;
        private BarButtonItem btnUPE;
        private BarButtonItem btnCopyProject;
        private BarStaticItem lblVersion;
        private BarButtonItem btnSaveAs;
        private RibbonPageGroup rgProjectWorkGroup;
        private RibbonPageGroup rgCommunicationModule;
        private PopupMenu btnSaveLapxPopupMenu;
        private BarButtonItem btnImportBestia;
        private BarButtonItem btnMinimize;
        private BarButtonItem btnOptions_PDF;
        private BarButtonItem btnBuyNow;
        private RibbonPageGroup rgBuyNow;
        private BarButtonItem btnDocumentation;
        private BarButtonItem btnSendMessage;
        private BarButtonItem btnShowStartPage;
        private RibbonPage rpFiles;
        private RibbonPageGroup rgStartPage;
        private RibbonPageGroup rgOpenedProjects;
        private RibbonPageGroup ribbonPageGroup18;
        private RibbonPage rpExercises;
        private RibbonPageGroup rgDocumentation;
        private RibbonPageGroup rgExercises;
        private BarButtonItem btnOpenRtfEditor;
        private BarButtonItem btnDocumentation_Attachment1;
        private BarButtonItem btnDocumentation_Attachment2;
        private BarButtonItem btnDocumentation_Attachment3;
        private BarButtonItem btnAllExercises;
        private BarButtonItem btnUpeProposal;
        private XtraTabbedMdiManager xtraTabbedMdiManager;
        private BarButtonItem btnImportBestia_XML;
        private BarButtonItem btnImportBestia_Images;
        private PopupMenu btnBestiaPopupMenu;
        private BarButtonItem btnCreateProjectFrom;
        private PopupMenu btnNewProjectPopupMenu;
        private BarStaticItem lblMemoryUsage;
        private RepositoryItemMarqueeProgressBar repositoryItemMarqueeProgressBar1;
        private RibbonPage rpWorkgroup;
        private RibbonPageGroup rgOptions;
        private BarButtonItem btnCloseAllWindows;
        internal ImageCollection largeImages;
        internal ImageCollection smallImages;
        private BarButtonItem btnOpenXSP;
        private BarButtonItem btnCreateXSP;
        private BarButtonItem btnImportXml;
        private RibbonPageGroup rgAddOns;
        private BarButtonItem btnDocumentOptions;
        private BarEditItem ribbonProgressEdit;
        private RepositoryItemProgressBar repositoryItemProgressBar1;
        private BarButtonItem btnRenewLicense;
        private BarStaticItem lblIsConnected;
        private RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private RibbonPageGroup rgSkins;
        private BarButtonItem btnSkrybot;
        private BarButtonItem btnUpeProposal4;
        private Timer tm;
        private FileSystemWatcher LicWatcher;
        private BarSubItem btnBuyNowMenu;
        private BarButtonItem btnBuyNowOrder;
        private BarButtonItem btnImportLapx;

        /// <summary>
        /// Holds the window that was active before the ribbon's application button opened the menu,
        /// so MainMenu_HideMenuClicked can give focus back to it.
        /// </summary>
        private Form FormBeforeApplicationButtonClick;
        private bool isRibbonRefresh;
        private int MemoryPerformanceCount;
        private bool tm_Busy;
        private AdministrativeData m_AdministrativeData;
        private BackgroundWorker CheckForUpdatesWorker;
        private bool btnUpeProposal4_Running;

        private Collection<MRUListItem> MRUList = new Collection<MRUListItem>();
        private string tempApplicationType = string.Empty;

        public List<Post> FaqData { get; set; }

        internal event EventHandler FaqLoaded;

        /// <summary>
        /// Passes FaqData as the sender rather than this form, so handlers receive the post list
        /// directly. The null check covers the case where no handler has subscribed.
        /// </summary>
        internal void DoFaqLoaded()
        {
            if (FaqLoaded != null)
            {
                FaqLoaded(FaqData, new EventArgs());
            }
        }

        internal void ShowFaqInfo(GridView view)
        {
            // Only the first selected row is used, and only if it is a Post. Any other row type
            // does nothing.
            if (view.SelectedRowsCount > 0)
            {
                int[] rows = view.GetSelectedRows();
                if (rows.Length > 0)
                {
                    object row = view.GetRow(rows[0]);
                    if (row != null)
                    {
                        Post post = row as Post;
                        if (post != null)
                        {
                            // Processes pending window messages so the grid finishes repainting
                            // before the file write and the browser window start.
                            Application.DoEvents();
                            // Title and Content are inserted into the XHTML shell as they are,
                            // without encoding, so any markup in the post is rendered by the
                            // browser.
                            string html = "<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\"><html xmlns=\"http://www.w3.org/1999/xhtml\" ><head><title>";
                            html += post.Title;
                            html += "</title></head><body>";
                            html += post.Content;
                            html += "</body></html>";
                            // The file name in the temp folder is fixed, so each call overwrites
                            // the page written by the previous one.
                            string fileName = Path.Combine(Path.GetTempPath(), "faqitem.htm");
                            File.WriteAllText(fileName, html, Encoding.UTF8);
                            // The application menu is hidden first, because the grid can sit
                            // inside that menu and would otherwise stay over the browser window.
                            MainMenu.HideMenu();
                            WebBrowserForm.ShowBrowser(fileName, this);
                        }
                    }
                }
            }
        }

        public static MainForm Instance { get; private set; }

        internal MainFormMenu MainMenu { get; private set; }

        public ProjectFileWindow CurrentProjectFileWindow
        {
            get
            {
                // A floating (non-MDI) ProjectFileWindow that owns the OS foreground window takes
                // priority. For example, an undocked project window with focus wins over whichever
                // tab is the active MDI child.
                IntPtr foreground = Program.GetForegroundWindow();
                if (foreground != IntPtr.Zero)
                {
                    try
                    {
                        foreach (Form f in Application.OpenForms)
                        {
                            if (f.Handle == foreground && f is ProjectFileWindow && !f.IsMdiChild)
                            {
                                return f as ProjectFileWindow;
                            }
                        }
                    }
                    catch { }
                }
                if (ActiveMdiChild is ProjectFileWindow)
                {
                    return ActiveMdiChild as ProjectFileWindow;
                }
                return null;
            }
        }

        public ProjectFileControl CurrentProjectControl
        {
            get
            {
                // Each of these wrapper properties resolves CurrentProjectFileWindow again through
                // the foreground-window search, and each returns null when no project window is
                // current.
                if (CurrentProjectFileWindow != null)
                {
                    return CurrentProjectFileWindow.ProjectControl;
                }
                return null;
            }
        }

        public StartPageForm StartPage
        {
            get
            {
                // Returns the first StartPageForm among the MDI children. loadStartPage keeps at
                // most one open.
                foreach (Form f in MdiChildren)
                {
                    if (f is StartPageForm)
                    {
                        return f as StartPageForm;
                    }
                }
                return null;
            }
        }

        public SuperToolTip OpenProjectSuperTip
        {
            get { return btnOpenZipx.SuperTip; }
        }

        public ProjectFile CurrentProjectObject
        {
            get
            {
                if (CurrentProjectFileWindow != null)
                {
                    return CurrentProjectFileWindow.CurrentProject;
                }
                return null;
            }
        }

        public string CurrentFileName
        {
            get
            {
                if (CurrentProjectFileWindow != null && CurrentProjectFileWindow.CurrentProject != null)
                {
                    return CurrentProjectFileWindow.CurrentProject.OriginalFileName;
                }
                return string.Empty;
            }
            // When no project is open, the assignment is silently dropped.
            set
            {
                if (CurrentProjectFileWindow != null && CurrentProjectFileWindow.CurrentProject != null)
                {
                    CurrentProjectFileWindow.CurrentProject.OriginalFileName = value;
                }
            }
        }

        public event EventHandler<Solmeren.CommonClasses.EventArgs<Form>> MdiChildChanged;

        public MainForm()
        {
            // The splash messages stay in Polish to match the UI. Instance is set before
            // InitializeComponent so that code reached during initialisation can already see
            // MainForm.Instance.
            Program.ShowSplashProgress("Uruchamianie formularza głównego...");
            Instance = this;
            AbortNow = false;
            IsClosing = false;
            CloseCancel = false;
            ShowCloseDialog = true;
            UpdateStatusInfo = new VelvenexUpdateInfo { Error = string.Empty, MSI = string.Empty, Status = VelvenexUpdateStaus.None, ZIP = string.Empty };
            WaitForm.VisibleChanged += WaitForm_VisibleChanged;

            Program.ShowSplashProgress("Inicjalizacja formularza głównego...");
            InitializeComponent();
            // The designer may show btnUpeProposal4, but it is forced hidden here regardless.
            btnUpeProposal4.Visibility = BarItemVisibility.Never;

            Program.ShowSplashProgress("Konfigurowanie aplikacji...");
            LoadToolbar();

            Ribbon.Minimized = false;
            Ribbon.Enabled = true;
            Ribbon.SelectedPage = rpMainPage;
            Ribbon.AllowKeyTips = false;
            // The ribbon is un-minimised, enabled and set to the main page before skins and labels
            // load, so the first paint shows the main page.
            getExercises();

            Text = Application.ProductName;
            Icon = Properties.Resources.velvenex;
            InitializeSkins();
            SetVersionLabel();
            lblLogonetAs.Caption = ConfigFile.GetAutoLoginData().Login;

            Program.ShowSplashProgress("Przygotowanie menu plik...");
            InitializeMainMenu();
            // Only when support is NiedostepneDlaPerspektywna does startup check for updates. In
            // every other case the send-message and help buttons are hidden instead.
            if (ConfigFile.GetSupport(Program.IsInternetConnected) == APXSupport.NiedostepneDlaPerspektywna)
            {
                Program.ShowSplashProgress("Sprawdzanie aktualizacji...");
                CheckForUpdates();
            }
            else
            {
                btnSendMessage.Visibility = BarItemVisibility.Never;
                btnHelp.Visibility = BarItemVisibility.Never;
            }
            // Reads the AdministrativeData property. If it yields null, CreateNetworkFolders loads
            // the data from the config file itself.
            CreateNetworkFolders(AdministrativeData);
            Program.ShowSplashProgress("Inicjalizacja modułów eksportowych...");
            // The export and Excel modules fetch their licences here, before the timer starts, so
            // work started by the timer can already rely on them.
            VELVENEX.Export.Controller.GetLicense();
            VELVENEX.Project.Excel.Controller.GetLicense();
            VELVENEX.Project.Excel.Controller.GetLicense2();
            Program.ShowSplashProgress("Kończenie...");
            DoTimer();
            tm.Start();
            InitializeLicWatcher();
            ConfigFile.RefreshStaticDictionaries();
        }

        private void InitializeMainMenu()
        {
            // Handlers are attached only when the menu is first created. Calling this method again
            // therefore never subscribes a second time, and it never replaces a drop-down control
            // that is already assigned.
            if (MainMenu == null)
            {
                MainMenu = new MainFormMenu(this);
                MainMenu.ExitButtonClicked    += MainMenu_ExitButtonClicked;
                MainMenu.HideMenuClicked      += MainMenu_HideMenuClicked;
                MainMenu.OptionsButtonClicked += MainMenu_OptionsButtonClicked;
                MainMenu.SaveButtonClicked    += MainMenu_SaveButtonClicked;
                MainMenu.SaveAsButtonClicked  += MainMenu_SaveAsButtonClicked;
                MainMenu.CloseButtonClicked   += MainMenu_CloseButtonClicked;
            }
            if (Ribbon.ApplicationButtonDropDownControl == null)
            {
                Ribbon.ApplicationButtonDropDownControl = MainMenu;
            }
        }

        private void MainMenu_CloseButtonClicked(object sender, System.EventArgs e)
        {
            // Closes whichever MDI child is active, which may be the start page and not a project.
            if (ActiveMdiChild != null)
            {
                ActiveMdiChild.Close();
            }
        }

        private void MainMenu_SaveAsButtonClicked(object sender, System.EventArgs e)
        {
            if (CurrentProjectFileWindow != null)
            {
                CurrentProjectFileWindow.SaveLapxFile(SaveType.SaveAs);
            }
        }

        private void MainMenu_SaveButtonClicked(object sender, System.EventArgs e)
        {
            if (CurrentProjectFileWindow != null)
            {
                CurrentProjectFileWindow.SaveLapxFile(SaveType.Save);
            }
        }

        private void MainMenu_OptionsButtonClicked(object sender, EventArgs e)
        {
            ShowOptionsForm();
        }

        private void MainMenu_HideMenuClicked(object sender, EventArgs e)
        {
            Ribbon.HideApplicationButtonContentControl();
            RefreshRibbon();
            // Gives focus back to the window that was active before the menu opened, and does
            // nothing if that window is unknown or already active.
            if (ActiveMdiChild != FormBeforeApplicationButtonClick && FormBeforeApplicationButtonClick != null)
            {
                FormBeforeApplicationButtonClick.Activate();
            }
        }

        private void MainMenu_ExitButtonClicked(object sender, EventArgs e)
        {
            CloseApplication();
        }

        public void CreateNetworkFolders(AdministrativeData x)
        {
            //tworzenie folderów w katalogu domyślnym
            try
            {
                // A null argument means "read fresh from the config file". DebugMode is applied
                // from that data even when no folders are created.
                if (x == null)
                {
                    x = ConfigFile.GetAdministrativeData();
                }
                Program.DebugMode = x.DebugMode;
                //Czy przechowują sie w domyślnym katalogu
                if (!string.IsNullOrEmpty(x.DefaultDirectory) && x.CreateSubFolders)
                {
                    //Szablony Lapx
                    string dir1 = Path.Combine(x.DefaultDirectory, "Szablony");
                    if (!Directory.Exists(dir1))
                    {
                        Directory.CreateDirectory(dir1);
                    }

                    //Dokumenty
                    string dir2 = Path.Combine(x.DefaultDirectory, "Dokumenty");
                    if (!Directory.Exists(dir2))
                    {
                        Directory.CreateDirectory(dir2);
                    }

                    //Eksport
                    string dir3 = Path.Combine(x.DefaultDirectory, "Eksport");
                    if (!Directory.Exists(dir3))
                    {
                        Directory.CreateDirectory(dir3);
                    }

                    //Subfolders in Eksport
                    IDictionary<string, string> eksport = TypeExtensions2.GetEnumDictionary(typeof(ExportType), true);
                    foreach (string s in eksport.Values)
                    {
                        string eksport1 = Path.Combine(dir3, s);
                        if (!Directory.Exists(eksport1))
                        {
                            Directory.CreateDirectory(eksport1);
                        }
                    }

                    //Subfolders in Dokumenty
                    {
                        // The plural display name of each LegalActType becomes a subfolder of
                        // Dokumenty.
                        IDictionary<string, string> dok = TypeExtensions.GetEnumDictionaryPluralName(typeof(LegalActType), true);
                        foreach (string s in dok.Values)
                        {
                            string dokDir = Path.Combine(dir2, s);
                            if (!Directory.Exists(dokDir))
                            {
                                Directory.CreateDirectory(dokDir);
                            }
                        }

                        //Wnioski
                        string dir4 = Path.Combine(x.DefaultDirectory, "Wnioski");
                        if (!Directory.Exists(dir4))
                        {
                            Directory.CreateDirectory(dir4);
                        }
                    }
                }
            }
            catch (Exception er)
            {
                // Any failure, such as an unreachable network path or denied access, is logged and
                // not rethrown, so startup continues without the folders.
                ConfigFile.LogException("Błąd podczas tworzenia folderów w domyslnym katalogu", er);
            }
        }

        private void SetVersionLabel()
        {
            // Stays as the open-licence text unless the licence lookup below succeeds, and is
            // replaced by a warning if that lookup throws.
            string suffix = "(Licencja otwarta)";
            try
            {
                SetIsConnectedLabel();
                if (Program.ApplicationType != APXType.OpenSource)
                {
                    string licenseCode = ConfigFile.GetLicenseCode();

                    ApxLicense apxLicense = ApxLicenseHelper.GetApxLicense(licenseCode, Program.IsInternetConnected);
                    if (apxLicense != null)
                    {
                        // TimeSpan.Days truncates toward zero. For example, 29.9 days left gives
                        // 29, and half a day past expiry gives 0, which the check further down
                        // treats as expired.
                        int dnipozostalo = (apxLicense.EndDate - DateTime.Now).Days;
                        // The renew button shows once fewer than 30 whole days remain, including
                        // after expiry. With 20 days left it is visible.
                        btnRenewLicense.Visibility = dnipozostalo < 30 ? BarItemVisibility.Always : BarItemVisibility.Never;
                        ((ToolTipItem)btnRenewLicense.SuperTip.Items[1]).Text = "Otwiera formularz pozwalający na wysłanie wniosku o odnowienie licencji na kolejny rok.\r\n<b>Uwaga!</b><br>Twoja licencja wygaśnie za <b>" + dnipozostalo + " dni</b>.";
                        // The warning styling starts within 14 days of the end date. With 20 days
                        // left this is false and the label is reset. With 10 days left the label
                        // turns red and gets a warning tooltip.
                        if (DateTime.Now > apxLicense.EndDate.AddDays(-14))
                        {
                            this.lblVersion.ImageIndex = 162;
                            this.lblVersion.Appearance.ForeColor = Color.Red;
                            this.lblVersion.SuperTip = new SuperToolTip { AllowHtmlText = DefaultBoolean.False };
                            this.lblVersion.SuperTip.Items.AddTitle("Licencja wygasająca");
                            // With days left, the tooltip shows the countdown. At 0 or below, it
                            // shows the no-support text.
                            ToolTipItem ti = new ToolTipItem
                                {
                                    Text = dnipozostalo > 0 ? "<b>Uwaga!</b><br>Twoja licencja wygaśnie za <b>" + dnipozostalo + " dni</b>.<br>Wyślij wniosek o odnowienie licencję wybierając w zakładce 'Start' przycisk 'Odnowienie licencji'." :
                                        "<b>BRAK WSPARCIA I DOSTĘPU DO POMOCY TECHNICZNEJ</b><br>Twoja licencja wygasła! Nie masz prawa do instalowania nowych wersji i korzystania z pomocy technicznej.",
                                Images = Ribbon.Images,
                                ImageIndex = 162,
                                AllowHtmlText = DefaultBoolean.False
                            };

                            this.lblVersion.SuperTip.Items.AddSeparator();
                            this.lblVersion.SuperTip.Items.Add(ti);
                        }
                        else
                        {
                            this.lblVersion.ImageIndex = -1;
                            this.lblVersion.Appearance.Reset();
                            this.lblVersion.SuperTip = null;
                        }

                        // A positive day count shows the licence count and the date range. At zero
                        // or fewer days, the caption carries the no-support text.
                        if (dnipozostalo > 0)
                        {
                            suffix = $"(Ilość licencji: {apxLicense.LicenseCount}, Od {apxLicense.StartDate.ToShortDateStringPL()} do {apxLicense.EndDate.ToShortDateString()})";
                        }
                        else
                        {
                            suffix = "BRAK WSPARCIA I DOSTĘPU DO POMOCY TECHNICZNEJ";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during the licence check replaces the suffix with a
                // contact-the-producer warning and is logged, so the label is still set below.
                suffix = "(Uwaga problem z licencją. Skontaktuj się z producentem)";
                ConfigFile.LogException(ex);
            }
            {
                // Runs after the try/catch whatever its outcome, so the caption always gets the
                // application type, assembly version and informational version.
                AssemblyInformation ai = new AssemblyInformation(Assembly.GetExecutingAssembly());
                this.lblVersion.Caption = "Wersja " + Program.ApplicationType.GetCategory() + " " + ai.Version + " " + ai.InformationalVersion + " " + suffix;
            }
        }

        private void SetIsConnectedLabel()
        {
            // The check is skipped while the wait form is visible. The ImageIndex compare means
            // the icon and hint are rewritten only when the connection state differs from what is
            // shown (0 means connected, 1 means not).
            if (WaitForm.IsVisible() == false)
            {
                if (Program.IsInternetConnected != (lblIsConnected.ImageIndex == 0))
                {
                    if (Program.IsInternetConnected)
                    {
                        lblIsConnected.ImageIndex = 0;
                        lblIsConnected.Hint = "Połączony z internetem";
                    }
                    else
                    {
                        lblIsConnected.ImageIndex = 1;
                        lblIsConnected.Hint = "Brak połączenia z internetem";
                    }
                }
                // The start page, if open, is told to show or hide its internet-dependent tabs on
                // every call, even if the state did not change.
                if (StartPage != null)
                {
                    StartPage.ShowOrHideInternetTabs();
                }
            }
        }

        private void loadStartPage()
        {
            // Nothing is opened while the application is closing, so a late activation cannot
            // reopen the start page.
            if (IsClosing == false)
            {
                foreach (Form f in MdiChildren)
                {
                    // Keeps a single start page: if one exists it is activated and no second one
                    // is created.
                    if (f is StartPageForm)
                    {
                        f.Activate();
                        return;
                    }
                }

                var frm = new StartPageForm(this);
                try
                {
                    frm.MdiParent = this;
                    frm.Show();
                }
                catch { }
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // Sets a named window property on the main form's handle, with the handle as
                    // its value. SetProp returns zero on failure, which is turned into an
                    // exception and reported through the message box.
                    if (Solmeren.Win32.SetProp(Handle, "0500B265-0B7D-4A64-A0C3-26433A226CF3", (int)Handle) == 0)
                    {
                        throw new ApplicationException("Nie można ustawić Id aplikacji.");
                    }

                    Application.DoEvents();
                    // The ribbon is fully initialised before a file from the command line is
                    // loaded, because loading opens a project window that uses the ribbon.
                    ribbonControl1.ForceInitialize();
                    LoadLapxFileFromArgs();
                }
                catch (Exception ex)
                { VelvenexMessageBox.ShowException(ex); }
            }
            finally
            {
                // Runs on success and on failure alike, after the start-up work completes.
                Solmeren.Common.Utils.ClearMemory();
            }
        }

        /// <summary>
        /// Activated fires every time the form regains focus, so this flag limits the start-page
        /// setup to the first activation.
        /// </summary>
        private bool isStartPageInitialized = false;

        private void MainForm_Activated(object sender, EventArgs e)
        {
            try
            {
                if (isStartPageInitialized == false)
                {
                    // The flag is set before the work runs. If a message box or dialog shown
                    // during setup reactivates the form, the setup is not repeated.
                    isStartPageInitialized = true;
                    Program.ShowSplashProgress("Ładowanie strony startowej...");
                    loadStartPage();
                    RaiseSkinChanged();
                    if (Program.FileName == null)
                    {
                        Program.HideSplashProgress();
                    }
                    RefreshRibbon();
                    // The application mutex is created only once, after the start page is loaded.
                    if (Program.ApplicationMutex == null)
                    {
                        Program.CreateApplicationMutex();
                    }
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
            finally
            {
                // Runs on every activation, including ones that skip the setup above, so the
                // splash is always hidden once the form has focus.
                Program.HideSplashProgress();
            }
        }
    }
}
