/*
 * Builds a side navigation panel for a rich-text legal-act editor, with tabs for the table of
 * contents, footnotes, text search, legal basis, amendments and signatures. The public constructor
 * takes an IEditForm and an EditorControl and subscribes to the form's ZipxLoaded and XmlChanged
 * events, which repopulate the table-of-contents tree and re-wire its events. Most events from the
 * tree and from child controls are re-raised as this control's own events for the host. Annotation
 * and comment actions update Control.ZipxConf.UnitAnnotations and write it back into the file
 * named by EditorForm.FileName. IsBusy guards search against overlapping runs, and searchPanelText
 * supplies the text painted on an empty search tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using VELVENEX.Editor.Core.Data;
using VELVENEX.Editor.Core.Forms;
using Solmeren.Common.Interfeces;
using Solmeren.CommonClasses;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Core.UI.Views;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms;
using Legislator.Forms.Controllers;
using Solmeren.Zipx;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using CommonShared.Extensions;
using System.Threading.Tasks;
using System.Drawing.Text;
using VELVENEX.Legalis;
using VELVENEX.Legalis.Controllers;
using Legislator.Editor.Commands;
using CommonShared.Models.SIP;

namespace VELVENEX.Editor.Core.Controls
{

    /// <summary>
    /// Side panel docked next to the editor. Its tabs stay hidden until content exists for them:
    /// footnotes, search results, legal basis, amendment and signatures each become visible only
    /// when the matching Show method or search fills them.
    /// </summary>
    public class NavigatePanelControl : XtraUserControl
    {
        #region Constants

        /// <summary>
        /// Initial value of searchPanelText. tabDocumentSearch_Paint draws it while the search tab
        /// is selected and has no child controls.
        /// </summary>
        private const string DEFAULT_SEARCH_TEXT = 
            "W dokumencie można wyszukiwać\r\ntekst, wpisując go w powyższym\r\npolu wyszukiwania.";

        #endregion

        #region Properties

        /// <summary>
        /// Pobiera <see cref="ILogFileControllerSingleton"/>.
        /// </summary>        
        protected ILogFileControllerSingleton LogFileController { get; private set; }

        /// <summary>
        /// Pobiera <see cref="IConfigFileControllerSingleton"/>.
        /// </summary>
        protected IConfigFileControllerSingleton ConfigFileController { get; private set; }

        /// <summary>
        /// Pobiera <see cref="IMessageBoxControllerSingleton"/>.
        /// </summary>
        protected IMessageBoxControllerSingleton MessageBoxController { get; private set; }

        /// <summary>
        /// Pobiera <see cref="ICurrentLegalRegulationsControllerSingleton"/>.
        /// </summary>
        protected ICurrentLegalRegulationsControllerSingleton LegalisController { get; private set; }        

        /// <summary>
        /// Czy kontrola jest w trakcie wyszukiwania.
        /// </summary>
        public Boolean IsBusy { get; private set; }

        /// <summary>
        /// Parent form control.
        /// </summary>
        public IEditForm EditorForm { get; set; }

        /// <summary>
        /// Pobiera <see cref="EditorControl"/>.
        /// </summary>
        public EditorControl Control { get; set; }

        /// <summary>
        /// Pobiera spis treści dokumentu.
        /// </summary>
        public TableOfContentControl TOC
        {
            // Exposes the tree built in InitializeComponent. Default_StyleChanged and the
            // navigation methods reach the tree through this property, so it is only usable after
            // InitializeComponent has run.
            get { return tableOfContentControl; }
        }

        /// <summary>
        /// Message painted on the empty search tab. search() replaces it with a progress text while
        /// the in-document search runs, or with a no-results text when nothing is found.
        /// </summary>
        private string searchPanelText = DEFAULT_SEARCH_TEXT;

        #endregion

        #region Events

        /// <summary>
        /// Występuje wtedy, gdy na liście wyszukanych dokumentów znajduje się przypis.
        /// </summary>
        public event EventHandler<EventArgs<String>> FootnoteClicked;

        /// <summary>
        /// Występuje wtedy, gdy zostanie wybrany <see cref="AreaControl"/>.
        /// </summary>
        public event EventHandler<EventArgs<TableOfContentTreeElement>> TableOfContentClicked;                

        /// <summary>
        /// Występuje wtedy, gdy edytor wymaga odświeżenia zawartości.        
        /// </summary>
        public event EventHandler RefreshContent;

        /// <summary>
        /// Wystepuje wtedy, gdy przycisk ponownego ładowania szkieletu aktu wykonawczego zostanie kliknięty.
        /// </summary>
        public event EventHandler LegalBasisReloadButtonClicked;

        /// <summary>
        /// Występuje wtedy, gdy przycisk odbudowy podstawy prawnej zostanie kliknięty.
        /// </summary>
        public event EventHandler LegalBasisRebuildButtonClicked;

        /// <summary>
        /// Występuje wtedy, gdy przycisk dodania aktu podstawowego lub aktu zmienianego z sip-owskiego pliku jest kliknięty.
        /// </summary>
        public event EventHandler LegalBasisAddActButtonClicked;        

        /// <summary>
        /// Występuje wtedy, gdy plik ZIPX/LAPX jest ściągany do panelu.
        /// </summary>
        public event EventHandler<EventArgs<String>> ZipxOrLapxFileDownloaded;

        /// <summary>
        /// Wystąpi, gdy przyjdzie prośba z TOC o załadowanie raportu zmian
        /// </summary>
        public event EventHandler<EventArgs<TableOfContentTreeElement>> TrackingChangesReport;

        #endregion

        #region Public methods

        /// <summary>
        /// Inicjalizuje nową instancję klasy NavigatePanelControl.
        /// </summary>
        private NavigatePanelControl()
        {
            // Must come first. The lines below touch tab pages, and Default_StyleChanged reads
            // TOC.InnerControl, and all of these are created here.
            InitializeComponent();

            // The message box controller comes from the dependency-injection container, and the
            // log and config controllers are read through it in a chain. Reordering these lines
            // would read a property of a controller that is not yet assigned.
            this.MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            this.LogFileController = this.MessageBoxController.LogFileController;
            this.ConfigFileController = this.LogFileController.ConfigFileController;            
            this.LegalisController = DependencyInjectionController.Instance.GetInstance<ICurrentLegalRegulationsControllerSingleton>();

            // These three tabs start hidden. showFootNotes, search and ShowLegalBasis switch them
            // on once they have something to show.
            this.tabFootnotes.PageVisible = false;
            this.tabDocumentSearch.PageVisible = false;
            this.tabLegalBasisInfo.PageVisible = false;

            // The handler is attached to the global look-and-feel, so skin changes made anywhere
            // in the application recolour this tree. The direct call on the next line applies the
            // skin that is already active.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += new EventHandler(Default_StyleChanged);
            Default_StyleChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Picks the background and foreground colours of the table-of-contents tree from the
        /// active skin name. Two named skins get their own pair of colours, and every other skin
        /// falls through to the default pair.
        /// </summary>
        private void Default_StyleChanged(object sender, EventArgs e)
        {
            switch (DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName)
            {
                case "Office 2016 Black":
                    TOC.InnerControl.BackColor = "#363636".FromHex();
                    TOC.InnerControl.ForeColor = "#E0E0E0".FromHex();
                    break;
                case "Office 2016 Dark":
                    TOC.InnerControl.BackColor = "#D4D4D4".FromHex();
                    TOC.InnerControl.ForeColor = "#262626".FromHex();
                    break;
                default:
                    TOC.InnerControl.BackColor = "#FFFFFF".FromHex();
                    TOC.InnerControl.ForeColor = "#000000".FromHex();
                    break;
            }
        }

        /// <summary>
        /// Inicjalizuje nową instancję klasy <see cref="NavigatePanelControl"/>.
        /// </summary>
        /// <param name="frm">Formularz.</param>
        /// <param name="control">Kontrolka tekstowa lub obszar roboczy.</param>
        public NavigatePanelControl(IEditForm frm, EditorControl control): this()
        {
            // Control and EditorForm are assigned before the events are subscribed, because both
            // handlers and most other methods read these two properties.
            this.Control = control;
            this.EditorForm = frm;

            // ZipxLoaded fires with an opened file controller and repopulates the tree from the
            // legal act. XmlChanged fires with an XElement and a flag that are passed straight to
            // Populate.
            frm.ZipxLoaded += editForm_ZipxLoaded;
            frm.XmlChanged += editForm_XmlChanged;
        }

        /// <summary>
        /// Zwraca element paragrafu lub artykułu.        
        /// </summary>
        /// <param name="paragraphIndex">Indeks paragrafu.</param>
        /// <param name="attachmentId">Identyfikator załącznika.</param>
        /// <returns><see cref="TableOfContentTreeElement"/>.</returns>
        public TableOfContentTreeElement GetTableOfContentTreeElement(Int32 paragraphIndex, String attachmentId = null)
        {
            // Thin wrapper over the tree lookup. Pass attachmentId when the paragraph index
            // belongs to an attachment, and leave it null for the main act.
            return this.TOC.GetTableOfContentTreeElementByParagraphIndex(paragraphIndex, attachmentId);
        }

        /// <summary>
        /// Przechodzi do paragrafu lub artykułu.
        /// </summary>
        /// <param name="paragraphIndex">Indeks paragrafu.</param>
        /// <param name="attachmentId">Identyfikator załącznika.</param>
        public TableOfContentTreeElement NavigateToParagraphOrArticle(Int32 paragraphIndex, String attachmentId = null)
        {
            // Navigates to the nearest structural ancestor of the element found at the paragraph
            // index, and falls back to the element itself. For example, if the index falls inside
            // a point of an article, the lookup returns the point, the climb stops at the Article,
            // and the tree navigates to and returns the article. Returns null when the index maps
            // to no element.
            var e = GetTableOfContentTreeElement(paragraphIndex, attachmentId);
            var unitElement = GetParagraphOrArticleTreeElement(e);

            if (unitElement.IsNotNull())
            {
                this.TOC.DoNavigate(unitElement);
                return unitElement;
            }
            else if (e.IsNotNull())
            {
                this.TOC.DoNavigate(e);
                return e;
            }

            return null;
        }

        /// <summary>
        /// Zwraca element paragrafu lub artykułu.
        /// </summary>
        /// <param name="e"><see cref="TableOfContentTreeElement"/>.</param>
        /// <returns></returns>
        private TableOfContentTreeElement GetParagraphOrArticleTreeElement(TableOfContentTreeElement e)
        {
            // Walks up the tree recursively until it reaches one of the eight structural unit
            // kinds listed below. Returns the element itself when it already is one, and returns
            // null for a null input or when the root is reached without a match. Recursion depth
            // is bounded by the depth of the tree.
            if (e.IsNotNull())
            {
                if (e.Unit == RedactionalUnit.Paragraph ||
                    e.Unit == RedactionalUnit.Chapter ||
                    e.Unit == RedactionalUnit.Section ||
                    e.Unit == RedactionalUnit.Division ||
                    e.Unit == RedactionalUnit.Subdivision ||
                    e.Unit == RedactionalUnit.Part ||
                    e.Unit == RedactionalUnit.Article ||
                    e.Unit == RedactionalUnit.Title)
                {
                    return e;
                }

                if (e.GetParent.IsNotNull())
                {
                    return GetParagraphOrArticleTreeElement(e.GetParent);
                }
            }

            return null;
        }

        /// <summary>
        /// With no argument, the configuration of the hosting form is used. The grid is bound to
        /// the per-user colour list, and both the legend group and its splitter are shown only
        /// while tracking-changes mode is on, so switching the mode requires calling this again.
        /// </summary>
        public void UpdateUserColorsPanel(Solmeren.Zipx.Package.Properties.IZipxConfiguration zipxConf = null)
        {
            if(zipxConf.IsNull())
            {
                zipxConf = this.EditorForm.ZipxConf;
            }
            this.gridUsersColors.DataSource = zipxConf.UnitTrackingChanges.UserColors();
            grUsersColors.Visible = zipxConf.UnitTrackingChanges.TrackingChangesMode;
            splitter.Visible = zipxConf.UnitTrackingChanges.TrackingChangesMode;
        }

        /// <summary>
        /// Returns amendment tab control.
        /// </summary>
        /// <typeparam name="T">Any control derived from base Control type.</typeparam>
        /// <returns>Control.</returns>
        public T GetAmendmentTabControl<T>()where T : Control
        {
            // Finds a child control of type T on the amendment tab through the GetControl
            // extension. Typically used to reach the control placed there by ShowAmendmentTab.
            return tabAmendment.GetControl<T>();
        }

        /// <summary>
        /// Pokazuje zawartość zakładki "zmiany".        
        /// </summary>
        /// <param name="controlToAdd">Kontrola, która ma być dodana na zakładkę.</param>
        public void ShowAmendmentTab(Control controlToAdd)
        {
            // A null control is ignored. Otherwise any earlier content of the amendment tab is
            // removed, so the tab holds exactly one filling control, and the tab is then shown and
            // selected.
            if (controlToAdd != null)
            {
                controlToAdd.Dock = DockStyle.Fill;

                tabAmendment.Controls.Clear();
                tabAmendment.Controls.Add(controlToAdd);
                tabAmendment.PageVisible = true;
                tabs.SelectedTabPage = tabAmendment;
            }
        }

        public void ShowFootnotes(Footnotes footNotes)
        {
            // Public entry point. The rendering is done by showFootNotes.
            showFootNotes(footNotes);
        }

        public void ClearFootnotes()
        {
            // Only the children are removed, so the page keeps its visibility. With no children,
            // tabFootnotes_Paint draws the no-footnotes message on the next repaint.
            tabFootnotes.Controls.Clear();
        }

        public void ShowToc(Boolean flag)
        {
            // Hides only the tree inside its tab. The tab's paint handler shows its placeholder
            // text only when no child control of the tab is visible.
            tableOfContentControl.Visible = flag;            
        }        

        public void ShowSignatures(Boolean flag = true)
        {
            // Tab visibility follows flag, and with false nothing else happens. With true, the
            // first call builds a SignaturesControl from the file's XML and later calls only
            // reload its data. The tab is selected even when the file does not exist and nothing
            // was loaded.
            this.tabSignatures.PageVisible = flag;

            if (flag)
            {
                // First-time path. An empty tab means the control has not been built yet, or was
                // cleared by editForm_ZipxLoaded so that it is rebuilt for a newly loaded signed
                // file.
                if (tabSignatures.Controls.Count == 0)
                {
                    if (EditorForm.FileName.FileExists())
                    {
                        // The file is opened only for the time the control is built. The using
                        // block disposes the handle after GetXml has supplied the XML to the
                        // constructor.
                        using (var zipx = ZipxFileController.Open(EditorForm.FileName))
                        {
                            var control = new SignaturesControl(zipx.GetXml()) { Dock = DockStyle.Fill };

                            // Each button event of the signatures control is forwarded to a
                            // matching method on the editing form. The panel itself performs no
                            // signing work.
                            control.VerifySignatures += (_sender, _e) =>
                            {
                                this.EditorForm.VerifySignatures();
                            };
                            control.SignAgain += (_sender, _e) =>
                            {
                                this.EditorForm.Sign(isInitials: false, removeOldSign: false);
                            };
                            control.SignatureInfo += (_sender, _e) =>
                            {
                                this.EditorForm.ShowSignatures();
                            };
                            control.ChangeDateAndTime += (_sender, _e) =>
                              {
                                  this.EditorForm.AppendDateAndNumber();
                              };
                            control.InitialsSign += (_sender, _e) =>
                              {
                                  // Unlike SignAgain above, this call passes its arguments by
                                  // position, with false and true.
                                  this.EditorForm.Sign(false, true);
                              };
                            control.RemoveInitials += (_sender, _e) =>
                               {
                                   this.EditorForm.RemoveInitials(true, false, false);
                               };
                            control.RemoveSignatures += (_sender, _e) =>
                              {
                                  this.EditorForm.RemoveSignatures();
                              };
                            control.CreateSignatureInfoPdf += (_sender, _e) =>
                            {
                                this.EditorForm.CreateSignatureInfoPdf();
                            };

                            tabSignatures.Controls.Add(control);
                            // The first build passes null to LoadData, while the refresh branch
                            // below passes freshly read XML.
                            tabSignatures.GetControl<SignaturesControl>().LoadData(null);                            
                        }
                    }
                }
                else
                {
                    // Repeat calls reopen the file each time, so the signature list reflects what
                    // is currently saved on disk.
                    if (EditorForm.FileName.FileExists())
                    {
                        using (var zipx = ZipxFileController.Open(EditorForm.FileName))
                        {
                            tabSignatures.GetControl<SignaturesControl>().LoadData(zipx.GetXml());
                        }
                    }
                }
                tabs.SelectedTabPage = tabSignatures;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Pokazuje zawartość panelu przypisów.
        /// </summary>
        /// <param name="footNotes">Przypisy.</param>
        private void showFootNotes(Footnotes footNotes)
        {
            // The tab is visible only for a non-null, non-empty collection. The editor control
            // then turns the footnotes into display items, which are what the labels are built
            // from.
            this.tabFootnotes.PageVisible = 
                (footNotes != null && footNotes.Count() > 0);

            var controls = new List<LabelControl>();

            var scrollable = new XtraScrollableControl()
            {
                Dock = DockStyle.Fill
            };

            var itemsToDisplay = Control.GetFootnotesElements(footNotes);

            // Running number used only for Normal and TableNote footnotes that have no position in
            // the document. For example, three such footnotes get the labels 1), 2) and 3). A
            // footnote with a start index shows its document text instead and does not advance the
            // counter.
            Int32 counter = 1;

            foreach (var fN in itemsToDisplay)
            {
                // One HTML-enabled label per footnote with a fixed height of 25. Tag holds the
                // footnote's FullId, which lblFootNote_Click later reads when raising
                // FootnoteClicked.
                var lbl = new LabelControl()
                {
                    Text = String.Empty,
                    AllowHtmlString = true,
                    AutoSizeMode = LabelAutoSizeMode.None,
                    Height = 25,
                    Padding = new Padding(5),
                    Tag = fN.FullId,
                    BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple,
                    Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)
                };

                // Resting appearance. These values match those that lbl_MouseLeave restores after
                // the hover colours set in lbl_MouseMove.
                lbl.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                lbl.Appearance.BackColor = "E6E6E6".FromHex();
                lbl.Appearance.BackColor2 = "F0F0F0".FromHex();
                lbl.Appearance.BorderColor = "ABABAB".FromHex();
                lbl.Appearance.ForeColor = Color.Black;
                lbl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;

                lbl.Click += lblFootNote_Click;
                lbl.MouseMove += lbl_MouseMove;
                lbl.MouseLeave += lbl_MouseLeave;

                String footNoteTextToolTip = String.Empty;

                // A start index of -1 means the footnote has no marker range. Otherwise the marker
                // is read from the document with CreateRange(start, length) and shown in bold
                // before ").".
                if (fN.TempStartIndex != -1)
                {
                    footNoteTextToolTip = Control.Document.GetText(Control.Document.CreateRange(fN.TempStartIndex, fN.TempLength));

                    lbl.Text += "<b>" + footNoteTextToolTip + "</b>) ";
                }
                else if(fN.Type == FootnoteType.Normal || fN.Type == FootnoteType.TableNote)
                {
                    footNoteTextToolTip = counter.ToString();
                    lbl.Text += "<b>" + footNoteTextToolTip + "</b>) ";
                    counter++;
                }

                lbl.Text += fN.Text;

                // The tooltip repeats the marker or number followed by the text. When neither
                // branch above ran, the tooltip starts directly with ") ".
                footNoteTextToolTip += ") " + fN.Text;
                lbl.ToolTip = footNoteTextToolTip;
                lbl.ShowToolTips = true;

                controls.Add(lbl);
            }

            // Old content is replaced only once at least one label exists. Otherwise the tab is
            // cleared so that its paint handler shows the empty message.
            if (controls.Count > 0)
            {
                var tableLayout = new TableLayoutPanel()
                {
                    Dock = DockStyle.Top,
                    AutoSize = true,
                    AutoSizeMode = AutoSizeMode.GrowOnly,
                };

                // The table layout is docked to the top and only grows, so it lengthens with every
                // row. The scrollable container around it supplies the scrolling.
                scrollable.Controls.Add(tableLayout);

                foreach (var c in controls)
                {
                    tableLayout.Controls.Add(c);
                    c.ShrinkText();
                }

                tabFootnotes.Controls.Clear();
                tabFootnotes.Controls.Add(scrollable);
            }
            else
            {
                tabFootnotes.Controls.Clear();
            }            
        }

        /// <summary>
        /// Przeszukuje dokument.
        /// </summary>
        /// <param name="text">Szukany tekst.</param>
        private void search(String text)
        {
            // Empty text is ignored. A second request while IsBusy is set is dropped instead of
            // queued, which keeps the async remote search from overlapping with another search.
            if (String.IsNullOrEmpty(text)) return;
            if (this.IsBusy) return;

            // The selected tab decides the search mode: the legal-basis tab means a remote title
            // search, and any other tab means a local find. If remote results are on screen,
            // switching back to the legal-basis tab makes a new query remote again.
            if (this.tabs.SelectedTabPage == this.tabDocumentSearch && this.tabDocumentSearch.GetControl<LegalisSearchResultsControl>().IsNotNull())
            {
                this.tabs.SelectedTabPage = this.tabLegalBasisInfo;
            }

            if (this.tabs.SelectedTabPage == this.tabLegalBasisInfo)
            {
                // The search date defaults to now. It is replaced by the date of the act's full
                // title when that chain of members can be read, and any exception while reading it
                // keeps the current time.
                var signDate = DateTime.Now;
                try
                {
                    signDate = this.Control.ZipxConf.Mark.FullTitle.Date;
                }
                catch
                {

                }

                // The task is started before IsBusy is set and the box is disabled. The
                // continuation below undoes both once the task completes.
                Task<List<LegalActSipModel>> task = this.LegalisController.SearchByTitle(text, signDate);

                this.IsBusy = true;
                this.txtSearch.Enabled = false;

                // The continuation may run off the UI thread, so every touch of controls inside it
                // goes through SafeInvoke.
                task.ContinueWith((t) =>
                {
                    try
                    {


                        // A faulted task is only logged. The check must come before t.Result,
                        // which would throw on a faulted task, and the outer finally still
                        // re-enables the search box.
                        if (t.Exception.IsNotNull())
                        {
                            this.LogFileController.LogException(t.Exception);
                            return;
                        }

                        try
                        {
                            var searchResult = t.Result;
                            // Results replace the content of the search tab, and the tab is shown
                            // and selected. The parent is widened to at least 350 px, so a width
                            // of 300 becomes 350 and a width of 400 stays unchanged.
                            this.SafeInvoke((c) =>
                            {
                                this.tabDocumentSearch.Controls.Clear();

                                var control = new LegalisSearchResultsControl()
                                {
                                    Dock = DockStyle.Fill
                                };

                                this.tabDocumentSearch.Controls.Add(control);
                                control.LoadData(searchResult);
                                this.tabDocumentSearch.PageVisible = true;
                                this.tabs.SelectedTabPage = this.tabDocumentSearch;

                                if(c.Parent.Width < 350)
                                {
                                    c.Parent.Width = 350;
                                }
                            });
                        }
                        catch(Exception ex)
                        {
                            this.LogFileController.LogException(ex);
                        }


                    }
                    finally
                    {
                        // Runs on every path, including the early return for a faulted task, so
                        // IsBusy and the search box are restored in all cases.
                        this.SafeInvoke((c) => 
                        {
                            c.IsBusy = false;
                            c.txtSearch.Enabled = true;                        
                        });
                    }
                });
            }
            else
            {             
                // The local path runs synchronously on the UI thread. The wait cursor and DoEvents
                // let pending messages, including repaints, be processed before the blocking
                // FindAll call.
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    searchPanelText = "Trwa wyszukiwane wskazanego\r\nciągu: " + text;
                    Application.DoEvents();

                    this.IsBusy = true;
                    this.tabDocumentSearch.Controls.Clear();

                    // SearchOptions.None sets neither case-sensitive nor whole-word matching. Each
                    // match comes back as a DocumentRange.
                    var findResult = Control.Document.FindAll(text, SearchOptions.None);

                    if (findResult != null && findResult.Length > 0)
                    {
                        var scrollable = new XtraScrollableControl()
                        {
                            Dock = DockStyle.Fill
                        };

                        var controls = new List<LabelControl>();

                        // Each match gets a two-line label showing up to 20 characters of context
                        // on each side, clipped to the match's own paragraph, with the match
                        // itself in bold.
                        foreach (var r in findResult)
                        {
                            var lbl = new LabelControl()
                            {
                                Text = String.Empty,
                                AutoSizeMode = LabelAutoSizeMode.None,
                                Height = 50,
                                AllowHtmlString = true,
                                Padding = new Padding(5),
                                Tag = r,
                                BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple,
                                Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)
                            };

                            lbl.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                            lbl.Appearance.BackColor = "E6E6E6".FromHex();
                            lbl.Appearance.BackColor2 = "F0F0F0".FromHex();
                            lbl.Appearance.BorderColor = "ABABAB".FromHex();

                            /// Dodaj otaczający tekst.

                            var para = Control.Document.Paragraphs.Get(r.Start);
                            var paragraphRange = para.Range;

                            var innerText = String.Empty;
                            var contextSize = 20;

                            // Worked example: a match at position 100 in a paragraph starting at
                            // 70 gives 30 preceding characters, which is over 20, so positions 80
                            // to 99 are shown. If the paragraph started at 90, only the 10
                            // characters from 90 are shown. Zero means the match starts the
                            // paragraph and no prefix is shown.
                            var positionBeforeFounded = r.Start.ToInt() - paragraphRange.Start.ToInt();

                            if (positionBeforeFounded > 0)
                            {
                                if (positionBeforeFounded > contextSize)
                                {
                                    var findRange = Control.Document.CreateRange((r.Start.ToInt() - contextSize), contextSize);
                                    innerText += Control.Document.GetText(findRange);
                                }
                                else
                                {
                                    var findRange = Control.Document.CreateRange(paragraphRange.Start, (positionBeforeFounded));
                                    innerText += Control.Document.GetText(findRange);
                                }
                            }

                            innerText += "<b>" + Control.Document.GetText(r) + "</b>";

                            // The trailing context is capped the same way. A paragraph ending 5
                            // characters after the match adds those 5, and one ending 80
                            // characters later adds only 20.
                            var positionAfterFounded = para.Range.End.ToInt() - r.End.ToInt();
                            if (positionAfterFounded > 0)
                            {
                                if (positionAfterFounded > contextSize) positionAfterFounded = contextSize;

                                var findRange = Control.Document.CreateRange(r.End, (positionAfterFounded));
                                innerText += Control.Document.GetText(findRange);
                            }

                            lbl.Text = innerText;

                            // Clicking a result moves the caret to the match, and hovering swaps
                            // in the highlight colours.
                            lbl.Click += lbl_Click;
                            lbl.MouseMove += lbl_MouseMove;
                            lbl.MouseLeave += lbl_MouseLeave;

                            controls.Add(lbl);

                            lbl.ShrinkText(rowsLimit: 2);
                        }

                        if (controls.Count > 0)
                        {
                            this.tabDocumentSearch.PageVisible = true;

                            var tableLayout = new TableLayoutPanel()
                            {
                                Dock = DockStyle.Top,
                                AutoSize = true,
                                Padding = new Padding(0, 0, 0, 0),
                            };

                            foreach (var c in controls)
                            {
                                tableLayout.Controls.Add(c);
                            }

                            scrollable.Controls.Add(tableLayout);
                            tabDocumentSearch.Controls.Add(scrollable);
                            this.tabs.SelectedTabPage = this.tabDocumentSearch;
                        }
                    }
                    else
                    {
                        // No matches. Clearing the children and invalidating the tab makes
                        // tabDocumentSearch_Paint draw the no-results text that was just assigned.
                        this.tabDocumentSearch.Controls.Clear();
                        searchPanelText = "Brak rezultatów dla wskazanego\r\nciągu: ";

                        this.tabDocumentSearch.Invalidate();
                        this.tabs.SelectedTabPage = this.tabDocumentSearch;                        
                    }
                }
                catch (Exception ex)
                {
                    // Any failure during the local search is shown in a dialog with the exception
                    // message. The finally block still resets IsBusy and the cursor.
                    DevExpress.XtraEditors.BetterDialog.ShowDialog(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                finally
                {
                    this.IsBusy = false;
                    Cursor.Current = Cursors.Default;
                }                
            }            
        }

        /// <summary>
        /// Restores the resting gradient and border set when the label was created.
        /// </summary>
        private void lbl_MouseLeave(object sender, EventArgs e)
        {
            var lbl = sender as LabelControl;
            if (lbl != null)
            {
                lbl.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                lbl.Appearance.BackColor = "E6E6E6".FromHex();
                lbl.Appearance.BackColor2 = "F0F0F0".FromHex();
                lbl.Appearance.BorderColor = "ABABAB".FromHex();
            }
        }

        /// <summary>
        /// Hover colours. They stay until MouseLeave restores the resting ones.
        /// </summary>
        private void lbl_MouseMove(object sender, MouseEventArgs e)
        {
            var lbl = sender as LabelControl;
            if (lbl != null)
            {
                lbl.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                lbl.Appearance.BackColor = "DDECFC".FromHex();
                lbl.Appearance.BackColor2 = "ECF4FC".FromHex();
                lbl.Appearance.BorderColor = "7EB4EA".FromHex();
            }
        }

        /// <summary>
        /// A null element is ignored. Otherwise the tree is rebuilt from the XElement and the flag
        /// that came with the event.
        /// </summary>
        private void editForm_XmlChanged(object sender, EventArgs<System.Xml.Linq.XElement, Boolean> e)
        {
            if (e.Entity.IsNotNull())
            {
                /// Komunikacja z oknem.
                this.tableOfContentControl.Populate(e.Entity, e.Entity2);                
            }
        }

        /// <summary>
        /// Runs every time a file is loaded. It repopulates the tree from the legal act's XML,
        /// re-wires the tree events, refreshes the legal-basis tab, and rebuilds the signatures tab
        /// when the document is signed.
        /// </summary>
        private void editForm_ZipxLoaded(object sender, EventArgs<IZipxFileController> e)
        {
            if (e.Entity.IsNotNull())
            {
               var actXmlFile = e.Entity.GetLegalAct();
               /// Komunikacja z oknem.

               if(actXmlFile.IsNotNull())
               {
                   tableOfContentControl.Populate(actXmlFile.XmlDocument , true);
                }

               // Each handler is removed before it is added. Removing a delegate that is not
               // attached does nothing in C#, so repeated loads leave exactly one subscription per
               // handler and each event fires once.
               this.tableOfContentControl.BeforePopup -= tableOfContentControl_BeforePopup;
               this.tableOfContentControl.SetAreaName -= tableOfContentControl_SetAreaName;
               this.tableOfContentControl.AddComment -= TableOfContentControl_AddComment;
               this.tableOfContentControl.AppendProposion -= TableOfContentControl_AppendProposion;
               this.tableOfContentControl.RepealProposion -= TableOfContentControl_RepealProposion;
               this.tableOfContentControl.NewContentProposion -= TableOfContentControl_NewContentProposion;
               this.tableOfContentControl.TrackingChangesReport -= TableOfContentControl_TrackingChangesReport;
               this.tableOfContentControl.BeforePopup += tableOfContentControl_BeforePopup;
               this.tableOfContentControl.SetAreaName += tableOfContentControl_SetAreaName;
               this.tableOfContentControl.AddComment += TableOfContentControl_AddComment;
               this.tableOfContentControl.AppendProposion += TableOfContentControl_AppendProposion;
               this.tableOfContentControl.RepealProposion += TableOfContentControl_RepealProposion;
               this.tableOfContentControl.NewContentProposion += TableOfContentControl_NewContentProposion;
               this.tableOfContentControl.TrackingChangesReport += TableOfContentControl_TrackingChangesReport; ;

               // Refreshes the legal-basis data without switching tabs. When the free version has
               // hidden the tab, no usage control exists and EndSomeTask is skipped.
               this.ShowLegalBasis(activateTab: false);
               var usgContrl = tabLegalBasisInfo.GetControl<RegulationUsageControl>();
               
               if(usgContrl.IsNotNull())
               {
                   usgContrl.EndSomeTask();
               }

               // Clearing the signatures tab forces ShowSignatures to build a fresh control from
               // the newly loaded file instead of reusing the old one.
               if(this.EditorForm.ZipxConf.Mark.IsSigned)
               {
                   tabSignatures.Controls.Clear();
                   this.ShowSignatures(true);
               }
            }
        }

        /// <summary>
        /// Moves the caret to the start of the match, scrolls it into view and selects the whole
        /// range. Any exception is swallowed, so a failed jump leaves the editor as it is without
        /// an error.
        /// </summary>
        private void lbl_Click(object sender, EventArgs e)
        {
            try
            {
                // The click handler expects a LabelControlText in the label's Tag and a
                // DocumentRange in that object's own Tag. Anything else is ignored.
                var tag = (sender as Control).Tag as LabelControlText;

                if (tag.IsNotNull())
                {
                    var range = tag.Tag as DocumentRange;

                    if (range != null)
                    {
                        Control.Document.CaretPosition = range.Start;
                        Control.ScrollToCaret();
                        Control.Document.Selection = range;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Does nothing when there are no subscribers. The label itself, not this panel, is passed
        /// as the sender of FootnoteClicked.
        /// </summary>
        private void lblFootNote_Click(object sender, EventArgs e)
        {
            if (this.FootnoteClicked != null)
            {
                var tag = (sender as Control).Tag as LabelControlText;

                if (tag.IsNotNull())
                {
                    this.FootnoteClicked.Invoke(sender, new EventArgs<String>(tag.Tag.ToString()));
                }
            }
        }

        /// <summary>
        /// The message is drawn only while the tab is empty and selected, so result labels and the
        /// text never overlap.
        /// </summary>
        private void tabDocumentSearch_Paint(object sender, PaintEventArgs e)
        {
            if (this.tabDocumentSearch.Controls.Count == 0 && this.tabs.SelectedTabPage == this.tabDocumentSearch)
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                e.Graphics.DrawString(searchPanelText, this.Font, new SolidBrush(tabDocumentSearch.ForeColor), new PointF(5, 20));                
            }
        }

        /// <summary>
        /// Drawn whenever the footnotes tab has no children, which happens both after
        /// ClearFootnotes and when showFootNotes finds nothing to show.
        /// </summary>
        private void tabFootnotes_Paint(object sender, PaintEventArgs e)
        {
            if (tabFootnotes.Controls.Count == 0)
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                e.Graphics.DrawString
                    (
                        "W dokumencie nie znaleziono\r\nżadnych przypisów.", this.Font,
                        new SolidBrush(tabFootnotes.ForeColor),
                        new PointF(5, 20),
                        new StringFormat(StringFormatFlags.LineLimit)
                    );
            }
        }

        /// <summary>
        /// The placeholder appears only when every child control of the tab is hidden, for example
        /// after ShowToc(false) while the legend is also hidden.
        /// </summary>
        private void tabTableOfContent_Paint(object sender, PaintEventArgs e)
        {
            if (tabTableOfContent.GetVisibleControls().Count() == 0)
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                e.Graphics.DrawString(
                    "Dla wskazanej zakładki\r\nwidok spisu treści\r\nnie jest dostępny.", this.Font,
                        new SolidBrush(tabTableOfContent.ForeColor),
                        new PointF(5, 20),
                        new StringFormat(StringFormatFlags.LineLimit));
            }
        }

        /// <summary>
        /// Enter starts a search. Using KeyUp fires once per key release, and the IsBusy check in
        /// search() drops presses that arrive while a search is running.
        /// </summary>
        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                search(txtSearch.Text);
            }
        }

        /// <summary>
        /// Zdarzenie, gdy Edytor ma przejść do paragrafu lub artykułu.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tableOfContentControl_Navigate(Object sender, EventArgs<TableOfContentTreeElement> e)
        {
                // The event is re-raised with this panel as the sender, and only for a non-null
                // element.
                if(e.Entity.IsNotNull() && this.TableOfContentClicked != null)
                {
                    /// Zdarzenie nadrzędne.
                    this.TableOfContentClicked.Invoke(this, e);
                }
        }

        /// <summary>
        /// Unlike the Navigate forwarding, the original sender from the tree is kept.
        /// </summary>
        private void tableOfContentControl_RefreshContent(Object sender, EventArgs e)
        {
            if (RefreshContent.IsNotNull())
            {
                RefreshContent.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Works only when the document's mark is locked. It finds the annotation for the unit by
        /// UnitId, or builds a new one from the tree element, edits its area name and text in a
        /// dialog, and on OK stores it in UnitAnnotations and saves that into the file.
        /// </summary>
        private void tableOfContentControl_SetAreaName(object sender, EventArgs<TableOfContentTreeElement> e)
        {
            if (this.Control.ZipxConf.Mark.IsLocked)
            {
                // Creates the annotation collection on first use and stamps it with the document
                // mark's Id.
                if (this.Control.ZipxConf.UnitAnnotations.IsNull())
                {
                    this.Control.ZipxConf.UnitAnnotations = new UnitAnnotations()
                    {
                        Id = this.Control.ZipxConf.Mark.Id
                    };
                }

                using (var frm = new UnitAnnotationForm(this.Control.ZipxConf.UnitAnnotations.Areas))
                {
                    UnitAnnotation annotation = null;

                    // With an empty collection, annotation stays null and the new-annotation
                    // branch runs.
                    if (this.Control.ZipxConf.UnitAnnotations.Count > 0)
                    {
                        annotation = this.Control.ZipxConf.UnitAnnotations.Where(x => x.UnitId == e.Entity.UnitId).FirstOrDefault();
                    }

                    if (annotation.IsNull())
                    {
                        annotation = new UnitAnnotation()
                        {
                            AreaName = String.Empty,
                            Annotation = String.Empty,
                            Author = this.ConfigFileController.ConfigFile.EditorSettings.GetUserName(),
                            Unit = e.Entity.Unit,
                            UnitFullNumber = e.Entity.UnitFullNumber,
                            UnitId = e.Entity.UnitId,
                            UnitNumber = e.Entity.UnitNumber,
                            UnitXml = new UnitXml()
                            {
                                Xml = e.Entity.Xml
                            },
                            Name = e.Entity.Name,
                            ParagraphIndex = e.Entity.GetParagraphIndex(),
                            LastParagraphIndex = -1
                        };                        

                        // LastParagraphIndex stays -1 unless the element has children, in which
                        // case the last child's paragraph index marks where the unit ends. Units
                        // inside an attachment also record that attachment's UnitId.
                        var lastChild = e.Entity.GetLastChild();
                        if (lastChild.IsNotNull())
                        {
                            annotation.LastParagraphIndex = lastChild.ParagraphIndex;
                        }

                        var attach = e.Entity.GetParentTabUnit();
                        if(attach.IsNotNull())
                        {
                            annotation.AttachmentId = attach.UnitId;
                        }
                    }

                    // The dialog is pre-filled from the annotation. Cancelling changes nothing,
                    // and a newly built annotation is then discarded without being stored.
                    frm.Annotation = annotation.Annotation;
                    frm.AreaName = annotation.AreaName;

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        annotation.AreaName = frm.AreaName;
                        annotation.Annotation = frm.Annotation;

                        // The annotation is added only if no entry with this UnitId exists yet, so
                        // editing an existing annotation never creates a duplicate.
                        if (this.Control.ZipxConf.UnitAnnotations.Where(x => x.UnitId == e.Entity.UnitId).Count() == 0)
                        {
                            this.Control.ZipxConf.UnitAnnotations.Add(annotation);
                        }

                        // The file is reopened writable for this save, and only the annotations
                        // section is written.
                        using (var file = ZipxFileController.Open(this.EditorForm.FileName, null, readOnly: false))
                        {
                            file.SaveConfig(this.Control.ZipxConf.UnitAnnotations);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Also requires a locked mark. The comment is stored twice: once as a UnitComment inside
        /// the unit's annotation saved into the file, and once as a comment inserted into the
        /// editor document, which is then saved into the zipx.
        /// </summary>
        private void AddUnitComment(CommentType type, TableOfContentTreeElement e)
        {
            if (this.Control.ZipxConf.Mark.IsLocked)
            {
                
                // The editor dialog is titled with the description of the comment type. It turns
                // on tracking changes only for a new-content proposition.
                using (var frm = new SimpleEditorForm(this.EditorForm.ZipxConf)
                {
                    Text = type.GetDescription(),
                    TrackingChanges = (type == CommentType.NEW_CONTENT_PROPOSITION)
                })
                {
                    UnitAnnotation annotation = null;
                    UnitComment comment = null;
                    var userName = this.ConfigFileController.ConfigFile.EditorSettings.GetUserName();

                    // For a new-content proposition, the dialog starts with the RTF of the current
                    // selection when that RTF is not empty.
                    if (type == CommentType.NEW_CONTENT_PROPOSITION)
                    {
                        var txt = this.Control.Document.GetRtfText(this.Control.Document.Selection);
                        if (txt.IsNotNullOrEmpty())
                        {
                            frm.RtfText = txt;
                        }
                    }

                    if (frm.ShowDialog() == DialogResult.OK)
                    {

                        if (this.Control.ZipxConf.UnitAnnotations.IsNull())
                        {
                            this.Control.ZipxConf.UnitAnnotations = new UnitAnnotations()
                            {
                                Id = this.Control.ZipxConf.Mark.Id
                            };
                        }

                        annotation = this.Control.ZipxConf.UnitAnnotations.Where(x => x.UnitId == e.UnitId).FirstOrDefault();

                        if (annotation.IsNull())
                        {
                            annotation = new UnitAnnotation()
                            {
                                AreaName = String.Empty,
                                Annotation = String.Empty,
                                Author = userName,
                                Unit = e.Unit,
                                UnitFullNumber = e.UnitFullNumber,
                                UnitId = e.UnitId,
                                UnitNumber = e.UnitNumber,
                                UnitXml = new UnitXml()
                                {
                                    Xml = e.Xml
                                },
                                Name = e.Name,
                                ParagraphIndex = e.GetParagraphIndex(),
                                LastParagraphIndex = -1
                            };                           

                            var lastChild = e.GetLastChild();
                            if (lastChild.IsNotNull())
                            {
                                annotation.LastParagraphIndex = lastChild.ParagraphIndex;
                            }

                            var attach = e.GetParentTabUnit();
                            if (attach.IsNotNull())
                            {
                                annotation.AttachmentId = attach.UnitId;
                            }
                        }

                        if (comment.IsNull())
                        {
                            comment = new UnitComment()
                            {
                                Author = userName,
                                Date = DateTime.Now,
                                RtfText = frm.RtfText.ToBase64String(),
                                Type = type,
                                Description = frm.Description
                            };

                            // Comments accumulate in the annotation's Comments list, so one unit
                            // can carry several comments of different types.
                            annotation.Comments.Add(comment);
                        }
                        else
                        {
                            comment.RtfText = frm.RtfText.ToBase64String();
                            comment.Description = frm.Description;
                            comment.Date = DateTime.Now;
                        }

                        // The same UnitId check as in the area-name flow keeps one annotation per
                        // unit.
                        if (this.Control.ZipxConf.UnitAnnotations.Where(x => x.UnitId == e.UnitId).Count() == 0)
                        {
                            this.Control.ZipxConf.UnitAnnotations.Add(annotation);
                        }

                        /// Zapisz do pliku.
                        using (var file = ZipxFileController.Open(this.EditorForm.FileName, null, readOnly: false))
                        {
                            file.SaveConfig(this.Control.ZipxConf.UnitAnnotations);
                        }

                        // The annotations are written to the file first. Only then is the editor
                        // made writable so the comment command can insert and select a comment and
                        // set its text and font, after which the form saves the editor content.
                        try
                        {
                            /// Dodaj komentarz w dokumencie głównym.
                            this.Control.ReadOnly = false;
                            using (var command = new LegislatorCreateAndSelectCommentCommand(this.Control))
                            {
                                command.Execute(userName);
                                command.SetTextAndFont(comment.Type.GetDescription(), frm.RtfText, frm.Description);
                            }

                            this.EditorForm.SaveToZipx(this.Control as Control);
                        }
                        finally
                        {
                            // Runs even if the command or the save throws, and always sets
                            // ReadOnly to true, since this path is reached only for locked
                            // documents.
                            Control.ReadOnly = true;
                        }
                    }
                }
            }
        }
      

        /// <summary>
        /// Passes the request from the tree on to the host together with the tree's sender.
        /// </summary>
        private void TableOfContentControl_TrackingChangesReport(object sender, EventArgs<TableOfContentTreeElement> e)
        {
            if(TrackingChangesReport.IsNotNull())
            {
                TrackingChangesReport.Invoke(sender, e);
            }
        }

        /// <summary>
        /// The four context-menu actions of the tree map one to one onto CommentType values passed
        /// to AddUnitComment.
        /// </summary>
        private void TableOfContentControl_NewContentProposion(object sender, EventArgs<TableOfContentTreeElement> e)
        {            
            this.AddUnitComment(CommentType.NEW_CONTENT_PROPOSITION, e.Entity);
        }

        private void TableOfContentControl_RepealProposion(object sender, EventArgs<TableOfContentTreeElement> e)
        {            
            this.AddUnitComment(CommentType.REPEAL_PROPOSITION, e.Entity);
        }

        private void TableOfContentControl_AppendProposion(object sender, EventArgs<TableOfContentTreeElement> e)
        {            
            this.AddUnitComment(CommentType.APPEND_PROPOSITION, e.Entity);
        }

        private void TableOfContentControl_AddComment(object sender, EventArgs<TableOfContentTreeElement> e)
        {
            this.AddUnitComment(CommentType.COMMENT, e.Entity);
        }

        /// <summary>
        /// Zdarzenie Przed pojawieniem się menu kontekstowego w Spisie treści.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tableOfContentControl_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            /// W Edytorze nie ma łatwego dostępu do statusu wersji - Trzeba go sprawdzić bezpośrednio z okna edycyjnego.
            if (this.EditorForm.IsProcessVersion != BooleanValues.True)
            {
                e.Cancel = true;
            }

            /// Nie pokazuj menu dla załączników.
            if(tableOfContentControl.SelectedNode.IsNotNull())
            {
                RedactionalUnit unit = tableOfContentControl.SelectedNode.Unit;

                if(unit == RedactionalUnit.Annex ||
                  unit == RedactionalUnit.NaglowekZalacznika ||
                  unit == RedactionalUnit.TytulZalacznika ||
                  unit == RedactionalUnit.TrescZalacznika)
                {
                    e.Cancel = true;
                }
            }

            /// Pokaż/ukryj przyciski w zależności od stanu dokumentu.            
            if (!tableOfContentControl.SetPopupButtonsVisibility(this.Control.ZipxConf.Mark.IsLocked))
            {
                e.Cancel = true;
            }
        }

        #endregion

        #region Podstawy prawne aktu wykonawczego

        /// <summary>
        /// Convenience overload that also brings the tab to the front.
        /// </summary>
        public void ShowLegalBasis()
        {
            this.ShowLegalBasis(activateTab: true);
        }

        public void ShowLegalBasis(Boolean activateTab)
        {
            // In the free version the tab is hidden and no control is created. A null EditorForm
            // skips this check.
            if (this.EditorForm.IsNotNull() && this.EditorForm.IsFreeVersion == BooleanValues.True)
            {
                this.tabLegalBasisInfo.PageVisible = false;
                return;
            }

            // The usage control is created once, and its three button events are wired to the
            // handlers below, which re-raise them as this panel's events. Later calls only reload
            // its data.
            if (tabLegalBasisInfo.Controls.Count == 0)
            {
                var control = new RegulationUsageControl(this.Control) { Dock = DockStyle.Fill };
                
                control.LegalBasisReloadButtonClicked += this.SearchAgainButton_Click;
                control.LegalBasisRebuildButtonClicked += this.buttonRebuildLegalBasis_Click;
                control.LegalBasisAddActButtonClicked += this.buttonAddLegalBasisAct_Click;                

                tabLegalBasisInfo.Controls.Add(control);
            }

            // Reloads regulations and usages on every call, including the silent refresh done
            // after each file load.
            tabLegalBasisInfo.GetControl<RegulationUsageControl>().LoadRegulationsAndUsages();

            if (tabLegalBasisInfo.PageVisible == false) tabLegalBasisInfo.PageVisible = true;

            if (activateTab) tabs.SelectedTabPage = tabLegalBasisInfo;
        }
        
        /// <summary>
        /// Re-raises the download notification with sender.ToString() as the string payload.
        /// </summary>
        internal void frm_ZipxFileDownloaded(object sender, EventArgs e)
        {
            if (this.ZipxOrLapxFileDownloaded.IsNotNull())
            {
                this.ZipxOrLapxFileDownloaded.Invoke(sender, new EventArgs<String>(sender.ToString()));
            }
        }

        /// <summary>
        /// Adding an act raises LegalBasisAddActButtonClicked and then
        /// LegalBasisReloadButtonClicked, in that order, on the UI thread, so reload subscribers
        /// run after the add has been handled.
        /// </summary>
        private void buttonAddLegalBasisAct_Click(object sender, EventArgs e)
        {
            this.SafeInvoke((x) =>
            {
                if (x.LegalBasisAddActButtonClicked.IsNotNull()) x.LegalBasisAddActButtonClicked.Invoke(sender, e);
                if (x.LegalBasisReloadButtonClicked.IsNotNull()) x.LegalBasisReloadButtonClicked.Invoke(sender, e);
            });
        }

        /// <summary>
        /// Re-raises the rebuild request on the UI thread through SafeInvoke.
        /// </summary>
        private void buttonRebuildLegalBasis_Click(object sender, EventArgs e)
        {
            this.SafeInvoke((x) =>
            {
                if (x.LegalBasisRebuildButtonClicked.IsNotNull()) x.LegalBasisRebuildButtonClicked.Invoke(sender, e);
            });
        }

        /// <summary>
        /// Re-raises the reload request on the UI thread through SafeInvoke.
        /// </summary>
        private void SearchAgainButton_Click(object sender, EventArgs e)
        {
            this.SafeInvoke((x) =>
            {
                if (x.LegalBasisReloadButtonClicked.IsNotNull()) x.LegalBasisReloadButtonClicked.Invoke(sender, e);
            });
        }        

        #endregion
        
        #region Search panel

        /// <summary>
        /// The placeholder of the search box tracks the selected tab, matching the way search()
        /// picks remote search on the legal-basis tab and local search elsewhere.
        /// </summary>
        private void tabs_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (e.Page == this.tabLegalBasisInfo)
            {
                this.txtSearch.Properties.NullValuePrompt = "Szukaj w SIP Legalis";
            }
            else
            {
                this.txtSearch.Properties.NullValuePrompt = "Przeszukaj dokument";
            }
        }

        /// <summary>
        /// Any editor button triggers a search, and the box defines one glyph button.
        /// </summary>
        private void txtSearch_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if(e.Button.IsNotNull())
            {
                this.search(txtSearch.Text);
            }
        }
        #endregion

        /// <summary>
        /// Cells of the ColorName column get the same back and fore colour, so each row shows a
        /// plain colour swatch with its text hidden.
        /// </summary>
        private void viewUsersColors_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "ColorName")
            {
                var row = viewUsersColors.GetRow(e.RowHandle) as UserTrackingChangeColor;
                if(row.IsNotNull())
                {
                    e.Appearance.BackColor = row.GetColor();
                    e.Appearance.ForeColor = row.GetColor();
                }
            }
        }

        /// <summary>
        /// Builds a change-history dialog. It works on clones of the stored user changes, so
        /// incrementing ChangeNumber for display, for example a stored 0 shown as 1, leaves the
        /// configuration unchanged.
        /// </summary>
        private void grUsersColors_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.BaseButtonEventArgs e)
        {
            var changes = new UsersTrackingChanges();

            foreach (var change in this.EditorForm.ZipxConf.UnitTrackingChanges.UsersChanges)
            {
                changes.Add(change.Clone<UserTrackingChange>());
            }

            foreach(var change in changes)
            {
                change.ChangeNumber++;
            }
            var acceptances = new List<DocumentAcceptanceInfo>();
            foreach(DocumentAcceptance item in this.EditorForm.ZipxConf.UnitTrackingChanges.Acceptances)
            {                                
                // Acceptances are joined to user changes where Key equals AuthorKey. An acceptance
                // without a matching user is left out of the report, and when several users match,
                // the first one is used.
                var user = this.EditorForm.ZipxConf.UnitTrackingChanges.UsersChanges.Where(x => x.Key.Equals(item.AuthorKey)).FirstOrDefault();
                if(user.IsNotNull())
                {
                    DocumentAcceptanceInfo reportItem = new DocumentAcceptanceInfo()
                    {
                        AcceptanceType = item.AcceptanceType,
                        AuthorFunction = user.AuthorFunction,
                        AuthorName = user.AuthorName,
                        AuthorOrganizationalUnit = user.AuthorOrganizationalUnit,
                        UserName = user.UserName,
                        ColorsRange = user.ColorsRange,
                        Date = item.Date
                    };

                    acceptances.Add(reportItem);
                }
            }


            // The dialog shows two grids, the change history and the acceptance history. Its
            // header, set below, shows the version name, the author and the acceptance strategy.
            using (var frm = new GridDialogForm("Historia zmian dokumentu w trybie śledzenia zmian", 
                new GridDialogFormDataItem()
                {
                    Caption = "Historia zmian",
                    DataSource = changes
                },
                new GridDialogFormDataItem()
                {
                    Caption = "Historia akceptacji dokumentu",
                    DataSource = acceptances
                }
                ))
            {
                frm.CaptionText = 
                    $"<b>{this.EditorForm.ZipxConf.UnitTrackingChanges.VersionName}</b>" +
                    $"<br>Autor dokumentu: {this.EditorForm.ZipxConf.UnitTrackingChanges.Author}" +
                    $"<br>Akceptacja zmian: {this.EditorForm.ZipxConf.UnitTrackingChanges.Strategy.GetDescription()}";

                frm.FormBorderStyle = FormBorderStyle.Sizable;
                frm.MinimizeBox = false;
                frm.MinimumSize = new Size(800,  600);

                // Ustaw kolumny dla obu rodzajów dat.
                frm.SetDateTimeColumn("StartDate");
                frm.SetDateTimeColumn("EndDate");
                frm.SetDateTimeColumn("Date");

                // Koluma z kolorem
                frm.ColorField = "ChangeColorName";

                frm.ShowDialog();
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Container for components that need disposal. Dispose releases it only when it was
        /// created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.ButtonEdit txtSearch;
        private DevExpress.XtraTab.XtraTabControl tabs;
        private DevExpress.XtraTab.XtraTabPage tabFootnotes;
        private DevExpress.XtraTab.XtraTabPage tabDocumentOutline;
        private DevExpress.XtraTab.XtraTabPage tabDocumentSearch;
        private DevExpress.XtraTab.XtraTabPage tabLegalBasisInfo;
        private DevExpress.XtraTab.XtraTabPage tabTableOfContent;
        private TableOfContentControl tableOfContentControl;
        private DevExpress.XtraTab.XtraTabPage tabAmendment;
        private DevExpress.XtraEditors.GroupControl grUsersColors;
        private DevExpress.XtraGrid.GridControl gridUsersColors;
        private DevExpress.XtraGrid.Views.Grid.GridView viewUsersColors;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnColor;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnUserName;
        private DevExpress.XtraEditors.SplitterControl splitter;
        private DevExpress.XtraTab.XtraTabPage tabSignatures;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the search box and the tab control with its seven pages. The table-of-contents
        /// page holds the tree, the legend grid and its splitter, with the legend and splitter
        /// hidden at first. Also attaches the paint, key, button, tab-change, row-style and tree
        /// event handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigatePanelControl));
            this.txtSearch = new DevExpress.XtraEditors.ButtonEdit();
            this.tabs = new DevExpress.XtraTab.XtraTabControl();
            this.tabTableOfContent = new DevExpress.XtraTab.XtraTabPage();
            this.splitter = new DevExpress.XtraEditors.SplitterControl();
            this.tableOfContentControl = new TableOfContentControl();
            this.grUsersColors = new DevExpress.XtraEditors.GroupControl();
            this.gridUsersColors = new DevExpress.XtraGrid.GridControl();
            this.viewUsersColors = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnUserName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabFootnotes = new DevExpress.XtraTab.XtraTabPage();
            this.tabDocumentOutline = new DevExpress.XtraTab.XtraTabPage();
            this.tabDocumentSearch = new DevExpress.XtraTab.XtraTabPage();
            this.tabLegalBasisInfo = new DevExpress.XtraTab.XtraTabPage();
            this.tabAmendment = new DevExpress.XtraTab.XtraTabPage();
            this.tabSignatures = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).BeginInit();
            this.tabs.SuspendLayout();
            this.tabTableOfContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grUsersColors)).BeginInit();
            this.grUsersColors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridUsersColors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewUsersColors)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearch.Location = new System.Drawing.Point(3, 3);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::VELVENEX.Editor.Core.Properties.Resources.DocumentSearch, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.txtSearch.Properties.NullValuePrompt = "Przeszukaj dokument";
            this.txtSearch.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtSearch.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtSearch_Properties_ButtonClick);
            this.txtSearch.Size = new System.Drawing.Size(307, 22);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyUp);
            // 
            // tabs
            // 
            this.tabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabs.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabs.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabs.Location = new System.Drawing.Point(3, 31);
            this.tabs.Name = "tabs";
            this.tabs.SelectedTabPage = this.tabTableOfContent;
            this.tabs.Size = new System.Drawing.Size(312, 361);
            this.tabs.TabIndex = 1;
            this.tabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabTableOfContent,
            this.tabFootnotes,
            this.tabDocumentOutline,
            this.tabDocumentSearch,
            this.tabLegalBasisInfo,
            this.tabAmendment,
            this.tabSignatures});
            this.tabs.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabs_SelectedPageChanged);
            // 
            // tabTableOfContent
            // 
            this.tabTableOfContent.Controls.Add(this.splitter);
            this.tabTableOfContent.Controls.Add(this.tableOfContentControl);
            this.tabTableOfContent.Controls.Add(this.grUsersColors);
            this.tabTableOfContent.Image = global::VELVENEX.Editor.Core.Properties.Resources.spisTresci;
            this.tabTableOfContent.Name = "tabTableOfContent";
            this.tabTableOfContent.Size = new System.Drawing.Size(306, 330);
            this.tabTableOfContent.Paint += new System.Windows.Forms.PaintEventHandler(this.tabTableOfContent_Paint);
            // 
            // splitter
            // 
            this.splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter.Location = new System.Drawing.Point(0, 215);
            this.splitter.LookAndFeel.SkinName = "Seven Classic";
            this.splitter.LookAndFeel.UseDefaultLookAndFeel = false;
            this.splitter.MinSize = 200;
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(306, 5);
            this.splitter.TabIndex = 2;
            this.splitter.TabStop = false;
            this.splitter.Visible = false;
            // 
            // tableOfContentControl
            // 
            this.tableOfContentControl.CheckBoxes = false;
            this.tableOfContentControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableOfContentControl.Location = new System.Drawing.Point(0, 0);
            this.tableOfContentControl.Name = "tableOfContentControl";
            this.tableOfContentControl.PopulateOnlyAmendmentsUnits = false;
            this.tableOfContentControl.ShowRefreshButton = true;
            this.tableOfContentControl.Size = new System.Drawing.Size(306, 220);
            this.tableOfContentControl.TabIndex = 0;
            this.tableOfContentControl.Navigate += new System.EventHandler<EventArgs<TableOfContentTreeElement>>(this.tableOfContentControl_Navigate);
            this.tableOfContentControl.RefreshContent += new System.EventHandler<System.EventArgs>(this.tableOfContentControl_RefreshContent);
            // 
            // grUsersColors
            // 
            this.grUsersColors.Controls.Add(this.gridUsersColors);
            this.grUsersColors.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Pokaż historię zmian", ((System.Drawing.Image)(resources.GetObject("grUsersColors.CustomHeaderButtons"))))});
            this.grUsersColors.CustomHeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.grUsersColors.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grUsersColors.Location = new System.Drawing.Point(0, 220);
            this.grUsersColors.Name = "grUsersColors";
            this.grUsersColors.Size = new System.Drawing.Size(306, 110);
            this.grUsersColors.TabIndex = 1;
            this.grUsersColors.Text = "Legenda";
            this.grUsersColors.Visible = false;
            this.grUsersColors.CustomButtonClick += new DevExpress.XtraBars.Docking2010.BaseButtonEventHandler(this.grUsersColors_CustomButtonClick);
            // 
            // gridUsersColors
            // 
            this.gridUsersColors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridUsersColors.Location = new System.Drawing.Point(2, 29);
            this.gridUsersColors.MainView = this.viewUsersColors;
            this.gridUsersColors.Name = "gridUsersColors";
            this.gridUsersColors.Size = new System.Drawing.Size(302, 79);
            this.gridUsersColors.TabIndex = 0;
            this.gridUsersColors.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewUsersColors});
            // 
            // viewUsersColors
            // 
            this.viewUsersColors.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnColor,
            this.gridColumnUserName});
            this.viewUsersColors.GridControl = this.gridUsersColors;
            this.viewUsersColors.Name = "viewUsersColors";
            this.viewUsersColors.OptionsBehavior.AutoPopulateColumns = false;
            this.viewUsersColors.OptionsBehavior.ReadOnly = true;
            this.viewUsersColors.OptionsCustomization.AllowColumnMoving = false;
            this.viewUsersColors.OptionsCustomization.AllowColumnResizing = false;
            this.viewUsersColors.OptionsCustomization.AllowFilter = false;
            this.viewUsersColors.OptionsCustomization.AllowGroup = false;
            this.viewUsersColors.OptionsCustomization.AllowQuickHideColumns = false;
            this.viewUsersColors.OptionsCustomization.AllowSort = false;
            this.viewUsersColors.OptionsFind.AllowFindPanel = false;
            this.viewUsersColors.OptionsView.ShowColumnHeaders = false;
            this.viewUsersColors.OptionsView.ShowDetailButtons = false;
            this.viewUsersColors.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.viewUsersColors.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.viewUsersColors.OptionsView.ShowGroupPanel = false;
            this.viewUsersColors.OptionsView.ShowIndicator = false;
            this.viewUsersColors.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.viewUsersColors_RowCellStyle);
            // 
            // gridColumnColor
            // 
            this.gridColumnColor.Caption = "Kolor";
            this.gridColumnColor.FieldName = "ColorName";
            this.gridColumnColor.MaxWidth = 20;
            this.gridColumnColor.Name = "gridColumnColor";
            this.gridColumnColor.OptionsColumn.AllowEdit = false;
            this.gridColumnColor.OptionsColumn.AllowFocus = false;
            this.gridColumnColor.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnColor.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnColor.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnColor.OptionsColumn.AllowMove = false;
            this.gridColumnColor.OptionsColumn.AllowShowHide = false;
            this.gridColumnColor.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnColor.OptionsColumn.Printable = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnColor.OptionsColumn.ReadOnly = true;
            this.gridColumnColor.OptionsColumn.TabStop = false;
            this.gridColumnColor.Visible = true;
            this.gridColumnColor.VisibleIndex = 0;
            this.gridColumnColor.Width = 20;
            // 
            // gridColumnUserName
            // 
            this.gridColumnUserName.Caption = "Nazwa użytkownika";
            this.gridColumnUserName.FieldName = "Author";
            this.gridColumnUserName.Name = "gridColumnUserName";
            this.gridColumnUserName.OptionsColumn.AllowEdit = false;
            this.gridColumnUserName.OptionsColumn.AllowFocus = false;
            this.gridColumnUserName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnUserName.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnUserName.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnUserName.OptionsColumn.AllowMove = false;
            this.gridColumnUserName.OptionsColumn.AllowShowHide = false;
            this.gridColumnUserName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnUserName.OptionsColumn.Printable = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnUserName.OptionsColumn.ReadOnly = true;
            this.gridColumnUserName.OptionsColumn.TabStop = false;
            this.gridColumnUserName.Visible = true;
            this.gridColumnUserName.VisibleIndex = 1;
            // 
            // tabFootnotes
            // 
            this.tabFootnotes.Image = global::VELVENEX.Editor.Core.Properties.Resources.przypis_16;
            this.tabFootnotes.Name = "tabFootnotes";
            this.tabFootnotes.Size = new System.Drawing.Size(306, 330);
            this.tabFootnotes.Paint += new System.Windows.Forms.PaintEventHandler(this.tabFootnotes_Paint);
            // 
            // tabDocumentOutline
            // 
            this.tabDocumentOutline.Image = global::VELVENEX.Editor.Core.Properties.Resources.DocumentOutline;
            this.tabDocumentOutline.Name = "tabDocumentOutline";
            this.tabDocumentOutline.PageVisible = false;
            this.tabDocumentOutline.Size = new System.Drawing.Size(306, 330);
            // 
            // tabDocumentSearch
            // 
            this.tabDocumentSearch.Image = global::VELVENEX.Editor.Core.Properties.Resources.DocumentSearch;
            this.tabDocumentSearch.Name = "tabDocumentSearch";
            this.tabDocumentSearch.Size = new System.Drawing.Size(306, 330);
            this.tabDocumentSearch.Paint += new System.Windows.Forms.PaintEventHandler(this.tabDocumentSearch_Paint);
            // 
            // tabLegalBasisInfo
            // 
            this.tabLegalBasisInfo.Image = global::VELVENEX.Editor.Core.Properties.Resources.podstawaPrawna_16;
            this.tabLegalBasisInfo.Name = "tabLegalBasisInfo";
            this.tabLegalBasisInfo.Size = new System.Drawing.Size(306, 330);
            // 
            // tabAmendment
            // 
            this.tabAmendment.Image = global::VELVENEX.Editor.Core.Properties.Resources.Magic16;
            this.tabAmendment.Name = "tabAmendment";
            this.tabAmendment.PageVisible = false;
            this.tabAmendment.Size = new System.Drawing.Size(306, 330);
            // 
            // tabSignatures
            // 
            this.tabSignatures.Image = ((System.Drawing.Image)(resources.GetObject("tabSignatures.Image")));
            this.tabSignatures.Name = "tabSignatures";
            this.tabSignatures.PageVisible = false;
            this.tabSignatures.Size = new System.Drawing.Size(306, 330);
            // 
            // NavigatePanelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabs);
            this.Controls.Add(this.txtSearch);
            this.Name = "NavigatePanelControl";
            this.Size = new System.Drawing.Size(318, 395);
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).EndInit();
            this.tabs.ResumeLayout(false);
            this.tabTableOfContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grUsersColors)).EndInit();
            this.grUsersColors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridUsersColors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewUsersColors)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
