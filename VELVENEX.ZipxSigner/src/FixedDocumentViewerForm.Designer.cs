namespace VELVENEX.ZipxSigner
{
    partial class FixedDocumentViewerForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.notifyPanel = new DevExpress.XtraEditors.PanelControl();
            this.panel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.notifyPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel)).BeginInit();
            this.SuspendLayout();
            // 
            // notifyPanel
            // 
            this.notifyPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.notifyPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.notifyPanel.Location = new System.Drawing.Point(0, 0);
            this.notifyPanel.Name = "notifyPanel";
            this.notifyPanel.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.notifyPanel.Size = new System.Drawing.Size(884, 37);
            this.notifyPanel.TabIndex = 0;
            // 
            // panel
            // 
            this.panel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 37);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(884, 525);
            this.panel.TabIndex = 1;
            // 
            // FixedDocumentViewerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 562);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.notifyPanel);
            this.MinimizeBox = false;
            this.Name = "FixedDocumentViewerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Podgląd documentu";
            ((System.ComponentModel.ISupportInitialize)(this.notifyPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl notifyPanel;
        private DevExpress.XtraEditors.PanelControl panel;
    }
}
