namespace VELVENEX.Editor.Import.Budget.Forms
{
    partial class ImportAttachmentSettings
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
            this.checkAttachmentTitle = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.comboAttachmentPlace = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelWPFProject = new System.Windows.Forms.Panel();
            this.checkedListWPFProjectImportedYears = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.panelControls = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.checkAttachmentTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboAttachmentPlace.Properties)).BeginInit();
            this.panelWPFProject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListWPFProjectImportedYears)).BeginInit();
            this.panelControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkAttachmentTitle
            // 
            this.checkAttachmentTitle.EditValue = true;
            this.checkAttachmentTitle.Location = new System.Drawing.Point(3, 3);
            this.checkAttachmentTitle.Name = "checkAttachmentTitle";
            this.checkAttachmentTitle.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.checkAttachmentTitle.Properties.Appearance.Options.UseFont = true;
            this.checkAttachmentTitle.Properties.Caption = "Wieloletni Plan Finansowy na lata 2011 do 2012";
            this.checkAttachmentTitle.Size = new System.Drawing.Size(556, 19);
            this.checkAttachmentTitle.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(20, 6);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(75, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Umieść w akcie:";
            // 
            // comboAttachmentPlace
            // 
            this.comboAttachmentPlace.EditValue = "jako załącznik";
            this.comboAttachmentPlace.Location = new System.Drawing.Point(101, 3);
            this.comboAttachmentPlace.Name = "comboAttachmentPlace";
            this.comboAttachmentPlace.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboAttachmentPlace.Properties.Items.AddRange(new object[] {
            "jako załącznik",
            "jako część dokumentu"});
            this.comboAttachmentPlace.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboAttachmentPlace.Size = new System.Drawing.Size(138, 20);
            this.comboAttachmentPlace.TabIndex = 2;
            // 
            // panelWPFProject
            // 
            this.panelWPFProject.AutoSize = true;
            this.panelWPFProject.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelWPFProject.Controls.Add(this.checkedListWPFProjectImportedYears);
            this.panelWPFProject.Controls.Add(this.labelControl2);
            this.panelWPFProject.Location = new System.Drawing.Point(0, 29);
            this.panelWPFProject.Name = "panelWPFProject";
            this.panelWPFProject.Size = new System.Drawing.Size(535, 65);
            this.panelWPFProject.TabIndex = 3;
            this.panelWPFProject.Visible = false;
            // 
            // checkedListWPFProjectImportedYears
            // 
            this.checkedListWPFProjectImportedYears.Location = new System.Drawing.Point(101, 6);
            this.checkedListWPFProjectImportedYears.MultiColumn = true;
            this.checkedListWPFProjectImportedYears.Name = "checkedListWPFProjectImportedYears";
            this.checkedListWPFProjectImportedYears.Size = new System.Drawing.Size(431, 56);
            this.checkedListWPFProjectImportedYears.TabIndex = 1;
            this.checkedListWPFProjectImportedYears.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.checkedListWPFProjectImportedYears_ItemCheck);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(6, 6);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(89, 13);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Importowane lata:";
            // 
            // panelControls
            // 
            this.panelControls.AutoSize = true;
            this.panelControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControls.Controls.Add(this.comboAttachmentPlace);
            this.panelControls.Controls.Add(this.panelWPFProject);
            this.panelControls.Controls.Add(this.labelControl1);
            this.panelControls.Location = new System.Drawing.Point(21, 28);
            this.panelControls.Name = "panelControls";
            this.panelControls.Size = new System.Drawing.Size(538, 97);
            this.panelControls.TabIndex = 4;
            // 
            // ImportAttachmentSettings
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panelControls);
            this.Controls.Add(this.checkAttachmentTitle);
            this.Name = "ImportAttachmentSettings";
            this.Size = new System.Drawing.Size(562, 128);
            ((System.ComponentModel.ISupportInitialize)(this.checkAttachmentTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboAttachmentPlace.Properties)).EndInit();
            this.panelWPFProject.ResumeLayout(false);
            this.panelWPFProject.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListWPFProjectImportedYears)).EndInit();
            this.panelControls.ResumeLayout(false);
            this.panelControls.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit checkAttachmentTitle;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit comboAttachmentPlace;
        private System.Windows.Forms.Panel panelWPFProject;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListWPFProjectImportedYears;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.Panel panelControls;
    }
}
