namespace VELVENEX.Editor.ZALNOLIO.Forms
{
  partial class ConsolidationLegalActWizardForm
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConsolidationLegalActWizardForm));
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
      this.wizard = new DevExpress.XtraWizard.WizardControl();
      this.page1 = new DevExpress.XtraWizard.WelcomeWizardPage();
      this.grid = new DevExpress.XtraGrid.GridControl();
      this.view = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.panel1 = new System.Windows.Forms.Panel();
      this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
      this.page2 = new DevExpress.XtraWizard.WizardPage();
      this.txtLegalActTitle_Edit = new DevExpress.XtraEditors.MemoEdit();
      this.txtLegalActTitle_Caption = new DevExpress.XtraEditors.LabelControl();
      this.txtLegalActNumber_Edit = new DevExpress.XtraEditors.TextEdit();
      this.txtLegalActNumber_Caption = new DevExpress.XtraEditors.LabelControl();
      this.txtLegalActDate_Edit = new DevExpress.XtraEditors.DateEdit();
      this.txtLegalActDate_Caption = new DevExpress.XtraEditors.LabelControl();
      this.txtLB1_Edit = new DevExpress.XtraEditors.LookUpEdit();
      this.txtLB1_Caption = new DevExpress.XtraEditors.LabelControl();
      this.txtLegalActType_Edit = new DevExpress.XtraEditors.LookUpEdit();
      this.txtLegalActType_Caption = new DevExpress.XtraEditors.LabelControl();
      this.page5 = new DevExpress.XtraWizard.CompletionWizardPage();
      this.lblFinishText = new DevExpress.XtraEditors.LabelControl();
      this.page3 = new DevExpress.XtraWizard.WizardPage();
      this.lblProgressInfo = new DevExpress.XtraEditors.LabelControl();
      this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
      this.lblProgress = new DevExpress.XtraEditors.LabelControl();
      this.page4 = new DevExpress.XtraWizard.WizardPage();
      this.tabs = new DevExpress.XtraTab.XtraTabControl();
      ((System.ComponentModel.ISupportInitialize)(this.wizard)).BeginInit();
      this.wizard.SuspendLayout();
      this.page1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.view)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
      this.panel1.SuspendLayout();
      this.page2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtLegalActTitle_Edit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtLegalActNumber_Edit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtLegalActDate_Edit.Properties.CalendarTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtLegalActDate_Edit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtLB1_Edit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtLegalActType_Edit.Properties)).BeginInit();
      this.page5.SuspendLayout();
      this.page3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
      this.page4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tabs)).BeginInit();
      this.SuspendLayout();
      // 
      // wizard
      // 
      this.wizard.Controls.Add(this.page1);
      this.wizard.Controls.Add(this.page2);
      this.wizard.Controls.Add(this.page5);
      this.wizard.Controls.Add(this.page3);
      this.wizard.Controls.Add(this.page4);
      this.wizard.Dock = System.Windows.Forms.DockStyle.Fill;
      this.wizard.Location = new System.Drawing.Point(0, 0);
      this.wizard.Name = "wizard";
      this.wizard.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.page1,
            this.page2,
            this.page3,
            this.page4,
            this.page5});
      this.wizard.Size = new System.Drawing.Size(959, 635);
      this.wizard.Text = "Utwórz nowy plik dokumentu aktu prawnego zawierający obwieszczenie o ogłoszeniu tekstu jednolitego.";
      this.wizard.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
      this.wizard.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizard_SelectedPageChanged);
      this.wizard.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizard_NextClick);
      // 
      // page1
      // 
      this.page1.Controls.Add(this.grid);
      this.page1.Controls.Add(this.panel1);
      this.page1.Name = "page1";
      this.page1.Size = new System.Drawing.Size(899, 467);
      this.page1.Text = "Wybierz akt źródłowy";
      // 
      // grid
      // 
      this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grid.Location = new System.Drawing.Point(0, 34);
      this.grid.MainView = this.view;
      this.grid.Name = "grid";
      this.grid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
      this.grid.Size = new System.Drawing.Size(899, 433);
      this.grid.TabIndex = 3;
      this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.view});
      // 
      // view
      // 
      this.view.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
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
      // gridColumn2
      // 
      this.gridColumn2.Caption = "Źródłowy";
      this.gridColumn2.ColumnEdit = this.repositoryItemCheckEdit1;
      this.gridColumn2.FieldName = "IsDefault";
      this.gridColumn2.Name = "gridColumn2";
      this.gridColumn2.Visible = true;
      this.gridColumn2.VisibleIndex = 1;
      this.gridColumn2.Width = 150;
      // 
      // repositoryItemCheckEdit1
      // 
      this.repositoryItemCheckEdit1.AutoHeight = false;
      this.repositoryItemCheckEdit1.Caption = "Check";
      this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.btnAdd);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(899, 34);
      this.panel1.TabIndex = 4;
      // 
      // btnAdd
      // 
      this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
      this.btnAdd.Location = new System.Drawing.Point(3, 3);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(84, 23);
      this.btnAdd.TabIndex = 1;
      this.btnAdd.Text = "Dodaj akt";
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // page2
      // 
      this.page2.Controls.Add(this.txtLegalActTitle_Edit);
      this.page2.Controls.Add(this.txtLegalActTitle_Caption);
      this.page2.Controls.Add(this.txtLegalActNumber_Edit);
      this.page2.Controls.Add(this.txtLegalActNumber_Caption);
      this.page2.Controls.Add(this.txtLegalActDate_Edit);
      this.page2.Controls.Add(this.txtLegalActDate_Caption);
      this.page2.Controls.Add(this.txtLB1_Edit);
      this.page2.Controls.Add(this.txtLB1_Caption);
      this.page2.Controls.Add(this.txtLegalActType_Edit);
      this.page2.Controls.Add(this.txtLegalActType_Caption);
      this.page2.Name = "page2";
      this.page2.Size = new System.Drawing.Size(899, 467);
      this.page2.Text = "Metadane obwieszczenia";
      // 
      // txtLegalActTitle_Edit
      // 
      this.txtLegalActTitle_Edit.Location = new System.Drawing.Point(188, 93);
      this.txtLegalActTitle_Edit.Name = "txtLegalActTitle_Edit";
      this.txtLegalActTitle_Edit.Properties.NullValuePrompt = "Wprowadź zakres regulacji (potocznie tytuł)";
      this.txtLegalActTitle_Edit.Properties.NullValuePromptShowForEmptyValue = true;
      this.txtLegalActTitle_Edit.Size = new System.Drawing.Size(456, 206);
      this.txtLegalActTitle_Edit.TabIndex = 43;
      // 
      // txtLegalActTitle_Caption
      // 
      this.txtLegalActTitle_Caption.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.txtLegalActTitle_Caption.Appearance.Options.UseFont = true;
      this.txtLegalActTitle_Caption.Appearance.Options.UseTextOptions = true;
      this.txtLegalActTitle_Caption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.txtLegalActTitle_Caption.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.txtLegalActTitle_Caption.Location = new System.Drawing.Point(69, 96);
      this.txtLegalActTitle_Caption.Name = "txtLegalActTitle_Caption";
      this.txtLegalActTitle_Caption.Size = new System.Drawing.Size(113, 13);
      this.txtLegalActTitle_Caption.TabIndex = 42;
      this.txtLegalActTitle_Caption.Text = "Przedmiot regulacji:";
      // 
      // txtLegalActNumber_Edit
      // 
      this.txtLegalActNumber_Edit.Location = new System.Drawing.Point(188, 305);
      this.txtLegalActNumber_Edit.Name = "txtLegalActNumber_Edit";
      this.txtLegalActNumber_Edit.Properties.NullValuePrompt = "Wprowadź numer dokumentu";
      this.txtLegalActNumber_Edit.Properties.NullValuePromptShowForEmptyValue = true;
      this.txtLegalActNumber_Edit.Size = new System.Drawing.Size(175, 20);
      this.txtLegalActNumber_Edit.TabIndex = 41;
      this.txtLegalActNumber_Edit.Visible = false;
      // 
      // txtLegalActNumber_Caption
      // 
      this.txtLegalActNumber_Caption.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.txtLegalActNumber_Caption.Appearance.Options.UseFont = true;
      this.txtLegalActNumber_Caption.Appearance.Options.UseTextOptions = true;
      this.txtLegalActNumber_Caption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.txtLegalActNumber_Caption.Location = new System.Drawing.Point(74, 308);
      this.txtLegalActNumber_Caption.Name = "txtLegalActNumber_Caption";
      this.txtLegalActNumber_Caption.Size = new System.Drawing.Size(108, 13);
      this.txtLegalActNumber_Caption.TabIndex = 40;
      this.txtLegalActNumber_Caption.Text = "Numer dokumentu:";
      this.txtLegalActNumber_Caption.Visible = false;
      // 
      // txtLegalActDate_Edit
      // 
      this.txtLegalActDate_Edit.EditValue = null;
      this.txtLegalActDate_Edit.Location = new System.Drawing.Point(188, 67);
      this.txtLegalActDate_Edit.Name = "txtLegalActDate_Edit";
      this.txtLegalActDate_Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.txtLegalActDate_Edit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.txtLegalActDate_Edit.Properties.NullValuePrompt = "Wybierz datę dokumentu";
      this.txtLegalActDate_Edit.Properties.NullValuePromptShowForEmptyValue = true;
      this.txtLegalActDate_Edit.Size = new System.Drawing.Size(175, 20);
      this.txtLegalActDate_Edit.TabIndex = 39;
      // 
      // txtLegalActDate_Caption
      // 
      this.txtLegalActDate_Caption.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.txtLegalActDate_Caption.Appearance.Options.UseFont = true;
      this.txtLegalActDate_Caption.Appearance.Options.UseTextOptions = true;
      this.txtLegalActDate_Caption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.txtLegalActDate_Caption.Location = new System.Drawing.Point(84, 70);
      this.txtLegalActDate_Caption.Name = "txtLegalActDate_Caption";
      this.txtLegalActDate_Caption.Size = new System.Drawing.Size(98, 13);
      this.txtLegalActDate_Caption.TabIndex = 38;
      this.txtLegalActDate_Caption.Text = "Data dokumentu:";
      // 
      // txtLB1_Edit
      // 
      this.txtLB1_Edit.Location = new System.Drawing.Point(188, 41);
      this.txtLB1_Edit.Name = "txtLB1_Edit";
      this.txtLB1_Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.txtLB1_Edit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Nominative", "W mianowniku"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Genetive", "W dopełniaczu")});
      this.txtLB1_Edit.Properties.NullText = "";
      this.txtLB1_Edit.Properties.NullValuePrompt = "Wybierz autora dokumentu";
      this.txtLB1_Edit.Properties.NullValuePromptShowForEmptyValue = true;
      this.txtLB1_Edit.Size = new System.Drawing.Size(456, 20);
      this.txtLB1_Edit.TabIndex = 37;
      // 
      // txtLB1_Caption
      // 
      this.txtLB1_Caption.AllowHtmlString = true;
      this.txtLB1_Caption.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.txtLB1_Caption.Appearance.Options.UseFont = true;
      this.txtLB1_Caption.Appearance.Options.UseTextOptions = true;
      this.txtLB1_Caption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.txtLB1_Caption.Location = new System.Drawing.Point(69, 44);
      this.txtLB1_Caption.Name = "txtLB1_Caption";
      this.txtLB1_Caption.Size = new System.Drawing.Size(113, 13);
      toolTipTitleItem1.Text = "Autor dokumentu";
      toolTipItem1.LeftIndent = 6;
      toolTipItem1.Text = "Organ wydający.";
      superToolTip1.Items.Add(toolTipTitleItem1);
      superToolTip1.Items.Add(toolTipItem1);
      this.txtLB1_Caption.SuperTip = superToolTip1;
      this.txtLB1_Caption.TabIndex = 36;
      this.txtLB1_Caption.Text = "<color=red>*</color> Autor dokumentu:";
      // 
      // txtLegalActType_Edit
      // 
      this.txtLegalActType_Edit.Location = new System.Drawing.Point(188, 15);
      this.txtLegalActType_Edit.Name = "txtLegalActType_Edit";
      this.txtLegalActType_Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.txtLegalActType_Edit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "Name1")});
      this.txtLegalActType_Edit.Size = new System.Drawing.Size(210, 20);
      this.txtLegalActType_Edit.TabIndex = 35;
      // 
      // txtLegalActType_Caption
      // 
      this.txtLegalActType_Caption.AllowHtmlString = true;
      this.txtLegalActType_Caption.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.txtLegalActType_Caption.Appearance.Options.UseFont = true;
      this.txtLegalActType_Caption.Appearance.Options.UseTextOptions = true;
      this.txtLegalActType_Caption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.txtLegalActType_Caption.Location = new System.Drawing.Point(17, 17);
      this.txtLegalActType_Caption.Name = "txtLegalActType_Caption";
      this.txtLegalActType_Caption.Size = new System.Drawing.Size(165, 13);
      this.txtLegalActType_Caption.TabIndex = 34;
      this.txtLegalActType_Caption.Text = "<color=red>*</color> Forma prawna dokumentu: ";
      // 
      // page5
      // 
      this.page5.Controls.Add(this.lblFinishText);
      this.page5.Name = "page5";
      this.page5.Size = new System.Drawing.Size(899, 467);
      this.page5.Text = "Kreator zebrał wszystkie potrzebne informacje";
      // 
      // lblFinishText
      // 
      this.lblFinishText.AllowHtmlString = true;
      this.lblFinishText.Appearance.Options.UseTextOptions = true;
      this.lblFinishText.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.lblFinishText.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.lblFinishText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.lblFinishText.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblFinishText.Location = new System.Drawing.Point(0, 0);
      this.lblFinishText.Name = "lblFinishText";
      this.lblFinishText.Size = new System.Drawing.Size(899, 467);
      this.lblFinishText.TabIndex = 1;
      this.lblFinishText.Text = "...";
      // 
      // page3
      // 
      this.page3.Controls.Add(this.lblProgressInfo);
      this.page3.Controls.Add(this.progressBar);
      this.page3.Controls.Add(this.lblProgress);
      this.page3.Name = "page3";
      this.page3.Size = new System.Drawing.Size(899, 467);
      this.page3.Text = "Pobieranie informacji";
      // 
      // lblProgressInfo
      // 
      this.lblProgressInfo.AllowHtmlString = true;
      this.lblProgressInfo.Location = new System.Drawing.Point(35, 195);
      this.lblProgressInfo.Name = "lblProgressInfo";
      this.lblProgressInfo.Size = new System.Drawing.Size(79, 13);
      this.lblProgressInfo.TabIndex = 5;
      this.lblProgressInfo.Text = "Proszę czekać...";
      // 
      // progressBar
      // 
      this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.progressBar.Location = new System.Drawing.Point(35, 215);
      this.progressBar.Name = "progressBar";
      this.progressBar.Size = new System.Drawing.Size(804, 13);
      this.progressBar.TabIndex = 4;
      // 
      // lblProgress
      // 
      this.lblProgress.AllowHtmlString = true;
      this.lblProgress.Location = new System.Drawing.Point(35, 175);
      this.lblProgress.Name = "lblProgress";
      this.lblProgress.Size = new System.Drawing.Size(329, 13);
      this.lblProgress.TabIndex = 3;
      this.lblProgress.Text = "<b>Legislator</b> pobiera niezbędne informacje z Bazy Aktów Własnych...";
      // 
      // page4
      // 
      this.page4.Controls.Add(this.tabs);
      this.page4.Name = "page4";
      this.page4.Size = new System.Drawing.Size(899, 467);
      this.page4.Text = "Wybór elementów, których obwieszczenie nie obejmuje";
      // 
      // tabs
      // 
      this.tabs.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.tabs.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabs.Location = new System.Drawing.Point(0, 0);
      this.tabs.Name = "tabs";
      this.tabs.Size = new System.Drawing.Size(899, 467);
      this.tabs.TabIndex = 0;
      // 
      // ConsolidationLegalActWizardForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(959, 635);
      this.Controls.Add(this.wizard);
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(900, 600);
      this.Name = "ConsolidationLegalActWizardForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Tworzenie obwieszczenia o ogłoszeniu tekstu jednolitego";
      ((System.ComponentModel.ISupportInitialize)(this.wizard)).EndInit();
      this.wizard.ResumeLayout(false);
      this.page1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.view)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
      this.panel1.ResumeLayout(false);
      this.page2.ResumeLayout(false);
      this.page2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtLegalActTitle_Edit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtLegalActNumber_Edit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtLegalActDate_Edit.Properties.CalendarTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtLegalActDate_Edit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtLB1_Edit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtLegalActType_Edit.Properties)).EndInit();
      this.page5.ResumeLayout(false);
      this.page3.ResumeLayout(false);
      this.page3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
      this.page4.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.tabs)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private DevExpress.XtraWizard.WizardControl wizard;
    private DevExpress.XtraWizard.WelcomeWizardPage page1;
    private DevExpress.XtraWizard.WizardPage page2;
    private DevExpress.XtraWizard.CompletionWizardPage page5;
    private DevExpress.XtraEditors.SimpleButton btnAdd;
    private DevExpress.XtraGrid.GridControl grid;
    private DevExpress.XtraGrid.Views.Grid.GridView view;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
    private DevExpress.XtraEditors.MemoEdit txtLegalActTitle_Edit;
    private DevExpress.XtraEditors.LabelControl txtLegalActTitle_Caption;
    private DevExpress.XtraEditors.TextEdit txtLegalActNumber_Edit;
    private DevExpress.XtraEditors.LabelControl txtLegalActNumber_Caption;
    private DevExpress.XtraEditors.DateEdit txtLegalActDate_Edit;
    private DevExpress.XtraEditors.LabelControl txtLegalActDate_Caption;
    private DevExpress.XtraEditors.LookUpEdit txtLB1_Edit;
    private DevExpress.XtraEditors.LabelControl txtLB1_Caption;
    private DevExpress.XtraEditors.LookUpEdit txtLegalActType_Edit;
    private DevExpress.XtraEditors.LabelControl txtLegalActType_Caption;
    private DevExpress.XtraWizard.WizardPage page3;
    private DevExpress.XtraEditors.LabelControl lblProgressInfo;
    private DevExpress.XtraEditors.ProgressBarControl progressBar;
    private DevExpress.XtraEditors.LabelControl lblProgress;
    private DevExpress.XtraWizard.WizardPage page4;
    private DevExpress.XtraTab.XtraTabControl tabs;
    private DevExpress.XtraEditors.LabelControl lblFinishText;
    private System.Windows.Forms.Panel panel1;
  }
}
