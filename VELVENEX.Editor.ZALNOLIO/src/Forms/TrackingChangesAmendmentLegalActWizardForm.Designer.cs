namespace VELVENEX.Editor.ZALNOLIO.Forms
{
	partial class TrackingChangesAmendmentLegalActWizardForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrackingChangesAmendmentLegalActWizardForm));
			this.wizard = new DevExpress.XtraWizard.WizardControl();
			this.page1 = new DevExpress.XtraWizard.WelcomeWizardPage();
			this.grid = new DevExpress.XtraGrid.GridControl();
			this.view = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
			this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
			this.page2 = new DevExpress.XtraWizard.WizardPage();
			this.lblProgressInfo = new DevExpress.XtraEditors.LabelControl();
			this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
			this.lblProgress = new DevExpress.XtraEditors.LabelControl();
			this.page3 = new DevExpress.XtraWizard.CompletionWizardPage();
			this.lblFinishText = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.wizard)).BeginInit();
			this.wizard.SuspendLayout();
			this.page1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.view)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			this.page2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
			this.page3.SuspendLayout();
			this.SuspendLayout();
			// 
			// wizard
			// 
			this.wizard.Controls.Add(this.page1);
			this.wizard.Controls.Add(this.page2);
			this.wizard.Controls.Add(this.page3);
			this.wizard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizard.Location = new System.Drawing.Point(0, 0);
			this.wizard.Name = "wizard";
			this.wizard.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
			this.page1,
			this.page2,
			this.page3});
			this.wizard.Size = new System.Drawing.Size(769, 445);
			this.wizard.Text = "Utwórz nowy akt zmieniający w trybie śledzenia zmian treści tekstu źródłowego lub ostatniego tekstu ujednoliconego.";
			this.wizard.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
			this.wizard.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizard_SelectedPageChanged);
			this.wizard.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizard_NextClick);
			// 
			// page1
			// 
			this.page1.Controls.Add(this.grid);
			this.page1.Controls.Add(this.btnRemove);
			this.page1.Controls.Add(this.btnAdd);
			this.page1.Name = "page1";
			this.page1.Size = new System.Drawing.Size(709, 283);
			this.page1.Text = "Wybierz akt do zmiany";
			// 
			// grid
			// 
			this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.grid.Location = new System.Drawing.Point(0, 29);
			this.grid.MainView = this.view;
			this.grid.Name = "grid";
			this.grid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemCheckEdit1});
			this.grid.Size = new System.Drawing.Size(709, 254);
			this.grid.TabIndex = 5;
			this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.view});
			// 
			// view
			// 
			this.view.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn1});
			this.view.GridControl = this.grid;
			this.view.Name = "view";
			this.view.OptionsBehavior.Editable = false;
			this.view.OptionsView.ShowGroupPanel = false;
			this.view.OptionsView.ShowIndicator = false;
			// 
			// gridColumn1
			// 
			this.gridColumn1.Caption = "Tytuł";
			this.gridColumn1.FieldName = "Title";
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.Visible = true;
			this.gridColumn1.VisibleIndex = 0;
			this.gridColumn1.Width = 500;
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			// 
			// btnRemove
			// 
			this.btnRemove.Enabled = false;
			this.btnRemove.Image = ((System.Drawing.Image)(resources.GetObject("btnRemove.Image")));
			this.btnRemove.Location = new System.Drawing.Point(90, 0);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(87, 23);
			this.btnRemove.TabIndex = 4;
			this.btnRemove.Text = "Usuń z listy";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
			this.btnAdd.Location = new System.Drawing.Point(0, 0);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(84, 23);
			this.btnAdd.TabIndex = 3;
			this.btnAdd.Text = "Dodaj akt";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// page2
			// 
			this.page2.Controls.Add(this.lblProgressInfo);
			this.page2.Controls.Add(this.progressBar);
			this.page2.Controls.Add(this.lblProgress);
			this.page2.Name = "page2";
			this.page2.Size = new System.Drawing.Size(709, 283);
			this.page2.Text = "Pobieranie informacji";
			// 
			// lblProgressInfo
			// 
			this.lblProgressInfo.AllowHtmlString = true;
			this.lblProgressInfo.Location = new System.Drawing.Point(53, 135);
			this.lblProgressInfo.Name = "lblProgressInfo";
			this.lblProgressInfo.Size = new System.Drawing.Size(79, 13);
			this.lblProgressInfo.TabIndex = 5;
			this.lblProgressInfo.Text = "Proszę czekać...";
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(53, 155);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(603, 13);
			this.progressBar.TabIndex = 4;
			// 
			// lblProgress
			// 
			this.lblProgress.AllowHtmlString = true;
			this.lblProgress.Location = new System.Drawing.Point(53, 115);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new System.Drawing.Size(329, 13);
			this.lblProgress.TabIndex = 3;
			this.lblProgress.Text = "<b>Legislator</b> pobiera niezbędne informacje z Bazy Aktów Własnych...";
			// 
			// page3
			// 
			this.page3.Controls.Add(this.lblFinishText);
			this.page3.Name = "page3";
			this.page3.Size = new System.Drawing.Size(709, 283);
			this.page3.Text = "Kreator zebrał wszystkie potrzebne informacje";
			// 
			// lblFinishText
			// 
			this.lblFinishText.AllowHtmlString = true;
			this.lblFinishText.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.lblFinishText.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.lblFinishText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblFinishText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFinishText.Location = new System.Drawing.Point(0, 0);
			this.lblFinishText.Name = "lblFinishText";
			this.lblFinishText.Size = new System.Drawing.Size(709, 283);
			this.lblFinishText.TabIndex = 1;
			this.lblFinishText.Text = "...";
			// 
			// TrackingChangesAmendmentLegalActWizardForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(769, 445);
			this.Controls.Add(this.wizard);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(700, 400);
			this.Name = "TrackingChangesAmendmentLegalActWizardForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Nowy akt zmieniający w trybie śledzenia zmian";
			((System.ComponentModel.ISupportInitialize)(this.wizard)).EndInit();
			this.wizard.ResumeLayout(false);
			this.page1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.view)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			this.page2.ResumeLayout(false);
			this.page2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
			this.page3.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private DevExpress.XtraWizard.WizardControl wizard;
		private DevExpress.XtraWizard.WelcomeWizardPage page1;
		private DevExpress.XtraWizard.WizardPage page2;
		private DevExpress.XtraWizard.CompletionWizardPage page3;
		private DevExpress.XtraGrid.GridControl grid;
		private DevExpress.XtraGrid.Views.Grid.GridView view;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraEditors.SimpleButton btnRemove;
		private DevExpress.XtraEditors.SimpleButton btnAdd;
		private DevExpress.XtraEditors.LabelControl lblProgressInfo;
		private DevExpress.XtraEditors.ProgressBarControl progressBar;
		private DevExpress.XtraEditors.LabelControl lblProgress;
		private DevExpress.XtraEditors.LabelControl lblFinishText;
	}
}
