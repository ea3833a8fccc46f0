namespace VELVENEX.Editor.Sollalor.Controls.LegislativeBodies
{
    public partial class ProcessWizardControl
    {
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.SimpleButton btnComit;

        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;

        private DevExpress.XtraEditors.LabelControl lblMessage;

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
            this.btnComit = new DevExpress.XtraEditors.SimpleButton();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.lblMessage = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // btnComit
            // 
            this.btnComit.Location = new System.Drawing.Point(3, 3);
            this.btnComit.Name = "btnComit";
            this.btnComit.Size = new System.Drawing.Size(75, 23);
            this.btnComit.TabIndex = 0;
            this.btnComit.Text = "Zapisz";
            this.btnComit.Click += new System.EventHandler(this.btnComit_Click);
            // 
            // progressPanel
            // 
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.progressPanel.AppearanceDescription.Options.UseFont = true;
            this.progressPanel.Caption = "Proszę czekać";
            this.progressPanel.Description = "Działanie w toku...";
            this.progressPanel.Location = new System.Drawing.Point(324, 116);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.Size = new System.Drawing.Size(200, 66);
            this.progressPanel.TabIndex = 1;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(3, 32);
            this.lblMessage.Name = "lblErrorMessage";
            this.lblMessage.Size = new System.Drawing.Size(63, 13);
            this.lblMessage.TabIndex = 2;
            this.lblMessage.Text = "labelControl1";
            // 
            // ProcessWizardControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.progressPanel);
            this.Controls.Add(this.btnComit);
            this.Name = "ProcessWizardControl";
            this.Size = new System.Drawing.Size(806, 333);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
