namespace Solmeren.WindowsForms.Splash.Forms
{
    partial class ApplicationStartsForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlAll = new System.Windows.Forms.Panel();
            this.img = new System.Windows.Forms.PictureBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblDev = new System.Windows.Forms.Label();
            this.lblVersionNumber = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblRights = new System.Windows.Forms.Label();
            this.lblProductVersion = new System.Windows.Forms.Label();
            this.pic2 = new System.Windows.Forms.PictureBox();
            this.lblProductName = new System.Windows.Forms.Label();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.pnlBottom.SuspendLayout();
            this.pnlAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.img)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.img);
            this.pnlBottom.Controls.Add(this.progressBar);
            this.pnlBottom.Controls.Add(this.lblMessage);
            this.pnlBottom.Controls.Add(this.lblDev);
            this.pnlBottom.Controls.Add(this.lblVersionNumber);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(1, 443);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(455, 125);
            this.pnlBottom.TabIndex = 0;
            // 
            // pnlAll
            // 
            this.pnlAll.Controls.Add(this.lblCopyright);
            this.pnlAll.Controls.Add(this.lblRights);
            this.pnlAll.Controls.Add(this.lblProductVersion);
            this.pnlAll.Controls.Add(this.pic2);
            this.pnlAll.Controls.Add(this.lblProductName);
            this.pnlAll.Controls.Add(this.pic1);
            this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location = new System.Drawing.Point(1, 1);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Size = new System.Drawing.Size(455, 442);
            this.pnlAll.TabIndex = 1;
            // 
            // img
            // 
            this.img.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.img.Location = new System.Drawing.Point(22, 79);
            this.img.Name = "img";
            this.img.Size = new System.Drawing.Size(396, 20);
            this.img.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.img.TabIndex = 23;
            this.img.TabStop = false;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(195, 99);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(240, 12);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 22;
            this.progressBar.Visible = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMessage.Location = new System.Drawing.Point(192, 81);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(243, 13);
            this.lblMessage.TabIndex = 21;
            this.lblMessage.Text = "Uruchamianie...";
            this.lblMessage.Visible = false;
            // 
            // lblDev
            // 
            this.lblDev.AutoSize = true;
            this.lblDev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblDev.ForeColor = System.Drawing.Color.White;
            this.lblDev.Location = new System.Drawing.Point(20, 38);
            this.lblDev.Name = "lblDev";
            this.lblDev.Size = new System.Drawing.Size(33, 16);
            this.lblDev.TabIndex = 20;
            this.lblDev.Text = "Dev";
            // 
            // lblVersionNumber
            // 
            this.lblVersionNumber.AutoSize = true;
            this.lblVersionNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblVersionNumber.ForeColor = System.Drawing.Color.White;
            this.lblVersionNumber.Location = new System.Drawing.Point(20, 13);
            this.lblVersionNumber.Name = "lblVersionNumber";
            this.lblVersionNumber.Size = new System.Drawing.Size(105, 16);
            this.lblVersionNumber.TabIndex = 19;
            this.lblVersionNumber.Text = "Version Number";
            // 
            // lblCopyright
            // 
            this.lblCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCopyright.ForeColor = System.Drawing.Color.FromArgb(173, 173, 173);
            this.lblCopyright.Location = new System.Drawing.Point(31, 381);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(414, 38);
            this.lblCopyright.TabIndex = 11;
            this.lblCopyright.Text = "copy";
            // 
            // lblRights
            // 
            this.lblRights.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblRights.ForeColor = System.Drawing.Color.FromArgb(173, 173, 173);
            this.lblRights.Location = new System.Drawing.Point(31, 329);
            this.lblRights.Name = "lblRights";
            this.lblRights.Size = new System.Drawing.Size(414, 50);
            this.lblRights.TabIndex = 10;
            this.lblRights.Text = "Ten program jest chroniony prawem autorskim i umowami międzynarodowymi. Więcej informacji znajduje się w zakładce\r\nPomoc / O programie.";
            // 
            // lblProductVersion
            // 
            this.lblProductVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblProductVersion.ForeColor = System.Drawing.Color.White;
            this.lblProductVersion.Location = new System.Drawing.Point(27, 94);
            this.lblProductVersion.Name = "lblProductVersion";
            this.lblProductVersion.Size = new System.Drawing.Size(418, 40);
            this.lblProductVersion.TabIndex = 9;
            this.lblProductVersion.Text = "product Version";
            // 
            // pic2
            // 
            this.pic2.Image = global::Solmeren.WindowsForms.Splash.Properties.Resources.Arrow;
            this.pic2.Location = new System.Drawing.Point(1, 92);
            this.pic2.Name = "pic2";
            this.pic2.Size = new System.Drawing.Size(22, 42);
            this.pic2.TabIndex = 8;
            this.pic2.TabStop = false;
            // 
            // lblProductName
            // 
            this.lblProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblProductName.ForeColor = System.Drawing.Color.White;
            this.lblProductName.Location = new System.Drawing.Point(86, 27);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(359, 40);
            this.lblProductName.TabIndex = 7;
            this.lblProductName.Text = "Legislator";
            // 
            // pic1
            // 
            this.pic1.Location = new System.Drawing.Point(32, 23);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(48, 48);
            this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic1.TabIndex = 6;
            this.pic1.TabStop = false;
            // 
            // ApplicationStartsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 569);
            this.ControlBox = false;
            this.Controls.Add(this.pnlAll);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ApplicationStartsForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlAll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.img)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlAll;
        private System.Windows.Forms.PictureBox img;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblDev;
        private System.Windows.Forms.Label lblVersionNumber;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.Label lblRights;
        private System.Windows.Forms.Label lblProductVersion;
        private System.Windows.Forms.PictureBox pic2;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.PictureBox pic1;
    }
}
