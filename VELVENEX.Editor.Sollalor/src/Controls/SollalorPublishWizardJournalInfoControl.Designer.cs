namespace VELVENEX.Editor.Sollalor.Controls
{
    partial class SollalorPublishWizardJournalInfoControl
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
            this.pnlJournalType = new System.Windows.Forms.Panel();
            this.txtJournalTypeName = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pnlJournal = new System.Windows.Forms.Panel();
            this.txtJournalName = new DevExpress.XtraEditors.LookUpEdit();
            this.lblJournalName = new DevExpress.XtraEditors.LabelControl();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.btnCheckJournal = new DevExpress.XtraEditors.SimpleButton();
            this.cbxIsJournalArchive = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtJournalUrl = new DevExpress.XtraEditors.TextEdit();
            this.txtJournalDate = new DevExpress.XtraEditors.DateEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtJournalPosition = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtJournalNumber = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtJournalYear = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtForceDateReg = new DevExpress.XtraEditors.DateEdit();
            this.txtForceDays = new DevExpress.XtraEditors.TextEdit();
            this.rgForceDate = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.pnlBinding = new System.Windows.Forms.Panel();
            this.pnlJournalType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtJournalTypeName.Properties)).BeginInit();
            this.pnlJournal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtJournalName.Properties)).BeginInit();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxIsJournalArchive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJournalUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJournalDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJournalDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJournalPosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJournalNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJournalYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtForceDateReg.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtForceDateReg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtForceDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgForceDate.Properties)).BeginInit();
            this.pnlBinding.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlJournalType
            // 
            this.pnlJournalType.Controls.Add(this.txtJournalTypeName);
            this.pnlJournalType.Controls.Add(this.labelControl1);
            this.pnlJournalType.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlJournalType.Location = new System.Drawing.Point(0, 0);
            this.pnlJournalType.Name = "pnlJournalType";
            this.pnlJournalType.Size = new System.Drawing.Size(600, 30);
            this.pnlJournalType.TabIndex = 0;
            // 
            // txtJournalTypeName
            // 
            this.txtJournalTypeName.Location = new System.Drawing.Point(134, 3);
            this.txtJournalTypeName.Name = "txtJournalTypeName";
            this.txtJournalTypeName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtJournalTypeName.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("My", "Typ")});
            this.txtJournalTypeName.Properties.NullText = "";
            this.txtJournalTypeName.Size = new System.Drawing.Size(374, 20);
            this.txtJournalTypeName.TabIndex = 3;
            this.txtJournalTypeName.GetNotInListValue += new DevExpress.XtraEditors.Controls.GetNotInListValueEventHandler(this.txtJournalTypeName_GetNotInListValue);
            this.txtJournalTypeName.EditValueChanged += new System.EventHandler(this.txtJournalTypeName_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(59, 6);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(69, 13);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Typ dziennika:";
            // 
            // pnlJournal
            // 
            this.pnlJournal.Controls.Add(this.txtJournalName);
            this.pnlJournal.Controls.Add(this.lblJournalName);
            this.pnlJournal.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlJournal.Location = new System.Drawing.Point(0, 30);
            this.pnlJournal.Name = "pnlJournal";
            this.pnlJournal.Size = new System.Drawing.Size(600, 32);
            this.pnlJournal.TabIndex = 1;
            // 
            // txtJournalName
            // 
            this.txtJournalName.Location = new System.Drawing.Point(134, 6);
            this.txtJournalName.Name = "txtJournalName";
            this.txtJournalName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtJournalName.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("My", "Województwo")});
            this.txtJournalName.Properties.NullText = "";
            this.txtJournalName.Size = new System.Drawing.Size(374, 20);
            this.txtJournalName.TabIndex = 3;
            this.txtJournalName.GetNotInListValue += new DevExpress.XtraEditors.Controls.GetNotInListValueEventHandler(this.txtJournalName_GetNotInListValue);
            // 
            // lblJournalName
            // 
            this.lblJournalName.Location = new System.Drawing.Point(45, 8);
            this.lblJournalName.Name = "lblJournalName";
            this.lblJournalName.Size = new System.Drawing.Size(83, 13);
            this.lblJournalName.TabIndex = 2;
            this.lblJournalName.Text = "Nazwa dziennika:";
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.btnCheckJournal);
            this.pnlContent.Controls.Add(this.cbxIsJournalArchive);
            this.pnlContent.Controls.Add(this.labelControl13);
            this.pnlContent.Controls.Add(this.labelControl7);
            this.pnlContent.Controls.Add(this.txtJournalUrl);
            this.pnlContent.Controls.Add(this.txtJournalDate);
            this.pnlContent.Controls.Add(this.labelControl6);
            this.pnlContent.Controls.Add(this.txtJournalPosition);
            this.pnlContent.Controls.Add(this.labelControl5);
            this.pnlContent.Controls.Add(this.txtJournalNumber);
            this.pnlContent.Controls.Add(this.labelControl4);
            this.pnlContent.Controls.Add(this.txtJournalYear);
            this.pnlContent.Controls.Add(this.labelControl3);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlContent.Location = new System.Drawing.Point(0, 62);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(600, 110);
            this.pnlContent.TabIndex = 2;
            // 
            // btnCheckJournal
            // 
            this.btnCheckJournal.Location = new System.Drawing.Point(433, 3);
            this.btnCheckJournal.Name = "btnCheckJournal";
            this.btnCheckJournal.Size = new System.Drawing.Size(75, 23);
            this.btnCheckJournal.TabIndex = 35;
            this.btnCheckJournal.Text = "Sprawdź";
            this.btnCheckJournal.Click += new System.EventHandler(this.btnCheckJournal_Click);
            // 
            // cbxIsJournalArchive
            // 
            this.cbxIsJournalArchive.Location = new System.Drawing.Point(134, 57);
            this.cbxIsJournalArchive.Name = "cbxIsJournalArchive";
            this.cbxIsJournalArchive.Properties.Caption = "";
            this.cbxIsJournalArchive.Size = new System.Drawing.Size(75, 19);
            this.cbxIsJournalArchive.TabIndex = 34;
            this.cbxIsJournalArchive.CheckedChanged += new System.EventHandler(this.cbxIsJournalArchive_CheckedChanged);
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(31, 60);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(97, 13);
            this.labelControl13.TabIndex = 33;
            this.labelControl13.Text = "Dziennik archiwalny:";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(34, 85);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(94, 13);
            this.labelControl7.TabIndex = 28;
            this.labelControl7.Text = "Adres publikacyjny:";
            // 
            // txtJournalUrl
            // 
            this.txtJournalUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtJournalUrl.Location = new System.Drawing.Point(134, 82);
            this.txtJournalUrl.Name = "txtJournalUrl";
            this.txtJournalUrl.Size = new System.Drawing.Size(435, 20);
            this.txtJournalUrl.TabIndex = 27;
            // 
            // txtJournalDate
            // 
            this.txtJournalDate.EditValue = null;
            this.txtJournalDate.Location = new System.Drawing.Point(134, 31);
            this.txtJournalDate.Name = "txtJournalDate";
            this.txtJournalDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtJournalDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtJournalDate.Size = new System.Drawing.Size(170, 20);
            this.txtJournalDate.TabIndex = 26;
            this.txtJournalDate.EditValueChanged += new System.EventHandler(this.txtJournalDate_EditValueChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(47, 34);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(81, 13);
            this.labelControl6.TabIndex = 25;
            this.labelControl6.Text = "Data ogłoszenia:";
            // 
            // txtJournalPosition
            // 
            this.txtJournalPosition.Location = new System.Drawing.Point(367, 5);
            this.txtJournalPosition.Name = "txtJournalPosition";
            this.txtJournalPosition.Properties.MaxLength = 5;
            this.txtJournalPosition.Size = new System.Drawing.Size(60, 20);
            this.txtJournalPosition.TabIndex = 24;
            this.txtJournalPosition.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtJournalYear_KeyPress);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(320, 8);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(41, 13);
            this.labelControl5.TabIndex = 23;
            this.labelControl5.Text = "Pozycja:";
            // 
            // txtJournalNumber
            // 
            this.txtJournalNumber.Location = new System.Drawing.Point(265, 5);
            this.txtJournalNumber.Name = "txtJournalNumber";
            this.txtJournalNumber.Properties.MaxLength = 4;
            this.txtJournalNumber.Size = new System.Drawing.Size(39, 20);
            this.txtJournalNumber.TabIndex = 22;
            this.txtJournalNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtJournalYear_KeyPress);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(224, 8);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(35, 13);
            this.labelControl4.TabIndex = 21;
            this.labelControl4.Text = "Numer:";
            // 
            // txtJournalYear
            // 
            this.txtJournalYear.Location = new System.Drawing.Point(134, 6);
            this.txtJournalYear.Name = "txtJournalYear";
            this.txtJournalYear.Properties.MaxLength = 4;
            this.txtJournalYear.Size = new System.Drawing.Size(75, 20);
            this.txtJournalYear.TabIndex = 20;
            this.txtJournalYear.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtJournalYear_KeyPress);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(106, 8);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(22, 13);
            this.labelControl3.TabIndex = 19;
            this.labelControl3.Text = "Rok:";
            // 
            // txtForceDateReg
            // 
            this.txtForceDateReg.EditValue = null;
            this.txtForceDateReg.Enabled = false;
            this.txtForceDateReg.Location = new System.Drawing.Point(136, 57);
            this.txtForceDateReg.Name = "txtForceDateReg";
            this.txtForceDateReg.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtForceDateReg.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtForceDateReg.Size = new System.Drawing.Size(107, 20);
            this.txtForceDateReg.TabIndex = 32;
            this.txtForceDateReg.EditValueChanged += new System.EventHandler(this.txtForceDateReg_EditValueChanged);
            // 
            // txtForceDays
            // 
            this.txtForceDays.EditValue = "14";
            this.txtForceDays.Location = new System.Drawing.Point(136, 31);
            this.txtForceDays.Name = "txtForceDays";
            this.txtForceDays.Properties.MaxLength = 4;
            this.txtForceDays.Size = new System.Drawing.Size(107, 20);
            this.txtForceDays.TabIndex = 31;
            this.txtForceDays.EditValueChanged += new System.EventHandler(this.txtForceDays_EditValueChanged);
            this.txtForceDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtJournalYear_KeyPress);
            // 
            // rgForceDate
            // 
            this.rgForceDate.Location = new System.Drawing.Point(65, 26);
            this.rgForceDate.Name = "rgForceDate";
            this.rgForceDate.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgForceDate.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Ilość dni:"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Data:")});
            this.rgForceDate.Size = new System.Drawing.Size(72, 57);
            this.rgForceDate.TabIndex = 30;
            this.rgForceDate.SelectedIndexChanged += new System.EventHandler(this.rgForceDate_SelectedIndexChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl8.Location = new System.Drawing.Point(20, 7);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(132, 13);
            this.labelControl8.TabIndex = 29;
            this.labelControl8.Text = "Reguła wejścia w życie:";
            // 
            // pnlBinding
            // 
            this.pnlBinding.Controls.Add(this.txtForceDateReg);
            this.pnlBinding.Controls.Add(this.txtForceDays);
            this.pnlBinding.Controls.Add(this.labelControl8);
            this.pnlBinding.Controls.Add(this.rgForceDate);
            this.pnlBinding.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBinding.Location = new System.Drawing.Point(0, 172);
            this.pnlBinding.Name = "pnlBinding";
            this.pnlBinding.Size = new System.Drawing.Size(600, 84);
            this.pnlBinding.TabIndex = 3;
            // 
            // SollalorPublishWizardJournalInfoControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBinding);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlJournal);
            this.Controls.Add(this.pnlJournalType);
            this.MinimumSize = new System.Drawing.Size(600, 250);
            this.Name = "SollalorPublishWizardJournalInfoControl";
            this.Size = new System.Drawing.Size(600, 257);
            this.pnlJournalType.ResumeLayout(false);
            this.pnlJournalType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtJournalTypeName.Properties)).EndInit();
            this.pnlJournal.ResumeLayout(false);
            this.pnlJournal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtJournalName.Properties)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxIsJournalArchive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJournalUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJournalDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJournalDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJournalPosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJournalNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJournalYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtForceDateReg.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtForceDateReg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtForceDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgForceDate.Properties)).EndInit();
            this.pnlBinding.ResumeLayout(false);
            this.pnlBinding.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlJournalType;
        private System.Windows.Forms.Panel pnlJournal;
        private System.Windows.Forms.Panel pnlContent;
        private DevExpress.XtraEditors.LookUpEdit txtJournalTypeName;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LookUpEdit txtJournalName;
        private DevExpress.XtraEditors.LabelControl lblJournalName;
        private DevExpress.XtraEditors.CheckEdit cbxIsJournalArchive;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.DateEdit txtForceDateReg;
        private DevExpress.XtraEditors.TextEdit txtForceDays;
        private DevExpress.XtraEditors.RadioGroup rgForceDate;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txtJournalUrl;
        private DevExpress.XtraEditors.DateEdit txtJournalDate;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit txtJournalPosition;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtJournalNumber;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtJournalYear;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton btnCheckJournal;
        private System.Windows.Forms.Panel pnlBinding;
    }
}
