/*
 * Collects the metadata of an attachment being added or edited through properties that read and
 * write the designer's controls directly, so values go in before ShowDialog and come out after it.
 * The caller picks which fields and tabs appear through the visibility properties. It also fills
 * the parent list with ParentAttachmentClear and ParentAttachmentAdd. The private parents list and
 * the combo box items are kept in the same order, so the combo's selected index picks the
 * relation. The file button opens a file dialog whose filter follows AddZipxTj and IsWorksheet.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.RelationsElements;

namespace VELVENEX.Editor.UI.Forms
{
    /// <summary>
    /// Okno metadanych dodawanego lub edytowanego załącznika (numer, tytuł, załącznik nadrzędny,
    /// plik załącznika binarnego i opcje jego wyświetlania). Checks of the entered values are made
    /// by the caller after OK.
    /// </summary>
    public partial class AddAttachmentForm : XtraForm
    {
        /// <summary>
        /// Relations offered as parents, in the order of the parent list.
        /// </summary>
        private readonly List<InternalRelation> parents = new List<InternalRelation>();

        public IMessageBoxControllerSingleton MessageBoxController { get; private set; }

        public IConfigFileControllerSingleton ConfigFileController { get; private set; }

        /// <summary>
        /// ZipxConf is read only when a parent is added, so it must be set before
        /// ParentAttachmentAdd for full numbers to appear in the list.
        /// </summary>
        public IZipxConfiguration ZipxConf { get; set; }

        /// <summary>
        /// The attachment is a unified-text package (zipx); the file picker then offers zipx files.
        /// </summary>
        public bool AddZipxTj { get; set; }

        /// <summary>
        /// The attachment is a worksheet; the file picker then offers spreadsheet files.
        /// </summary>
        public bool IsWorksheet { get; set; }

        public AddAttachmentForm()
        {
            InitializeComponent();

            // Both controllers come from the dependency-injection container once the controls
            // exist. ZipxConf is not resolved here and stays null until the caller sets it.
            this.MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            this.ConfigFileController = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
        }

        #region Values

        public string NumberText { get { return this.txtNumber.Text; } set { this.txtNumber.Text = value; } }

        public string TitleText { get { return this.txtTitle.Text; } set { this.txtTitle.Text = value; } }

        public string AttachmentNameText { get { return this.txtAttachmentName.Text; } set { this.txtAttachmentName.Text = value; } }

        public string FileNameText { get { return this.txtFileName.Text; } set { this.txtFileName.Text = value; } }

        public string AmendmentNumberText { get { return this.txtAmendmentNumber.Text; } set { this.txtAmendmentNumber.Text = value; } }

        public bool GenerateSimpleXmlChecked { get { return this.chkGenerateSimpleXml.Checked; } set { this.chkGenerateSimpleXml.Checked = value; } }

        public bool DrawBinaryHeaderChecked { get { return this.chkDrawBinaryHeader.Checked; } set { this.chkDrawBinaryHeader.Checked = value; } }

        /// <summary>
        /// The caption properties let the caller relabel the option check boxes; their default
        /// texts come from the designer.
        /// </summary>
        public string DrawBinaryHeaderText { get { return this.chkDrawBinaryHeader.Properties.Caption; } set { this.chkDrawBinaryHeader.Properties.Caption = value; } }

        public bool DrawBinaryTitleChecked { get { return this.chkDrawBinaryTitle.Checked; } set { this.chkDrawBinaryTitle.Checked = value; } }

        public string DrawBinaryTitleText { get { return this.chkDrawBinaryTitle.Properties.Caption; } set { this.chkDrawBinaryTitle.Properties.Caption = value; } }

        public bool DrawBinaryAsLinkChecked { get { return this.chkDrawBinaryAsLink.Checked; } set { this.chkDrawBinaryAsLink.Checked = value; } }

        public string DrawBinaryAsLinkText { get { return this.chkDrawBinaryAsLink.Properties.Caption; } set { this.chkDrawBinaryAsLink.Properties.Caption = value; } }

        public bool AllowReplaceHeaderWhenMarkChangedChecked { get { return this.chkAllowReplaceHeader.Checked; } set { this.chkAllowReplaceHeader.Checked = value; } }

        #endregion

        #region Visibility

        /// <summary>
        /// Each setter here shows or hides the label together with its editor, but the getter reads
        /// only the editor. Control.Visible reports false while the form itself is not shown, so
        /// reading these before ShowDialog gives false even after setting true.
        /// </summary>
        public bool NumberVisibility { get { return this.txtNumber.Visible; } set { this.txtNumber.Visible = this.lblNumber.Visible = value; } }

        public bool AmendmentNumberVisibility { get { return this.txtAmendmentNumber.Visible; } set { this.txtAmendmentNumber.Visible = this.lblAmendmentNumber.Visible = value; } }

        public bool FileControlVisibility { get { return this.txtFileName.Visible; } set { this.txtFileName.Visible = this.lblFileName.Visible = value; } }

        public bool GenerateSimpleXmlVisibility { get { return this.chkGenerateSimpleXml.Visible; } set { this.chkGenerateSimpleXml.Visible = value; } }

        public bool DrawBinaryHeaderVisibility { get { return this.chkDrawBinaryHeader.Visible; } set { this.chkDrawBinaryHeader.Visible = value; } }

        public bool DrawBinaryTitleVisibility { get { return this.chkDrawBinaryTitle.Visible; } set { this.chkDrawBinaryTitle.Visible = value; } }

        public bool DrawBinaryAsLinkVisibility { get { return this.chkDrawBinaryAsLink.Visible; } set { this.chkDrawBinaryAsLink.Visible = value; } }

        public bool AllowReplaceHeaderWhenMarkChangedVisibility { get { return this.chkAllowReplaceHeader.Visible; } set { this.chkAllowReplaceHeader.Visible = value; } }

        /// <summary>
        /// Shows the page with the attachment's own name (binary attachments).
        /// </summary>
        public bool TabAttachmentNameVisibility { get { return this.tabAttachmentName.PageVisible; } set { this.tabAttachmentName.PageVisible = value; } }

        /// <summary>
        /// Shows the page headers; without them only the general page is reachable.
        /// </summary>
        public bool TabsVisibility
        {
            // DefaultBoolean.Default counts as shown, so only an explicit False hides the headers;
            // the setter never writes Default.
            get { return this.tabs.ShowTabHeader != DevExpress.Utils.DefaultBoolean.False; }
            set { this.tabs.ShowTabHeader = value ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False; }
        }

        #endregion

        #region Parent attachment

        /// <summary>
        /// Both lists are cleared together so that index i of the combo box stays tied to
        /// parents[i]; clearing only one would shift every later selection.
        /// </summary>
        public void ParentAttachmentClear()
        {
            this.parents.Clear();
            this.cmbParent.Properties.Items.Clear();
        }

        /// <summary>
        /// A relation with an empty id stands for the main document.
        /// </summary>
        public void ParentAttachmentAdd(InternalRelation relation)
        {
            // The relation goes into parents and its label into the combo box at the same index.
            // The relation must not be null, because its Id is read for the label.
            this.parents.Add(relation);
            // The label is the relation type's description, " nr " and a number. The number is the
            // full one from ZipxConf.InternalRelations when both are set, otherwise
            // relation.Number alone. For example, with no ZipxConf a relation numbered 3 is listed
            // as its description followed by " nr 3".
            this.cmbParent.Properties.Items.Add(string.IsNullOrEmpty(relation.Id)
                ? "Dokument główny"
                : relation.RelationType.GetDescription() + " nr " + (this.ZipxConf != null && this.ZipxConf.InternalRelations != null ? relation.GetFullNumber(this.ZipxConf.InternalRelations) : relation.Number));
        }

        public int ParentAttachmentSelectedIndex
        {
            get { return this.cmbParent.SelectedIndex; }
            set { this.cmbParent.SelectedIndex = value; }
        }

        /// <summary>
        /// The selected parent; setting a relation that is not in the list leaves the selection
        /// as it was.
        /// </summary>
        public InternalRelation ParentAttachment
        {
            get
            {
                var index = this.cmbParent.SelectedIndex;
                // An index of -1 (nothing selected) or one past the list gives null instead of an
                // exception.
                return index >= 0 && index < this.parents.Count ? this.parents[index] : null;
            }
            set
            {
                // IndexOf matches by InternalRelation's equality and takes the first match; a null
                // or unknown value gives -1.
                var index = this.parents.IndexOf(value);
                if (index >= 0)
                {
                    this.cmbParent.SelectedIndex = index;
                }
            }
        }

        #endregion

        private void txtFileName_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (var ofd = new OpenFileDialog())
            {
                // AddZipxTj is tested first, so when both flags are set the zipx filter wins; with
                // neither flag set, all files are offered.
                ofd.Filter = this.AddZipxTj ? "Dokumenty programu Legislator (*.zipx)|*.zipx"
                           : this.IsWorksheet ? "Arkusze (*.xlsx;*.xls)|*.xlsx;*.xls"
                           : "Wszystkie pliki (*.*)|*.*";
                // The current text pre-fills the dialog only when FileExists() holds for it.
                if (this.FileNameText.FileExists())
                {
                    ofd.FileName = this.FileNameText;
                }
                // Cancelling leaves FileNameText as it was, and the using block disposes the
                // dialog either way.
                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    this.FileNameText = ofd.FileName;
                }
            }
        }
    }
}
