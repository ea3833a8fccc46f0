namespace VELVENEX.Editor.Sollalor.Controls.LegislativeBodies
{
    public partial class SelectLegislativeBodiesWizardControl
    {
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.LabelControl labelControl1;

        private DevExpress.XtraEditors.LabelControl labelControl2;

        private DevExpress.XtraEditors.CheckedListBoxControl clbLegislativeBodies;

        private DevExpress.XtraEditors.LookUpEdit cmbLegislativeBody;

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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.clbLegislativeBodies = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.cmbLegislativeBody = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)this.clbLegislativeBodies).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.cmbLegislativeBody.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(120, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Główny organ wydający:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(0, 48);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(119, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Wybierz scalane organy:";
            // 
            // clbLegislativeBodies
            // 
            this.clbLegislativeBodies.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.clbLegislativeBodies.CheckOnClick = true;
            this.clbLegislativeBodies.DisplayMember = "Name";
            this.clbLegislativeBodies.Location = new System.Drawing.Point(3, 67);
            this.clbLegislativeBodies.Name = "clbLegislativeBodies";
            this.clbLegislativeBodies.Size = new System.Drawing.Size(749, 411);
            this.clbLegislativeBodies.TabIndex = 2;
            // 
            // cmbLegislativeBody
            // 
            this.cmbLegislativeBody.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbLegislativeBody.Location = new System.Drawing.Point(3, 22);
            this.cmbLegislativeBody.Name = "cmbLegislativeBody";
            this.cmbLegislativeBody.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cmbLegislativeBody.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Autor") });
            this.cmbLegislativeBody.Properties.NullText = "Wybierz główny organ wydający";
            this.cmbLegislativeBody.Size = new System.Drawing.Size(749, 20);
            this.cmbLegislativeBody.TabIndex = 3;
            this.cmbLegislativeBody.EditValueChanged += new System.EventHandler(this.cmbLegislativeBody_EditValueChanged);
            // 
            // SelectLegislativeBodiesWizardControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbLegislativeBody);
            this.Controls.Add(this.clbLegislativeBodies);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Name = "SelectLegislativeBodiesWizardControl";
            this.Size = new System.Drawing.Size(755, 481);
            ((System.ComponentModel.ISupportInitialize)this.clbLegislativeBodies).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.cmbLegislativeBody.Properties).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
