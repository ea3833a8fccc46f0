#pragma warning disable 1591

namespace VELVENEX.Editor.Sollalor.Controls
{
    partial class SessionEditControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cbxTerms = new DevExpress.XtraEditors.LookUpEdit();
            this.lblMeetingType = new DevExpress.XtraEditors.LabelControl();
            this.lblMeetingDate = new DevExpress.XtraEditors.LabelControl();
            this.lblMeetingNumber = new DevExpress.XtraEditors.LabelControl();
            this.lblMeetingDescription = new DevExpress.XtraEditors.LabelControl();
            this.txtMeetingDescription = new DevExpress.XtraEditors.MemoEdit();
            this.txtMeetingType = new DevExpress.XtraEditors.LookUpEdit();
            this.txtMeetingDate = new DevExpress.XtraEditors.DateEdit();
            this.txtMeetingNumber = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxTerms.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeetingDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeetingType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeetingDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeetingDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeetingNumber.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(70, 14);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 13);
            this.labelControl1.TabIndex = 39;
            this.labelControl1.Text = "Kadencja:";
            // 
            // cbxTerms
            // 
            this.cbxTerms.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxTerms.Location = new System.Drawing.Point(124, 11);
            this.cbxTerms.Name = "cbxTerms";
            this.cbxTerms.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxTerms.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Nazwa")});
            this.cbxTerms.Properties.DisplayMember = "Name";
            this.cbxTerms.Properties.NullText = "";
            this.cbxTerms.Size = new System.Drawing.Size(468, 20);
            this.cbxTerms.TabIndex = 40;
            // 
            // lblMeetingType
            // 
            this.lblMeetingType.Location = new System.Drawing.Point(22, 37);
            this.lblMeetingType.Name = "lblMeetingType";
            this.lblMeetingType.Size = new System.Drawing.Size(96, 13);
            this.lblMeetingType.TabIndex = 31;
            this.lblMeetingType.Text = "Rodzaj posiedzenia:";
            // 
            // lblMeetingDate
            // 
            this.lblMeetingDate.Location = new System.Drawing.Point(32, 63);
            this.lblMeetingDate.Name = "lblMeetingDate";
            this.lblMeetingDate.Size = new System.Drawing.Size(86, 13);
            this.lblMeetingDate.TabIndex = 32;
            this.lblMeetingDate.Text = "Data posiedzenia:";
            // 
            // lblMeetingNumber
            // 
            this.lblMeetingNumber.Location = new System.Drawing.Point(24, 89);
            this.lblMeetingNumber.Name = "lblMeetingNumber";
            this.lblMeetingNumber.Size = new System.Drawing.Size(94, 13);
            this.lblMeetingNumber.TabIndex = 34;
            this.lblMeetingNumber.Text = "Numer posiedzenia:";
            // 
            // lblMeetingDescription
            // 
            this.lblMeetingDescription.Location = new System.Drawing.Point(6, 115);
            this.lblMeetingDescription.Name = "lblMeetingDescription";
            this.lblMeetingDescription.Size = new System.Drawing.Size(112, 13);
            this.lblMeetingDescription.TabIndex = 36;
            this.lblMeetingDescription.Text = "Informacje dodatkowe:";
            // 
            // txtMeetingDescription
            // 
            this.txtMeetingDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMeetingDescription.Location = new System.Drawing.Point(124, 115);
            this.txtMeetingDescription.Name = "txtMeetingDescription";
            this.txtMeetingDescription.Size = new System.Drawing.Size(468, 213);
            this.txtMeetingDescription.TabIndex = 38;
            // 
            // txtMeetingType
            // 
            this.txtMeetingType.Location = new System.Drawing.Point(124, 37);
            this.txtMeetingType.Name = "txtMeetingType";
            this.txtMeetingType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtMeetingType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("My", "Type")});
            this.txtMeetingType.Properties.NullText = "";
            this.txtMeetingType.Size = new System.Drawing.Size(215, 20);
            this.txtMeetingType.TabIndex = 37;
            this.txtMeetingType.GetNotInListValue += new DevExpress.XtraEditors.Controls.GetNotInListValueEventHandler(this.txtMeetingType_GetNotInListValue);
            // 
            // txtMeetingDate
            // 
            this.txtMeetingDate.EditValue = null;
            this.txtMeetingDate.Location = new System.Drawing.Point(124, 63);
            this.txtMeetingDate.Name = "txtMeetingDate";
            this.txtMeetingDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtMeetingDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtMeetingDate.Size = new System.Drawing.Size(215, 20);
            this.txtMeetingDate.TabIndex = 33;
            // 
            // txtMeetingNumber
            // 
            this.txtMeetingNumber.Location = new System.Drawing.Point(124, 89);
            this.txtMeetingNumber.Name = "txtMeetingNumber";
            this.txtMeetingNumber.Size = new System.Drawing.Size(215, 20);
            this.txtMeetingNumber.TabIndex = 35;
            // 
            // SessionEditControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.cbxTerms);
            this.Controls.Add(this.lblMeetingType);
            this.Controls.Add(this.lblMeetingDate);
            this.Controls.Add(this.lblMeetingNumber);
            this.Controls.Add(this.lblMeetingDescription);
            this.Controls.Add(this.txtMeetingDescription);
            this.Controls.Add(this.txtMeetingType);
            this.Controls.Add(this.txtMeetingDate);
            this.Controls.Add(this.txtMeetingNumber);
            this.Name = "SessionEditControl";
            this.Size = new System.Drawing.Size(595, 334);
            ((System.ComponentModel.ISupportInitialize)(this.cbxTerms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeetingDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeetingType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeetingDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeetingDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeetingNumber.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lblMeetingType;
        private DevExpress.XtraEditors.LabelControl lblMeetingDate;
        private DevExpress.XtraEditors.LabelControl lblMeetingNumber;
        private DevExpress.XtraEditors.LabelControl lblMeetingDescription;
        public DevExpress.XtraEditors.LookUpEdit cbxTerms;
        public DevExpress.XtraEditors.MemoEdit txtMeetingDescription;
        public DevExpress.XtraEditors.LookUpEdit txtMeetingType;
        public DevExpress.XtraEditors.DateEdit txtMeetingDate;
        public DevExpress.XtraEditors.TextEdit txtMeetingNumber;
    }
}
#pragma warning restore 1591
