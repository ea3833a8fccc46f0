using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpreadsheet.UI;
using DevExpress.XtraTab;
using Solmeren.CommonClasses;
using Solmeren.Zipx;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Excel.Controls;
using VELVENEX.Editor.UI.Forms.EditFormFunctionality;
using VELVENEX.Export;

namespace VELVENEX.Editor.UI.Forms
{
    /// <summary>
    /// The window's internal-document tabs: attachments, justification and OSR, their editors, the
    /// notice bar and the renumbering of attachments.
    /// </summary>
    public partial class EditorForm
    {
        private EditorInitHelper editorInitHelper;
        private DocumentTabsHelper documentTabsHelper;
        private NotifyPanelHelper notifyPanelHelper;
        private RenumerateAttachmentsHelper renumerateAttachmentsHelper;

        /// <summary>
        /// Opens the package into the window; made when first asked for, its ZipxLoaded is the window's.
        /// </summary>
        public EditorInitHelper EditorInitHelper
        {
            get
            {
                if (this.editorInitHelper == null)
                {
                    this.editorInitHelper = new EditorInitHelper(this);
                    this.editorInitHelper.ZipxLoaded += (sender, e) => this.ZipxLoaded?.Invoke(sender, e);
                }
                return this.editorInitHelper;
            }
        }

        public DocumentTabsHelper DocumentTabsHelper
        {
            get { return this.documentTabsHelper ?? (this.documentTabsHelper = new DocumentTabsHelper(this)); }
        }

        public NotifyPanelHelper NotifyPanelHelper
        {
            get { return this.notifyPanelHelper ?? (this.notifyPanelHelper = new NotifyPanelHelper(this)); }
        }

        private RenumerateAttachmentsHelper RenumerateAttachmentsHelper
        {
            get { return this.renumerateAttachmentsHelper ?? (this.renumerateAttachmentsHelper = new RenumerateAttachmentsHelper(this)); }
        }

        /// <summary>
        /// The spreadsheet bar items' binding to the sheet of a worksheet tab.
        /// </summary>
        internal SpreadsheetBarController spreadsheetBarController = new SpreadsheetBarController();

        /// <summary>
        /// The panel over the document that the notice bar docks in.
        /// </summary>
        internal DevExpress.XtraEditors.PanelControl panelMain
        {
            get { return this.EditorPanel; }
        }

        /// <summary>
        /// The redaction settings read from the package; null when it has none.
        /// </summary>
        public IRedactionSettings RedactionSettings { get; set; }

        /// <summary>
        /// The number of tabs holding an internal relation (attachments, justification, OSR).
        /// </summary>
        public int AttachmentCount
        {
            get { return this.EditorTabs.TabPages.Count(x => x.Tag is InternalRelation); }
        }

        /// <summary>
        /// Creates the main editor when the window has none yet.
        /// </summary>
        public void createEditor()
        {
            if (this.MainEditor.IsNull())
            {
                this.CreateMainEditor();
            }
        }

        /// <summary>
        /// Shows what the window is doing while it opens a package, in its status bar.
        /// </summary>
        public void SetInitializedText(string text, params object[] args)
        {
            this.bsiInitializedText.Caption = args.Length > 0 ? string.Format(text, args) : text;
            this.ribbonStatusBar.Refresh();
        }

        /// <summary>
        /// The attachment items show only for a document that is not locked (signed or frozen).
        /// </summary>
        public void setTabHeaderButtonsVisibility()
        {
            this.rpgAttachments.Visible = !this.ZipxConf.Mark.IsLocked;
        }

        public void ShowTabHeaders()
        {
            this.EditorTabs.ShowTabHeaders();
        }

        /// <summary>
        /// The caret moved in an editor: the ribbon items refresh their state.
        /// </summary>
        public void Editor_ContentPlaceChanged(object sender, EventArgs e)
        {
            this.EditorBarController.OnUpdateUI();
        }

        /// <summary>
        /// Removes an island's link from the text, keeping its text.
        /// </summary>
        public void Editor_DeleteLickClicked(object sender, VELVENEX.Editor.Core.HyperlinkType type, HyperlinkClickEventArgs e)
        {
            this.CurrentEditor.Document.Hyperlinks.Remove(e.Hyperlink);
            this.IsModified = true;
        }

        /// <summary>
        /// The context menu is built anew on each right-click, so the links of the last one go first.
        /// </summary>
        public void Editor_BeforeShowPopupMenu(object sender, EventArgs<PopupMenu> e)
        {
            e.Entity.ItemLinks.Clear();
        }

        /// <summary>
        /// Edits the act's mark (metryka) and rebuilds the main text and the notice bar from it.
        /// </summary>
        public void EditMark()
        {
            bool cancel;
            ZipxConfigurationForm.ShowConfiguration(this.ZipxConf, false, false, out cancel);
            if (!cancel)
            {
                this.ApplyMarkChanges();
                this.NotifyPanelHelper.ShowOrHideNotifyPanel();
                this.IsModified = true;
            }
        }

        /// <summary>
        /// Ends the editing of the redaction: its settings leave the package and the item hides.
        /// </summary>
        private void btnCloseRedactionEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (IZipxFileController zipx = ZipxFileController.Open(this.FileName))
            {
                zipx.FileDelete(ZipxFiles.REDACTION, true);
            }
            this.RedactionSettings = null;
            this.btnCloseRedactionEdit.Visibility = BarItemVisibility.Never;
        }

        /// <summary>
        /// Writes the document of each text tab (attachment, justification, OSR) and the sheet of
        /// each worksheet tab into the package, under its relation's file.
        /// </summary>
        private void SaveInternalDocuments(IZipxFile zipx)
        {
            foreach (XtraTabPage page in this.EditorTabs.TabPages)
            {
                var relation = page.Tag as InternalRelation;
                var editor = this.getEditor(page);
                var sheet = page.GetControl<ExcelAttachmentControl>();
                if (relation.IsNull())
                    continue;

                using (var stream = new MemoryStream())
                {
                    if (editor.IsNotNull())
                    {
                        editor.SaveDocument(stream, editor.DefaultFormat);
                        zipx.AppendFile(ZipxFiles.GetContentFilePath(relation.FileName), stream.ToArray());
                    }
                    else if (sheet.IsNotNull())
                    {
                        sheet.Spreadsheet.Document.SaveDocument(stream, DevExpress.Spreadsheet.DocumentFormat.OpenXml);
                        zipx.AppendFile(new ZipxFileInfo(relation.FileName), stream.ToArray());
                    }
                }
            }
        }

        private void btnAddAttachment_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.DocumentTabsHelper.AddAttachmentTab();
        }

        private void btnAddBinaryAttachment_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.DocumentTabsHelper.AddBinaryAttachmentTab();
        }

        private void btnAddJustification_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.DocumentTabsHelper.AddJustificationTab();
        }

        private void btnAddOsr_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.DocumentTabsHelper.AddOsrTab();
        }

        private void btnTabOrder_ItemClick(object sender, ItemClickEventArgs e)
        {
            new TabOrderFormController().Show(this.EditorTabs);
        }

        private void btnRemoveAttachment_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.RemoveSelectedAttachment();
        }

        /// <summary>
        /// The editor the rich-edit bars act on: the selected tab's, else the main one.
        /// </summary>
        public EditorControl getRichEditControl()
        {
            return this.CurrentEditor;
        }

        /// <summary>
        /// Creates the editor of an internal document tab, joined to the window like the main editor.
        /// </summary>
        public EditorControl CreateEditorControl(InternalRelationType relationType)
        {
            var editor = this.ZipxConf.UnitTrackingChanges.TrackingChangesMode ? new TrackingChangesEditorControl(this.ZipxConf, relationType) { Dock = DockStyle.Fill } : new EditorControl(this.ZipxConf, relationType) { Dock = DockStyle.Fill };
            editor.LinkClicked += Editor_LinkClicked;
            editor.ContentChanged += Editor_ContentChanged;
            editor.DeleteLinkClicked += Editor_DeleteLickClicked;
            editor.BeforeShowPopupMenu += Editor_BeforeShowPopupMenu;
            return editor;
        }

        public void OnModifiedChanged(object sender, EventArgs e)
        {
            this.IsModified = true;
        }

        /// <summary>
        /// Removes the given (or selected) attachment tab after asking, unless forced. Under tracking
        /// changes a removal not forced only marks the attachment deleted and keeps its tab (and its file).
        /// A removed attachment's file leaves the package at once, as renumbering changes its files.
        /// </summary>
        public bool RemoveSelectedAttachment(XtraTabPage page = null, bool force = false)
        {
            page = page ?? this.EditorTabs.SelectedTabPage;
            var relation = page.IsNotNull() ? page.Tag as InternalRelation : null;
            if (relation.IsNull())
            {
                return false;
            }

            if (!force)
            {
                if (this.MessageBoxController.ShowQuestion("Czy usunąć \"" + page.Text + "\"?") != DialogResult.Yes)
                {
                    return false;
                }

                if (this.DocumentTabsHelper.RemoveAttachmentTrackingChangesInfo(relation, this.getEditor(page)))
                {
                    return true;
                }
            }

            if (this.FileName.FileExists())
            {
                using (IZipxFileController zipx = ZipxFileController.Open(this.FileName))
                {
                    zipx.FileDelete(this.getEditor(page).IsNotNull() ? ZipxFiles.GetContentFilePath(relation.FileName) : new ZipxFileInfo(relation.FileName), true);
                }
            }

            this.ZipxConf.InternalRelations.Remove(relation);
            this.EditorTabs.TabPages.Remove(page);
            this.IsModified = true;
            return true;
        }

        /// <summary>
        /// Renumbers all attachments after the tab order changed.
        /// </summary>
        public void RenumerateAllAttachments()
        {
            this.RenumerateAttachmentsHelper.RenumerateAllAttachments();
            this.IsModified = true;
        }

        /// <summary>
        /// Puts the package's relations into the order of the tabs.
        /// </summary>
        public void SaveInternalRelations(bool modified)
        {
            var ordered = this.EditorTabs.TabPages.Select(x => x.Tag as InternalRelation).Where(x => x.IsNotNull()).ToList();
            foreach (var relation in ordered)
            {
                this.ZipxConf.InternalRelations.Remove(relation);
                this.ZipxConf.InternalRelations.Add(relation);
            }

            if (modified)
            {
                this.IsModified = true;
            }
        }
    }
}
