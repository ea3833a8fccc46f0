namespace VELVENEX.Editor.Sollalor.Controls.LegislativeBodies
{
    public partial class MergeCollectionWizardControl
    {
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.LookUpEdit cmbCollections;

        private System.Windows.Forms.Label lblCollectionName;

        private System.Windows.Forms.Label lblError;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cmbCollections = new DevExpress.XtraEditors.LookUpEdit();
            this.lblCollectionName = new System.Windows.Forms.Label();
            this.lblError = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)this.cmbCollections.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // cmbCollections
            // 
            this.cmbCollections.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbCollections.Location = new System.Drawing.Point(333, 7);
            this.cmbCollections.Name = "cmbCollections";
            this.cmbCollections.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cmbCollections.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Autor") });
            this.cmbCollections.Properties.NullText = "Wybierz zbiór głównego organu wydającego";
            this.cmbCollections.Size = new System.Drawing.Size(357, 20);
            this.cmbCollections.TabIndex = 4;
            this.cmbCollections.EditValueChanged += new System.EventHandler(this.cmbCollections_EditValueChanged);
            // 
            // lblCollectionName
            // 
            this.lblCollectionName.AutoSize = true;
            this.lblCollectionName.Location = new System.Drawing.Point(13, 10);
            this.lblCollectionName.Name = "lblCollectionName";
            this.lblCollectionName.Size = new System.Drawing.Size(71, 13);
            this.lblCollectionName.TabIndex = 5;
            this.lblCollectionName.Text = "Nazwa zbioru";
            // 
            // lblError
            // 
            this.lblError.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblError.AutoSize = true;
            this.lblError.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(696, 10);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(14, 13);
            this.lblError.TabIndex = 6;
            this.lblError.Text = "*";
            // 
            // MergeCollectionWizardControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.lblCollectionName);
            this.Controls.Add(this.cmbCollections);
            this.Margin = new System.Windows.Forms.Padding(10);
            this.Name = "MergeCollectionWizardControl";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(718, 33);
            ((System.ComponentModel.ISupportInitialize)this.cmbCollections.Properties).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
