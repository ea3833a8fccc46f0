using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Editor.Core.Controls;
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
        private DocumentTabsHelper documentTabsHelper;
        private NotifyPanelHelper notifyPanelHelper;
        private RenumerateAttachmentsHelper renumerateAttachmentsHelper;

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

        public EditorControl getEditor(XtraTabPage page)
        {
            return page.IsNotNull() ? page.GetControl<EditorControl>() : null;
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
            var editor = new EditorControl(this.ZipxConf) { Dock = DockStyle.Fill };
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
        /// changes a removal not forced only marks the attachment deleted and keeps its tab.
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
