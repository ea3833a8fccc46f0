using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.CommonClasses;
using Solmeren.Core.UI.Views;
using Solmeren.WindowsForms.Splash;
using Solmeren.Zipx;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraTab;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Editor;
using Legislator.Forms.Controllers;
using LegislProject.Classes.Enumerators;
using Solmeren.Common.LegalActXml.Enumerations;
using VELVENEX.Editor.Core;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.Forms;
using VELVENEX.Editor.Plugins.Core.API;
using VELVENEX.Editor.UI.Forms.EditFormFunctionality;

namespace VELVENEX.Editor.UI.Forms
{
    /// <summary>
    /// Okno edytora aktu prawnego zapisanego w pliku ZIPX. Dokument główny jest edytowany w
    /// pierwszej zakładce (<see cref="MainEditor"/>), załączniki w kolejnych.
    /// </summary>
    public partial class EditorForm : RibbonForm, IFileEditorForm, IEditForm
    {
        public IZipxConfiguration ZipxConf { get; set; }

        public string FileName { get; private set; }

        /// <summary>
        /// Set before a forced close; the form then closes without asking about unsaved changes.
        /// </summary>
        public bool AbortNow { get; set; }

        public bool IsModified { get; set; }

        public bool Modified { get { return this.IsModified; } }

        public bool IsBusy { get; set; }

        public bool Saving { get; private set; }

        /// <summary>
        /// Set when the form is first shown; from then on OpenFile loads at once.
        /// </summary>
        private bool isEditorInitialized;

        public bool IsZipxLoadedCompleted { get; private set; }

        public IMessageBoxControllerSingleton MessageBoxController { get; private set; }

        public IConfigFileControllerSingleton ConfigFileController { get; private set; }

        public IZipxConfigurationControllerSingleton ZipxConfigurationController { get; private set; }

        /// <summary>
        /// Builds the act's XML from all tabs of the window (main text, attachments, comments, footnotes).
        /// </summary>
        public XmlTabHelper XmlTabHelper { get; private set; }

        /// <summary>
        /// The XML view (tabXML), created by XmlTabHelper the first time the XML is shown.
        /// </summary>
        public WebBrowser XmlViewer { get; set; }

        /// <summary>
        /// Set when the package opens as a locked PDF only (MainPdfView instead of the editor).
        /// </summary>
        public bool IsLockedPdfView { get; set; }

        public BooleanValues IsFreeVersion
        {
            get { return this.ConfigFileController.ConfigFile.Register.IsFreeVersion ? BooleanValues.True : BooleanValues.False; }
        }

        /// <summary>
        /// The relation of the selected attachment tab; null on the main text.
        /// </summary>
        public InternalRelation CurrentAttachment
        {
            get { return this.tabs.SelectedTabPage != null ? this.tabs.SelectedTabPage.Tag as InternalRelation : null; }
        }

        /// <summary>
        /// Made in EditorForm.Helpers.cs.
        /// </summary>
        public IExportFileHelper ExportFileHelper { get; private set; }

        public XtraTabControl EditorTabs { get { return this.tabs; } }

        public string ZipxTemporaryDirectory { get { return this.ZipxConf.Settings.TemporaryDirectory; } }

        public EditorControl MainEditor
        {
            get
            {
                if (this.tabs.TabPages.Count > 0)
                {
                    return this.tabs.TabPages[0].GetControl<EditorControl>();
                }
                return null;
            }
        }

        /// <summary>
        /// The editor of the selected tab; a tab without an editor gives the main editor.
        /// </summary>
        public EditorControl CurrentEditor
        {
            get
            {
                var page = this.tabs.SelectedTabPage;
                var editor = page != null ? page.GetControl<EditorControl>() : null;
                return editor ?? this.MainEditor;
            }
        }

        public event HyperlinkClikedEventHandler LinkClicked;
        public event EventHandler MruMustByReload;
        public event EventHandler<EventArgs<string>> SollalorButtonClicked;
        public event EventHandler<EventArgs<string>> UpeButtonClicked;
        public event EventHandler<EventArgs<string>> ZipxOrLapxFileDownloaded;
        public event EventHandler SigingOptionsMustByOpen;
        public event EventHandler ZipxLoadedCompleted;
        public event EventHandler DocumentSaved;
        public event EventHandler<EventArgs<IZipxFileController>> ZipxLoaded;

        public event EventHandler<EventArgs<XElement, bool>> XmlChanged
        {
            add { this.XmlTabHelper.XmlChanged += value; }
            remove { this.XmlTabHelper.XmlChanged -= value; }
        }

        private EditorForm()
        {
            InitializeComponent();

            this.MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            this.ConfigFileController = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            this.ZipxConfigurationController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();
        }

        public EditorForm(IZipxConfiguration zipxConf)
            : this()
        {
            this.ZipxConf = zipxConf;
            this.XmlTabHelper = new XmlTabHelper(this);
            CreateHelpers();

            CreateMainEditor();
        }

        /// <summary>
        /// Creates the helpers of the EditFormFunctionality folder; implemented in
        /// EditorForm.Helpers.cs, which is built together with those helpers.
        /// </summary>
        partial void CreateHelpers();

        /// <summary>
        /// Rebuilds the document of the editor through the act's XML; implemented in
        /// EditorForm.Helpers.cs.
        /// </summary>
        partial void ApplyFormatting(EditorControl editor, bool needUpdateMark);

        /// <summary>
        /// Signs the saved package; implemented in EditorForm.Signing.cs, which is built with the
        /// signer (VELVENEX.ZipxSigner).
        /// </summary>
        partial void SignZipx(string documentNumber, DateTime? documentDate, bool isInitials);

        /// <summary>
        /// Blocks the saved package against editing; implemented in EditorForm.Signing.cs.
        /// </summary>
        partial void BlockZipx();

        private void CreateMainEditor()
        {
            XtraTabPage tabMain = this.tabs.TabPages.Add();
            tabMain.Name = "tabMain";
            tabMain.Text = "Dokument główny";

            var mainEditor = this.ZipxConf.UnitTrackingChanges.TrackingChangesMode ? new TrackingChangesEditorControl(this.ZipxConf) { Dock = DockStyle.Fill } : new EditorControl(this.ZipxConf) { Dock = DockStyle.Fill };
            mainEditor.ContentChanged += Editor_ContentChanged;
            tabMain.Controls.Add(mainEditor);
            this.RefreshRibbon();
        }

        /// <summary>
        /// The editor of a tab page; null for a tab without one (a binary attachment).
        /// </summary>
        public EditorControl getEditor(XtraTabPage page)
        {
            return page.GetControl<EditorControl>();
        }

        private void tabs_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            this.RefreshRibbon();
        }

        /// <summary>
        /// Binds the ribbon's editor items to the editor of the selected tab and shows the pages
        /// that fit it.
        /// </summary>
        public void RefreshRibbon()
        {
            this.EditorBarController.RichEditControl = this.CurrentEditor;
            this.ShowOrHideIslandRibbonPages();
        }

        /// <summary>
        /// The formatting page acts on a text; it is hidden on a tab without an editor.
        /// </summary>
        public void ShowOrHideIslandRibbonPages()
        {
            var page = this.tabs.SelectedTabPage;
            this.rpFormatting.Visible = page == null || page.GetControl<EditorControl>() != null;
        }

        public void SelectRibbonPageFormatting()
        {
            this.ribbon.SelectedPage = this.rpFormatting;
        }

        /// <summary>
        /// Gives the editors of all tabs the zoom the user set in the main editor.
        /// </summary>
        public void UpdateZoom()
        {
            if (this.MainEditor.IsNull())
                return;

            foreach (XtraTabPage page in this.tabs.TabPages)
            {
                var editor = page.GetControl<EditorControl>();
                if (editor.IsNotNull())
                {
                    editor.ZoomFactor = this.MainEditor.ZoomFactor;
                }
            }
        }

        /// <summary>
        /// Blocks the window (ribbon and editors) for an operation on the whole document, or gives it back.
        /// </summary>
        public void SetEditorMode(EditorMode mode)
        {
            bool enabled = mode != EditorMode.TotalBlocked;
            this.ribbon.Enabled = enabled;
            this.EditorPanel.Enabled = enabled;
            this.UseWaitCursor = !enabled;
        }

        /// <summary>
        /// Reads the act's mark (number, date, title, issuing body) from the head of the main text.
        /// </summary>
        public void UpdateMark()
        {
            if (this.MainEditor.IsNull())
                return;

            var legislativeBodies = new Dictionary<string, string>();
            foreach (var body in VELVENEX.Configuration.ConfigFile.GetLegislativeBodyDataList())
            {
                if (body.NameNominative.IsNotNullOrEmpty())
                {
                    legislativeBodies[body.NameNominative] = body.NameGenitive;
                }
            }

            string newLegislativeBody;
            this.MainEditor.UpdateMark(legislativeBodies, out newLegislativeBody);
        }

        /// <summary>
        /// Sprawdza czy wersja jest w trybie Demo (klucz standardowy z czwartym znakiem '8').
        /// </summary>
        public bool IsDemoVersion()
        {
            char demoKeyChar = '8';
            var key = this.ConfigFileController.ConfigFile.StandardKey.Key;
            return this.IsFreeVersion != BooleanValues.True && key.IsNotNullOrEmpty() && key.Length > 3 && key[3] == demoKeyChar;
        }

        public void Editor_LinkClicked(object sender, HyperlinkType type, HyperlinkClickEventArgs e)
        {
            this.LinkClicked?.Invoke(sender, type, e);
        }

        private void Editor_ContentChanged(object sender, EventArgs e)
        {
            this.IsModified = true;
        }

        #region IFileEditorForm members

        /// <summary>
        /// Loads the package once the form has been shown; before that the file is only noted and
        /// loaded from OnShown, so handlers attached after Show still get ZipxLoadedCompleted.
        /// </summary>
        public void OpenFile(string fileName)
        {
            this.FileName = fileName;
            this.IsZipxLoadedCompleted = false;

            if (this.isEditorInitialized)
            {
                this.LoadFile();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            this.EditorInitHelper.Init();
            this.isEditorInitialized = true;
            if (this.FileName.IsNotNullOrEmpty() && !this.IsZipxLoadedCompleted)
            {
                this.LoadFile();
            }
        }

        /// <summary>
        /// Loads the package: the main document into the first tab and the flags of the package
        /// into the configuration. The package stays locked for other users until the form closes.
        /// </summary>
        private void LoadFile()
        {
            try
            {
                // The tabs of an earlier opening go; EditorInitHelper makes them again from the package.
                foreach (var page in this.tabs.TabPages.Where(x => x.Tag is InternalRelation).ToList())
                {
                    this.tabs.TabPages.Remove(page);
                }
                this.EditorInitHelper.OpenFile();
                this.SpellCheckerHelper.OnDictionaryLoaded();
                this.NotifyPanelHelper.CreateNotifyPanel();
                this.NotifyPanelHelper.ShowOrHideNotifyPanel();

                this.Text = Path.GetFileNameWithoutExtension(this.FileName);
                this.IsModified = false;
                this.InitializeTrackingChanges();
            }
            catch (Exception ex)
            {
                this.MessageBoxController.ShowException(ex);
            }
            finally
            {
                this.IsZipxLoadedCompleted = true;
                this.timer.Enabled = true;
                this.ZipxLoadedCompleted?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Loads the package again into the window (after it was changed on disk).
        /// </summary>
        public void ReloadFile(string fileName)
        {
            this.OpenFile(fileName);
        }

        public void SaveAsFile(string fileName)
        {
            // The package is written under the new name with all its parts (binary attachments,
            // signatures, the mark's id), and the window's text is saved into it.
            if (this.FileName.FileExists() && this.FileName != fileName)
            {
                File.Copy(this.FileName, fileName, true);
            }
            this.FileName = fileName;
            this.Text = Path.GetFileNameWithoutExtension(fileName);
            this.Save(true, true);
        }

        public bool Save()
        {
            return this.Save(false, false);
        }

        public void SaveAs()
        {
            using (var sfd = new SaveFileDialog())
            {
                sfd.InitialDirectory = this.ConfigFileController.ConfigFile.Administrative.DefaultDirectory.Value;
                sfd.Filter = "Dokumenty programu Legislator (*.zipx)|*.zipx";
                sfd.FileName = this.FileName.IsNotNullOrEmpty() ? Path.GetFileName(this.FileName) : string.Empty;
                if (sfd.ShowDialog(this) == DialogResult.OK)
                {
                    this.SaveAsFile(sfd.FileName);
                    this.MruMustByReload?.Invoke(this.FileName, EventArgs.Empty);
                }
            }
        }

        void IFileEditorForm.Close()
        {
            this.Close();
        }

        #endregion

        /// <summary>
        /// Writes the edited document, the configuration and the act's XML built from all tabs
        /// (XmlTabHelper) into the package. Without forceSave or totalSave an unmodified document
        /// that already has a file is not written again.
        /// </summary>
        public bool Save(bool totalSave, bool forceSave = false)
        {
            // A new act still in the program's temporary folder (emptied when the program ends) is
            // saved where the user says, as PdfCreatorHelper tells such a package.
            if (this.FileName.IsNullOrEmpty() || Path.GetDirectoryName(this.FileName) == this.ConfigFileController.TempDirectory)
            {
                string tempFileName = this.FileName;
                this.SaveAs();
                return this.FileName != tempFileName && this.FileName.FileExists();
            }

            if (!forceSave && !totalSave && !this.IsModified && this.FileName.FileExists())
            {
                return true;
            }

            try
            {
                this.Saving = true;
                WaitForm.Show("Zapisywanie pliku " + this.FileName.FileGetName() + "...");

                using (IZipxFile zipx = this.FileName.FileExists() ? ZipxFileController.Open(this.FileName) : ZipxFileController.Create(this.FileName))
                {
                    using (var stream = new MemoryStream())
                    {
                        this.MainEditor.SaveDocument(stream, this.MainEditor.DefaultFormat);
                        zipx.AppendFile(ZipxFiles.MAIN_EDIT, stream.ToArray());
                    }
                    this.SaveInternalDocuments(zipx);

                    this.RecordTrackingChanges();
                    this.ZipxConf.AddToZipx(zipx);
                }

                if (!this.ZipxConf.Mark.IsLocked)
                {
                    this.XmlTabHelper.GetLegalActXml(true, true);
                }

                this.IsModified = false;
                this.DocumentSaved?.Invoke(this, EventArgs.Empty);
                return true;
            }
            catch (Exception ex)
            {
                WaitForm.Hide();
                this.MessageBoxController.ShowException(ex);
                return false;
            }
            finally
            {
                this.Saving = false;
                WaitForm.Hide();
            }
        }

        public bool TotalSave(bool forceSave)
        {
            return this.Save(true, forceSave);
        }

        /// <summary>
        /// Wstawia tekst lub zawartość pliku do dokumentu w bieżącym edytorze.
        /// </summary>
        public void AppendDocumentContent(string textOrFilePath, DocumentContentType contentType, DocumentPositionType position)
        {
            var editor = this.CurrentEditor;
            if (editor.IsNull())
                return;

            var document = editor.Document;
            var pos = position == DocumentPositionType.DocumentStart ? document.Range.Start
                    : position == DocumentPositionType.DocumentEnd ? document.Range.End
                    : document.CaretPosition;

            switch (contentType)
            {
                case DocumentContentType.File:
                    document.CaretPosition = pos;
                    editor.InsertDocument(textOrFilePath);
                    break;
                case DocumentContentType.Html:
                    document.InsertHtmlText(pos, textOrFilePath);
                    break;
                case DocumentContentType.Xml:
                    document.InsertDocumentContent(pos, textOrFilePath, DevExpress.XtraRichEdit.DocumentFormat.WordML);
                    break;
                default:
                    document.InsertText(pos, textOrFilePath);
                    break;
            }

            this.IsModified = true;
        }

        /// <summary>
        /// Sets the paper of the section at the caret of the current editor.
        /// </summary>
        public void SetPaperKind(PaperKind paperKind)
        {
            var editor = this.CurrentEditor;
            if (editor.IsNotNull())
            {
                editor.Document.GetSection(editor.Document.CaretPosition).Page.PaperKind = paperKind;
                this.IsModified = true;
            }
        }

        public void ExecuteCommand(EditorCommands command)
        {
            var editor = this.CurrentEditor;
            if (editor.IsNull())
                return;

            switch (command)
            {
                case EditorCommands.InsertPageBreak:
                    editor.ExecuteCommand(RichEditCommandId.InsertPageBreak);
                    break;
                case EditorCommands.LandscapeOrientation:
                case EditorCommands.PortraitOrientation:
                    editor.Document.GetSection(editor.Document.CaretPosition).Page.Landscape = command == EditorCommands.LandscapeOrientation;
                    break;
            }

            this.IsModified = true;
        }

        public void ApplyFormattingInTheMainEditor()
        {
            this.ApplyFormatting(this.MainEditor, true);
        }

        /// <summary>
        /// Rebuilds the main document from the configuration's mark, without reading the mark
        /// back from the text first.
        /// </summary>
        public void ApplyMarkChanges()
        {
            this.ApplyFormatting(this.MainEditor, false);
        }

        public void SelectFristAttachmentTab()
        {
            var page = this.tabs.TabPages.FirstOrDefault(x => x.Tag is InternalRelation);
            if (page.IsNotNull())
            {
                this.tabs.SelectedTabPage = page;
            }
        }

        /// <summary>
        /// Saves the document, signs the package and loads it again.
        /// </summary>
        public void Sign(bool isInitials, bool removeOldSign)
        {
            this.Sign(null, null, isInitials, removeOldSign);
        }

        public void Sign(string documentNumber, DateTime? documentDate, bool isInitials, bool removeOldSign)
        {
            if (!this.Save(true, true))
                return;

            if (removeOldSign)
            {
                using (IZipxFile zipx = ZipxFileController.Open(this.FileName))
                {
                    zipx.RemoveSignatures();
                }
            }

            this.SignZipx(documentNumber, documentDate, isInitials);
            this.ReloadFile(this.FileName);
        }

        /// <summary>
        /// Saves the document, blocks the package against editing and loads it again.
        /// </summary>
        public void BlockDocument()
        {
            if (!this.Save(true, true))
                return;

            this.BlockZipx();
            this.ReloadFile(this.FileName);
        }

        private void btnSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Save(false, true);
        }

        private void btnApplyFormatting_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.FormattingHelper.ApplyFormattingForDocument(this.CurrentEditor);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            this.EditorBarController.OnUpdateUI();
        }

        private void btnSollalor_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.Save(true, false))
                this.SollalorButtonClicked?.Invoke(this, new EventArgs<string>(this.FileName));
        }

        private void btnUpe_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.Save(true, false))
                this.UpeButtonClicked?.Invoke(this, new EventArgs<string>(this.FileName));
        }

        /// <summary>
        /// Asks about unsaved changes unless the close is forced; the package lock is released
        /// once the form closes.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!this.AbortNow && this.IsModified && !e.Cancel)
            {
                switch (MessageBox.Show(this, "Czy zapisać zmiany w dokumencie?", this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        e.Cancel = !this.Save(false, true);
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }

            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            try
            {
                if (this.FileName.FileExists())
                {
                    using (IZipxFile zipx = ZipxFileController.Open(this.FileName))
                    {
                        zipx.UnlockFile();
                    }
                }
            }
            catch (Exception ex)
            {
                DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>().LogException(ex);
            }

            base.OnFormClosed(e);
        }
    }
}
