/*
 * Holds the state and properties of a project editing control and sets it up. The control has an
 * HTML editor browser, a document structure tree and three preview tabs: the main preview, TJ and
 * TH. The parameterless constructor builds the editor browser and hides the TJ and TH tabs. The
 * typed constructor then creates either HTML web views or page-layout viewers, depending on the
 * viewer type resolved from configuration. LoadProject fills the tree and panels from a project,
 * and WriteHtmlDocument dumps the editor body to a temporary XHTML file. Setting CurrentElement
 * keeps the real parent element, the tree selection and the class names in step, then raises
 * either ElementChanged or ElementClicked.
 */
namespace VELVENEX.Project {
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using Solmeren.CommonClasses;
    using Solmeren.Zipx.Package.RootElements.HtmlFiles;
    using Aspose.Words;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;
    using VELVENEX.Configuration.ConfigFileElements;
    using VELVENEX.Data.Utils;
    using VELVENEX.Export.Controls;
    using VELVENEX.Project.Utils;
    using VELVENEX.Project.Zipx;
    using mshtml;
    using Solmeren.ProjectsCommon.VELVENEX;

    using WinForm = Solmeren.WindowsForms.Splash.WaitForm;

    public partial class ProjectFileControl : ProjectFileControlBase {
        #region Components

        /// <summary>
        /// Holds the calendar year read from the local clock when the control instance is
        /// constructed.
        /// </summary>
        private Int32 lastSelectedYear = DateTime.Now.Year;

        /// <summary>
        /// Path of the dock manager layout XML inside the configuration's default directory, fixed
        /// when the control is constructed.
        /// </summary>
        private String layoutXmlPath = Path.Combine(VELVENEX.Configuration.ConfigFile.DEFAULT_DIRECTORY, "VELVENEX.Project.DockManager.xml");

        /// <summary>
        /// Nazwa wewnętrzna jednostki redakcyjnej wskazanej kursorem myszy.
        /// </summary>
        private String m_CurrentClassName = String.Empty;

        /// <summary>
        /// Nazwa znacznika jednostki redakcyjnej wskazanej w dokumencie.
        /// </summary>
        private String m_CurrentTagName = String.Empty;

        /// <summary>
        /// Aktualnie wybrany skórkę.
        /// </summary>
        private String _currentSkin = String.Empty;

        #endregion

        #region Public Events

        /// <summary>
        /// Zdarzenie występuje w momencie wystąpienia hipercłącza.
        /// </summary>
        public event EventHandler<EventArgs<LinkClickedArgs>> ViewerLinkClick;

        /// <summary>
        /// Zdarzenie wywoływane przy zmianie zakładki.
        /// </summary>
        public event EventHandler<EventArgs<TabPageChangedEventArgs>> TabSelectedIndexChanged;

        #endregion

        #region OnClickElement

        /// <summary>
        /// Raises ElementClicked only when it has subscribers and the sender is an HtmlElement; any
        /// other sender is ignored without error. The CurrentElement setter calls this, passing the
        /// element as sender, when the same element id is selected again.
        /// </summary>
        protected void OnClickElement( object sender, EventArgs eventArgs ) {
            if( ElementClicked != null ) {
                HtmlElement element = sender as HtmlElement;

                if( element != null ) {
                    // The event carries the real parent's class name and the current internal
                    // class name as they stand after the latest CurrentElement assignment.
                    ElementClicked( this, new EditorElementClickArgs( element, RealParentElementName, CurrentClassName, element.TagName ) );
                }
            }
        }

        #endregion OnClickElement

        #region Private Characteristics

        /// <summary>
        /// Class name of the nearest real parent of the current element. It keeps its earlier value
        /// when getRealParent throws or returns null.
        /// </summary>
        private String m_RealParentElementName = String.Empty;

        #region Current

        /// <summary>
        /// Zwraca bieżącą kontrolkę ProjectFileControll
        /// </summary>
        public static ProjectFileControl Current { get; private set; }

        #endregion Current

        /// <summary>
        /// Zwraca wybraną zakładkę.
        /// </summary>
        public ProjectControlTabs SelectedTab {
            get {
                // Casts the raw page index to the enum, so the enum members must line up with the
                // tab pages' positions.
                return (ProjectControlTabs)tabs.SelectedTabPageIndex;
            }
        }

        #region SpellCheckerController

        /// <summary>
        /// Created on first access and then shared by every instance of the control, because the
        /// backing field is static.
        /// </summary>
        public static SpellCheckerHelper SpellCheckerController {
            get {
                if( m_SpellCheckerController == null ) m_SpellCheckerController = new SpellCheckerHelper();

                return m_SpellCheckerController;
            }
        }

        #endregion // SpellCheckerController

        #region DocumentStructureTreeView

        /// <summary>
        /// Zwraca drzewo struktury dokumentu.
        /// </summary>
        public TreeView DocumentStructureTreeView {
            get {
                return tv;
            }
        }

        #endregion DocumentStructureTreeView

        #region TjXmlFilePath

        /// <summary>
        /// Ścieżka do pliku tekstu jednolitego zapisana w katalogu projektu.
        /// </summary>
        public String TjXmlFilePath { get; private set; }

        #endregion

        #region ThXmlFilePath

        /// <summary>
        /// Ścieżka do pliku tabeli homologacji zapisana w katalogu projektu.
        /// </summary>
        public String ThXmlFilePath { get; private set; }

        #endregion

        #region CurrentProjectInfo

        /// <summary>
        /// Builds a new ProjectInfo on every read and returns null while no project is loaded.
        /// </summary>
        public ProjectInfo CurrentProjectInfo {
            get {
                if( ProjectFile != null ) {
                    String nameNominative = String.Empty;
                    String nameGenitive = String.Empty;

                    // Body names come from TempLegislativeBody when it is set, otherwise from the
                    // legal act's Mark; if neither exists, both names stay empty strings.
                    if( ProjectFile.TempLegislativeBody != null ) {
                        nameNominative = ProjectFile.TempLegislativeBody.NameNominative;
                        nameGenitive = ProjectFile.TempLegislativeBody.NameGenitive;
                    }
                    else if( ProjectFile.ZipxFile.LegalAct != null && ProjectFile.ZipxFile.LegalAct.Mark != null ) {
                        nameNominative = ProjectFile.ZipxFile.LegalAct.Mark.LegislativeBodyNominative;
                        nameGenitive = ProjectFile.ZipxFile.LegalAct.Mark.LegislativeBodyGenetive;
                    }

                    // The constructor takes the genitive name before the nominative one, the
                    // reverse of the local variables' declaration order.
                    return new ProjectInfo( ProjectFile.TempLegalActStatus, 
                                            ProjectFile.TempLegalActDate,
                                            ProjectFile.TempLegalActNumber,
                                            nameGenitive, nameNominative,
                                            ProjectFile.ProjectDir, ProjectFile.IsFrozen,
                                            ProjectFile.ZipxFile, ProjectFile.ZipxConf.DocumentOptions );
                }

                return null;
            }
        }

        #endregion

        /// <summary>
        /// Zwraca pasek narzędzi.
        /// </summary>
        public RibbonControl Ribbon {
            get {
                return m_Ribbon;
            }
        }

        /// <summary>
        /// Zwraca obiekt projektu.
        /// </summary>
        public ProjectFile ProjectFile {
            get {
                return m_ProjectFile;
            }
        }

        /// <summary>
        /// Zwraca lub ustawia wartość określającą, czy zawartość jest zmodyfikowany.
        /// </summary>
        public Boolean IsModified { get; set; }

        /// <summary>
        /// Pobiera lub ustawia flagę określającą, czy podgląd powinien zostać odświeżony.
        /// </summary>
        public Boolean PreviewMustByRefreshed { get; set; }

        #region IsProjectLoading

        /// <summary>
        /// Pobiera lub ustawia wartość określającą, czy trwa ładowanie projektu.
        /// </summary>
        public Boolean IsProjectLoading {
            get;
            set;
        }

        #endregion IsProjectLoading

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets its result from the editor's DOM body, wraps it through the private overload and
        /// returns the temp file path. It returns null when the browser has no document, no body or
        /// no outer HTML.
        /// </summary>
        public String WriteHtmlDocument() {
            DoProgress( "Zapisywanie zmian trybu edycji..." );

            // Path.GetTempFileName creates an empty file with a unique name in the user's temp
            // directory, and that file is overwritten below.
            String path = Path.GetTempFileName();

            // Processes pending window messages, so the progress text is painted before the DOM is
            // read.
            Application.DoEvents();

            if( wb.Document != null ) {
                IHTMLDocument2 iDoc = wb.DomDocument2();

                if( iDoc != null && iDoc.body != null && iDoc.body.outerHTML != null ) {
                    String html = iDoc.body.outerHTML;

                    // Packs the executing assembly's product information, the body markup and the
                    // target path for the writer overload.
                    var param = new BackgroundWorkerArgumentClass {AppInfo = new AssemblyInformation(System.Reflection.Assembly.GetExecutingAssembly()), Body = html, FileName = path};

                    WriteHtmlDocument(param);

                    return path;
                }
            }

            return null;
        }

        /// <summary>
        /// Writes an XHTML page: XML declaration, html root with the XHTML namespace, a head with
        /// title, UTF-8 charset meta, a generator meta built from product name and version, and a
        /// relative link to StyleSheet.css. Then come the body with VELVENEX_FixNbsp applied and
        /// the closing tag. A null argument writes nothing.
        /// </summary>
        private void WriteHtmlDocument(BackgroundWorkerArgumentClass a) {
            if( a != null ) {
                // File.CreateText writes UTF-8 and overwrites any existing file, which matches the
                // charset declared in the header lines.
                using( var sw = File.CreateText(a.FileName) ) {
                    sw.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
                    sw.WriteLine("<html xmlns=\"http://www.w3.org/1999/xhtml\">");
                    sw.WriteLine("<head>");
                    sw.WriteLine("<title>Akt prawny</title>");
                    sw.WriteLine("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />");
                    sw.WriteLine("<meta name=\"generator\" content=\"" + a.AppInfo.Product + " v." + a.AppInfo.Version + "\" />");
                    sw.WriteLine("<link rel=\"stylesheet\" type=\"text/css\" href=\"StyleSheet.css\" />");
                    sw.WriteLine("</head>");

                    sw.WriteLine( a.Body.VELVENEX_FixNbsp() );
                    sw.WriteLine("</html>");

                    sw.Close();
                }
            }
        }

        /// <summary>
        /// True only while the edit page is the selected tab.
        /// </summary>
        private Boolean EditingTabEnabled {
            get {
                return tabs.SelectedTabPage == tabEdit;
            }
        }


        /// <summary>
        /// Ładuje plugin i pobiera wartość określającą, czy plugin TJ i TH należy wyświetlić.
        /// </summary>
        public void ShowAdditionalTabs() {
            // Both tabs use the same condition, so TJ and TH are always shown or hidden together:
            // only for a non-empty folder and a non-Docx application type.
            setTabTjVisible( FolderState == FolderState.NotEmpty && ApplicationType != APXType.Docx );
            setTabThVisible( FolderState == FolderState.NotEmpty && ApplicationType != APXType.Docx );
        }

        /// <summary>
        /// Pobiera wartość określającą, czy włączony jest podgląd w programie VELVENEX lub stronie internetowej.
        /// </summary>
        public Boolean AllXpsPreviewEnabled {
            // True when page-layout viewers are in use and one of the three preview pages is
            // selected; AllHtmlPreviewEnabled is the same test for HTML viewers.
            get {
                return !HtmlViewersEnabled && ( tabs.SelectedTabPage == tabPreview || tabs.SelectedTabPage == tabTH || tabs.SelectedTabPage == tabTJ );
            }
        }

        /// <summary>
        /// Pobiera wartość określającą, czy włączony jest podgląd w Html.
        /// </summary>
        public Boolean AllHtmlPreviewEnabled {
            get {
                return HtmlViewersEnabled && ( tabs.SelectedTabPage == tabPreview || tabs.SelectedTabPage == tabTH || tabs.SelectedTabPage == tabTJ );
            }
        }

        /// <summary>
        /// Pobiera wartość określającą, czy włączony jest podgląd dokumentu.
        /// </summary>
        public Boolean XpsPreviewEnabled {
            get {
                // Unlike AllXpsPreviewEnabled, this checks only the page at position 1 and
                // compares the index, not a page reference.
                return !HtmlViewersEnabled && tabs.SelectedTabPageIndex == 1;
            }
        }

        #region CurrentElement

        /// <summary>
        /// Pobiera lub ustawia aktualnie wskazany (kursorem myszy) element HTML.
        /// </summary>
        public HtmlElement CurrentElement {
            get {
                return m_CurrentElement;
            }
            // Null is ignored, so the current element can't be cleared through this setter.
            set {
                if (value != null) {
                    try
                    {
                        // Any exception while finding the real parent or selecting its tree node
                        // is swallowed, so the rest of the setter still runs with the old parent
                        // name.
                        m_RealParentElement = this.getRealParent(value);
                        if (m_RealParentElement != null)
                        {
                            m_RealParentElementName = m_RealParentElement.GetClassName();

                            // Keeps the document structure tree's selection in step with the
                            // element chosen in the editor.
                            this.selectTreeNode(m_RealParentElement);
                        }
                    }
                    catch {}

                    HtmlElement ePrevoius = m_CurrentElement;

                    // The ids of the old and new elements decide below whether this counts as a
                    // change or a repeated click.
                    String pid = m_CurrentElement.GetId(), cid = value.GetId();

                    // The old internal class name is saved before being overwritten, so the event
                    // can report both the old and the new name.
                    String previousInternalClassName = m_CurrentClassName;
                    m_CurrentClassName = value.GetClassName();

                    Boolean propagate = true;
                    // When a current element already exists and both ids are equal, for example
                    // the same paragraph clicked twice, no ElementChanged is raised.
                    if (m_CurrentElement != null && pid == cid) propagate = false;

                    m_CurrentElement = value;

                    if (propagate)
                    {
                        if (ElementChanged != null)
                            ElementChanged(this, new EditorElementChangeArgs()
                                                 {
                                                     PrevoiusElement = ePrevoius,
                                                     CurrentElement = m_CurrentElement,
                                                     ClassName = this.RealParentElementName,
                                                     TagName = m_CurrentElement.TagName,
                                                     InternalClassName = this.CurrentClassName,
                                                     PrevoiusInternalClassName = previousInternalClassName
                                                 });
                    }
                    else
                    {
                        // Passing the new element as sender makes OnClickElement's HtmlElement
                        // cast succeed and raise ElementClicked instead.
                        OnClickElement(value, EventArgs.Empty);
                    }
                }
            }
        }

        #endregion CurrentElement

        #region RealParentElement

        /// <summary>
        /// Pobiera wartość określającą, aktualnie wskazy element - przodek edytowanego elementu.
        /// </summary>
        public HtmlElement RealParentElement {
            get {
                return m_RealParentElement;
            }
        }

        #endregion // RealParentElement

        #region CurrentClassName

        /// <summary>
        /// Pobiera wartość określającą klasę wewnętrzną (Aktualnie) wskazywanego w projekcie elementu.
        /// </summary>
        public String CurrentClassName {
            get {
                return m_CurrentClassName;
            }
        }

        #endregion // CurrentClassName

        #region RealParentElementName

        /// <summary>
        /// Pobiera wartość określającą nazwę, aktualnie wskazywanego elementu nadrzędnego.
        /// </summary>
        public String RealParentElementName {
            get {
                return m_RealParentElementName;
            }
        }

        #endregion // RealParentElementName

        #region Editor

        /// <summary>
        /// Pobiera kontrolkę przeglądarki odpowiedzialną za wyświetlanie wykrytej w projekcie struktury dokumentu, w formacie HTML.
        /// </summary>
        public WebBrowser Editor {
            get {
                return wb;
            }
        }

        #endregion

        #region DocumentId

        /// <summary>
        /// Pobiera wartość określającą identyfikator dokumentu w aktualnie otwartym projekcie.
        /// </summary>
        public String DocumentId {
            // Returns the legal act's id while a project is loaded, otherwise an empty string.
            get {
                String id = String.Empty;

                if (ProjectFile != null)
                {
                    return ProjectFile.ZipxFile.LegalAct.Id;
                }

                return id;
            }
        }

        #endregion DocumentId

        #region ApplicationType

        /// <summary>
        /// Zwraca lub ustawia wartość określającą typ aplikacji bieżącego projektu.
        /// </summary>
        public APXType ApplicationType { get; private set; }

        #endregion // ApplicationType

        #region Public Fields

        /// <summary>
        /// Pobiera lub ustawia wartość określającą, czy przewijanie okna na aktualnie wskazany element powinien nastapić po zakończeniu ładowania dokumentu w przeglądarce.
        /// </summary>
        public Boolean IsScrolledAfterDocumentCompleted = true;

        /// <summary>
        /// Kontrolka przeglądarki odpowiedzialna za wyświetlanie formularza aplikacji (handler)
        /// </summary>
        public Solmeren.WindowsForms.ControlLibrary.Controls.WebBrowserEx wb { get; private set; }

        /// <summary>
        /// Kontrolka przeglądarki odpowiedzialna za wyświetlanie podglądu aktu.
        /// </summary>
        public ViewerControl Viewer { get; private set; }

        /// <summary>
        /// Kontrolka przeglądarki odpowiedzialna za wyświetlanie podglądu Tekstu jednolitego aktu normatywnego.
        /// </summary>
        public ViewerControl ViewerTj { get; private set; }

        /// <summary>
        /// Kontrolka przeglądarki odpowiedzialna za wyświetlanie podglądu Tabeli Homologacji aktu normatywnego.
        /// </summary>
        public ViewerControl ViewerTh { get; private set; }
        
        /// <summary>
        /// Web View.
        /// </summary>
        public WebBrowserControl HtmlViewer { get; private set; }

        /// <summary>
        /// Web View for tj.
        /// </summary>
        public WebBrowserControl HtmlViewerTj { get; private set; }

        /// <summary>
        /// Web View for th.
        /// </summary>
        public WebBrowserControl HtmlViewerTh { get; private set; }

        #region ViewerType

        /// <summary>
        /// The cast of -1 marks the value as not yet read. The getter loads it once from the
        /// administrative data and caches it, unless the typed constructor has already forced Html.
        /// </summary>
        private ViewerType m_ViewerType = (ViewerType)(-1);

        public ViewerType ViewerType {
            get {
                if( m_ViewerType == (ViewerType)(-1) ) {
                    AdministrativeData data = VELVENEX.Configuration.ConfigFile.GetAdministrativeData();
                    m_ViewerType = data.ViewerType;
                }

                return m_ViewerType;
            }
        }

        #endregion ViewerType

        #region HtmlViewersEnabled

        /// <summary>
        /// Decides whether the typed constructor creates web views or page-layout viewers, and
        /// which of the preview flags can be true.
        /// </summary>
        public Boolean HtmlViewersEnabled {
            get {
                return ViewerType == ViewerType.Html;
            }
        }

        #endregion  HtmlViewersEnabled

        #endregion

        #region Private Fields

        /// <summary>
        /// Null is a third state besides true and false, meaning no choice has been recorded.
        /// </summary>
        private Boolean? m_UseSmartItemAppending = null;

        #endregion // Private Fields

        #endregion

        #region Viewer Specific Fields

        /// <summary>
        /// Pobiera obiekt budujący dokument Page Layout.
        /// </summary>
        public LegalActBuilder PreviewBuilder { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the editor, hides TJ and TH, starts with IsModified true and no selected image,
        /// then records itself as Current. The static Current therefore refers to the most recently
        /// constructed instance.
        /// </summary>
        public ProjectFileControl() {
            InitializeComponent();

            InitializeEditor();

            setTabTjVisible( false );
            setTabThVisible( false );

            IsImageSelected = false;
            IsModified = true;

            SelectedImageSrc = null;
            SelectedImageId = null;

            Current = this;	

            // WebBrowser.Version reports the installed Internet Explorer version; below major
            // version 7 the user only gets a warning, and construction continues.
            if( wb.Version.Major < 7 ) {
                VelvenexMessageBox.ShowWarning( "Uwaga!\r\nDo prawidłowej pracy wymagane jest zainstalowanie nowszej wersji przegladarki Internet Explorer.\r\nSkorzystaj z usługi Windows Update, aby zainstalować Internet Explorer w wersji 7 lub nowszej" );
            }
        }

        /// <summary>
        /// Shows or hides the TJ page together with its five ribbon buttons, so no button points to
        /// a hidden page; setTabThVisible does the same for TH.
        /// </summary>
        private void setTabTjVisible( Boolean flag ) {
            tabTJ.PageVisible = flag;

            btnTabTj.Visible = flag;
            btnTabTj2.Visible = flag;
            btnTabTj3.Visible = flag;
            btnTabTj4.Visible = flag;
            btnTabTj5.Visible = flag;
        }

        private void setTabThVisible( Boolean flag ) {
            tabTH.PageVisible = flag;

            btnTabTh.Visible = flag;
            btnTabTh2.Visible = flag;
            btnTabTh3.Visible = flag;
            btnTabTh4.Visible = flag;
            btnTabTh5.Visible = flag;
        }

        /// <summary>
        /// Creates the editor browser in code and docks it into the edit panel. The built-in
        /// context menu is off because the DevExpress popup menu is attached in
        /// wb_DocumentCompleted, and script errors are suppressed so no error dialogs appear.
        /// </summary>
        private void InitializeEditor() {
            wb = new Solmeren.WindowsForms.ControlLibrary.Controls.WebBrowserEx();

            wb.Dock = DockStyle.Fill;
            wb.IsWebBrowserContextMenuEnabled = false;
            wb.Location = new System.Drawing.Point(0, 0);
            wb.MinimumSize = new System.Drawing.Size(20, 20);
            wb.Name = "wb";
            wb.ScriptErrorsSuppressed = true;
            wb.TabIndex = 2;
            wb.Url = new Uri("", System.UriKind.Relative);

            wb.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(wb_DocumentCompleted);
            wb.Navigated += new WebBrowserNavigatedEventHandler(wb_Navigated);

            pnlTabEdit.Controls.Add(wb);
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the editor and hidden tabs already exist
        /// before the viewers are chosen here.
        /// </summary>
        public ProjectFileControl( APXType type ) : this() {
            this.ApplicationType = type;

            AdministrativeData data = VELVENEX.Configuration.ConfigFile.GetAdministrativeData();

            // Writing the field directly overrides any configured value, so Docx projects always
            // get HTML viewers when HtmlViewersEnabled is read below.
            if( this.ApplicationType == APXType.Docx ) m_ViewerType = ViewerType.Html;

            if( data.HideLegalBasisPanel ) {
                Application.DoEvents();
                nbgLegalBasis.Visible = false;
            }

            if( HtmlViewersEnabled ) {
                // Creates three web views for preview, TJ and TH, all with the status bar, PDF
                // button, top line and toolbar hidden and sharing one link handler.
                HtmlViewer = new WebBrowserControl {
                    Dock = DockStyle.Fill,
                    StatusBarVisible = false,
                    SaveAsPDFButtonVisible = false,
                    TopLineVisible = false,
                    ToolbarVisible = false
                };

                HtmlViewer.LinkCliked += new EventHandler<EventArgs<WebBrowserNavigatingEventArgs>>( HtmlViewerTjOrTh_LinkCliked );

                pnlPreview.Controls.Add( HtmlViewer );

                HtmlViewerTj = new WebBrowserControl {
                    Dock = DockStyle.Fill,
                    StatusBarVisible = false,
                    SaveAsPDFButtonVisible = false,
                    TopLineVisible = false,
                    ToolbarVisible = false
                };

                HtmlViewerTj.LinkCliked += new EventHandler<EventArgs<WebBrowserNavigatingEventArgs>>( HtmlViewerTjOrTh_LinkCliked );

                pnlPreviewTj.Controls.Add( HtmlViewerTj );

                HtmlViewerTh = new WebBrowserControl {
                    Dock = DockStyle.Fill,
                    StatusBarVisible = false,
                    SaveAsPDFButtonVisible = false,
                    TopLineVisible = false,
                    ToolbarVisible = false
                };

                HtmlViewerTh.LinkCliked += new EventHandler<EventArgs<WebBrowserNavigatingEventArgs>>( HtmlViewerTjOrTh_LinkCliked );

                pnlPreviewTh.Controls.Add( HtmlViewerTh );
            }
            else {
                // Page-layout mode: CreateViewer builds the main preview, page navigation and zoom
                // are shown, and separate TJ and TH viewers share one link handler.
                CreateViewer();

                btnGoToPreviousPage.Visible = true;
                btnGoToNextPage.Visible = true;
                zoomControl.Visible = true;

                ViewerTj = new ViewerControl();

                ViewerTj.Dock = DockStyle.Fill;

                ViewerTj.LinkClicked += new EventHandler<EventArgs<LinkClickedArgs>>( ViewerTjOrTh_LinkClicked );

                pnlPreviewTj.Controls.Add( ViewerTj );

                ViewerTh = new ViewerControl();

                ViewerTh.Dock = DockStyle.Fill;

                ViewerTh.LinkClicked += new EventHandler<EventArgs<LinkClickedArgs>>( ViewerTjOrTh_LinkClicked );

                pnlPreviewTh.Controls.Add( ViewerTh );
            }

            // The user-defined list controls and the table undo button are only made available for
            // non-Docx projects.
            if( ApplicationType != APXType.Docx ) {
                InitializeUserDefinedList();
                lblUserDefinedList.Visible = true;
                txtUserDefinedList.Visible = true;
                btnUndoTable.Visibility = BarItemVisibility.Always;
            }

            IsPastedTextAnalize = false;

            // Subscribes handlers that react to the start and end of pasted-text analysis;
            // IsPastedTextAnalize starts false.
            PastedTextAnalizeBegin += new EventHandler( ProjectFileControl_PastedTextAnalizeBegin );
            PastedTextAnalizeEnd += new EventHandler( ProjectFileControl_PastedTextAnalizeEnd );
        }

        /// <summary>
        /// Clears the preview panel first, so the new viewer is its only child, then wires link
        /// clicks and page changes before adding it.
        /// </summary>
        private void CreateViewer() {
            pnlPreview.Controls.Clear();
            Application.DoEvents();

            Viewer = new ViewerControl();

            Viewer.Dock = DockStyle.Fill;

            Viewer.LinkClicked += new EventHandler<EventArgs<LinkClickedArgs>>( Viewer_LinkClicked );
            Viewer.PageChanged += new EventHandler<EventArgs<System.Windows.Controls.Primitives.DocumentPageView[]>>( Viewer_PageChanged );

            Application.DoEvents();

            pnlPreview.Controls.Add( Viewer );

            Application.DoEvents();
        }

        /// <summary>
        /// Disposes the page-layout viewer, then navigates the first WebBrowserControl found in the
        /// preview panel to about:blank and disposes it. Afterwards it empties the panel and asks
        /// the common utilities to reclaim memory.
        /// </summary>
        private void RemoveViewer() {
            if( Viewer != null ) {
                Viewer.ClearViewer();

                Viewer.Dispose();
                Viewer = null;
            }

            WebBrowserControl wb = null;
            foreach( Object ctrl in pnlPreview.Controls ) {
                if( ctrl is WebBrowserControl ) {
                    wb = ctrl as WebBrowserControl;
                    break;
                }
            }

            if( wb != null ) {
                wb.Navigate( "about:blank" );
                wb.Dispose();
                wb = null;
            }

            pnlPreview.Controls.Clear();
            Application.DoEvents();

            Solmeren.Common.Utils.ClearMemory();
            Application.DoEvents();
        }

        /// <summary>
        /// Enables the previous and next buttons from the viewer's own CanPrevious and CanNext
        /// flags after every page change.
        /// </summary>
        private void Viewer_PageChanged( object sender, EventArgs<System.Windows.Controls.Primitives.DocumentPageView[]> e ) {
            btnGoToPreviousPage.Enabled = Viewer.CanPrevious;
            btnGoToNextPage.Enabled = Viewer.CanNext;
        }

        /// <summary>
        /// Forwards to ViewerLinkClick subscribers when there are any; otherwise Process.Start
        /// opens the URI with the shell's default handler.
        /// </summary>
        internal void Viewer_LinkClicked( object sender, EventArgs<LinkClickedArgs> e ) {
            if( ViewerLinkClick != null ) ViewerLinkClick( sender, e );
            else System.Diagnostics.Process.Start( e.Entity.Uri );
        }

        #endregion

        #region LoadProject( ProjectFile project, RibbonControl ribbon )

        /// <summary>
        /// Shows the wait form and holds IsProjectLoading true for the whole load. The finally
        /// block resets it, calls SetEventInitialized(false) and reports completion even when a
        /// step throws, and the exception still reaches the caller.
        /// </summary>
        public void LoadProject( ProjectFile project, RibbonControl ribbon ) {
            try {
                WinForm.Show();
                IsProjectLoading = true;

                DoProgress( "Ładowanie projektu..." );

                // Ribbon and project are stored before any other step because addBodyClass and the
                // later steps read them through the fields.
                m_Ribbon = ribbon;
                m_ProjectFile = project;

                DoProgress( "Otwieranie pliku edycji..." );

                var body = addBodyClass();

                if( body != null ) {
                    DoProgress( "Tworzenie struktury dokumentu..." );
                    // The tree is only built when a body element was returned; otherwise tree
                    // building and legal basis links are skipped.
                    BuildTree( body );

                    if( nbgLegalBasis.Visible ) {
                        // Matches elements by local name only, so Podstawa_prawna elements are
                        // found in any XML namespace; this only runs while the legal basis panel
                        // is visible.
                        getLexLinks( body.DescendantsAndSelf().Where( xe => xe.Name.LocalName == "Podstawa_prawna" ) );
                    }
                }

                MoveType = MoveType.Snugly;

                // The document options button is shown only for non-Docx projects that are not
                // locked.
                if( ApplicationType != APXType.Docx && !ProjectFile.IsLocked ) {
                    btnShowDocumentOptions.Visible = true;
                }

                // The two ribbon buttons are shown only when the auto-login name equals one fixed
                // value. Any exception here is ignored so loading goes on, including the null
                // dereference when the data is not AutoLoginData.
                try {
                    var data = VELVENEX.Configuration.ConfigFile.GetAutoLoginData();

                    if( data != null ) {
                        this.btnReindexOids.Visibility = ( data as AutoLoginData ).Login == "prezentacja@demo.example" ? BarItemVisibility.Always : BarItemVisibility.Never;
                        this.btnTest.Visibility = ( data as AutoLoginData ).Login == "prezentacja@demo.example" ? BarItemVisibility.Always : BarItemVisibility.Never;
                    }
                }
                catch { }

                // Folder lists are refreshed before the zoom controls are loaded, as the last
                // steps of the load.
                RefreshFolderLists();

                loadZoomTrackBarControls();
            }
            finally {
                IsProjectLoading = false;

                SetEventInitialized( false );

                DoProgress( "Gotowe" );
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Uaktualnia kolory na podstawie ustawień systemowych.
        /// </summary>
        public void UpdateApperance() {
            // Applies the skin colours in order: stylesheet, structure tree, tab panels, then node
            // colours.
            updateStyleSheet();
            // Uaktualnienie kolorów drzewa struktury dokumentu
            updateTreeViewApperance();
            // Uaktualnienie kolorów zakładek podglądu
            updateTabsApperance();
            UpdateNodesColor();
        }

        #region getFormBackgroundColor

        /// <summary>
        /// Maps the system Control colour through the current default DevExpress skin;
        /// getFormForeColor does the same for ControlText.
        /// </summary>
        private System.Drawing.Color getFormBackgroundColor() {
            DevExpress.Skins.Skin skin = DevExpress.Skins.CommonSkins.GetSkin( DevExpress.LookAndFeel.UserLookAndFeel.Default);
            System.Drawing.Color color = skin.GetSystemColor( System.Drawing.Color.FromKnownColor( System.Drawing.KnownColor.Control ) );

            return color;
        }

        #endregion getFormBackgroundColor

        #region getFormForeColor

        private System.Drawing.Color getFormForeColor() {
            DevExpress.Skins.Skin skin = DevExpress.Skins.CommonSkins.GetSkin( DevExpress.LookAndFeel.UserLookAndFeel.Default );
            System.Drawing.Color color = skin.GetSystemColor( System.Drawing.Color.FromKnownColor( System.Drawing.KnownColor.ControlText ) );

            return color;
        }

        #endregion getFormForeColor

        /// <summary>
        /// Hides the tab headers, uses a flat look for the tabs and paints the preview info panels
        /// and the edit bottom panel with the skin background.
        /// </summary>
        private void updateTabsApperance() {
            System.Drawing.Color bgColor = getFormBackgroundColor();

            tabs.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;

            tabs.LookAndFeel.UseDefaultLookAndFeel = false;
            tabs.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;

            pnlPreviewInfo.BackColor = bgColor;

            pnlPreviewInfoTh.BackColor = bgColor;
            pnlPreviewInfoTJ.BackColor = bgColor;
            pnlPreviewInfoXml.BackColor = bgColor;
            pnlPreviewInfo.BackColor = bgColor;

            pnlEditBottom.BackColor = bgColor;
        }

        private void updateTreeViewApperance() {
            // The tree gets a lighter shade of the skin background, the same shade that
            // updateStyleSheet writes into the CSS.
            DocumentStructureTreeView.BackColor = ControlPaint.Light( getFormBackgroundColor() );
            DocumentStructureTreeView.ForeColor = getFormForeColor();
        }

        private void updateStyleSheet() {
            // Passes the lightened skin background to the overload as a hex colour string.
            updateStyleSheet( ControlPaint.Light( getFormBackgroundColor() ).ToHex() );
        }

        /// <summary>
        /// Sets the skin background on each page-layout viewer that exists; in HTML mode it does
        /// nothing.
        /// </summary>
        private void updateViewerApperance() {
            if( !HtmlViewersEnabled ) {
                if( Viewer != null ) Viewer.DocumentBackground = getFormBackgroundColor();
                if( ViewerTh != null ) ViewerTh.DocumentBackground = getFormBackgroundColor();
                if( ViewerTj != null ) ViewerTj.DocumentBackground = getFormBackgroundColor();
            }
        }

        
        /// <summary>
        /// Aktualizuje kolorystykę arkusza stylów, na podstawie podanego koloru.
        /// </summary>
        /// <param name="color">Kolor w formacie html.</param>
        private void updateStyleSheet( string color ) {
            // Does nothing until a project with a Zipx file is loaded.
            if( ProjectFile == null ) return;
            if( ProjectFile.ZipxFile == null ) return;

            // Starts from a new HtmlStyleSheet, looks up the first class named body and its
            // background-color entry, and edits only that value.
            HtmlStyleSheet styleSheet = new HtmlStyleSheet();
            var bodyClass = styleSheet.Items.Where( xe => xe.Name == "body" );
            if( bodyClass.Count() > 0 ) {
                StyleClass css = bodyClass.First();

                StyleSheetItem prop = null;

                foreach( StyleSheetItem item in css.Items ) {
                    if( item.Name == "background-color" ) {
                        prop = item;
                        break;
                    }
                }

                // The file is saved only when a background-color entry exists. StyleSheet.css in
                // the project directory is then overwritten, and the editor is refreshed unless it
                // shows the blank page.
                if( prop != null ) {
                    prop.Value = color;
                    styleSheet.Save( Path.Combine( m_ProjectFile.ProjectDir, "StyleSheet.css" ) );
                    if( Editor != null && Editor.Url != null && Editor.Url.AbsolutePath != "blank" ) {
                        Editor.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Ignores blank pages. For a real document it attaches the DevExpress popup menu to the
        /// editor, which replaces the browser menu disabled in InitializeEditor.
        /// </summary>
        private void wb_DocumentCompleted( object sender, WebBrowserDocumentCompletedEventArgs e ) {
            if( e.Url != null && e.Url.AbsolutePath != "blank" ) {
                // Ustawienie powiązania paska menu dla edytora
                barManager.SetPopupContextMenu( wb, popupMenu );

                // When a current element with an id exists, the after-load scroll flag is cleared.
                if( CurrentElement != null && !String.IsNullOrEmpty( CurrentElement.Id ) ) {
                    IsScrolledAfterDocumentCompleted = false;
                }
            }
        }

        /// <summary>
        /// Subscribed in InitializeEditor but has no body, so navigation has no effect here.
        /// </summary>
        private void wb_Navigated( object sender, WebBrowserNavigatedEventArgs e ) {
        }

        #endregion Methods
    }
}
