/*
 * Edits a single OpenXml document that belongs to a zipx archive, inside a ribbon window. The
 * constructor loads the file at FilePath and sets read-only mode. Both the Save button and closing
 * the window call SaveDocument, which writes the editor's content to FilePath and then stores that
 * file into the archive at ZipxFilePath.
 */
using System;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit;
using VELVENEX.Editor.UI.Common;
using VELVENEX.Editor.UI.Properties;
using System.Windows.Forms;
using Solmeren.Zipx;

namespace VELVENEX.Editor.UI.Forms
{
    public partial class TextIslandEditorForm : RibbonForm, IIslandEditorForm
    {
        public string FileName => FilePath.FileGetName();

        public string FilePath { get; private set; }
        public string ZipxFilePath { get; private set; }
        public bool ReadOnly { get; private set; }

        private TextIslandEditorForm()
        {
            InitializeComponent();
        }
        
        public TextIslandEditorForm(string filePath, string zipxFilePath, bool readOnly) : this()
        {
            FilePath = filePath;
            ZipxFilePath = zipxFilePath;
            ReadOnly = readOnly;

            // FilePath must name an existing file in OpenXml format, because it is loaded before
            // any other state is applied.
            richEditControl.Document.LoadDocument(filePath, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);

            richEditControl.ReadOnly = readOnly;
            btnSave.Enabled = !readOnly;

            Text = FileName + " w " + ZipxFilePath.FileGetName();
            Icon = Resources.ZipxFile;
            FormClosing += TextIslandEditorForm_FormClosing;
        }

        private void TextIslandEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The document is saved on every close, even right after a manual save, and the close
            // is never cancelled here.
            SaveDocument();
        }

        private void btnSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveDocument();
        }

        private void SaveDocument()
        {
            // When ReadOnly is true, the whole save is skipped, so neither the file nor the
            // archive is touched.
            if (!ReadOnly)
            {
                richEditControl.Document.SaveDocument(FilePath, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);

                // The archive is updated only after the file has been written, so it receives the
                // content just saved. The using block disposes the controller after Save.
                using (var controller = ZipxFileController.Open(ZipxFilePath, null, false, false, false, null))
                {
                    controller.Save(FilePath.FileGetName(), FilePath, false);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
