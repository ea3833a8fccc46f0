/*
 * Previews a document in a ribbon form and can lock it against edits. The file-based constructor
 * chains to the parameterless one, so controls and the icon exist before the file is loaded and
 * read-only is applied. Each time the form is activated without an MDI parent, it hides its ribbon
 * pages.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace VELVENEX.Export.Forms
{
    
    /// <summary>
    /// Форма предпросмотра созданного документа
    /// </summary>
    internal partial class WordPreviewDialogForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        internal WordPreviewDialogForm()
        {
            this.InitializeComponent();
            Icon = Properties.Resources.TrackingChanges;
        }

        /// <summary>
        /// Конструктор формы для предпросмотра.
        /// </summary>
        /// <param name="fileName">Путь к загружаемому документу</param>
        /// <param name="readOnly">Признак "только чтение"</param>
        public WordPreviewDialogForm(string fileName, bool readOnly = false):this()
        {
            // When FileExists reports false, nothing is loaded and the editor stays empty instead
            // of failing.
            if (fileName.FileExists())
            {
                this.editor.LoadDocument(fileName);
            }

            // ReadOnly is only ever set here, never cleared, so passing false keeps the editor's
            // designer setting.
            if (readOnly)
            {
                this.editor.ReadOnly = true;
            }
        }

        private void WordPreviewDialogForm_Activated(object sender, EventArgs e)
        {
           // Runs on every activation, so pages are hidden only when the form is not an MDI child.
           if(this.MdiParent.IsNull())
           {
               foreach (DevExpress.XtraBars.Ribbon.RibbonPage page in this.Ribbon.Pages)
               {
                   if (page.Visible)
                   {
                       page.Visible = false;
                   }
               }
           }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
