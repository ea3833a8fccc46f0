namespace VELVENEX.Editor.ZALNOLIO.Forms
{
    partial class AmendmentLegalActWizardForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AmendmentLegalActWizardForm));
            this.wizard = new DevExpress.XtraWizard.WizardControl();
            this.page1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.grid = new DevExpress.XtraGrid.GridControl();
            this.view = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnSetAsDefault = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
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
            this.page4 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.lblFinishText = new DevExpress.XtraEditors.LabelControl();
            this.tv = new System.Windows.Forms.TreeView();
            this.tvHeader = new DevExpress.XtraEditors.LabelControl();
            this.page3 = new DevExpress.XtraWizard.WizardPage();
            this.lblProgressInfo = new DevExpress.XtraEditors.LabelControl();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblProgress = new DevExpress.XtraEditors.LabelControl();
            this.page3a = new DevExpress.XtraWizard.WizardPage();
            this.txtAmendmentOrginFile = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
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
            this.page4.SuspendLayout();
            this.page3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.page3a.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAmendmentOrginFile.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizard
            // 
            this.wizard.Controls.Add(this.page1);
            this.wizard.Controls.Add(this.page2);
            this.wizard.Controls.Add(this.page4);
            this.wizard.Controls.Add(this.page3);
            this.wizard.Controls.Add(this.page3a);
            this.wizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard.Location = new System.Drawing.Point(0, 0);
            this.wizard.Name = "wizard";
            this.wizard.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.page1,
            this.page2,
            this.page3,
            this.page3a,
            this.page4});
            this.wizard.Size = new System.Drawing.Size(719, 489);
            this.wizard.Text = "Utwórz nowy plik dokumentu aktu prawnego zawierający zmiany do innych aktów prawnych.";
            this.wizard.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            this.wizard.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizard_SelectedPageChanged);
            this.wizard.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizard_FinishClick);
            this.wizard.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizard_NextClick);
            this.wizard.PrevClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizard_PrevClick);
            // 
            // page1
            // 
            this.page1.Controls.Add(this.grid);
            this.page1.Controls.Add(this.panel1);
            this.page1.Name = "page1";
            this.page1.Size = new System.Drawing.Size(659, 321);
            this.page1.Text = "Wybierz akty do zmiany";
            this.page1.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.page1_PageValidating);
            // 
            // grid
            // 
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 31);
            this.grid.MainView = this.view;
            this.grid.Name = "grid";
            this.grid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.grid.Size = new System.Drawing.Size(659, 290);
            this.grid.TabIndex = 2;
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
            this.view.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.view_FocusedRowChanged);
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
            this.gridColumn2.Caption = "Główny";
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
            this.panel1.Controls.Add(this.btnSetAsDefault);
            this.panel1.Controls.Add(this.btnRemove);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(659, 31);
            this.panel1.TabIndex = 4;
            // 
            // btnAdd
            // 
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.Location = new System.Drawing.Point(4, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(84, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Dodaj akt";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnSetAsDefault
            // 
            this.btnSetAsDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetAsDefault.Enabled = false;
            this.btnSetAsDefault.Image = ((System.Drawing.Image)(resources.GetObject("btnSetAsDefault.Image")));
            this.btnSetAsDefault.Location = new System.Drawing.Point(526, 3);
            this.btnSetAsDefault.Name = "btnSetAsDefault";
            this.btnSetAsDefault.Size = new System.Drawing.Size(130, 23);
            this.btnSetAsDefault.TabIndex = 3;
            this.btnSetAsDefault.Text = "Ustaw jako główny";
            this.btnSetAsDefault.Click += new System.EventHandler(this.btnSetAsDefault_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Enabled = false;
            this.btnRemove.Image = ((System.Drawing.Image)(resources.GetObject("btnRemove.Image")));
            this.btnRemove.Location = new System.Drawing.Point(94, 3);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(87, 23);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = "Usuń z listy";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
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
            this.page2.Size = new System.Drawing.Size(659, 321);
            this.page2.Text = "Metadane aktu zmieniającego";
            this.page2.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.page2_PageValidating);
            // 
            // txtLegalActTitle_Edit
            // 
            this.txtLegalActTitle_Edit.Location = new System.Drawing.Point(184, 118);
            this.txtLegalActTitle_Edit.Name = "txtLegalActTitle_Edit";
            this.txtLegalActTitle_Edit.Properties.NullValuePrompt = "Wprowadź zakres regulacji (potocznie tytuł)";
            this.txtLegalActTitle_Edit.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtLegalActTitle_Edit.Size = new System.Drawing.Size(456, 206);
            this.txtLegalActTitle_Edit.TabIndex = 33;
            // 
            // txtLegalActTitle_Caption
            // 
            this.txtLegalActTitle_Caption.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtLegalActTitle_Caption.Appearance.Options.UseFont = true;
            this.txtLegalActTitle_Caption.Appearance.Options.UseTextOptions = true;
            this.txtLegalActTitle_Caption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtLegalActTitle_Caption.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.txtLegalActTitle_Caption.Location = new System.Drawing.Point(65, 121);
            this.txtLegalActTitle_Caption.Name = "txtLegalActTitle_Caption";
            this.txtLegalActTitle_Caption.Size = new System.Drawing.Size(113, 13);
            this.txtLegalActTitle_Caption.TabIndex = 31;
            this.txtLegalActTitle_Caption.Text = "Przedmiot regulacji:";
            // 
            // txtLegalActNumber_Edit
            // 
            this.txtLegalActNumber_Edit.Location = new System.Drawing.Point(184, 92);
            this.txtLegalActNumber_Edit.Name = "txtLegalActNumber_Edit";
            this.txtLegalActNumber_Edit.Properties.NullValuePrompt = "Wprowadź numer dokumentu";
            this.txtLegalActNumber_Edit.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtLegalActNumber_Edit.Size = new System.Drawing.Size(175, 20);
            this.txtLegalActNumber_Edit.TabIndex = 25;
            // 
            // txtLegalActNumber_Caption
            // 
            this.txtLegalActNumber_Caption.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtLegalActNumber_Caption.Appearance.Options.UseFont = true;
            this.txtLegalActNumber_Caption.Appearance.Options.UseTextOptions = true;
            this.txtLegalActNumber_Caption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtLegalActNumber_Caption.Location = new System.Drawing.Point(70, 95);
            this.txtLegalActNumber_Caption.Name = "txtLegalActNumber_Caption";
            this.txtLegalActNumber_Caption.Size = new System.Drawing.Size(108, 13);
            this.txtLegalActNumber_Caption.TabIndex = 23;
            this.txtLegalActNumber_Caption.Text = "Numer dokumentu:";
            // 
            // txtLegalActDate_Edit
            // 
            this.txtLegalActDate_Edit.EditValue = null;
            this.txtLegalActDate_Edit.Location = new System.Drawing.Point(184, 66);
            this.txtLegalActDate_Edit.Name = "txtLegalActDate_Edit";
            this.txtLegalActDate_Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtLegalActDate_Edit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtLegalActDate_Edit.Properties.NullValuePrompt = "Wybierz datę dokumentu";
            this.txtLegalActDate_Edit.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtLegalActDate_Edit.Size = new System.Drawing.Size(175, 20);
            this.txtLegalActDate_Edit.TabIndex = 21;
            // 
            // txtLegalActDate_Caption
            // 
            this.txtLegalActDate_Caption.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtLegalActDate_Caption.Appearance.Options.UseFont = true;
            this.txtLegalActDate_Caption.Appearance.Options.UseTextOptions = true;
            this.txtLegalActDate_Caption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtLegalActDate_Caption.Location = new System.Drawing.Point(80, 69);
            this.txtLegalActDate_Caption.Name = "txtLegalActDate_Caption";
            this.txtLegalActDate_Caption.Size = new System.Drawing.Size(98, 13);
            this.txtLegalActDate_Caption.TabIndex = 19;
            this.txtLegalActDate_Caption.Text = "Data dokumentu:";
            // 
            // txtLB1_Edit
            // 
            this.txtLB1_Edit.Location = new System.Drawing.Point(184, 40);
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
            this.txtLB1_Edit.TabIndex = 12;
            // 
            // txtLB1_Caption
            // 
            this.txtLB1_Caption.AllowHtmlString = true;
            this.txtLB1_Caption.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtLB1_Caption.Appearance.Options.UseFont = true;
            this.txtLB1_Caption.Appearance.Options.UseTextOptions = true;
            this.txtLB1_Caption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtLB1_Caption.Location = new System.Drawing.Point(65, 43);
            this.txtLB1_Caption.Name = "txtLB1_Caption";
            this.txtLB1_Caption.Size = new System.Drawing.Size(113, 13);
            this.txtLB1_Caption.TabIndex = 10;
            this.txtLB1_Caption.Text = "<color=red>*</color> Autor dokumentu:";
            // 
            // txtLegalActType_Edit
            // 
            this.txtLegalActType_Edit.Location = new System.Drawing.Point(184, 14);
            this.txtLegalActType_Edit.Name = "txtLegalActType_Edit";
            this.txtLegalActType_Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtLegalActType_Edit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "Name1")});
            this.txtLegalActType_Edit.Size = new System.Drawing.Size(210, 20);
            this.txtLegalActType_Edit.TabIndex = 8;
            // 
            // txtLegalActType_Caption
            // 
            this.txtLegalActType_Caption.AllowHtmlString = true;
            this.txtLegalActType_Caption.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtLegalActType_Caption.Appearance.Options.UseFont = true;
            this.txtLegalActType_Caption.Appearance.Options.UseTextOptions = true;
            this.txtLegalActType_Caption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtLegalActType_Caption.Location = new System.Drawing.Point(13, 16);
            this.txtLegalActType_Caption.Name = "txtLegalActType_Caption";
            this.txtLegalActType_Caption.Size = new System.Drawing.Size(165, 13);
            this.txtLegalActType_Caption.TabIndex = 7;
            this.txtLegalActType_Caption.Text = "<color=red>*</color> Forma prawna dokumentu: ";
            // 
            // page4
            // 
            this.page4.Controls.Add(this.lblFinishText);
            this.page4.Controls.Add(this.tv);
            this.page4.Controls.Add(this.tvHeader);
            this.page4.FinishText = "";
            this.page4.Name = "page4";
            this.page4.Size = new System.Drawing.Size(659, 321);
            this.page4.Text = "Kreator zebrał wszystkie potrzebne informacje";
            // 
            // lblFinishText
            // 
            this.lblFinishText.AllowHtmlString = true;
            this.lblFinishText.Appearance.Options.UseTextOptions = true;
            this.lblFinishText.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblFinishText.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblFinishText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblFinishText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFinishText.Location = new System.Drawing.Point(0, 137);
            this.lblFinishText.Name = "lblFinishText";
            this.lblFinishText.Size = new System.Drawing.Size(659, 184);
            this.lblFinishText.TabIndex = 0;
            this.lblFinishText.Text = "...";
            // 
            // tv
            // 
            this.tv.BackColor = System.Drawing.Color.White;
            this.tv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tv.CheckBoxes = true;
            this.tv.Dock = System.Windows.Forms.DockStyle.Top;
            this.tv.Location = new System.Drawing.Point(0, 14);
            this.tv.Name = "tv";
            this.tv.Size = new System.Drawing.Size(659, 123);
            this.tv.TabIndex = 1;
            this.tv.Visible = false;
            this.tv.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.tv_BeforeCheck);
            // 
            // tvHeader
            // 
            this.tvHeader.AllowHtmlString = true;
            this.tvHeader.Appearance.Options.UseTextOptions = true;
            this.tvHeader.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.tvHeader.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tvHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.tvHeader.Location = new System.Drawing.Point(0, 0);
            this.tvHeader.Name = "tvHeader";
            this.tvHeader.Size = new System.Drawing.Size(659, 14);
            this.tvHeader.TabIndex = 2;
            this.tvHeader.Text = "<b>Zaznacz załącznik</b> - Jeżeli zmiany będą dotyczyć tylko wybranego załącznika (np. Statutu, Regulaminu)";
            this.tvHeader.Visible = false;
            // 
            // page3
            // 
            this.page3.Controls.Add(this.lblProgressInfo);
            this.page3.Controls.Add(this.progressBar);
            this.page3.Controls.Add(this.lblProgress);
            this.page3.Name = "page3";
            this.page3.Size = new System.Drawing.Size(659, 321);
            this.page3.Text = "Pobieranie informacji";
            // 
            // lblProgressInfo
            // 
            this.lblProgressInfo.AllowHtmlString = true;
            this.lblProgressInfo.Location = new System.Drawing.Point(28, 143);
            this.lblProgressInfo.Name = "lblProgressInfo";
            this.lblProgressInfo.Size = new System.Drawing.Size(79, 13);
            this.lblProgressInfo.TabIndex = 2;
            this.lblProgressInfo.Text = "Proszę czekać...";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(28, 163);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(603, 13);
            this.progressBar.TabIndex = 1;
            // 
            // lblProgress
            // 
            this.lblProgress.AllowHtmlString = true;
            this.lblProgress.Location = new System.Drawing.Point(28, 123);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(329, 13);
            this.lblProgress.TabIndex = 0;
            this.lblProgress.Text = "<b>Legislator</b> pobiera niezbędne informacje z Bazy Aktów Własnych...";
            // 
            // page3a
            // 
            this.page3a.Controls.Add(this.txtAmendmentOrginFile);
            this.page3a.Controls.Add(this.labelControl1);
            this.page3a.Name = "page3a";
            this.page3a.Size = new System.Drawing.Size(659, 321);
            this.page3a.Text = "Dołącz akt zmieniający";
            this.page3a.Visible = false;
            this.page3a.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.page3a_PageValidating);
            // 
            // txtAmendmentOrginFile
            // 
            this.txtAmendmentOrginFile.Location = new System.Drawing.Point(3, 35);
            this.txtAmendmentOrginFile.Name = "txtAmendmentOrginFile";
            this.txtAmendmentOrginFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtAmendmentOrginFile.Size = new System.Drawing.Size(426, 20);
            this.txtAmendmentOrginFile.TabIndex = 1;
            this.txtAmendmentOrginFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtAmendmentOrginFile_ButtonClick);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(333, 26);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Dołącz akt zmieniający lub rozstrzygnięcie nadzorcze w formacie PDF. \r\nPlik ten będzie prezentowany w Bazie Aktów Własnych jako oryginał.\r\n";
            // 
            // AmendmentLegalActWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(719, 489);
            this.Controls.Add(this.wizard);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 480);
            this.Name = "AmendmentLegalActWizardForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Nowy akt zmieniający";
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
            this.page4.ResumeLayout(false);
            this.page3.ResumeLayout(false);
            this.page3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.page3a.ResumeLayout(false);
            this.page3a.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAmendmentOrginFile.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraWizard.WizardControl wizard;
        private DevExpress.XtraWizard.WelcomeWizardPage page1;
        private DevExpress.XtraWizard.WizardPage page2;
        private DevExpress.XtraWizard.CompletionWizardPage page4;
        private DevExpress.XtraGrid.GridControl grid;
        private DevExpress.XtraGrid.Views.Grid.GridView view;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnSetAsDefault;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.LabelControl txtLegalActType_Caption;
        private DevExpress.XtraEditors.LookUpEdit txtLegalActType_Edit;
        private DevExpress.XtraEditors.LabelControl txtLB1_Caption;
        private DevExpress.XtraEditors.LookUpEdit txtLB1_Edit;
        private DevExpress.XtraEditors.LabelControl txtLegalActDate_Caption;
        private DevExpress.XtraEditors.DateEdit txtLegalActDate_Edit;
        private DevExpress.XtraEditors.LabelControl txtLegalActNumber_Caption;
        private DevExpress.XtraEditors.TextEdit txtLegalActNumber_Edit;
        private DevExpress.XtraEditors.LabelControl txtLegalActTitle_Caption;
        private DevExpress.XtraEditors.MemoEdit txtLegalActTitle_Edit;
        private DevExpress.XtraEditors.LabelControl lblFinishText;
        private DevExpress.XtraWizard.WizardPage page3;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraEditors.LabelControl lblProgress;
        private DevExpress.XtraEditors.LabelControl lblProgressInfo;
        private DevExpress.XtraEditors.SimpleButton btnRemove;
        private System.Windows.Forms.TreeView tv;
        private DevExpress.XtraEditors.LabelControl tvHeader;
        private DevExpress.XtraWizard.WizardPage page3a;
        private DevExpress.XtraEditors.ButtonEdit txtAmendmentOrginFile;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.Panel panel1;
    }
}
