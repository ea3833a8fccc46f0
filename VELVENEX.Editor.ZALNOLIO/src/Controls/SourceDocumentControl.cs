/*
 * Shows the structure tree of a source legal act taken from a zipx working folder and lets the
 * user request amendments and previews for a selected unit. Most actions are only forwarded as
 * events, so a host form must subscribe to them to do the work. The public constructor stores the
 * configuration, then LoadData finds the working folder entry, opens its content package, strips a
 * few elements from its XML and fills the tree. Each tree navigation updates SelectedItem and the
 * text panel, and then RefreshButtons recomputes which buttons are enabled. Source previews are
 * built here as files, while unified and comparative previews only pass a prefixed file name to
 * the host.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Interfeces;
using Solmeren.CommonClasses;
using Solmeren.Common.LegalActXml.Enumerations;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.Data;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using CommonShared.Extensions;
using DevExpress.XtraEditors;
using VELVENEX.Editor.Common;
using VELVENEX.Export;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using Solmeren.Common.LegalActXml;
using Solmeren.Zipx.Package;
using ControllerLegislator = VELVENEX.Export.ControllerLegislator;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraBars;

namespace VELVENEX.Editor.ZALNOLIO.Controls
{
    public partial class SourceDocumentControl : XtraUserControl
    {
        #region [Properties]

        /// <summary>
        /// Kontroler pliku logu
        /// </summary>
        protected ILogFileControllerSingleton LogFileController { get; private set; }

        /// <summary>
        /// Kontroler pliku konfiguracyjnego
        /// </summary>
        protected IConfigFileControllerSingleton ConfigFileController { get; private set; }

        /// <summary>
        /// Resolved from the dependency container; the log and configuration controllers are then
        /// read through this instance.
        /// </summary>
        protected IMessageBoxControllerSingleton MessageBoxController { get; private set; }

        /// <summary>
        /// Xml źródłowego aktu prawnego w postaci XHR Legislatora
        /// </summary>
        public XElement SourceDocumentXml { get; private set; }

        /// <summary>
        /// Id folderu
        /// </summary>
        public string FolderId { get; private set; }

        /// <summary>
        /// Konfiguracja 
        /// </summary>
        public IZipxConfiguration ZipxConf { get; private set; }

        /// <summary>
        /// Zipx
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// Zaznaczony element struktury
        /// </summary>
        public TableOfContentTreeElement SelectedItem { get; private set; }

        /// <summary>
        /// The working folder entry whose Id equals FolderId, or null if none matches. Its FileName
        /// is the base for every preview name and path built below.
        /// </summary>
        public AmendmentWorkingFolderItem FolderItem { get; private set; }

        /// <summary>
        /// Exposes the inner tree so a host can work with it directly.
        /// </summary>
        public TableOfContentControl TreeControl => tableOfContentControl;

        #endregion

        #region [Ctor]

        /// <summary>
        /// Builds the designer UI before anything else, because the skin handler and the Navigate
        /// subscription both touch tableOfContentControl.
        /// </summary>
        private SourceDocumentControl()
        {
            InitializeComponent();

            // These three lines must run in this order: the log controller comes from the message
            // box controller, and the config controller comes from the log controller.
            MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            LogFileController = MessageBoxController.LogFileController;
            ConfigFileController = LogFileController.ConfigFileController;

            tableOfContentControl.Navigate += tableOfContentControl_Navigate;

            DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += Default_StyleChanged;
            // Applies the current skin's colours once at startup, because StyleChanged only fires
            // on later skin changes.
            Default_StyleChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The three values are stored before LoadData because LoadData reads FolderId, ZipxConf
        /// and FileName. RefreshButtons then runs with SelectedItem still null, so the add, change
        /// and repeal buttons start out disabled.
        /// </summary>
        public SourceDocumentControl(IZipxConfiguration conf, string folderId, string fileName) : this()
        {
            FolderId = folderId;
            ZipxConf = conf;
            FileName = fileName;

            LoadData();
            RefreshButtons();
        }
        /// <summary>
        /// Carries the kind of unit to add. The add handlers raise it without checking the
        /// selection, so only button enablement guards it.
        /// </summary>
        public event EventHandler<AmendmentChangeType> AddingButtonClicked;

        public event EventHandler<AmendmentChangeType> ChangeButtonClicked;

        public event EventHandler ChangeTitleButtonClicked;

        public event EventHandler RepealButtonClicked;

        public event EventHandler SortAndGroupChangesButtonClicked;

        /// <summary>
        /// Raised only with the path of a preview file that exists, together with its format.
        /// </summary>
        public event EventHandler<EventArgs<string, ExportSaveFormat>> PreviewButtonClicked;

        public event EventHandler OrginFileButtonClicked;

        /// <summary>
        /// Process and ProcessEnd bracket the preparation of a source preview, so a host can show
        /// and hide a busy indicator.
        /// </summary>
        public event EventHandler<EventArgs<string>> Process;

        public event EventHandler ProcessEnd;

        /// <summary>
        /// This event and the two comparative events below carry a name, not a path: a one-letter
        /// prefix plus FolderItem.FileName, for example "U.act.zipx". The host resolves that name.
        /// </summary>
        public event EventHandler<EventArgs<string, ExportSaveFormat>> UnifiedPreviewButtonClicked;

        public event EventHandler<EventArgs<string, ExportSaveFormat>> ComparativePreviewButtonClicked;

        public event EventHandler<EventArgs<string, ExportSaveFormat>> ComparativeShortPreviewButtonClicked;
        #endregion
        #region [Public]

        /// <summary>
        /// Shortcut for callers in the same assembly; all three Show methods of this kind request
        /// the XPS format.
        /// </summary>
        internal void ShowUnifiedPreview()
        {
            if (UnifiedPreviewButtonClicked.IsNotNull())
            {
                UnifiedPreviewButtonClicked.Invoke(this, new EventArgs<string, ExportSaveFormat>("U." + FolderItem.FileName, ExportSaveFormat.XPS));
            }
        }

        internal void ShowComparativePreview()
        {
            if (ComparativePreviewButtonClicked.IsNotNull())
            {
                ComparativePreviewButtonClicked.Invoke(this, new EventArgs<string, ExportSaveFormat>("C." + FolderItem.FileName, ExportSaveFormat.XPS));
            }
        }

        internal void ShowShortComparativePreview()
        {
            if (ComparativeShortPreviewButtonClicked.IsNotNull())
            {
                ComparativeShortPreviewButtonClicked.Invoke(this, new EventArgs<string, ExportSaveFormat>("S." + FolderItem.FileName, ExportSaveFormat.XPS));
            }
        }

        /// <summary>
        /// Uses PDF when the PDF viewer is supported and falls back to XPS otherwise, going through
        /// the same ShowPreview path as the toolbar buttons.
        /// </summary>
        internal void ShowSourcePreview()
        {
            if (PdfViewerController.IsSupported)
            {
                ShowPreview(ExportSaveFormat.Pdf);
            }
            else
            {
                ShowPreview(ExportSaveFormat.XPS);
            }
        }
        #endregion
        #region [Private]

        /// <summary>
        /// Looks for the content package in the temporary directory first, then inside the main
        /// zipx file. If neither exists, SourceDocumentXml and the tree stay empty.
        /// </summary>
        private void LoadData()
        {
            // FirstOrDefault gives null when no entry has this Id, and the whole load is then
            // skipped.
            FolderItem = ZipxConf.WorkingFolder.Where(x => x.Id == FolderId).FirstOrDefault();
            if (FolderItem.IsNotNull())
            {
                string spath = Path.Combine(ZipxConf.Settings.TemporaryDirectory, FolderItem.FileName);
                IZipxFileController cs = null;
                if (File.Exists(spath))
                {
                    //Try open from temp folder
                    cs = ZipxFileController.Open(spath, null, false, false, false, null);
                }
                else
                {
                    //Not found, try search
                    using (var velvenexController = ZipxFileController.Open(FileName, null, false, false, false, null))
                    {
                        // Resolves where the folder item's content file sits inside the main
                        // package; it is opened only if that path exists on disk.
                        string contentPath = velvenexController.GetFilePath(ZipxFiles.GetContentFilePath(FolderItem.FileName));
                        if (contentPath.FileExists())
                        {
                            cs = ZipxFileController.Open(contentPath, null, false, false, false, null);

                            spath = contentPath;
                        }
                    }
                }

                // The using block disposes the content controller whichever branch opened it.
                if (cs.IsNotNull())
                using (cs)
                {
                    SourceDocumentXml = cs.GetXml();

                    if (SourceDocumentXml.IsNotNull())
                    {
                        // Removes top-level uzasadnienie and osr elements that have a nazwa
                        // attribute, so they never appear in the tree. SourceDocumentXml keeps
                        // this trimmed form.
                        SourceDocumentXml.Elements().Where(x => x.Name.LocalName == "uzasadnienie" && x.Attribute("nazwa").IsNotNull()).Remove();
                        SourceDocumentXml.Elements().Where(x => x.Name.LocalName == "osr" && x.Attribute("nazwa").IsNotNull()).Remove();

                        // Removes binary attachments at any depth whose uzasadnienie attribute
                        // holds the XML form of BooleanValues.True. Those without the attribute,
                        // or with another value, stay.
                        SourceDocumentXml.Descendants().Where(x => x.Name.LocalName == "zalacznik_bin" && (string)x.Attribute("uzasadnienie") == BooleanValues.True.GetXmlEnum()).Remove();

                        tableOfContentControl.Populate(SourceDocumentXml, true);
                    }
                }
            }
        }

        /// <summary>
        /// The preview path is the temp directory plus the file name with ".zipx" replaced by the
        /// lowercase format, for example "act.zipx" with Docx gives "act.docx". An existing file
        /// there is reused without rebuilding.
        /// </summary>
        private void ShowPreview(ExportSaveFormat format)
        {
            string previewFile = Path.Combine(ZipxConf.Settings.TemporaryDirectory, FolderItem.FileName.Replace(".zipx", "." + format.ToString().ToLower()));
            if (!File.Exists(previewFile))
            {
                try
                {
                    // OnProcessEnd in the finally block pairs with this call even when an
                    // exception leaves the method, including the PDF-not-found exception, which
                    // still propagates to the caller.
                    OnProcess("Przygotowanie do wyświetlenia podglądu...");

                    using (var velvenexController = ZipxFileController.Open(FileName, null, false, false, false, null))
                    {
                        string contentPath = velvenexController.GetFilePath(ZipxFiles.GetContentFilePath(FolderItem.FileName));
                        if (File.Exists(contentPath))
                        {
                            using (var contentController = ZipxFileController.Open(contentPath, null, false, false, false, null))
                            {
                                string pdfPath;
                                if (format == ExportSaveFormat.Pdf)
                                {
                                    // For PDF nothing is exported; the PDF embedded in the content
                                    // package is used directly, and previewFile is switched to its
                                    // path.
                                    pdfPath = contentController.GetFilePath(ZipxFiles.PDF);
                                    if (!pdfPath.FileExists())
                                    {
                                        throw new Exception("Nie znaleziono pliku PDF w dokumencie źródłowym!");
                                    }
                                    previewFile = pdfPath;
                                }
                                else
                                {
                                    // Attachments are written to the same temporary directory that
                                    // is passed to the exporter below.
                                    contentController.SaveAttachmentsTo(ZipxConf.Settings.TemporaryDirectory);

                                    XElement xml = contentController.GetXml();
                                    if (xml.IsNotNull())
                                    {
                                        // The license is requested before the exporter is
                                        // constructed. The exporter writes its output to
                                        // previewFile, which the existence check below then finds.
                                        ControllerLegislator.GetLicense();
                                        using (ControllerLegislator exporter = new ControllerLegislator(false))
                                        {
                                            exporter.ExportToWordML(format, xml, ZipxConf.Settings.TemporaryDirectory, ZipxConf, previewFile, true, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    OnProcessEnd();
                }
            }
            // The host is notified only if a file is really there. A failed export or a missing
            // content package ends silently, apart from the Process and ProcessEnd pair.
            if (File.Exists(previewFile))
            {
                if (PreviewButtonClicked.IsNotNull())
                {
                    PreviewButtonClicked.Invoke(this, new EventArgs<string, ExportSaveFormat>(previewFile, format));
                }
            }
        }

        /// <summary>
        /// Runs its body through SafeInvoke with the control itself as x. SetTreeElementsEnabled
        /// runs first because it may clear SelectedItem.Enabled, which the change and repeal rules
        /// read next.
        /// </summary>
        private void RefreshButtons()
        {
            this.SafeInvoke(x =>
            {
                x.SetTreeElementsEnabled(x.SelectedItem);

                // Adding needs only a selection and an unlocked mark, while changing and repealing
                // also need the unit to be Enabled. The context-menu items btnAdd2 and btnChange2
                // mirror the toolbar buttons.
                x.btnAdd2.Enabled = x.btnAdd.Enabled = x.SelectedItem.IsNotNull() && !x.ZipxConf.Mark.IsLocked;
                x.btnChange2.Enabled = x.btnChange.Enabled = x.SelectedItem.IsNotNull() && x.SelectedItem.Enabled && !x.ZipxConf.Mark.IsLocked;
                x.btnRepeal.Enabled = x.SelectedItem.IsNotNull() && x.SelectedItem.Enabled && !x.ZipxConf.Mark.IsLocked;
                x.btnSortAndGroupChanges.Enabled = !x.ZipxConf.Mark.IsLocked;
                // The original-text preview depends only on whether the working folder is a
                // technical amendment, not on the selection.
                x.OryginalButton.Enabled = x.ZipxConf.WorkingFolder.IsTechnicalAmendment;

                // The replace and typed-add items are enabled only for Annex, Spreadsheet or Wyspa
                // units, and the lock state is not checked for them.
                bool enabled = x.SelectedItem.IsNotNull() && (x.SelectedItem.Unit == RedactionalUnit.Annex || x.SelectedItem.Unit == RedactionalUnit.Spreadsheet || x.SelectedItem.Unit == RedactionalUnit.Wyspa);

                x.btnReplaceWithAttachment.Enabled = enabled;
                x.btnReplaceWithBinaryAttachment.Enabled = enabled;
                x.btnReplaceWithIsland.Enabled = enabled;
                x.btnReplaceWithSpreadsheet.Enabled = enabled;
                x.btnAddAttachment.Enabled = x.btnAddBinary.Enabled = x.btnAddIsland.Enabled = x.btnAddSpreadsheet.Enabled = enabled;
            });
        }

        /// <summary>
        /// Only ever sets Enabled to false; nothing here sets it back to true. Any exception is
        /// shown in a message box instead of being rethrown, so a refresh never fails because of
        /// it.
        /// </summary>
        private void SetTreeElementsEnabled(TableOfContentTreeElement e)
        {
            try
            {
                if (e.IsNotNull() && FolderItem.IsNotNull())
                {
                    // The unit is blocked when any amendment item in the folder has a type other
                    // than None and points at this unit through SourceElementId.
                    AmendmentsItem folderItem = this.FolderItem.Where(x => x.AmendmentType != AmendmentsItemType.None && x.SourceElementId == e.Id).FirstOrDefault();
                    if (folderItem.IsNotNull())
                    {
                        e.Enabled = false;
                    }

                    // These five unit kinds are always blocked, whether or not an amendment exists
                    // for them.
                    if (e.Unit == RedactionalUnit.UnitAdd || e.Unit == RedactionalUnit.Intro || e.Unit == RedactionalUnit.InterChanged || e.Unit == RedactionalUnit.DifferenceFormula || e.Unit == RedactionalUnit.DifferenceFormulaAmendment)
                    {
                        e.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxController.ShowException(ex);
            }
        }

        /// <summary>
        /// The two named Office 2016 skins get their own tree colours; any other skin name falls
        /// through to white background and black text.
        /// </summary>
        private void Default_StyleChanged(object sender, EventArgs e)
        {
            switch (DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName)
            {
                case "Office 2016 Black":
                    tableOfContentControl.InnerControl.BackColor = "#363636".FromHex();
                    tableOfContentControl.InnerControl.ForeColor = "#E0E0E0".FromHex();
                    break;
                case "Office 2016 Dark":
                    tableOfContentControl.InnerControl.BackColor = "#D4D4D4".FromHex();
                    tableOfContentControl.InnerControl.ForeColor = "#262626".FromHex();
                    break;
                default:
                    tableOfContentControl.InnerControl.BackColor = "#FFFFFF".FromHex();
                    tableOfContentControl.InnerControl.ForeColor = "#000000".FromHex();
                    break;
            }
        }

        /// <summary>
        /// Forwards the click arguments as the event's EventArgs.
        /// </summary>
        private void btnChangeTitle_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ChangeTitleButtonClicked.IsNotNull())
            {
                ChangeTitleButtonClicked(this, e);
            }
        }
        #endregion

        #region [Events]

        /// <summary>
        /// The side panel is shown only when the unit's XML has non-empty inner text, and its
        /// caption is the unit's full number. A null event or a null entity hides the panel but
        /// leaves the previous SelectedItem in place.
        /// </summary>
        private void tableOfContentControl_Navigate(object sender, EventArgs<TableOfContentTreeElement> e)
        {
            if (e.IsNotNull() && e.Entity.IsNotNull())
            {
                string text = e.Entity.Xml.InnerText();
                grSelectedItem.Visible = text.IsNotNullOrEmpty();
                if (text.IsNotNullOrEmpty())
                {
                    grSelectedItem.Text = e.Entity.UnitFullNumber;
                    lblSelectedText.Text = text;
                }
                else
                {
                    grSelectedItem.Visible = false;
                }

                // SelectedItem is set even when the text is empty, so buttons still follow a
                // selection whose panel is hidden.
                SelectedItem = e.Entity;
            }
            else
            {
                grSelectedItem.Visible = false;
            }

            // Runs on every navigation, including null ones, so button states always follow the
            // latest call.
            RefreshButtons();
        }

        /// <summary>
        /// The three source-preview handlers build or reuse a local file through ShowPreview,
        /// unlike the unified and comparative handlers, which only pass a name.
        /// </summary>
        private void btnPreviewPDF_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowPreview(ExportSaveFormat.Pdf);
        }

        private void btnPreviewDOCX_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowPreview(ExportSaveFormat.Docx);
        }

        private void btnPreviewODT_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowPreview(ExportSaveFormat.Odt);
        }

        /// <summary>
        /// Passes "U." plus the folder file name with the chosen format; the host locates or
        /// produces the unified text.
        /// </summary>
        private void btnUnifiedPreviewPDF_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (UnifiedPreviewButtonClicked.IsNotNull())
            {
                UnifiedPreviewButtonClicked.Invoke(this, new EventArgs<string, ExportSaveFormat>("U." + FolderItem.FileName, ExportSaveFormat.Pdf));
            }
        }

        private void btnUnifiedPreviewDOCX_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (UnifiedPreviewButtonClicked.IsNotNull())
            {
                UnifiedPreviewButtonClicked.Invoke(this, new EventArgs<string, ExportSaveFormat>("U." + FolderItem.FileName, ExportSaveFormat.Docx));
            }
        }

        private void btnUnifiedPreviewODT_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (UnifiedPreviewButtonClicked.IsNotNull())
            {
                UnifiedPreviewButtonClicked.Invoke(this, new EventArgs<string, ExportSaveFormat>("U." + FolderItem.FileName, ExportSaveFormat.Odt));
            }
        }

        /// <summary>
        /// string.Format is applied only when arguments are given, so a message containing braces
        /// but no arguments is passed unchanged. Nothing happens if no one is subscribed.
        /// </summary>
        private void OnProcess(string message, params string[] args)
        {
            if (Process.IsNotNull())
            {
                if (args.IsNotNull() && args.Length > 0)
                {
                    message = string.Format(message, args);
                }
                Process.Invoke(this, new EventArgs<string>(message));
            }
        }

        private void OnProcessEnd()
        {
            if (ProcessEnd.IsNotNull())
            {
                ProcessEnd.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Comparative previews use the "C." prefix in the same way as the unified ones.
        /// </summary>
        private void btnComparativePreviewPDF_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ComparativePreviewButtonClicked.IsNotNull())
            {
                ComparativePreviewButtonClicked.Invoke(this, new EventArgs<string, ExportSaveFormat>("C." + FolderItem.FileName, ExportSaveFormat.Pdf));
            }
        }

        private void btnComparativePreviewDOCX_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ComparativePreviewButtonClicked.IsNotNull())
            {
                ComparativePreviewButtonClicked.Invoke(this, new EventArgs<string, ExportSaveFormat>("C." + FolderItem.FileName, ExportSaveFormat.Docx));
            }
        }

        private void btnComparativePreviewODT_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ComparativePreviewButtonClicked.IsNotNull())
            {
                ComparativePreviewButtonClicked.Invoke(this, new EventArgs<string, ExportSaveFormat>("C." + FolderItem.FileName, ExportSaveFormat.Odt));
            }
        }

        /// <summary>
        /// Only hides the text panel; SelectedItem and the button states stay as they were.
        /// </summary>
        private void btnCloseTreeViewItemPreview_ItemClick(object sender, ItemClickEventArgs e)
        {
            grSelectedItem.Visible = false;
        }

        /// <summary>
        /// The short comparative previews use the "S." prefix.
        /// </summary>
        private void btnShortComparativePreviewPDF_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ComparativeShortPreviewButtonClicked.IsNotNull())
            {
                ComparativeShortPreviewButtonClicked.Invoke(this, new EventArgs<string, ExportSaveFormat>("S." + FolderItem.FileName, ExportSaveFormat.Pdf));
            }
        }

        private void btnShortComparativePreviewDOCX_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ComparativeShortPreviewButtonClicked.IsNotNull())
            {
                ComparativeShortPreviewButtonClicked.Invoke(this, new EventArgs<string, ExportSaveFormat>("S." + FolderItem.FileName, ExportSaveFormat.Docx));
            }
        }

        private void btnShortComparativePreviewODT_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ComparativeShortPreviewButtonClicked.IsNotNull())
            {
                ComparativeShortPreviewButtonClicked.Invoke(this, new EventArgs<string, ExportSaveFormat>("S." + FolderItem.FileName, ExportSaveFormat.Odt));
            }
        }
        #endregion

        private void RepealButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (RepealButtonClicked.IsNotNull())
            {
                RepealButtonClicked.Invoke(this, e);
            }
        }

        private void OryginalButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (OrginFileButtonClicked.IsNotNull())
            {
                OrginFileButtonClicked.Invoke(this, e);
            }
        }

        private void btnSortAndGroupChanges_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (SortAndGroupChangesButtonClicked.IsNotNull())
            {
                SortAndGroupChangesButtonClicked.Invoke(this, e);
            }
        }

        /// <summary>
        /// Repeats the change-button rule from RefreshButtons at click time. When it fails, for no
        /// selection, a blocked unit or a locked mark, the same "nothing selected" warning is
        /// shown.
        /// </summary>
        private void OnChangeButtonClick(AmendmentChangeType type)
        {
            if (SelectedItem.IsNotNull() && SelectedItem.Enabled && !ZipxConf.Mark.IsLocked)
            {
                if (ChangeButtonClicked.IsNotNull())
                {
                    ChangeButtonClicked.Invoke(this, type);
                }
            }
            else
            {
                MessageBoxController.ShowWarning("Nie zaznaczono elementu do zmiany!");
            }
        }

        /// <summary>
        /// Each change handler only chooses the AmendmentChangeType; Default is used by both the
        /// toolbar button and the context-menu item.
        /// </summary>
        private void ChangeButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnChangeButtonClick(AmendmentChangeType.Default);
        }

        private void btnReplaceWithAttachment_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnChangeButtonClick(AmendmentChangeType.WithAttachment);
        }

        private void btnReplaceWithSpreadsheet_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnChangeButtonClick(AmendmentChangeType.WithSpreadsheet);
        }

        private void btnReplaceWithIsland_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnChangeButtonClick(AmendmentChangeType.WithIsland);
        }

        private void btnReplaceWithBinaryAttachment_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnChangeButtonClick(AmendmentChangeType.WithBinary);
        }

        /// <summary>
        /// Used by both btnAdd and btnAdd2, so the toolbar and context menu raise the same Default
        /// request.
        /// </summary>
        private void AddingButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (AddingButtonClicked.IsNotNull())
            {
                AddingButtonClicked.Invoke(this, AmendmentChangeType.Default);
            }
        }

        private void btnAddAttachment_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (AddingButtonClicked.IsNotNull())
            {
                AddingButtonClicked.Invoke(this, AmendmentChangeType.WithAttachment);
            }
        }

        private void btnAddSpreadsheet_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (AddingButtonClicked.IsNotNull())
            {
                AddingButtonClicked.Invoke(this, AmendmentChangeType.WithSpreadsheet);
            }
        }

        private void btnAddIsland_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (AddingButtonClicked.IsNotNull())
            {
                AddingButtonClicked.Invoke(this, AmendmentChangeType.WithIsland);
            }
        }

        private void btnAddBinary_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (AddingButtonClicked.IsNotNull())
            {
                AddingButtonClicked.Invoke(this, AmendmentChangeType.WithBinary);
            }
        }
    }
}
