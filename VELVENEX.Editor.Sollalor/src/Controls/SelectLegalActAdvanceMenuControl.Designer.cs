namespace VELVENEX.Editor.Sollalor.Controls
{
    partial class SelectLegalActAdvanceMenuControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.dateTo = new DevExpress.XtraEditors.DateEdit();
            this.cbxCollections = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtTitle = new DevExpress.XtraEditors.TextEdit();
            this.lblLegalActNumber = new DevExpress.XtraEditors.LabelControl();
            this.lblLegalActTitle = new DevExpress.XtraEditors.LabelControl();
            this.txtNumber = new DevExpress.XtraEditors.TextEdit();
            this.cbxStatus = new DevExpress.XtraEditors.LookUpEdit();
            this.lblLegalActStatus = new DevExpress.XtraEditors.LabelControl();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.dateForm = new DevExpress.XtraEditors.DateEdit();
            this.lblLegalActType = new DevExpress.XtraEditors.LabelControl();
            this.lblLegalActDate = new DevExpress.XtraEditors.LabelControl();
            this.cbxType = new DevExpress.XtraEditors.LookUpEdit();
            this.lblLegislativeBody = new DevExpress.XtraEditors.LabelControl();
            this.cbxLegislativeBody = new DevExpress.XtraEditors.LookUpEdit();
            this.btnClearTextBoxes = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dateTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxCollections.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateForm.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateForm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLegislativeBody.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(547, 39);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(42, 13);
            this.labelControl2.TabIndex = 37;
            this.labelControl2.Text = "Data do:";
            // 
            // dateTo
            // 
            this.dateTo.AllowDrop = true;
            this.dateTo.EditValue = null;
            this.dateTo.Location = new System.Drawing.Point(610, 36);
            this.dateTo.Name = "dateTo";
            this.dateTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateTo.Size = new System.Drawing.Size(100, 20);
            this.dateTo.TabIndex = 4;
            // 
            // cbxCollections
            // 
            this.cbxCollections.Location = new System.Drawing.Point(428, 62);
            this.cbxCollections.Name = "cbxCollections";
            this.cbxCollections.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxCollections.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName", "Nazwa zbioru")});
            this.cbxCollections.Properties.DisplayMember = "DisplayName";
            this.cbxCollections.Properties.NullText = "";
            this.cbxCollections.Properties.ShowFooter = false;
            this.cbxCollections.Properties.ShowHeader = false;
            this.cbxCollections.Size = new System.Drawing.Size(282, 20);
            this.cbxCollections.TabIndex = 6;
            this.cbxCollections.GetNotInListValue += new DevExpress.XtraEditors.Controls.GetNotInListValueEventHandler(this.cbxCollections_GetNotInListValue);
            // 
            // labelControl1
            // 
            this.labelControl1.AllowHtmlString = true;
            this.labelControl1.Location = new System.Drawing.Point(379, 64);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(28, 13);
            this.labelControl1.TabIndex = 35;
            this.labelControl1.Text = "Zbiór:";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(69, 88);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(641, 20);
            this.txtTitle.TabIndex = 7;
            this.txtTitle.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // lblLegalActNumber
            // 
            this.lblLegalActNumber.Location = new System.Drawing.Point(13, 64);
            this.lblLegalActNumber.Name = "lblLegalActNumber";
            this.lblLegalActNumber.Size = new System.Drawing.Size(35, 13);
            this.lblLegalActNumber.TabIndex = 27;
            this.lblLegalActNumber.Text = "Numer:";
            // 
            // lblLegalActTitle
            // 
            this.lblLegalActTitle.Location = new System.Drawing.Point(19, 91);
            this.lblLegalActTitle.Name = "lblLegalActTitle";
            this.lblLegalActTitle.Size = new System.Drawing.Size(29, 13);
            this.lblLegalActTitle.TabIndex = 32;
            this.lblLegalActTitle.Text = "Tytuł:";
            // 
            // txtNumber
            // 
            this.txtNumber.Location = new System.Drawing.Point(69, 62);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(100, 20);
            this.txtNumber.TabIndex = 5;
            this.txtNumber.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // cbxStatus
            // 
            this.cbxStatus.Location = new System.Drawing.Point(428, 10);
            this.cbxStatus.Name = "cbxStatus";
            this.cbxStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxStatus.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("My", "Status")});
            this.cbxStatus.Properties.NullText = "";
            this.cbxStatus.Properties.ShowFooter = false;
            this.cbxStatus.Properties.ShowHeader = false;
            this.cbxStatus.Size = new System.Drawing.Size(282, 20);
            this.cbxStatus.TabIndex = 1;
            this.cbxStatus.GetNotInListValue += new DevExpress.XtraEditors.Controls.GetNotInListValueEventHandler(this.cbxStatus_GetNotInListValue);
            // 
            // lblLegalActStatus
            // 
            this.lblLegalActStatus.AllowHtmlString = true;
            this.lblLegalActStatus.Location = new System.Drawing.Point(372, 13);
            this.lblLegalActStatus.Name = "lblLegalActStatus";
            this.lblLegalActStatus.Size = new System.Drawing.Size(35, 13);
            this.lblLegalActStatus.TabIndex = 31;
            this.lblLegalActStatus.Text = "Status:";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(69, 119);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 8;
            this.btnSearch.Text = "Wyszukaj";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // dateForm
            // 
            this.dateForm.EditValue = null;
            this.dateForm.Location = new System.Drawing.Point(428, 36);
            this.dateForm.Name = "dateForm";
            this.dateForm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateForm.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateForm.Size = new System.Drawing.Size(100, 20);
            this.dateForm.TabIndex = 3;
            // 
            // lblLegalActType
            // 
            this.lblLegalActType.AllowHtmlString = true;
            this.lblLegalActType.Location = new System.Drawing.Point(26, 13);
            this.lblLegalActType.Name = "lblLegalActType";
            this.lblLegalActType.Size = new System.Drawing.Size(22, 13);
            this.lblLegalActType.TabIndex = 23;
            this.lblLegalActType.Text = "Typ:";
            // 
            // lblLegalActDate
            // 
            this.lblLegalActDate.Location = new System.Drawing.Point(365, 39);
            this.lblLegalActDate.Name = "lblLegalActDate";
            this.lblLegalActDate.Size = new System.Drawing.Size(42, 13);
            this.lblLegalActDate.TabIndex = 28;
            this.lblLegalActDate.Text = "Data od:";
            // 
            // cbxType
            // 
            this.cbxType.Location = new System.Drawing.Point(69, 10);
            this.cbxType.Name = "cbxType";
            this.cbxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("My", "Rodzaj")});
            this.cbxType.Properties.NullText = "";
            this.cbxType.Properties.ShowFooter = false;
            this.cbxType.Properties.ShowHeader = false;
            this.cbxType.Size = new System.Drawing.Size(281, 20);
            this.cbxType.TabIndex = 0;
            this.cbxType.GetNotInListValue += new DevExpress.XtraEditors.Controls.GetNotInListValueEventHandler(this.cbxType_GetNotInListValue);
            // 
            // lblLegislativeBody
            // 
            this.lblLegislativeBody.AllowHtmlString = true;
            this.lblLegislativeBody.Location = new System.Drawing.Point(17, 38);
            this.lblLegislativeBody.Name = "lblLegislativeBody";
            this.lblLegislativeBody.Size = new System.Drawing.Size(31, 13);
            this.lblLegislativeBody.TabIndex = 25;
            this.lblLegislativeBody.Text = "Autor:";
            // 
            // cbxLegislativeBody
            // 
            this.cbxLegislativeBody.Location = new System.Drawing.Point(69, 36);
            this.cbxLegislativeBody.Name = "cbxLegislativeBody";
            this.cbxLegislativeBody.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxLegislativeBody.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Autor")});
            this.cbxLegislativeBody.Properties.NullText = "";
            this.cbxLegislativeBody.Properties.ShowFooter = false;
            this.cbxLegislativeBody.Properties.ShowHeader = false;
            this.cbxLegislativeBody.Size = new System.Drawing.Size(281, 20);
            this.cbxLegislativeBody.TabIndex = 2;
            // 
            // btnClearTextBoxes
            // 
            this.btnClearTextBoxes.Location = new System.Drawing.Point(154, 119);
            this.btnClearTextBoxes.Name = "btnClearTextBoxes";
            this.btnClearTextBoxes.Size = new System.Drawing.Size(75, 23);
            this.btnClearTextBoxes.TabIndex = 39;
            this.btnClearTextBoxes.TabStop = false;
            this.btnClearTextBoxes.Text = "Wyczyść";
            this.btnClearTextBoxes.Click += new System.EventHandler(this.btnClearTextBoxes_Click);
            // 
            // SelectLegalActAdvanceMenuControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnClearTextBoxes);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.dateTo);
            this.Controls.Add(this.cbxCollections);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.lblLegalActNumber);
            this.Controls.Add(this.lblLegalActTitle);
            this.Controls.Add(this.txtNumber);
            this.Controls.Add(this.cbxStatus);
            this.Controls.Add(this.lblLegalActStatus);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.dateForm);
            this.Controls.Add(this.lblLegalActType);
            this.Controls.Add(this.lblLegalActDate);
            this.Controls.Add(this.cbxType);
            this.Controls.Add(this.lblLegislativeBody);
            this.Controls.Add(this.cbxLegislativeBody);
            this.Name = "SelectLegalActAdvanceMenuControl";
            this.Size = new System.Drawing.Size(720, 154);
            this.Enter += new System.EventHandler(this.SollalorSelectLegalActAdvanceMenuControl_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.dateTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxCollections.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateForm.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateForm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLegislativeBody.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.DateEdit dateTo;
        private DevExpress.XtraEditors.LookUpEdit cbxCollections;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtTitle;
        private DevExpress.XtraEditors.LabelControl lblLegalActNumber;
        private DevExpress.XtraEditors.LabelControl lblLegalActTitle;
        private DevExpress.XtraEditors.TextEdit txtNumber;
        private DevExpress.XtraEditors.LookUpEdit cbxStatus;
        private DevExpress.XtraEditors.LabelControl lblLegalActStatus;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.XtraEditors.DateEdit dateForm;
        private DevExpress.XtraEditors.LabelControl lblLegalActType;
        private DevExpress.XtraEditors.LabelControl lblLegalActDate;
        private DevExpress.XtraEditors.LookUpEdit cbxType;
        private DevExpress.XtraEditors.LabelControl lblLegislativeBody;
        private DevExpress.XtraEditors.LookUpEdit cbxLegislativeBody;
        private DevExpress.XtraEditors.SimpleButton btnClearTextBoxes;
    }
}
