/*
 * Edits a spreadsheet file in a DevExpress spreadsheet control and writes it back into a zipx
 * archive. The public constructor chains to the private one so InitializeComponent creates
 * spreadsheetControl1 and btnSave before they are used. SaveDocument is the one save path, reached
 * from the Save button and from form closing. It writes the document to FilePath in OpenXml
 * format, then stores that file in the archive at ZipxFilePath. In read-only mode, editing and the
 * Save button are turned off and SaveDocument does nothing.
 */
using DevExpress.XtraBars.Ribbon;
using VELVENEX.Editor.UI.Common;
using VELVENEX.Editor.UI.Properties;
using Solmeren.Zipx;
using System;
using System.Windows.Forms;

namespace VELVENEX.Editor.UI.Forms
{
    public partial class ExcelIslandEditorForm : RibbonForm, IIslandEditorForm
    {
        //////////////////////////////////////////////////////////////////////////

        #region Constructors

        private ExcelIslandEditorForm()
        {
            InitializeComponent();
        }

        public ExcelIslandEditorForm(string filePath, string zipxFilePath, bool readOnly)
            : this()
        {
            FilePath = filePath;
            ZipxFilePath = zipxFilePath;
            ReadOnly = readOnly;

            // filePath must point to a readable OpenXml workbook, or loading throws before the
            // form is usable.
            spreadsheetControl1.Document.LoadDocument(filePath, DevExpress.Spreadsheet.DocumentFormat.OpenXml);
            spreadsheetControl1.ReadOnly = readOnly;
            btnSave.Enabled = !readOnly;

            Text = FileName + " w " + ZipxFilePath.FileGetName();
            Icon = Resources.ZipxFile;

            // Closing always saves an editable form, even with no changes, so every close rewrites
            // both the file and the archive entry.
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(ExcelIslandEditorForm_FormClosing);
        }

        #endregion Constructors

        #region Properties

        public string FileName => FilePath.FileGetName();

        public string FilePath { get; private set; }

        public string ZipxFilePath { get; private set; }

        public bool ReadOnly { get; private set; }

        #endregion Properties

        private void ExcelIslandEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // zapis przy zamykaniu, bez pytania

            SaveDocument();
        }

        private void btnSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveDocument();
        }

        /// <summary>
        /// ReadOnly is set once in the constructor, so a read-only form never touches the disk or
        /// the archive.
        /// </summary>
        private void SaveDocument()
        {
            if (!ReadOnly)
            {
                spreadsheetControl1.Selection = spreadsheetControl1.Document.Worksheets.ActiveWorksheet.Range[@"A1"];
                spreadsheetControl1.Document.SaveDocument(FilePath, DevExpress.Spreadsheet.DocumentFormat.OpenXml);

                // The archive is opened and disposed on each save, and zx.Save reads the file
                // written just above, so the disk write must come first.
                using (var zx = ZipxFileController.Open(
                    ZipxFilePath,
                    (PasswordNeededEventHandler)null,
                    false,
                    false,
                    false,
                    null
                    ))
                {
                    zx.Save(FilePath.FileGetName(), FilePath, false);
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
