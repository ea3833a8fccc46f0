/*
 * Hosts one legal-act project package in a ribbon MDI child window. Initialize attaches the window
 * to its parent view, applies administrative settings that hide ribbon buttons, and loads the
 * package through LoadProject; only after that does it set up shortcuts and the spell checker.
 * LoadProject builds a new ProjectFile, adds missing internal files and XML to the package, and
 * warns when a signed file was renamed; it then creates a ProjectFileControl once, wires its
 * events to this window and docks it into the content panel. CurrentProject, ProjectControl and
 * IsInitialized are the state these steps share; RemoveProjectControl clears the last two, and
 * ReloadProject pairs it with LoadProject to rebuild the editor. MainForm must be set before
 * LoadProject runs, because LoadProject passes MainForm.Ribbon to the control.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace VELVENEX.UI
{
    public partial class ProjectFileWindow : VelvenexBaseRibbonForm
    {
        /// <summary>
        /// Status text passed to ShowProgress when pasted-text analysis finishes; it replaces the
        /// text set when the analysis began. Protected, so derived windows can report the same
        /// finished state.
        /// </summary>
        protected const string COMPLETE = "Gotowe";

        #region GlobalConstants

        public const int StandardTick = 1000;
        #endregion

        #region Events
        /// <summary>
        /// Raised at the start of LoadProject, and in the constructor, only when a handler is
        /// attached. Because the event is private, only code inside this class can attach to it.
        /// </summary>
        private event EventHandler CloseStateChanged;
        private event EventHandler LegalActNoLongAvaiable;
        private event EventHandler<Solmeren.CommonClasses.EventArgs<string>> FileLocked;
        private event EditorElementClickHandler ElementMenuClosed;
        private event AppCloseStateChangedHandler AppCloseStateChanged;
        /// <summary>
        /// Raised at the end of a successful LoadProject, after the editor control has been added
        /// to the content panel. Handlers therefore see the new project already open.
        /// </summary>
        private event MruListMustByRefreshedHandler MruListMustByRefresh;
        private event ProjectMustByOpenHandler ProjectMustByOpen;
        private event ProjectButtonAddedHandler ProjectButtonAdded;
        private event EventHandler<Solmeren.CommonClasses.EventArgs<VELVENEX.Export.Controls.LinkClickedArgs>> ViewerLinkClicked;
        #endregion

        #region Filds
        /// <summary>
        /// Read once in the constructor from the administrative configuration. Later changes to the
        /// configuration do not reach an open window.
        /// </summary>
        private bool showPasteAsPanel;
        /// <summary>
        /// Set to true when the editor starts analysing pasted text and back to false when it
        /// finishes, so the flag stays raised for the whole analysis. Protected, so derived windows
        /// can check it before updating the ribbon.
        /// </summary>
        protected bool doNotRefreshRibbon;
        private DevExpress.XtraBars.BarButtonItem btn;
        /// <summary>
        /// Czy odświeżanie ribbona jest uzasadnione?
        /// </summary>
        private bool isRibbonRefresh;
        #endregion

        #region Static fields

        /// <summary>
        /// Podpisywanie jest w toku
        /// </summary>
        internal static bool IsSiging = false;

        #endregion

        private event EventHandler ProjectStateChanged;

        #region Events
        /// <summary>
        /// Backing field for IsSignedTip; it stays null until that property is first read.
        /// </summary>
        DevExpress.Utils.SuperToolTip isSignedTip;
        /// <summary>
        /// Backing field for IsNotSignedTip; it is filled lazily in the same way.
        /// </summary>
        DevExpress.Utils.SuperToolTip isNotSignedTip;

        #endregion

        #region Properties

        /// <summary>
        /// Initialize sets this to false each time it runs a first-time initialization; the private
        /// setter keeps changes inside this class.
        /// </summary>
        public bool IsClosing
        {
            get;
            private set;
        }

        /// <summary>
        /// False after construction and after RemoveProjectControl. It becomes true only at the end
        /// of Initialize, once LoadProject has succeeded. While it is true, Initialize does nothing
        /// and returns false. ReloadProject calls LoadProject directly, so after a reload this
        /// stays false even though a project is open.
        /// </summary>
        public bool IsInitialized
        {
            get;
            private set;
        }

        /// <summary>
        /// Assigned only in Initialize. LoadProject reads MainForm.Ribbon, so calling LoadProject
        /// or ReloadProject before Initialize fails with a null reference.
        /// </summary>
        public Solmeren.Core.UI.Views.IRibbonFormView MainForm { get; private set; }

        /// <summary>
        /// Created and wired to this window's handlers only when it is null on entry to
        /// LoadProject. Repeated LoadProject calls reuse the same control without subscribing
        /// again, until RemoveProjectControl sets it to null.
        /// </summary>
        public VELVENEX.Project.ProjectFileControl ProjectControl { get; private set; }

        /// <summary>
        /// Takes the editor out of the content panel and resets the window to the uninitialized
        /// state; it does nothing when no control is present. Refresh followed by DoEvents lets the
        /// panel repaint without the control before the reference is dropped. After ClearMemory,
        /// the second DoEvents processes the messages that are still pending. The control is only
        /// detached and unreferenced here; the event handlers that LoadProject attached to it are
        /// not removed in this method.
        /// </summary>
        protected void RemoveProjectControl()
        {
            if (this.ProjectControl != null)
            {
                this.pnlContent.Controls.Remove(this.ProjectControl);
                this.pnlContent.Refresh();
                Application.DoEvents();

                this.ProjectControl = null;
                IsInitialized = false;

                Solmeren.Common.Utils.ClearMemory();
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Tears down the current editor and opens the given file. Because RemoveProjectControl
        /// sets ProjectControl to null, LoadProject builds and wires a fresh control. LoadProject's
        /// result is discarded, so a failed legislative-body update leaves the window without an
        /// editor in the panel.
        /// </summary>
        protected void ReloadProject(string filename)
        {
            RemoveProjectControl();
            LoadProject(filename);
        }

        /// <summary>
        /// Replaced by a new ProjectFile on every LoadProject call. SetWindowCaption, GetMark and
        /// the loading steps all read it and assume it is not null.
        /// </summary>
        public VELVENEX.Project.Zipx.ProjectFile CurrentProject { get; set; }

        public VELVENEX.Project.ProjectControlTabs SelectedTab
        {
            get;
            private set;
        }

        /// <summary>
        /// Podpowiedź wyświetlana na przycisku 'Podpisz ponownie'
        /// </summary>
        internal DevExpress.Utils.SuperToolTip IsSignedTip
        {
            // Built on first read and cached in isSignedTip, so later reads return the same
            // object. The item uses the ribbon's large image list, so Ribbon must already exist
            // when this is first read. AllowHtmlText lets the <b> markup in the text render as
            // bold. The parts are added in order: title, separator, then the text item.
            get
            {
                if (isSignedTip == null)
                {
                    isSignedTip = new DevExpress.Utils.SuperToolTip();

                    DevExpress.Utils.ToolTipItem toolTipItem = new DevExpress.Utils.ToolTipItem();
                    toolTipItem.Text = "Podpisz <b>ponownie</b> akt prawny oraz wszystkie powiązane zasoby bezpiecznym podpisem elektronicznym, walidowanym za pomocą kwalifikowanego certyfikatu.";
                    toolTipItem.Images = this.Ribbon.LargeImages;
                    toolTipItem.ImageIndex = 72;
                    toolTipItem.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;

                    isSignedTip.Items.AddTitle("Wielokrotne podpisywanie aktu prawnego");
                    isSignedTip.Items.AddSeparator();
                    isSignedTip.Items.Add(toolTipItem);
                }

                return isSignedTip;
            }
        }
        /// <summary>
        /// Podpowiedź wyświetlana na przycisku 'Podpisz'
        /// </summary>
        internal DevExpress.Utils.SuperToolTip IsNotSignedTip
        {
            // Same lazy construction as IsSignedTip but with a different text, title and image
            // index. Any exception while building is caught and ignored, so the caller gets the
            // field's current value instead of an exception.
            get
            {
                try
                { 
                    if (isNotSignedTip == null)
                    {
                        isNotSignedTip = new DevExpress.Utils.SuperToolTip();

                        DevExpress.Utils.ToolTipItem toolTipItem = new DevExpress.Utils.ToolTipItem();
                        toolTipItem.Text = "Podpisz akt prawny oraz wszystkie powiązane zasoby bezpiecznym podpisem elektronicznym, walidowanym za pomocą kwalifikowanego certyfikatu.";
                        toolTipItem.Images = this.Ribbon.LargeImages;
                        toolTipItem.ImageIndex = 56;
                        toolTipItem.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;

                        isNotSignedTip.Items.AddTitle("Podpisywanie aktu prawnego");
                        isNotSignedTip.Items.AddSeparator();
                        isNotSignedTip.Items.Add(toolTipItem);
                    }
                }
                catch
                { 
                }
                return isNotSignedTip;
            }
        }
        #endregion

        private bool rpMainPageVisible = true;

        #region Konstruktor i inicjalizacja

        /// <summary>
        /// InitializeComponent runs first, so the ribbon buttons exist before their Tag and
        /// Visibility are set below. Each of the four justification buttons stores its
        /// HorizontalJustificationValues member in Tag, so code that receives the clicked item can
        /// read the alignment from it. The date-and-number button starts hidden; LoadProject shows
        /// it only for a partially signed package.
        /// </summary>
        public ProjectFileWindow()
        {
            InitializeComponent();

            this.Icon = VELVENEX.UI.Properties.Resources.lapx;
            this.IsInitialized = false;
            DisableTimer();

            if (CloseStateChanged != null)
                CloseStateChanged(this, new EventArgs());

            btnHorizontalJustify.Tag = Solmeren.Common.LegalActXml.Enumerations.HorizontalJustificationValues.Justify;
            btnHorizontalJustifyCenter.Tag = Solmeren.Common.LegalActXml.Enumerations.HorizontalJustificationValues.Center;
            btnHorizontalJustifyLeft.Tag = Solmeren.Common.LegalActXml.Enumerations.HorizontalJustificationValues.Left;
            btnHorizontalJustifyRight.Tag = Solmeren.Common.LegalActXml.Enumerations.HorizontalJustificationValues.Right;

            showPasteAsPanel = VELVENEX.Configuration.ConfigFile.GetAdministrativeData().ShowPasteAsPanel;

            btnUpdateDateAndNumber.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        }

        /// <summary>
        /// Returns true only when the window was not yet initialized and LoadProject succeeded.
        /// False covers both "already initialized" and "load failed". After a failed load, MainForm
        /// and MdiParent stay set and IsInitialized stays false, so Initialize can be called again.
        /// If parentForm is not a Form, the as cast gives null and the window is not an MDI child.
        /// </summary>
        public bool Initialize(Solmeren.Core.UI.Views.IRibbonFormView parentForm, string fileName)
        {
            if (!this.IsInitialized)
            {
                this.MainForm = parentForm;
                this.MdiParent = parentForm as Form;
                this.IsClosing = false;

                // The shared institution and legislative-body dictionaries are reloaded only when
                // at least one of them is missing. Windows opened later reuse what the first one
                // loaded.
                if (VELVENEX.Configuration.ConfigFile.InstitutionList == null || VELVENEX.Configuration.ConfigFile.LegislativeBodyList == null)
                    VELVENEX.Configuration.ConfigFile.RefreshStaticDictionaries();

                VELVENEX.Configuration.ConfigFileElements.AdministrativeData administrativeData = VELVENEX.Configuration.ConfigFile.GetAdministrativeData();

                // Without administrative data, the print, NORDARIA-sign and XML buttons keep their
                // designer visibility.
                if (administrativeData != null)
                {
                    if (administrativeData.HidePrintButton)
                        this.btnPrint.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    if (administrativeData.HideSignAsNORDARIAButton)
                        this.btnNordariaSaveAndSign.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    if (administrativeData.HideXmlButton)
                        this.btnShowXML.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }

                // Shortcuts and the spell checker are configured only after a successful load, and
                // IsInitialized is set last. A load that fails leaves all three untouched.
                // InitializeSpellChecker receives administrativeData even when it is null.
                if (this.LoadProject(fileName))
                {
                    //Nadajemy wszystkim podsattawowym przyciskom ze wstążki odpowieni Shortcut odczytywany z pliku
                    applyItemShortcuts();

                    //Inicjalizujemy słownik i autokorektę do obsługi autoepoprawiania
                    InitializeSpellChecker(administrativeData);

                    IsInitialized = true;

                    return true;
                }
            }

            return false;
        }

        #region Obsługa projektu / pliku

        /// <summary>
        /// Opens fileName as the current project and shows it in the editor. Returns false only
        /// when the project is not locked and updateLegislativeBody fails. In that case the control
        /// has already loaded the project and been docked, but InitEditor is not called and the
        /// control is not added to the panel. Exceptions from XML generation are shown and
        /// swallowed. Exceptions from the other steps, such as building the ProjectFile, reach the
        /// caller.
        /// </summary>
        public bool LoadProject(string fileName)
        {
            if (CloseStateChanged != null)
                CloseStateChanged(this, new EventArgs());

            ShowProgress("Ładowanie projektu...");
            ShowFileSize(fileName);
            // Each call builds a new ProjectFile and drops the previous CurrentProject reference;
            // nothing else from an earlier load is reused except ProjectControl.
            this.CurrentProject = new VELVENEX.Project.Zipx.ProjectFile(fileName);

            // A package without the VELVENEX_EDIT entry gets its internal files created first. Then
            // only that entry is extracted into the project directory, so the editor finds it on
            // disk. A package that already has the entry is left as it is.
            if (!this.CurrentProject.ZipxFile.FileExists(Solmeren.Zipx.ZipxFiles.VELVENEX_EDIT))
            {
                VELVENEX.Project.InternalFilesController controller = new VELVENEX.Project.InternalFilesController();
                controller.CreateInternalFiles(this.CurrentProject.ZipxFile);

                Solmeren.Zipx.ZipxFiles.ExtractFile(this.CurrentProject.ZipxFile, Solmeren.Zipx.ZipxFiles.VELVENEX_EDIT, this.CurrentProject.ProjectDir);
            }

            // For an unsigned project this whole block is skipped, so the date-and-number button
            // keeps the visibility it already had. On a first load that is hidden, from the
            // constructor.
            if (this.CurrentProject.IsSigned)
            {
                this.btnUpdateDateAndNumber.Visibility = CurrentProject.ZipxFile.IsSignedPartial ?
                    DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;

                // Jeżeli przy otwieraniu podpisanego projektu wykryta zostanie zmiana nazwy pliku,
                // wyświetl ostrzeżenie.
                Solmeren.Zipx.Package.Properties.FileProperiesElements.FileProperties fileProperties = this.
                    CurrentProject.ZipxFile.GetProperties();
                // Warns only when the package records a non-empty original name, that stored path
                // does not contain "\temp\" in any letter case, and the file-name parts differ.
                // The file-name comparison itself is case-sensitive. Example: stored
                // C:\Docs\act_12.lapx opened as D:\Copy\act_12.lapx gives no warning, because only
                // the names are compared. Opened as D:\act_12_new.lapx, it warns. A stored
                // C:\Work\Temp\x.lapx never warns, since lowering it yields "\temp\".
                if (fileProperties != null &&
                    !string.IsNullOrEmpty(fileProperties.FileName) &&
                    

                    // sprawdzenie, czy plik nie znajduje się w folderze tymczasowym
                    !fileProperties.FileName.ToLower().Contains("\\temp\\") &&
                    
                    // porównanie nazw plików wyprowadzonych z pełnych ścieżek
                    System.IO.Path.GetFileName(fileProperties.FileName) !=
                    System.IO.Path.GetFileName(this.CurrentProject.OriginalFileName))
                {
                    // Shown once per load and does not stop loading; the project opens normally
                    // after the user closes the message.
                    DevExpress.XtraEditors.VelvenexMessageBox.ShowWarning("Uwaga!" + "\r\n" +
                        "Nazwa podpisanego pliku została zmieniona z " +
                        System.IO.Path.GetFileName(fileProperties.FileName) + " na " +
                        System.IO.Path.GetFileName(this.CurrentProject.
                        OriginalFileName) + "." +
                        "\r\nZalecane jest zweryfikowanie podpisów elektronicznych złożonych pod tym dokumentem.");
                }
            }

            // Runs when the project's local properties are not yet initialized. The temporary HTML
            // file is read as UTF-8 and converted to XML, with project information that has an
            // Undefined status, the current time and empty text fields. A non-null result is
            // stored in the package under the XML entry, and the local properties are then
            // initialized from it. A null result leaves them uninitialized, so the next load tries
            // again.
            if (!this.CurrentProject.IsInitializedLocalProperties)
            {
                try
                {
                    System.Xml.Linq.XElement xmlDocument = System.Xml.Html2Xml.GetXml(System.IO.File.ReadAllText(this.CurrentProject.TempHtmlFilePath, Encoding.UTF8),
                        new VELVENEX.Project.ProjectInfo(Solmeren.Common.LegalActXml.Enumerations.LegalActStatus.Undefined, DateTime.Now, string.Empty, string.Empty, string.Empty,
                        this.CurrentProject.ProjectDir, this.CurrentProject.IsFrozen, this.CurrentProject.ZipxFile,
                        this.CurrentProject.ZipxConf.DocumentOptions),
                        false
                        );

                    if (xmlDocument != null)
                    {
                        this.CurrentProject.ZipxFile.AppendFile(Solmeren.Zipx.ZipxFiles.XML, xmlDocument);

                        CurrentProject.InitializeLocalProperties();
                    }
                }
                catch (Exception ex)
                {
                    // Conversion or file errors are reported to the user, and loading continues
                    // with the properties still uninitialized.
                    DevExpress.XtraEditors.VelvenexMessageBox.ShowException(ex);
                }
            }

            // Set only after the package has been read, because the caption depends on
            // CurrentProject's file name and temporary-file flag.
            this.SetWindowCaption();

            // Subscriptions are made only here, when the control is created, which keeps handlers
            // from being attached twice on repeated loads into the same control.
            if (this.ProjectControl == null)
            {
                ShowProgress("Ładowanie projektu...");

                this.ProjectControl = new VELVENEX.Project.ProjectFileControl(Program.ApplicationType);
                ShowProgress("Ładowanie projektu...");

                this.ProjectControl.ClickElement += ProjectControl_ClickElement;
                this.ProjectControl.ChangeElement += ProjectControl_ChangeElement;
                this.ProjectControl.Progress += ProjectControl_Progress;
                this.ProjectControl.MetricSaved += ProjectControl_MetricSaved;
                this.ProjectControl.ImageClick += ProjectControl_ImageClick;
                ProjectControl.ViewerLinkClick += new EventHandler<Solmeren.CommonClasses.EventArgs<VELVENEX.Export.Controls.LinkClickedArgs>>(ProjectControl_ViewerLinkClick);
                this.ProjectControl.XspExported += ProjectControl_XspExported;

                ProjectControl.TabSelectedIndexChanged += new EventHandler<Solmeren.CommonClasses.EventArgs<DevExpress.XtraTab.TabPageChangedEventArgs>>(ProjectControl_TabSelectedIndexChanged);
                ProjectControl.CertifaceteSelected += new EventHandler<Solmeren.CommonClasses.EventArgs<string>>(ProjectControl_CertifaceteSelected);

                this.ProjectControl.PastedTextAnalizeBegin += ProjectControl_PastedTextAnalizeBegin;
                this.ProjectControl.PastedTextAnalizeEnd += ProjectControl_PastedTextAnalizeEnd;
            }

            // The control loads the project against the main form's ribbon, not this window's own
            // ribbon, and fills the panel once it is added.
            this.ProjectControl.LoadProject(this.CurrentProject, this.MainForm.Ribbon);
            this.ProjectControl.Dock = DockStyle.Fill;

            // Locked projects skip the legislative-body update and cannot fail at this point. For
            // unlocked ones a failed update returns before the editor is initialized or shown.
            if (!this.CurrentProject.IsLocked)
                if (!updateLegislativeBody())
                    return false;

            // The editor is initialized before the control goes into the panel, so it first
            // appears already set up.
            this.ProjectControl.InitEditor();
            this.pnlContent.Controls.Add(this.ProjectControl);


            if (MruListMustByRefresh != null)
                MruListMustByRefresh(this, new EventArgs());

            UpdateApperance();

            Solmeren.Common.Utils.ClearMemory();

            return true;
        }

        /// <summary>
        /// Paired with ProjectControl_PastedTextAnalizeEnd. Between the two, doNotRefreshRibbon is
        /// true and the progress text reports that pasted text is being analysed.
        /// </summary>
        private void ProjectControl_PastedTextAnalizeBegin(object sender, EventArgs e)
        {
            this.doNotRefreshRibbon = true;
            this.ShowProgress("Trwa analizowanie wklejanego tekstu...");
        }

        /// <summary>
        /// Clears the flag raised at the start of the analysis and replaces the progress text with
        /// COMPLETE.
        /// </summary>
        private void ProjectControl_PastedTextAnalizeEnd(object sender, EventArgs e)
        {
            this.doNotRefreshRibbon = false;
            this.ShowProgress(COMPLETE);
        }

        /// <summary>
        /// Passes the selected certificate's subject name, carried in e.Entity, to
        /// SigningWaitControl together with this window.
        /// </summary>
        private void ProjectControl_CertifaceteSelected(object sender, Solmeren.CommonClasses.EventArgs<string> e)
        {
            SigningWaitControl.WriteSubjectName(this, e.Entity);
        }

        /// <summary>
        /// A temporary (unsaved) project gets a fixed caption; any other project shows its original
        /// file name without path or extension. For example, C:\Acts\resolution.lapx gives
        /// "resolution". CurrentProject must be set before this is called.
        /// </summary>
        public void SetWindowCaption()
        {
            if (!this.CurrentProject.IsTemporaryFile)
                this.Text = System.IO.Path.GetFileNameWithoutExtension(this.CurrentProject.OriginalFileName);
            else
                this.Text = "Niezapisany projekt aktu";
        }
        /// <summary>
        /// Gets tehj mark of legal act.
        /// </summary>
        /// <value>
        /// The mark.
        /// </value>
        public Solmeren.Zipx.Package.RootElements.XmlFiles.LegalActMark GetMark()
        {
            // Builds the legal-act mark from the project's temporary type, status, date, number
            // and legislative-body names, plus a subject taken from the "tytul" element of the
            // editor's HTML metric. When the metric is null, the subject is an empty string. Any
            // exception, for example a null TempLegislativeBody, is shown to the user and the
            // method returns null, so callers must handle a null mark.
            try
            {
                string subjectOfResolution = string.Empty;
                System.Xml.Linq.XElement htmlMetric = ProjectControl.GetHtmlMetric();

                if (htmlMetric != null)
                    subjectOfResolution = htmlMetric.VELVENEX_GetElementByClassName("tytul").InnerText();

                return VELVENEX.Object.Zipx.Package.RootElements.XmlFiles.LegalActController.CreateLegalActMark(CurrentProject.TempLegalActType,
                    CurrentProject.TempLegalActStatus, CurrentProject.TempLegalActDate, CurrentProject.TempLegalActNumber,
                    CurrentProject.TempLegislativeBody.NameNominative, CurrentProject.TempLegislativeBody.NameGenitive,
                    subjectOfResolution);
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.VelvenexMessageBox.ShowException(ex);
            }
            return null;
        }
        #endregion
        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.Utils.ImageCollection largeImages;
        private System.Windows.Forms.Timer timer;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory rpcLegalAct;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgInsert;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory rpcTables;
        /// <summary>
        /// Ribbon owned by this window. LoadProject gives the editor control MainForm.Ribbon, and
        /// the signing tooltips take their images from this form's Ribbon property.
        /// </summary>
        protected DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        protected DevExpress.XtraBars.BarButtonItem btnCopy;
        protected DevExpress.XtraBars.BarButtonItem btnCut;
        protected DevExpress.XtraBars.BarButtonItem btnBold;
        /// <summary>
        /// Hidden in Initialize when administrative data sets HideSignAsNORDARIAButton; otherwise
        /// it keeps its designer visibility.
        /// </summary>
        protected DevExpress.XtraBars.BarButtonItem btnNordariaSaveAndSign;
        protected DevExpress.XtraBars.BarButtonItem btnBlockDocument;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rgpStandardView;
        protected DevExpress.XtraBars.BarButtonItem btnElement_FooterNoteNumber;
        protected DevExpress.XtraBars.BarButtonItem btnChangeNumber;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Preambula;
        protected DevExpress.XtraBars.BarButtonItem btnElement_PodstawaPrawna;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Czesc;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Ksiega;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Tyt;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Dzial;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Rozdzial;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Oddzial;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Artykul;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Paragraf;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Ustep;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Punkt;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Litera;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Tiret;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Podpis;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Lista;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Uwaga;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Wyspa;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Akapit;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Srodtytul;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Uzasadnienie;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Image;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Table;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Zalacznik;
        protected DevExpress.XtraBars.BarButtonItem btnElement_NazwaZalacznika;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Zalacznik_bin;
        protected DevExpress.XtraBars.BarButtonItem btnAppendLapxAsAttachment;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Hyperlink;
        protected DevExpress.XtraBars.BarButtonItem btnElement_ISAPHyperlink;
        protected DevExpress.XtraBars.BarButtonItem btnElement_BigLetter;
        protected DevExpress.XtraBars.BarButtonItem btnElement_RomanLetter;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Enter;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Spacja;
        protected DevExpress.XtraBars.BarButtonItem btnElement_PodzialStrony;
        protected DevExpress.XtraBars.BarButtonItem btnAppendLapx;
        protected DevExpress.XtraBars.BarButtonItem btnExportPDF;
        protected DevExpress.XtraBars.BarButtonItem btnExportDOCX;
        protected DevExpress.XtraBars.BarButtonItem btnExportHTML;
        protected DevExpress.XtraBars.BarButtonItem btnExportRTF;
        protected DevExpress.XtraBars.BarButtonItem btnExportODT;
        protected DevExpress.XtraBars.BarButtonItem btnAmendment_AddToFolder;
        protected DevExpress.XtraBars.BarButtonItem btnAmendment_RemoveFromFolder;
        protected DevExpress.XtraBars.BarButtonItem btnAmendment_Folder;
        protected DevExpress.XtraBars.BarButtonItem btnAmendment_ReplaceElement;
        protected DevExpress.XtraBars.BarButtonItem btnAmendment_AddElement;
        protected DevExpress.XtraBars.BarButtonItem btnAmendment_RemoveElement;
        protected DevExpress.XtraBars.BarButtonItem btnElement_Cytowanie;
        protected DevExpress.XtraBars.BarButtonItem btnCreateUnifiedFile;
        protected DevExpress.XtraBars.BarButtonItem btnPaste;
        protected DevExpress.XtraBars.BarSubItem btnPasteAs;
        protected DevExpress.XtraBars.BarButtonItem btnPasteAsArticle;
        protected DevExpress.XtraBars.BarButtonItem btnItalic;
        /// <summary>
        /// This button and the other three horizontal justification buttons receive their alignment
        /// value in Tag in the constructor.
        /// </summary>
        protected DevExpress.XtraBars.BarButtonItem btnHorizontalJustifyLeft;
        protected DevExpress.XtraBars.BarButtonItem btnHorizontalJustifyCenter;
        protected DevExpress.XtraBars.BarButtonItem btnHorizontalJustifyRight;
        protected DevExpress.XtraBars.BarButtonItem btnHorizontalJustify;
        public DevExpress.XtraBars.BarButtonItem btnLegalActMetric;
        protected DevExpress.XtraBars.BarSubItem btnInsertSymbol;
        protected DevExpress.XtraBars.BarButtonItem btnInsertSymbol_1;
        protected DevExpress.XtraBars.BarButtonItem btnInsertSymbol_2;
        protected DevExpress.XtraBars.BarButtonItem btnInsertSymbol_3;
        protected DevExpress.XtraBars.BarButtonItem btnInsertSymbol_4;
        protected DevExpress.XtraBars.BarButtonItem btnInsertSymbol_5;
        protected DevExpress.XtraBars.BarButtonItem btnInsertSymbol_6;
        protected DevExpress.XtraBars.BarButtonItem btnInsertSymbol_7;
        protected DevExpress.XtraBars.BarButtonItem btnInsertSymbol_8;
        protected DevExpress.XtraBars.BarButtonItem btnInsertSymbol_9;
        protected DevExpress.XtraBars.BarButtonItem btnInsertSymbol_10;
        protected DevExpress.XtraBars.BarButtonItem btnInsertSymbol_11;
        protected DevExpress.XtraBars.BarButtonItem btnInsertSymbol_More;
        protected DevExpress.XtraBars.BarButtonItem btnImportExcel;
        protected DevExpress.XtraBars.BarButtonItem btnImportImages;
        protected DevExpress.XtraBars.BarButtonItem btnExportZIP;
        protected DevExpress.XtraBars.BarButtonItem btnExportWord;
        protected DevExpress.XtraBars.BarButtonItem btnExportWordML;
        protected DevExpress.XtraBars.BarButtonItem btnOpenInRTFEditor;
        protected DevExpress.XtraBars.BarButtonItem btnPasteAsParagraph;
        protected DevExpress.XtraBars.BarButtonItem btnPasteAsSubParagraph;
        protected DevExpress.XtraBars.BarButtonItem btnPasteAsPoint;
        protected DevExpress.XtraBars.BarButtonItem btnPasteAsLetter;
        protected DevExpress.XtraBars.BarButtonItem btnPasteAsDash;
        protected DevExpress.XtraBars.BarButtonItem btnPasteAsSection;
        protected DevExpress.XtraBars.BarButtonItem btnPasteAsFootnote;
        protected DevExpress.XtraBars.BarButtonItem btnUnderline;
        protected DevExpress.XtraBars.BarButtonItem btnSup;
        protected DevExpress.XtraBars.BarButtonItem btnSub;
        protected DevExpress.XtraBars.BarButtonItem btnUndo;
        protected DevExpress.XtraBars.BarButtonItem btnRedo;
        protected DevExpress.XtraBars.BarButtonItem btnRotateLeft;
        protected DevExpress.XtraBars.BarButtonItem btnRotateRight;
        protected DevExpress.XtraBars.BarButtonItem btnSigning;
        protected DevExpress.XtraBars.BarButtonItem btnSignInfo;
        protected DevExpress.XtraBars.BarButtonItem btnVerify;
        /// <summary>
        /// Hidden in Initialize when administrative data sets HideXmlButton.
        /// </summary>
        protected DevExpress.XtraBars.BarButtonItem btnShowXML;
        protected DevExpress.XtraBars.BarButtonItem btnShowPDF;
        /// <summary>
        /// Hidden in Initialize when administrative data sets HidePrintButton.
        /// </summary>
        protected DevExpress.XtraBars.BarButtonItem btnPrint;
        protected DevExpress.XtraBars.BarButtonItem btnRenumberAll;
        protected DevExpress.XtraBars.BarButtonItem btnUnlink;
        protected DevExpress.XtraBars.BarButtonItem btnTable_DeleteCol;
        protected DevExpress.XtraBars.BarButtonItem btnTable_InsertColBefore;
        protected DevExpress.XtraBars.BarButtonItem btnTable_InsertColAfter;
        protected DevExpress.XtraBars.BarButtonItem btnTable_DeleteRow;
        protected DevExpress.XtraBars.BarButtonItem btnTable_InsertRowBefore;
        protected DevExpress.XtraBars.BarButtonItem btnTable_InsertRowAfter;
        protected DevExpress.XtraBars.BarButtonItem btnTable_MergeCellsHorizontally;
        protected DevExpress.XtraBars.BarButtonItem btnTable_MergeCellsVertically;
        protected DevExpress.XtraBars.Ribbon.RibbonPage rpAdmentments;
        protected DevExpress.Utils.ImageCollection smallImages;
        protected DevExpress.XtraBars.Ribbon.RibbonPage rpFormatting;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgClipboard01;
        protected DevExpress.XtraBars.Ribbon.RibbonPage rpLegalActOptions;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgClipboard02;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgTextFormat;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgRotateImage;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgLegalActOptions;
        protected DevExpress.XtraBars.Ribbon.RibbonPage rpLegalActElements;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgStandardLegalActElements;
        protected DevExpress.XtraBars.Ribbon.RibbonPage rpLegalActElementsOutOfStandard;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgSiging;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgUtils;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgSystematicElements;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgRedactionElements;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgOtherRedationElements;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgResources;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgNonStandardElements;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgImport;
        protected DevExpress.XtraBars.Ribbon.RibbonPage rpExport;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgExport;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgRTFEdit;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgWorkingFolder;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgRevisionTags;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgUnified;
        protected DevExpress.XtraBars.Ribbon.RibbonPage rpTable;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgTable_Format;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgTableColumns;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgTable_Rows;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpcTable_Merge;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPasteAs;
        protected DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPreviewOptionsHtml;
        private DevExpress.XtraBars.BarSubItem mnuPageBreak;
        private DevExpress.XtraBars.BarButtonItem btnElement_PodzialStrony_Pionowa;
        private DevExpress.XtraBars.BarButtonItem btnElement_PodzialStrony_Pozioma;
        private DevExpress.XtraBars.BarButtonItem btnExportEPUB;
        private DevExpress.XtraBars.BarButtonItem btnVerticalTop;
        private DevExpress.XtraBars.BarButtonItem btnVerticalCenter;
        private DevExpress.XtraBars.BarButtonItem btnVerticalBottom;
        private DevExpress.XtraBars.BarButtonItem btnSetColumnAlign_Left;
        private DevExpress.XtraBars.BarButtonItem btnSetColumnAlign_Center;
        private DevExpress.XtraBars.BarButtonItem btnSetColumnAlign_Right;
        private DevExpress.XtraBars.BarButtonItem btnSetColumnAlign_Justify;
        private DevExpress.XtraBars.BarButtonItem btnExportXSP;
        /// <summary>
        /// Holds the editor control while a project is open. LoadProject adds ProjectControl here
        /// after InitEditor, and RemoveProjectControl takes it out again.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnlContent;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpMainPage;
        private DevExpress.XtraBars.BarSubItem mnuExport;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu;
        private DevExpress.XtraBars.BarButtonItem btnSaveLapxFile;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rgProject;
        private DevExpress.XtraBars.BarButtonItem btnCloseProject;
        private DevExpress.XtraBars.BarButtonItem btnSaveAs;
        private DevExpress.XtraBars.PopupMenu btnSavePopupMenu;
        private DevExpress.XtraBars.BarButtonItem btnCopyProject;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPreviewOptions;
        private DevExpress.XtraBars.BarButtonItem btnPreview_FitToHeight;
        private DevExpress.XtraBars.BarButtonItem btnPreview_FitToOnePage;
        private DevExpress.XtraBars.BarButtonItem btnPreview_FitToTwoPage;
        private DevExpress.XtraBars.BarButtonItem btnPreview_FitToWidth;
        private DevExpress.XtraBars.BarButtonItem btnPreview_ShowFindToolbar;
        private DevExpress.XtraBars.BarButtonItem btnTableEditor;
        private DevExpress.XtraBars.BarButtonItem btnInsertSymbol_12;
        private DevExpress.XtraBars.BarButtonItem btnElement_EmDash;
        private DevExpress.XtraBars.BarButtonItem btnInsertEq;
        private DevExpress.XtraBars.BarButtonItem btnSaveAsBlocked;
        private DevExpress.XtraBars.PopupMenu btnBlockDocumentPopupMenu;
        private DevExpress.XtraBars.BarButtonItem btnPreview_ShowAlwaysNumber;
        private DevExpress.XtraBars.BarButtonItem btnPreview_ShowAlwaysDate;
        private DevExpress.XtraBars.BarButtonItem btnRemoveSignatures;
        private DevExpress.XtraBars.BarButtonItem btnElement_GaldavelHyperlink;
        private DevExpress.XtraBars.BarButtonItem btnFind;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgEdit;
        private DevExpress.XtraBars.BarButtonItem btnUndoTable;
        private DevExpress.XtraBars.BarButtonItem btnFindReplace;
        private DevExpress.XtraBars.BarSubItem btnExportImage;
        private DevExpress.XtraBars.BarButtonItem btnExportPNG;
        private DevExpress.XtraBars.BarButtonItem btnExportJPG;
        private DevExpress.XtraBars.BarButtonItem btnExportBMP;
        private DevExpress.XtraBars.BarButtonItem btnExportTIF;
        private DevExpress.XtraBars.BarButtonItem btnSpellCkecker;
        private DevExpress.XtraBars.BarButtonItem btnSpellCheckDictionary;
        private DevExpress.XtraBars.BarButtonItem btnHistoricalColors;
        private DevExpress.XtraBars.BarButtonItem btnTest;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.PopupMenu popupMenu2;
        private DevExpress.XtraBars.BarButtonItem btnExportFlash;
        private DevExpress.XtraBars.BarButtonItem btnExportXAML;
        private DevExpress.XtraBars.BarStaticItem lblFileInfo;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar statusBar;
        private DevExpress.XtraBars.BarButtonItem btnShowSourceEditor;
        /// <summary>
        /// Hidden in the constructor. LoadProject sets it to Always only for a signed package whose
        /// ZipxFile reports IsSignedPartial, and to Never for any other signed package.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem btnUpdateDateAndNumber;
        private DevExpress.XtraBars.BarButtonItem btnShowDocumentSettings;
    }
}
