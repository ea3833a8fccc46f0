namespace Legislator.Forms
{
    partial class EarlyLoadingSplashForm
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

        private void InitializeComponent()
        {
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblProductName
            // 
            this.lblProductName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblProductName.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.lblProductName.ForeColor = System.Drawing.Color.White;
            this.lblProductName.Location = new System.Drawing.Point(0, 0);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Padding = new System.Windows.Forms.Padding(12, 20, 12, 0);
            this.lblProductName.Size = new System.Drawing.Size(360, 70);
            this.lblProductName.TabIndex = 0;
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.ForeColor = System.Drawing.Color.White;
            this.lblMessage.Location = new System.Drawing.Point(0, 70);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Padding = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.lblMessage.Size = new System.Drawing.Size(360, 50);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "Trwa ładowanie programu...";
            // 
            // EarlyLoadingSplashForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ClientSize = new System.Drawing.Size(360, 120);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblProductName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "EarlyLoadingSplashForm";
            this.ShowInTaskbar = false;
            this.Text = "EarlyLoadingSplashForm";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.Label lblMessage;
    }
}
