namespace VELVENEX.Editor.Sollalor.Forms
{
    partial class SollalorMainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SollalorMainForm));
            this.panel = new System.Windows.Forms.Panel();
            this.appMenuBox1 = new System.Windows.Forms.AppMenuBox();
            this.btnDelete = new System.Windows.Forms.AppMenuBox();
            this.btnSettings = new System.Windows.Forms.AppMenuBox();
            this.btnMissingData = new System.Windows.Forms.AppMenuBox();
            this.btnUpdate = new System.Windows.Forms.AppMenuBox();
            this.btnPublishProject = new System.Windows.Forms.AppMenuBox();
            this.btnPublishLegalAct = new System.Windows.Forms.AppMenuBox();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.BackColor = System.Drawing.Color.White;
            this.panel.Controls.Add(this.appMenuBox1);
            this.panel.Controls.Add(this.btnDelete);
            this.panel.Controls.Add(this.btnSettings);
            this.panel.Controls.Add(this.btnMissingData);
            this.panel.Controls.Add(this.btnUpdate);
            this.panel.Controls.Add(this.btnPublishProject);
            this.panel.Controls.Add(this.btnPublishLegalAct);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(1064, 600);
            this.panel.TabIndex = 0;
            // 
            // appMenuBox1
            // 
            this.appMenuBox1.DescriptionText = "Struktura organizacyjna";
            this.appMenuBox1.HeaderText = "Ustawienia";
            this.appMenuBox1.Image = global::VELVENEX.Editor.Sollalor.Properties.Resources.SOLLALOR_Config;
            this.appMenuBox1.Location = new System.Drawing.Point(640, 186);
            this.appMenuBox1.Name = "appMenuBox1";
            this.appMenuBox1.Size = new System.Drawing.Size(299, 77);
            this.appMenuBox1.TabIndex = 20;
            this.appMenuBox1.Text = "appMenuBox4";
            this.appMenuBox1.Click += new System.EventHandler(this.appMenuBox1_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DescriptionText = "Wyszukaj, a następnie usuń akt lub projekt aktu z bazy aktów własnych.";
            this.btnDelete.HeaderText = "Usuń akt";
            this.btnDelete.Image = global::VELVENEX.Editor.Sollalor.Properties.Resources.SOLLALOR_DeleteAct;
            this.btnDelete.Location = new System.Drawing.Point(14, 352);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(574, 77);
            this.btnDelete.TabIndex = 16;
            this.btnDelete.Text = "appMenuBox3";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.DescriptionText = "Aktualizuj i uzupełniaj dane teleadresowe urzędu, informacje o zbiorach aktów oraz inne dane wyświetlane na portalu portal-aktow.example";
            this.btnSettings.HeaderText = "Ustawienia";
            this.btnSettings.Image = global::VELVENEX.Editor.Sollalor.Properties.Resources.SOLLALOR_Config;
            this.btnSettings.Location = new System.Drawing.Point(14, 435);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(574, 77);
            this.btnSettings.TabIndex = 17;
            this.btnSettings.Text = "appMenuBox4";
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnMissingData
            // 
            this.btnMissingData.DescriptionText = "Użyj tego narzędzia w celu prostego uzupełnienia brakujących informacji o aktach prawnych w bazie aktów własnych.";
            this.btnMissingData.HeaderText = "Uzupełnij brakujące dane";
            this.btnMissingData.Image = global::VELVENEX.Editor.Sollalor.Properties.Resources.SOLLALOR_MissingData;
            this.btnMissingData.Location = new System.Drawing.Point(14, 518);
            this.btnMissingData.Name = "btnMissingData";
            this.btnMissingData.Size = new System.Drawing.Size(574, 77);
            this.btnMissingData.TabIndex = 18;
            this.btnMissingData.Text = "appMenuBox5";
            this.btnMissingData.Visible = false;
            // 
            // btnUpdate
            // 
            this.btnUpdate.DescriptionText = "Wyszukaj, a następnie zmień dane opisujące akt lub projekt aktu w bazie aktów własnych.";
            this.btnUpdate.HeaderText = "Aktualizuj dane aktu";
            this.btnUpdate.Image = global::VELVENEX.Editor.Sollalor.Properties.Resources.SOLLALOR_EditAct;
            this.btnUpdate.Location = new System.Drawing.Point(14, 269);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(574, 77);
            this.btnUpdate.TabIndex = 15;
            this.btnUpdate.Text = "appMenuBox2";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnPublishProject
            // 
            this.btnPublishProject.DescriptionText = resources.GetString("btnPublishProject.DescriptionText");
            this.btnPublishProject.HeaderText = "Publikuj projekt";
            this.btnPublishProject.Image = global::VELVENEX.Editor.Sollalor.Properties.Resources.SollalorExportProject;
            this.btnPublishProject.Location = new System.Drawing.Point(14, 186);
            this.btnPublishProject.Name = "btnPublishProject";
            this.btnPublishProject.Size = new System.Drawing.Size(574, 77);
            this.btnPublishProject.TabIndex = 14;
            this.btnPublishProject.Text = "appMenuBox1";
            this.btnPublishProject.Click += new System.EventHandler(this.btnPublishProject_Click);
            // 
            // btnPublishLegalAct
            // 
            this.btnPublishLegalAct.DescriptionText = resources.GetString("btnPublishLegalAct.DescriptionText");
            this.btnPublishLegalAct.HeaderText = "Publikuj akt";
            this.btnPublishLegalAct.Image = global::VELVENEX.Editor.Sollalor.Properties.Resources.SollalorExportAct;
            this.btnPublishLegalAct.Location = new System.Drawing.Point(14, 103);
            this.btnPublishLegalAct.Name = "btnPublishLegalAct";
            this.btnPublishLegalAct.Size = new System.Drawing.Size(574, 77);
            this.btnPublishLegalAct.TabIndex = 13;
            this.btnPublishLegalAct.Text = "appMenuBox1";
            this.btnPublishLegalAct.Click += new System.EventHandler(this.btnPublishLegalAct_Click);
            // 
            // SollalorMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1064, 600);
            this.Controls.Add(this.panel);
            this.Name = "SollalorMainForm";
            this.Text = "SollalorMainForm";
            this.Activated += new System.EventHandler(this.SollalorMainForm_Activated);
            this.Load += new System.EventHandler(this.SollalorMainForm_Load);
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.AppMenuBox btnPublishLegalAct;
        private System.Windows.Forms.AppMenuBox btnPublishProject;
        private System.Windows.Forms.AppMenuBox btnUpdate;
        private System.Windows.Forms.AppMenuBox btnDelete;
        private System.Windows.Forms.AppMenuBox btnSettings;
        private System.Windows.Forms.AppMenuBox btnMissingData;
        private System.Windows.Forms.AppMenuBox appMenuBox1;
    }
}
