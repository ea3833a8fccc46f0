namespace VELVENEX.Editor.Import.Forms
{
    partial class ImportBudgetWizard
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
            this.wizardBudgetResolution = new DevExpress.XtraWizard.WizardControl();
            this.wizardPageWelcome = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.btnFile = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.wizardPageImport = new DevExpress.XtraWizard.CompletionWizardPage();
            this.panelProgressBar = new System.Windows.Forms.Panel();
            this.progressBarImporting = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelImportingCurrentStatus = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.ceOpenImportedFile = new DevExpress.XtraEditors.CheckEdit();
            this.btnFileLapx = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.wizardPageMetadata = new DevExpress.XtraWizard.WizardPage();
            this.panelMetadataTitle = new System.Windows.Forms.Panel();
            this.lblLegalActTitle = new DevExpress.XtraEditors.LabelControl();
            this.txtLegalActTitle = new DevExpress.XtraEditors.MemoEdit();
            this.panelMetadataCategory = new System.Windows.Forms.Panel();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtCategory = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelMetadataDate = new System.Windows.Forms.Panel();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtLegalActDate = new DevExpress.XtraEditors.DateEdit();
            this.panelMetadaActNumber = new System.Windows.Forms.Panel();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtLegalActNumber = new DevExpress.XtraEditors.TextEdit();
            this.panelMetadataLegislativeBody = new System.Windows.Forms.Panel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtLegislativeBody = new DevExpress.XtraEditors.LookUpEdit();
            this.wizardPageLegalBasis = new DevExpress.XtraWizard.WizardPage();
            this.panelCustomChecksResolution = new System.Windows.Forms.Panel();
            this.ceLegalBasisAddManages = new DevExpress.XtraEditors.CheckEdit();
            this.ceLegalBasisAddLegislativeBody = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelLegalBasis = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupLegalBasis = new DevExpress.XtraEditors.RadioGroup();
            this.wizardPageAttachmentsSettings = new DevExpress.XtraWizard.WizardPage();
            this.wizardPageImportReports = new DevExpress.XtraWizard.WizardPage();
            this.radioGroupReports = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.wizardBudgetResolution)).BeginInit();
            this.wizardBudgetResolution.SuspendLayout();
            this.wizardPageWelcome.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnFile.Properties)).BeginInit();
            this.wizardPageImport.SuspendLayout();
            this.panelProgressBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarImporting.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceOpenImportedFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFileLapx.Properties)).BeginInit();
            this.wizardPageMetadata.SuspendLayout();
            this.panelMetadataTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActTitle.Properties)).BeginInit();
            this.panelMetadataCategory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCategory.Properties)).BeginInit();
            this.panelMetadataDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActDate.Properties)).BeginInit();
            this.panelMetadaActNumber.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActNumber.Properties)).BeginInit();
            this.panelMetadataLegislativeBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegislativeBody.Properties)).BeginInit();
            this.wizardPageLegalBasis.SuspendLayout();
            this.panelCustomChecksResolution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceLegalBasisAddManages.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLegalBasisAddLegislativeBody.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupLegalBasis.Properties)).BeginInit();
            this.wizardPageImportReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupReports.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardBudgetResolution
            // 
            this.wizardBudgetResolution.CancelText = "Anuluj";
            this.wizardBudgetResolution.Controls.Add(this.wizardPageWelcome);
            this.wizardBudgetResolution.Controls.Add(this.wizardPageImport);
            this.wizardBudgetResolution.Controls.Add(this.wizardPageMetadata);
            this.wizardBudgetResolution.Controls.Add(this.wizardPageLegalBasis);
            this.wizardBudgetResolution.Controls.Add(this.wizardPageAttachmentsSettings);
            this.wizardBudgetResolution.Controls.Add(this.wizardPageImportReports);
            this.wizardBudgetResolution.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardBudgetResolution.FinishText = "&Importuj";
            this.wizardBudgetResolution.HelpText = "&Pomoc";
            this.wizardBudgetResolution.Location = new System.Drawing.Point(0, 0);
            this.wizardBudgetResolution.Name = "wizardBudgetResolution";
            this.wizardBudgetResolution.NextText = "&Dalej >";
            this.wizardBudgetResolution.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.wizardPageWelcome,
            this.wizardPageImportReports,
            this.wizardPageMetadata,
            this.wizardPageLegalBasis,
            this.wizardPageAttachmentsSettings,
            this.wizardPageImport});
            this.wizardBudgetResolution.PreviousText = "< &Wstecz";
            this.wizardBudgetResolution.Size = new System.Drawing.Size(628, 423);
            this.wizardBudgetResolution.Text = "Importowanie Uchwały Budżetowej";
            this.wizardBudgetResolution.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            this.wizardBudgetResolution.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardBudgetResolution_SelectedPageChanging);
            // 
            // wizardPageWelcome
            // 
            this.wizardPageWelcome.AllowNext = false;
            this.wizardPageWelcome.Controls.Add(this.btnFile);
            this.wizardPageWelcome.Controls.Add(this.labelControl1);
            this.wizardPageWelcome.Name = "wizardPageWelcome";
            this.wizardPageWelcome.ProceedText = "";
            this.wizardPageWelcome.Size = new System.Drawing.Size(568, 261);
            this.wizardPageWelcome.Text = "Plik z uchwałą budżetową";
            // 
            // btnFile
            // 
            this.btnFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFile.Location = new System.Drawing.Point(3, 26);
            this.btnFile.Name = "btnFile";
            this.btnFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.btnFile.Size = new System.Drawing.Size(562, 20);
            this.btnFile.TabIndex = 1;
            this.btnFile.EditValueChanged += new System.EventHandler(this.btnFile_EditValueChanged);
            this.btnFile.TextChanged += new System.EventHandler(this.btnFile_TextChanged);
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(254, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Wybierz plik XML, który zawiera uchwałę budżetową:";
            // 
            // wizardPageImport
            // 
            this.wizardPageImport.Controls.Add(this.panelProgressBar);
            this.wizardPageImport.Controls.Add(this.ceOpenImportedFile);
            this.wizardPageImport.Controls.Add(this.btnFileLapx);
            this.wizardPageImport.Controls.Add(this.labelControl6);
            this.wizardPageImport.Name = "wizardPageImport";
            this.wizardPageImport.Size = new System.Drawing.Size(568, 261);
            this.wizardPageImport.Text = "Importowanie";
            // 
            // panelProgressBar
            // 
            this.panelProgressBar.BackColor = System.Drawing.Color.Transparent;
            this.panelProgressBar.Controls.Add(this.progressBarImporting);
            this.panelProgressBar.Controls.Add(this.labelImportingCurrentStatus);
            this.panelProgressBar.Controls.Add(this.labelControl7);
            this.panelProgressBar.Location = new System.Drawing.Point(3, 115);
            this.panelProgressBar.Name = "panelProgressBar";
            this.panelProgressBar.Size = new System.Drawing.Size(565, 100);
            this.panelProgressBar.TabIndex = 7;
            this.panelProgressBar.Visible = false;
            // 
            // progressBarImporting
            // 
            this.progressBarImporting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarImporting.EditValue = "0";
            this.progressBarImporting.Location = new System.Drawing.Point(3, 25);
            this.progressBarImporting.Name = "progressBarImporting";
            this.progressBarImporting.Properties.ShowTitle = true;
            this.progressBarImporting.Size = new System.Drawing.Size(559, 34);
            this.progressBarImporting.TabIndex = 4;
            // 
            // labelImportingCurrentStatus
            // 
            this.labelImportingCurrentStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelImportingCurrentStatus.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelImportingCurrentStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelImportingCurrentStatus.Location = new System.Drawing.Point(3, 65);
            this.labelImportingCurrentStatus.Name = "labelImportingCurrentStatus";
            this.labelImportingCurrentStatus.Size = new System.Drawing.Size(559, 0);
            this.labelImportingCurrentStatus.TabIndex = 6;
            // 
            // labelControl7
            // 
            this.labelControl7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelControl7.Location = new System.Drawing.Point(3, 3);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(50, 16);
            this.labelControl7.TabIndex = 5;
            this.labelControl7.Text = "Postęp:";
            // 
            // ceOpenImportedFile
            // 
            this.ceOpenImportedFile.EditValue = true;
            this.ceOpenImportedFile.Location = new System.Drawing.Point(3, 48);
            this.ceOpenImportedFile.Name = "ceOpenImportedFile";
            this.ceOpenImportedFile.Properties.Caption = "Otwórz zaimportowaną uchwałę budżetową po ukończeniu importowania";
            this.ceOpenImportedFile.Size = new System.Drawing.Size(562, 19);
            this.ceOpenImportedFile.TabIndex = 3;
            // 
            // btnFileLapx
            // 
            this.btnFileLapx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFileLapx.Location = new System.Drawing.Point(3, 22);
            this.btnFileLapx.Name = "btnFileLapx";
            this.btnFileLapx.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.btnFileLapx.Size = new System.Drawing.Size(562, 20);
            this.btnFileLapx.TabIndex = 2;
            this.btnFileLapx.Click += new System.EventHandler(this.btnFileLapx_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(3, 3);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(387, 13);
            this.labelControl6.TabIndex = 0;
            this.labelControl6.Text = "Wskaż gdzie ma zostać zapisany plik LAPX z zaimportowaną uchwałą budżetową:";
            // 
            // wizardPageMetadata
            // 
            this.wizardPageMetadata.Controls.Add(this.panelMetadataTitle);
            this.wizardPageMetadata.Controls.Add(this.panelMetadataCategory);
            this.wizardPageMetadata.Controls.Add(this.panelMetadataDate);
            this.wizardPageMetadata.Controls.Add(this.panelMetadaActNumber);
            this.wizardPageMetadata.Controls.Add(this.panelMetadataLegislativeBody);
            this.wizardPageMetadata.Name = "wizardPageMetadata";
            this.wizardPageMetadata.Size = new System.Drawing.Size(568, 261);
            this.wizardPageMetadata.Text = "Metadane importowanej uchwały budżetowej";
            // 
            // panelMetadataTitle
            // 
            this.panelMetadataTitle.BackColor = System.Drawing.Color.Transparent;
            this.panelMetadataTitle.Controls.Add(this.lblLegalActTitle);
            this.panelMetadataTitle.Controls.Add(this.txtLegalActTitle);
            this.panelMetadataTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMetadataTitle.Location = new System.Drawing.Point(0, 176);
            this.panelMetadataTitle.Name = "panelMetadataTitle";
            this.panelMetadataTitle.Size = new System.Drawing.Size(568, 85);
            this.panelMetadataTitle.TabIndex = 24;
            // 
            // lblLegalActTitle
            // 
            this.lblLegalActTitle.Location = new System.Drawing.Point(3, 3);
            this.lblLegalActTitle.Name = "lblLegalActTitle";
            this.lblLegalActTitle.Size = new System.Drawing.Size(104, 13);
            this.lblLegalActTitle.TabIndex = 17;
            this.lblLegalActTitle.Text = "Tytuł aktu prawnego:";
            // 
            // txtLegalActTitle
            // 
            this.txtLegalActTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLegalActTitle.EditValue = "w sprawie";
            this.txtLegalActTitle.Location = new System.Drawing.Point(3, 22);
            this.txtLegalActTitle.Name = "txtLegalActTitle";
            this.txtLegalActTitle.Properties.NullValuePrompt = "Adres organu, którego dotyczy rozstrzygnięcie";
            this.txtLegalActTitle.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtLegalActTitle.Size = new System.Drawing.Size(562, 56);
            this.txtLegalActTitle.TabIndex = 16;
            // 
            // panelMetadataCategory
            // 
            this.panelMetadataCategory.BackColor = System.Drawing.Color.Transparent;
            this.panelMetadataCategory.Controls.Add(this.labelControl5);
            this.panelMetadataCategory.Controls.Add(this.txtCategory);
            this.panelMetadataCategory.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMetadataCategory.Location = new System.Drawing.Point(0, 132);
            this.panelMetadataCategory.Name = "panelMetadataCategory";
            this.panelMetadataCategory.Size = new System.Drawing.Size(568, 44);
            this.panelMetadataCategory.TabIndex = 23;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(3, 3);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(50, 13);
            this.labelControl5.TabIndex = 18;
            this.labelControl5.Text = "Kategoria:";
            // 
            // txtCategory
            // 
            this.txtCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCategory.Location = new System.Drawing.Point(3, 22);
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtCategory.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.txtCategory.Size = new System.Drawing.Size(562, 20);
            this.txtCategory.TabIndex = 19;
            // 
            // panelMetadataDate
            // 
            this.panelMetadataDate.BackColor = System.Drawing.Color.Transparent;
            this.panelMetadataDate.Controls.Add(this.labelControl3);
            this.panelMetadataDate.Controls.Add(this.txtLegalActDate);
            this.panelMetadataDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMetadataDate.Location = new System.Drawing.Point(0, 88);
            this.panelMetadataDate.Name = "panelMetadataDate";
            this.panelMetadataDate.Size = new System.Drawing.Size(568, 44);
            this.panelMetadataDate.TabIndex = 22;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(3, 4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(102, 13);
            this.labelControl3.TabIndex = 13;
            this.labelControl3.Text = "Data aktu prawnego:";
            // 
            // txtLegalActDate
            // 
            this.txtLegalActDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLegalActDate.EditValue = null;
            this.txtLegalActDate.Location = new System.Drawing.Point(3, 23);
            this.txtLegalActDate.Name = "txtLegalActDate";
            this.txtLegalActDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtLegalActDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtLegalActDate.Size = new System.Drawing.Size(562, 20);
            this.txtLegalActDate.TabIndex = 10;
            // 
            // panelMetadaActNumber
            // 
            this.panelMetadaActNumber.BackColor = System.Drawing.Color.Transparent;
            this.panelMetadaActNumber.Controls.Add(this.labelControl4);
            this.panelMetadaActNumber.Controls.Add(this.txtLegalActNumber);
            this.panelMetadaActNumber.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMetadaActNumber.Location = new System.Drawing.Point(0, 44);
            this.panelMetadaActNumber.Name = "panelMetadaActNumber";
            this.panelMetadaActNumber.Size = new System.Drawing.Size(568, 44);
            this.panelMetadaActNumber.TabIndex = 21;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(3, 3);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(110, 13);
            this.labelControl4.TabIndex = 4;
            this.labelControl4.Text = "Numer aktu prawnego:";
            // 
            // txtLegalActNumber
            // 
            this.txtLegalActNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLegalActNumber.Location = new System.Drawing.Point(3, 22);
            this.txtLegalActNumber.Name = "txtLegalActNumber";
            this.txtLegalActNumber.Size = new System.Drawing.Size(562, 20);
            this.txtLegalActNumber.TabIndex = 5;
            // 
            // panelMetadataLegislativeBody
            // 
            this.panelMetadataLegislativeBody.BackColor = System.Drawing.Color.Transparent;
            this.panelMetadataLegislativeBody.Controls.Add(this.labelControl2);
            this.panelMetadataLegislativeBody.Controls.Add(this.txtLegislativeBody);
            this.panelMetadataLegislativeBody.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMetadataLegislativeBody.Location = new System.Drawing.Point(0, 0);
            this.panelMetadataLegislativeBody.Name = "panelMetadataLegislativeBody";
            this.panelMetadataLegislativeBody.Size = new System.Drawing.Size(568, 44);
            this.panelMetadataLegislativeBody.TabIndex = 20;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(3, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(134, 13);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Nazwa organu wydającego:";
            // 
            // txtLegislativeBody
            // 
            this.txtLegislativeBody.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLegislativeBody.Location = new System.Drawing.Point(3, 22);
            this.txtLegislativeBody.Name = "txtLegislativeBody";
            this.txtLegislativeBody.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtLegislativeBody.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Nominative", "W mianowniku"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Genetive", "W dopełniaczu")});
            this.txtLegislativeBody.Size = new System.Drawing.Size(562, 20);
            this.txtLegislativeBody.TabIndex = 1;
            // 
            // wizardPageLegalBasis
            // 
            this.wizardPageLegalBasis.Controls.Add(this.panelCustomChecksResolution);
            this.wizardPageLegalBasis.Controls.Add(this.groupControl1);
            this.wizardPageLegalBasis.Controls.Add(this.radioGroupLegalBasis);
            this.wizardPageLegalBasis.Name = "wizardPageLegalBasis";
            this.wizardPageLegalBasis.Size = new System.Drawing.Size(568, 261);
            this.wizardPageLegalBasis.Text = "Podstawa prawna";
            // 
            // panelCustomChecksResolution
            // 
            this.panelCustomChecksResolution.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCustomChecksResolution.BackColor = System.Drawing.Color.Transparent;
            this.panelCustomChecksResolution.Controls.Add(this.ceLegalBasisAddManages);
            this.panelCustomChecksResolution.Controls.Add(this.ceLegalBasisAddLegislativeBody);
            this.panelCustomChecksResolution.Enabled = false;
            this.panelCustomChecksResolution.Location = new System.Drawing.Point(27, 53);
            this.panelCustomChecksResolution.Name = "panelCustomChecksResolution";
            this.panelCustomChecksResolution.Size = new System.Drawing.Size(533, 50);
            this.panelCustomChecksResolution.TabIndex = 4;
            // 
            // ceLegalBasisAddManages
            // 
            this.ceLegalBasisAddManages.Dock = System.Windows.Forms.DockStyle.Top;
            this.ceLegalBasisAddManages.Location = new System.Drawing.Point(0, 19);
            this.ceLegalBasisAddManages.Name = "ceLegalBasisAddManages";
            this.ceLegalBasisAddManages.Properties.Caption = "bez nazwy organu wydającego, ale z użyciem zwrotu „zarządzam” ";
            this.ceLegalBasisAddManages.Size = new System.Drawing.Size(533, 19);
            this.ceLegalBasisAddManages.TabIndex = 4;
            this.ceLegalBasisAddManages.Visible = false;
            this.ceLegalBasisAddManages.CheckedChanged += new System.EventHandler(this.ceLegalBasisAddManages_CheckedChanged);
            // 
            // ceLegalBasisAddLegislativeBody
            // 
            this.ceLegalBasisAddLegislativeBody.Dock = System.Windows.Forms.DockStyle.Top;
            this.ceLegalBasisAddLegislativeBody.Location = new System.Drawing.Point(0, 0);
            this.ceLegalBasisAddLegislativeBody.Name = "ceLegalBasisAddLegislativeBody";
            this.ceLegalBasisAddLegislativeBody.Properties.Caption = "dodawaj nazwę organu wydającego";
            this.ceLegalBasisAddLegislativeBody.Size = new System.Drawing.Size(533, 19);
            this.ceLegalBasisAddLegislativeBody.TabIndex = 3;
            this.ceLegalBasisAddLegislativeBody.CheckedChanged += new System.EventHandler(this.ceLegalBasisAddLegislativeBody_CheckedChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.labelLegalBasis);
            this.groupControl1.Location = new System.Drawing.Point(3, 109);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(562, 149);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Podgląd podstawy prawnej";
            // 
            // labelLegalBasis
            // 
            this.labelLegalBasis.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelLegalBasis.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelLegalBasis.Location = new System.Drawing.Point(5, 25);
            this.labelLegalBasis.Name = "labelLegalBasis";
            this.labelLegalBasis.Size = new System.Drawing.Size(552, 0);
            this.labelLegalBasis.TabIndex = 0;
            // 
            // radioGroupLegalBasis
            // 
            this.radioGroupLegalBasis.Location = new System.Drawing.Point(0, 0);
            this.radioGroupLegalBasis.Name = "radioGroupLegalBasis";
            this.radioGroupLegalBasis.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupLegalBasis.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Ustawienia zgodnie z Zasadami Techniki Prawodawczej (zalecane)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Ustawienia własne (nie zalecane)")});
            this.radioGroupLegalBasis.Size = new System.Drawing.Size(568, 50);
            this.radioGroupLegalBasis.TabIndex = 5;
            this.radioGroupLegalBasis.SelectedIndexChanged += new System.EventHandler(this.radioGroupLegalBasis_SelectedIndexChanged);
            // 
            // wizardPageAttachmentsSettings
            // 
            this.wizardPageAttachmentsSettings.AutoScroll = true;
            this.wizardPageAttachmentsSettings.Name = "wizardPageAttachmentsSettings";
            this.wizardPageAttachmentsSettings.Size = new System.Drawing.Size(568, 261);
            this.wizardPageAttachmentsSettings.Text = "Importowane załączniki";
            // 
            // wizardPageImportReports
            // 
            this.wizardPageImportReports.Controls.Add(this.radioGroupReports);
            this.wizardPageImportReports.Controls.Add(this.labelControl8);
            this.wizardPageImportReports.Name = "wizardPageImportReports";
            this.wizardPageImportReports.Size = new System.Drawing.Size(568, 261);
            this.wizardPageImportReports.Text = "Sprawozdanie do zaimportowania";
            // 
            // radioGroupReports
            // 
            this.radioGroupReports.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupReports.Location = new System.Drawing.Point(3, 22);
            this.radioGroupReports.Name = "radioGroupReports";
            this.radioGroupReports.Properties.Appearance.Options.UseTextOptions = true;
            this.radioGroupReports.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.radioGroupReports.Size = new System.Drawing.Size(562, 236);
            this.radioGroupReports.TabIndex = 1;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(3, 3);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(353, 13);
            this.labelControl8.TabIndex = 0;
            this.labelControl8.Text = "Wybierz z poniższej listy sprawozdzanie, które ma zostać zaimportowane:";
            // 
            // ImportBudgetWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(628, 423);
            this.Controls.Add(this.wizardBudgetResolution);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IsMdiContainer = true;
            this.LookAndFeel.SkinName = "SOLMEREN 2010 Visual Studio";
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportBudgetWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Kreator importowania uchwały budżetowej";
            ((System.ComponentModel.ISupportInitialize)(this.wizardBudgetResolution)).EndInit();
            this.wizardBudgetResolution.ResumeLayout(false);
            this.wizardPageWelcome.ResumeLayout(false);
            this.wizardPageWelcome.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnFile.Properties)).EndInit();
            this.wizardPageImport.ResumeLayout(false);
            this.wizardPageImport.PerformLayout();
            this.panelProgressBar.ResumeLayout(false);
            this.panelProgressBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarImporting.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceOpenImportedFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFileLapx.Properties)).EndInit();
            this.wizardPageMetadata.ResumeLayout(false);
            this.panelMetadataTitle.ResumeLayout(false);
            this.panelMetadataTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActTitle.Properties)).EndInit();
            this.panelMetadataCategory.ResumeLayout(false);
            this.panelMetadataCategory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCategory.Properties)).EndInit();
            this.panelMetadataDate.ResumeLayout(false);
            this.panelMetadataDate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActDate.Properties)).EndInit();
            this.panelMetadaActNumber.ResumeLayout(false);
            this.panelMetadaActNumber.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActNumber.Properties)).EndInit();
            this.panelMetadataLegislativeBody.ResumeLayout(false);
            this.panelMetadataLegislativeBody.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegislativeBody.Properties)).EndInit();
            this.wizardPageLegalBasis.ResumeLayout(false);
            this.panelCustomChecksResolution.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceLegalBasisAddManages.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLegalBasisAddLegislativeBody.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupLegalBasis.Properties)).EndInit();
            this.wizardPageImportReports.ResumeLayout(false);
            this.wizardPageImportReports.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupReports.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraWizard.WelcomeWizardPage wizardPageWelcome;
        private DevExpress.XtraWizard.WizardPage wizardPageMetadata;
        private DevExpress.XtraWizard.WizardPage wizardPageLegalBasis;
        private DevExpress.XtraWizard.CompletionWizardPage wizardPageImport;
        private DevExpress.XtraEditors.ButtonEdit btnFile;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LookUpEdit txtLegislativeBody;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtLegalActNumber;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.DateEdit txtLegalActDate;
        private DevExpress.XtraEditors.MemoEdit txtLegalActTitle;
        private DevExpress.XtraEditors.LabelControl lblLegalActTitle;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.ComboBoxEdit txtCategory;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelLegalBasis;
        private System.Windows.Forms.Panel panelCustomChecksResolution;
        private DevExpress.XtraEditors.CheckEdit ceLegalBasisAddLegislativeBody;
        private DevExpress.XtraEditors.CheckEdit ceLegalBasisAddManages;
        private DevExpress.XtraEditors.RadioGroup radioGroupLegalBasis;
        private DevExpress.XtraEditors.LabelControl labelImportingCurrentStatus;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.ProgressBarControl progressBarImporting;
        private DevExpress.XtraEditors.CheckEdit ceOpenImportedFile;
        private DevExpress.XtraEditors.ButtonEdit btnFileLapx;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private System.Windows.Forms.Panel panelProgressBar;
        internal DevExpress.XtraWizard.WizardControl wizardBudgetResolution;
        private DevExpress.XtraWizard.WizardPage wizardPageAttachmentsSettings;
        private DevExpress.XtraWizard.WizardPage wizardPageImportReports;
        private DevExpress.XtraEditors.RadioGroup radioGroupReports;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private System.Windows.Forms.Panel panelMetadaActNumber;
        private System.Windows.Forms.Panel panelMetadataLegislativeBody;
        private System.Windows.Forms.Panel panelMetadataDate;
        private System.Windows.Forms.Panel panelMetadataTitle;
        private System.Windows.Forms.Panel panelMetadataCategory;
    }
}
