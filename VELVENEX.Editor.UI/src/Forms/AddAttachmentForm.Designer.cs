namespace VELVENEX.Editor.UI.Forms
{
    partial class AddAttachmentForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTab.XtraTabControl tabs;
        private DevExpress.XtraTab.XtraTabPage tabGeneral;
        private DevExpress.XtraTab.XtraTabPage tabAttachmentName;
        private DevExpress.XtraEditors.LabelControl lblNumber;
        private DevExpress.XtraEditors.TextEdit txtNumber;
        private DevExpress.XtraEditors.LabelControl lblParent;
        private DevExpress.XtraEditors.ComboBoxEdit cmbParent;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.MemoEdit txtTitle;
        private DevExpress.XtraEditors.LabelControl lblFileName;
        private DevExpress.XtraEditors.ButtonEdit txtFileName;
        private DevExpress.XtraEditors.LabelControl lblAmendmentNumber;
        private DevExpress.XtraEditors.TextEdit txtAmendmentNumber;
        private DevExpress.XtraEditors.CheckEdit chkGenerateSimpleXml;
        private DevExpress.XtraEditors.CheckEdit chkDrawBinaryHeader;
        private DevExpress.XtraEditors.CheckEdit chkDrawBinaryTitle;
        private DevExpress.XtraEditors.CheckEdit chkDrawBinaryAsLink;
        private DevExpress.XtraEditors.CheckEdit chkAllowReplaceHeader;
        private DevExpress.XtraEditors.MemoEdit txtAttachmentName;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tabs = new DevExpress.XtraTab.XtraTabControl();
            this.tabGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.tabAttachmentName = new DevExpress.XtraTab.XtraTabPage();
            this.lblNumber = new DevExpress.XtraEditors.LabelControl();
            this.txtNumber = new DevExpress.XtraEditors.TextEdit();
            this.lblParent = new DevExpress.XtraEditors.LabelControl();
            this.cmbParent = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.txtTitle = new DevExpress.XtraEditors.MemoEdit();
            this.lblFileName = new DevExpress.XtraEditors.LabelControl();
            this.txtFileName = new DevExpress.XtraEditors.ButtonEdit();
            this.lblAmendmentNumber = new DevExpress.XtraEditors.LabelControl();
            this.txtAmendmentNumber = new DevExpress.XtraEditors.TextEdit();
            this.chkGenerateSimpleXml = new DevExpress.XtraEditors.CheckEdit();
            this.chkDrawBinaryHeader = new DevExpress.XtraEditors.CheckEdit();
            this.chkDrawBinaryTitle = new DevExpress.XtraEditors.CheckEdit();
            this.chkDrawBinaryAsLink = new DevExpress.XtraEditors.CheckEdit();
            this.chkAllowReplaceHeader = new DevExpress.XtraEditors.CheckEdit();
            this.txtAttachmentName = new DevExpress.XtraEditors.MemoEdit();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).BeginInit();
            this.tabs.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabAttachmentName.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabs
            // 
            this.tabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabs.Location = new System.Drawing.Point(12, 12);
            this.tabs.Name = "tabs";
            this.tabs.SelectedTabPage = this.tabGeneral;
            this.tabs.Size = new System.Drawing.Size(520, 390);
            this.tabs.TabIndex = 0;
            this.tabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabGeneral,
            this.tabAttachmentName});
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.lblNumber);
            this.tabGeneral.Controls.Add(this.txtNumber);
            this.tabGeneral.Controls.Add(this.lblParent);
            this.tabGeneral.Controls.Add(this.cmbParent);
            this.tabGeneral.Controls.Add(this.lblTitle);
            this.tabGeneral.Controls.Add(this.txtTitle);
            this.tabGeneral.Controls.Add(this.lblFileName);
            this.tabGeneral.Controls.Add(this.txtFileName);
            this.tabGeneral.Controls.Add(this.lblAmendmentNumber);
            this.tabGeneral.Controls.Add(this.txtAmendmentNumber);
            this.tabGeneral.Controls.Add(this.chkGenerateSimpleXml);
            this.tabGeneral.Controls.Add(this.chkDrawBinaryHeader);
            this.tabGeneral.Controls.Add(this.chkDrawBinaryTitle);
            this.tabGeneral.Controls.Add(this.chkDrawBinaryAsLink);
            this.tabGeneral.Controls.Add(this.chkAllowReplaceHeader);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Text = "Ogólne";
            // 
            // lblNumber
            // 
            this.lblNumber.Location = new System.Drawing.Point(10, 14);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Text = "Numer:";
            // 
            // txtNumber
            // 
            this.txtNumber.Location = new System.Drawing.Point(130, 11);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(120, 20);
            this.txtNumber.TabIndex = 0;
            // 
            // lblParent
            // 
            this.lblParent.Location = new System.Drawing.Point(10, 43);
            this.lblParent.Name = "lblParent";
            this.lblParent.Text = "Załącznik do:";
            // 
            // cmbParent
            // 
            this.cmbParent.Location = new System.Drawing.Point(130, 40);
            this.cmbParent.Name = "cmbParent";
            this.cmbParent.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbParent.Size = new System.Drawing.Size(370, 20);
            this.cmbParent.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(10, 72);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Tytuł:";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(130, 69);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(370, 80);
            this.txtTitle.TabIndex = 2;
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(10, 161);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Text = "Plik:";
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(130, 158);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtFileName.Size = new System.Drawing.Size(370, 20);
            this.txtFileName.TabIndex = 3;
            this.txtFileName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtFileName_ButtonClick);
            // 
            // lblAmendmentNumber
            // 
            this.lblAmendmentNumber.Location = new System.Drawing.Point(10, 190);
            this.lblAmendmentNumber.Name = "lblAmendmentNumber";
            this.lblAmendmentNumber.Text = "Numer nowelizacji:";
            this.lblAmendmentNumber.Visible = false;
            // 
            // txtAmendmentNumber
            // 
            this.txtAmendmentNumber.Location = new System.Drawing.Point(130, 187);
            this.txtAmendmentNumber.Name = "txtAmendmentNumber";
            this.txtAmendmentNumber.Size = new System.Drawing.Size(120, 20);
            this.txtAmendmentNumber.TabIndex = 4;
            this.txtAmendmentNumber.Visible = false;
            // 
            // chkGenerateSimpleXml
            // 
            this.chkGenerateSimpleXml.Location = new System.Drawing.Point(128, 216);
            this.chkGenerateSimpleXml.Name = "chkGenerateSimpleXml";
            this.chkGenerateSimpleXml.Properties.Caption = "Generuj uproszczony XML";
            this.chkGenerateSimpleXml.Size = new System.Drawing.Size(370, 19);
            this.chkGenerateSimpleXml.TabIndex = 5;
            // 
            // chkDrawBinaryHeader
            // 
            this.chkDrawBinaryHeader.Location = new System.Drawing.Point(128, 241);
            this.chkDrawBinaryHeader.Name = "chkDrawBinaryHeader";
            this.chkDrawBinaryHeader.Properties.Caption = "Generuj nagłówek załącznika";
            this.chkDrawBinaryHeader.Size = new System.Drawing.Size(370, 19);
            this.chkDrawBinaryHeader.TabIndex = 6;
            // 
            // chkDrawBinaryTitle
            // 
            this.chkDrawBinaryTitle.Location = new System.Drawing.Point(128, 266);
            this.chkDrawBinaryTitle.Name = "chkDrawBinaryTitle";
            this.chkDrawBinaryTitle.Properties.Caption = "Generuj tytuł załącznika";
            this.chkDrawBinaryTitle.Size = new System.Drawing.Size(370, 19);
            this.chkDrawBinaryTitle.TabIndex = 7;
            // 
            // chkDrawBinaryAsLink
            // 
            this.chkDrawBinaryAsLink.Location = new System.Drawing.Point(128, 291);
            this.chkDrawBinaryAsLink.Name = "chkDrawBinaryAsLink";
            this.chkDrawBinaryAsLink.Properties.Caption = "Wyświetlaj załącznik jako łącze do pliku";
            this.chkDrawBinaryAsLink.Size = new System.Drawing.Size(370, 19);
            this.chkDrawBinaryAsLink.TabIndex = 8;
            // 
            // chkAllowReplaceHeader
            // 
            this.chkAllowReplaceHeader.Location = new System.Drawing.Point(128, 316);
            this.chkAllowReplaceHeader.Name = "chkAllowReplaceHeader";
            this.chkAllowReplaceHeader.Properties.Caption = "Zmieniaj nagłówek załącznika po zmianie metryki";
            this.chkAllowReplaceHeader.Size = new System.Drawing.Size(370, 19);
            this.chkAllowReplaceHeader.TabIndex = 9;
            // 
            // tabAttachmentName
            // 
            this.tabAttachmentName.Controls.Add(this.txtAttachmentName);
            this.tabAttachmentName.Name = "tabAttachmentName";
            this.tabAttachmentName.Text = "Nazwa załącznika";
            // 
            // txtAttachmentName
            // 
            this.txtAttachmentName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAttachmentName.Name = "txtAttachmentName";
            this.txtAttachmentName.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(376, 412);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(457, 412);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Anuluj";
            // 
            // AddAttachmentForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(544, 447);
            this.Controls.Add(this.tabs);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddAttachmentForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Załącznik";
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).EndInit();
            this.tabs.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.tabAttachmentName.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
