using System;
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
using Legislator.Forms.Controllers;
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

        public bool IsBusy { get; set; }

        public bool Saving { get; private set; }

        /// <summary>
        /// Set when the form is first shown; from then on OpenFile loads at once.
        /// </summary>
        private bool isEditorInitialized;

        public bool IsZipxLoadedCompleted { get; private set; }

        public IMessageBoxControllerSingleton MessageBoxController { get; private set; }

        public IConfigFileControllerSingleton ConfigFileController { get; private set; }

        /// <summary>
        /// Null while the export helper is not part of the build (see EditorForm.Helpers.cs).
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
        public event EventHandler<EventArgs<IZipxFile>> ZipxLoaded;
        public event EventHandler<EventArgs<XElement>> XmlChanged;

        private EditorForm()
        {
            InitializeComponent();

            this.MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            this.ConfigFileController = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
        }

        public EditorForm(IZipxConfiguration zipxConf)
            : this()
        {
            this.ZipxConf = zipxConf;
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
        /// signer (036).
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

            var mainEditor = new EditorControl(this.ZipxConf) { Dock = DockStyle.Fill };
            mainEditor.LinkClicked += Editor_LinkClicked;
            mainEditor.ContentChanged += Editor_ContentChanged;
            tabMain.Controls.Add(mainEditor);
        }

        private void Editor_LinkClicked(object sender, HyperlinkType type, HyperlinkClickEventArgs e)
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
                using (IZipxFile zipx = ZipxFileController.Open(this.FileName))
                {
                    zipx.LockFile();

                    this.ZipxConf.Mark.IsFrozen = zipx.IsFrozen;
                    this.ZipxConf.Mark.IsSigned = zipx.IsSigned;
                    this.ZipxConf.Mark.IsSignedPartial = zipx.IsSignedPartial;

                    var data = zipx.GetFile(ZipxFiles.MAIN_EDIT);
                    if (data.IsNotNull())
                    {
                        this.MainEditor.LoadDocument(data);
                    }

                    if (this.ZipxConf.InternalRelations.IsNull())
                    {
                        this.ZipxConf.InternalRelations = new InternalRelations() { Id = this.ZipxConf.Mark.Id };
                    }

                    this.ZipxLoaded?.Invoke(this, new EventArgs<IZipxFile>(zipx));
                }

                this.Text = Path.GetFileNameWithoutExtension(this.FileName);
                this.IsModified = false;
            }
            catch (Exception ex)
            {
                this.MessageBoxController.ShowException(ex);
            }
            finally
            {
                this.IsZipxLoadedCompleted = true;
                this.ZipxLoadedCompleted?.Invoke(this, EventArgs.Empty);
            }
        }

        public void SaveAsFile(string fileName)
        {
            this.FileName = fileName;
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
                    this.MruMustByReload?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        void IFileEditorForm.Close()
        {
            this.Close();
        }

        #endregion

        /// <summary>
        /// Writes the edited document and the configuration into the package. A total save also
        /// writes the act's XML built from the main editor. Without forceSave an unmodified
        /// document that already has a file is not written again.
        /// </summary>
        public bool Save(bool totalSave, bool forceSave = false)
        {
            if (this.FileName.IsNullOrEmpty())
            {
                this.SaveAs();
                return this.FileName.IsNotNullOrEmpty() && this.FileName.FileExists();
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

                    if (totalSave && !this.ZipxConf.Mark.IsLocked)
                    {
                        XElement xml = this.MainEditor.GetXml(true);
                        zipx.AppendXml(xml);
                        this.XmlChanged?.Invoke(this, new EventArgs<XElement>(xml));
                    }

                    this.ZipxConf.AddToZipx(zipx);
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
            this.OpenFile(this.FileName);
        }

        /// <summary>
        /// Saves the document, blocks the package against editing and loads it again.
        /// </summary>
        public void BlockDocument()
        {
            if (!this.Save(true, true))
                return;

            this.BlockZipx();
            this.OpenFile(this.FileName);
        }

        private void btnSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Save(false, true);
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
