namespace VELVENEX.UI.Forms
{
    partial class OptionsForm
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            pnlBottom = new DevExpress.XtraEditors.PanelControl();
            btnAddRemoveAdminPassword = new DevExpress.XtraEditors.SimpleButton();
            btnUseGlobally = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            btnApply = new DevExpress.XtraEditors.SimpleButton();
            backstageViewControl = new DevExpress.XtraBars.Ribbon.BackstageViewControl();
            ((System.ComponentModel.ISupportInitialize)pnlBottom).BeginInit();
            pnlBottom.SuspendLayout();
            SuspendLayout();
            // 
            // pnlBottom
            // 
            pnlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlBottom.Controls.Add(btnAddRemoveAdminPassword);
            pnlBottom.Controls.Add(btnUseGlobally);
            pnlBottom.Controls.Add(btnCancel);
            pnlBottom.Controls.Add(btnApply);
            pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlBottom.Location = new System.Drawing.Point(0, 530);
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Size = new System.Drawing.Size(902, 43);
            pnlBottom.TabIndex = 16;
            // 
            // btnAddRemoveAdminPassword
            // 
            btnAddRemoveAdminPassword.Image = Properties.Resources.keys16;
            btnAddRemoveAdminPassword.Location = new System.Drawing.Point(12, 10);
            btnAddRemoveAdminPassword.Name = "btnAddRemoveAdminPassword";
            btnAddRemoveAdminPassword.Size = new System.Drawing.Size(126, 23);
            btnAddRemoveAdminPassword.TabIndex = 3;
            btnAddRemoveAdminPassword.Tag = "0";
            btnAddRemoveAdminPassword.Text = "Zabezpiecz hasłem";
            btnAddRemoveAdminPassword.Click += new System.EventHandler(btnAddRemoveAdminPassword_Click);
            // 
            // btnUseGlobally
            // 
            btnUseGlobally.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnUseGlobally.Location = new System.Drawing.Point(575, 10);
            btnUseGlobally.Name = "btnUseGlobally";
            btnUseGlobally.Size = new System.Drawing.Size(161, 23);
            btnUseGlobally.TabIndex = 2;
            btnUseGlobally.Text = "Zapisz jako dane globalne";
            btnUseGlobally.Click += new System.EventHandler(btnUseGlobally_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.Location = new System.Drawing.Point(823, 10);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.TabStop = false;
            btnCancel.Text = "Anuluj";
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // btnApply
            // 
            btnApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnApply.Location = new System.Drawing.Point(742, 10);
            btnApply.Name = "btnApply";
            btnApply.Size = new System.Drawing.Size(75, 23);
            btnApply.TabIndex = 0;
            btnApply.Text = "Zastosuj";
            btnApply.Click += new System.EventHandler(btnApply_Click);
            // 
            // backstageViewControl
            // 
            backstageViewControl.ColorScheme = DevExpress.XtraBars.Ribbon.RibbonControlColorScheme.Default;
            backstageViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            backstageViewControl.Location = new System.Drawing.Point(0, 0);
            backstageViewControl.Name = "backstageViewControl";
            backstageViewControl.SelectedTab = null;
            backstageViewControl.Size = new System.Drawing.Size(902, 530);
            backstageViewControl.TabIndex = 17;
            backstageViewControl.Text = "backstageViewControl1";
            // 
            // OptionsForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(902, 573);
            Controls.Add(backstageViewControl);
            Controls.Add(pnlBottom);
            Name = "OptionsForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "OptionsForm";
            ((System.ComponentModel.ISupportInitialize)pnlBottom).EndInit();
            pnlBottom.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnlBottom;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnApply;
        private DevExpress.XtraBars.Ribbon.BackstageViewControl backstageViewControl;
        private VELVENEX.Editor.UI.Controls.Options.AdministrativeCard ac;
        private DevExpress.XtraEditors.SimpleButton btnUseGlobally;
        private DevExpress.XtraEditors.SimpleButton btnAddRemoveAdminPassword;

    }
}
