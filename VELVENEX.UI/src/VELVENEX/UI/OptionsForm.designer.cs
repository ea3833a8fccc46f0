namespace VELVENEX.UI {
    partial class OptionsForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
            Instance = null;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.images = new DevExpress.Utils.ImageCollection(this.components);
            this.gInstitutions = new DevExpress.XtraGrid.GridControl();
            this.vInstitutions = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnRestoreInstitutions = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteInstitution = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddInstitution = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl83 = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.gLegislativeBodies = new DevExpress.XtraGrid.GridControl();
            this.vLegislativeBodies = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnIsBelongToUs = new DevExpress.XtraEditors.SimpleButton();
            this.btnSetLegislativeBodyAsDefault = new DevExpress.XtraEditors.SimpleButton();
            this.btnRestoreLegislativeBodies = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteLegislaviveBody = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddLegislaviveBody = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl84 = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.panelControl9 = new DevExpress.XtraEditors.PanelControl();
            this.documentOptionsControl = new VELVENEX.Configuration.Export.Controls.DocumentOptionsControl();
            this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl86 = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.grProxyCredentials = new DevExpress.XtraEditors.GroupControl();
            this.txtProxyCredentials_Domain = new DevExpress.XtraEditors.TextEdit();
            this.labelControl93 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl92 = new DevExpress.XtraEditors.LabelControl();
            this.txtProxyCredentials_Password = new DevExpress.XtraEditors.TextEdit();
            this.txtProxyCredentials_UserName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl91 = new DevExpress.XtraEditors.LabelControl();
            this.rgProxyCredentials = new DevExpress.XtraEditors.RadioGroup();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.panelControl12 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl88 = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.proxyOptions_Port = new DevExpress.XtraEditors.SpinEdit();
            this.proxyOptions_Local = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl69 = new DevExpress.XtraEditors.LabelControl();
            this.proxyOptions_Address = new DevExpress.XtraEditors.TextEdit();
            this.labelControl68 = new DevExpress.XtraEditors.LabelControl();
            this.proxyOptions_UseProxy = new DevExpress.XtraEditors.CheckEdit();
            this.proxyOptions_ProxyType = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl13 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl89 = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.txtLicenseCode = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl73 = new DevExpress.XtraEditors.LabelControl();
            this.registryData_System = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl70 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl71 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl72 = new DevExpress.XtraEditors.LabelControl();
            this.registryData_Login = new DevExpress.XtraEditors.TextEdit();
            this.registryData_Password = new DevExpress.XtraEditors.TextEdit();
            this.xtraScrollableControl3 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.btnInstallRootCertyficates = new DevExpress.XtraEditors.SimpleButton();
            this.GenerateXSDFile = new DevExpress.XtraEditors.CheckEdit();
            this.DebugMode = new DevExpress.XtraEditors.CheckEdit();
            this.btnOpenUserFolder = new DevExpress.XtraEditors.SimpleButton();
            this.btnOpenAppFolder = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl19 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtSkins = new DevExpress.XtraEditors.ComboBoxEdit();
            this.AllowGlassWindow = new DevExpress.XtraEditors.CheckEdit();
            this.HideLegalBasisPanel = new DevExpress.XtraEditors.CheckEdit();
            this.ShowPasteAsPanel = new DevExpress.XtraEditors.CheckEdit();
            this.cbHidePrintButton = new DevExpress.XtraEditors.CheckEdit();
            this.cbHideXmlButton = new DevExpress.XtraEditors.CheckEdit();
            this.cbHideSignAsNORDARIAButton = new DevExpress.XtraEditors.CheckEdit();
            this.cbHideMK = new DevExpress.XtraEditors.CheckEdit();
            this.cbHideSkins = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl18 = new DevExpress.XtraEditors.GroupControl();
            this.UseDocumentDateAsSigningDate = new DevExpress.XtraEditors.CheckEdit();
            this.SignInSeparatedProcess = new DevExpress.XtraEditors.CheckEdit();
            this.UseUnqualifiedCertificates = new DevExpress.XtraEditors.CheckEdit();
            this.adminSettings_TSASerialNumber = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl99 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl100 = new DevExpress.XtraEditors.LabelControl();
            this.adminSettings_TSAUrl = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupControl17 = new DevExpress.XtraEditors.GroupControl();
            this.DisableSpellChecker = new DevExpress.XtraEditors.CheckEdit();
            this.cbHtmlViewersEnabled = new DevExpress.XtraEditors.RadioGroup();
            this.cbSmartItemAppending = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl16 = new DevExpress.XtraEditors.GroupControl();
            this.RunLocalCopy = new DevExpress.XtraEditors.CheckEdit();
            this.adminSettings_DefaultDirectory_SubFolders = new DevExpress.XtraEditors.CheckEdit();
            this.adminSettings_DefaultDirectory = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl77 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl15 = new DevExpress.XtraEditors.GroupControl();
            this.adminSettings_JavaParameters = new DevExpress.XtraEditors.TextEdit();
            this.labelControl76 = new DevExpress.XtraEditors.LabelControl();
            this.adminSettings_EnableJavaDebuging = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl14 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl90 = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.tabs = new DevExpress.XtraBars.Ribbon.BackstageViewControl();
            this.tabIntitutionsListContentControl = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.tabLegislativgeBodiesListContentControl = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.tabDocumentsOptionsContentControl = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.tabProxySettingsContentControl = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.tabRegistrationDataContentControl = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.tabAdministrativeDataContentControl = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.tabIntitutionsList = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.tabLegislativgeBodiesList = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.tabDocumentsOptions = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.tabProxySettings = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.tabRegistrationData = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.tabAdministrativeData = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.btnSaveGlobals = new DevExpress.XtraBars.BarButtonItem();
            this.btnClose = new DevExpress.XtraBars.BarButtonItem();
            this.btnSetAccess = new DevExpress.XtraBars.BarButtonItem();
            this.btnRemovePassword = new DevExpress.XtraBars.BarButtonItem();
            this.imagesLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            ((System.ComponentModel.ISupportInitialize)(this.images)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gInstitutions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vInstitutions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gLegislativeBodies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vLegislativeBodies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).BeginInit();
            this.panelControl9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
            this.panelControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grProxyCredentials)).BeginInit();
            this.grProxyCredentials.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyCredentials_Domain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyCredentials_Password.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyCredentials_UserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgProxyCredentials.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl12)).BeginInit();
            this.panelControl12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyOptions_Port.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyOptions_Local.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyOptions_Address.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyOptions_UseProxy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyOptions_ProxyType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl13)).BeginInit();
            this.panelControl13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLicenseCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.registryData_System.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.registryData_Login.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.registryData_Password.Properties)).BeginInit();
            this.xtraScrollableControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GenerateXSDFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DebugMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl19)).BeginInit();
            this.groupControl19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSkins.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllowGlassWindow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HideLegalBasisPanel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShowPasteAsPanel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHidePrintButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHideXmlButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHideSignAsNORDARIAButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHideMK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHideSkins.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl18)).BeginInit();
            this.groupControl18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UseDocumentDateAsSigningDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SignInSeparatedProcess.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseUnqualifiedCertificates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminSettings_TSASerialNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminSettings_TSAUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl17)).BeginInit();
            this.groupControl17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DisableSpellChecker.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHtmlViewersEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSmartItemAppending.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl16)).BeginInit();
            this.groupControl16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RunLocalCopy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminSettings_DefaultDirectory_SubFolders.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminSettings_DefaultDirectory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl15)).BeginInit();
            this.groupControl15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.adminSettings_JavaParameters.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl14)).BeginInit();
            this.panelControl14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).BeginInit();
            this.tabs.SuspendLayout();
            this.tabIntitutionsListContentControl.SuspendLayout();
            this.tabLegislativgeBodiesListContentControl.SuspendLayout();
            this.tabDocumentsOptionsContentControl.SuspendLayout();
            this.tabProxySettingsContentControl.SuspendLayout();
            this.tabRegistrationDataContentControl.SuspendLayout();
            this.tabAdministrativeDataContentControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imagesLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // images
            // 
            this.images.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("images.ImageStream")));
            this.images.Images.SetKeyName(0, "16x16_typy_komisji_rady.png");
            this.images.Images.SetKeyName(1, "16x16_typy_organow_rady.png");
            this.images.Images.SetKeyName(2, "nowyDokument16.png");
            this.images.Images.SetKeyName(3, "Erase16.png");
            this.images.Images.SetKeyName(5, "OptionsPDF16.png");
            this.images.Images.SetKeyName(8, "keys16.png");
            this.images.Images.SetKeyName(9, "OptionsAdmin16.png");
            this.images.Images.SetKeyName(10, "modulKomunikacyjny16.png");
            this.images.Images.SetKeyName(11, "zapisz16.png");
            this.images.Images.SetKeyName(12, "Apply16.png");
            this.images.Images.SetKeyName(13, "ustawieniaFormatowania16.png");
            this.images.Images.SetKeyName(14, "Folder16.png");
            this.images.Images.SetKeyName(15, "keys16.png");
            this.images.Images.SetKeyName(16, "keys_delete16.png");
            this.images.Images.SetKeyName(17, "NordariaSaveAndSign16.png");
            this.images.Images.SetKeyName(18, "ApplicationOptions.png");
            // 
            // gInstitutions
            // 
            this.gInstitutions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gInstitutions.Location = new System.Drawing.Point(5, 76);
            this.gInstitutions.MainView = this.vInstitutions;
            this.gInstitutions.Name = "gInstitutions";
            this.gInstitutions.Size = new System.Drawing.Size(954, 362);
            this.gInstitutions.TabIndex = 1;
            this.gInstitutions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vInstitutions});
            // 
            // vInstitutions
            // 
            this.vInstitutions.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.vInstitutions.Appearance.FocusedRow.BackColor2 = System.Drawing.SystemColors.HotTrack;
            this.vInstitutions.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.vInstitutions.Appearance.FocusedRow.Options.UseBackColor = true;
            this.vInstitutions.Appearance.FocusedRow.Options.UseForeColor = true;
            this.vInstitutions.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.vInstitutions.GridControl = this.gInstitutions;
            this.vInstitutions.Name = "vInstitutions";
            this.vInstitutions.OptionsBehavior.Editable = false;
            this.vInstitutions.OptionsView.ShowDetailButtons = false;
            this.vInstitutions.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.vInstitutions.OptionsView.ShowGroupPanel = false;
            this.vInstitutions.OptionsView.ShowIndicator = false;
            this.vInstitutions.DoubleClick += new System.EventHandler(this.vInstitutions_DoubleClick);
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.btnRestoreInstitutions);
            this.panelControl1.Controls.Add(this.btnDeleteInstitution);
            this.panelControl1.Controls.Add(this.btnAddInstitution);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(5, 40);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(954, 36);
            this.panelControl1.TabIndex = 0;
            // 
            // btnRestoreInstitutions
            // 
            this.btnRestoreInstitutions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRestoreInstitutions.ImageIndex = 10;
            this.btnRestoreInstitutions.ImageList = this.images;
            this.btnRestoreInstitutions.Location = new System.Drawing.Point(735, 6);
            this.btnRestoreInstitutions.Name = "btnRestoreInstitutions";
            this.btnRestoreInstitutions.Size = new System.Drawing.Size(204, 23);
            this.btnRestoreInstitutions.TabIndex = 2;
            this.btnRestoreInstitutions.Text = "Przywróć z modułu komunikacyjnego";
            this.btnRestoreInstitutions.Click += new System.EventHandler(this.btnRestoreInstitutions_Click);
            // 
            // btnDeleteInstitution
            // 
            this.btnDeleteInstitution.ImageIndex = 3;
            this.btnDeleteInstitution.ImageList = this.images;
            this.btnDeleteInstitution.Location = new System.Drawing.Point(134, 6);
            this.btnDeleteInstitution.Name = "btnDeleteInstitution";
            this.btnDeleteInstitution.Size = new System.Drawing.Size(110, 23);
            this.btnDeleteInstitution.TabIndex = 1;
            this.btnDeleteInstitution.Text = "Usuń instytucję";
            this.btnDeleteInstitution.Click += new System.EventHandler(this.btnDeleteInstitution_Click);
            // 
            // btnAddInstitution
            // 
            this.btnAddInstitution.ImageIndex = 2;
            this.btnAddInstitution.ImageList = this.images;
            this.btnAddInstitution.Location = new System.Drawing.Point(15, 6);
            this.btnAddInstitution.Name = "btnAddInstitution";
            this.btnAddInstitution.Size = new System.Drawing.Size(113, 23);
            this.btnAddInstitution.TabIndex = 0;
            this.btnAddInstitution.Text = "Dodaj instytucję";
            this.btnAddInstitution.Click += new System.EventHandler(this.btnAddInstitution_Click);
            // 
            // panelControl3
            // 
            this.panelControl3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl3.Appearance.Options.UseBackColor = true;
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.labelControl83);
            this.panelControl3.Controls.Add(this.pictureBox2);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl3.Location = new System.Drawing.Point(5, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Padding = new System.Windows.Forms.Padding(5);
            this.panelControl3.Size = new System.Drawing.Size(954, 40);
            this.panelControl3.TabIndex = 2;
            // 
            // labelControl83
            // 
            this.labelControl83.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl83.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelControl83.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl83.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl83.Location = new System.Drawing.Point(37, 5);
            this.labelControl83.Name = "labelControl83";
            this.labelControl83.Padding = new System.Windows.Forms.Padding(5);
            this.labelControl83.Size = new System.Drawing.Size(912, 30);
            this.labelControl83.TabIndex = 2;
            this.labelControl83.Text = "Instytucje przekazujące";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(5, 5);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 30);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // panelControl6
            // 
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.gLegislativeBodies);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl6.Location = new System.Drawing.Point(5, 76);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(954, 362);
            this.panelControl6.TabIndex = 4;
            // 
            // gLegislativeBodies
            // 
            this.gLegislativeBodies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gLegislativeBodies.Location = new System.Drawing.Point(0, 0);
            this.gLegislativeBodies.MainView = this.vLegislativeBodies;
            this.gLegislativeBodies.Name = "gLegislativeBodies";
            this.gLegislativeBodies.Size = new System.Drawing.Size(954, 362);
            this.gLegislativeBodies.TabIndex = 2;
            this.gLegislativeBodies.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vLegislativeBodies});
            // 
            // vLegislativeBodies
            // 
            this.vLegislativeBodies.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.vLegislativeBodies.Appearance.FocusedRow.BackColor2 = System.Drawing.SystemColors.HotTrack;
            this.vLegislativeBodies.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.vLegislativeBodies.Appearance.FocusedRow.Options.UseBackColor = true;
            this.vLegislativeBodies.Appearance.FocusedRow.Options.UseForeColor = true;
            this.vLegislativeBodies.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.vLegislativeBodies.GridControl = this.gLegislativeBodies;
            this.vLegislativeBodies.Name = "vLegislativeBodies";
            this.vLegislativeBodies.OptionsBehavior.Editable = false;
            this.vLegislativeBodies.OptionsView.ShowDetailButtons = false;
            this.vLegislativeBodies.OptionsView.ShowGroupPanel = false;
            this.vLegislativeBodies.OptionsView.ShowIndicator = false;
            this.vLegislativeBodies.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.vLegislativeBodies_RowCellClick);
            this.vLegislativeBodies.DoubleClick += new System.EventHandler(this.vLegislativeBodies_DoubleClick);
            // 
            // panelControl2
            // 
            this.panelControl2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.btnIsBelongToUs);
            this.panelControl2.Controls.Add(this.btnSetLegislativeBodyAsDefault);
            this.panelControl2.Controls.Add(this.btnRestoreLegislativeBodies);
            this.panelControl2.Controls.Add(this.btnDeleteLegislaviveBody);
            this.panelControl2.Controls.Add(this.btnAddLegislaviveBody);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(5, 40);
            this.panelControl2.Margin = new System.Windows.Forms.Padding(0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(954, 36);
            this.panelControl2.TabIndex = 1;
            // 
            // btnIsBelongToUs
            // 
            this.btnIsBelongToUs.ImageIndex = 18;
            this.btnIsBelongToUs.ImageList = this.images;
            this.btnIsBelongToUs.Location = new System.Drawing.Point(389, 6);
            this.btnIsBelongToUs.Name = "btnIsBelongToUs";
            this.btnIsBelongToUs.Size = new System.Drawing.Size(160, 23);
            this.btnIsBelongToUs.TabIndex = 5;
            this.btnIsBelongToUs.Text = "Wewnętrzny / Zewnętrzny";
            this.btnIsBelongToUs.Click += new System.EventHandler(this.btnIsBelongToUs_Click);
            // 
            // btnSetLegislativeBodyAsDefault
            // 
            this.btnSetLegislativeBodyAsDefault.ImageIndex = 12;
            this.btnSetLegislativeBodyAsDefault.ImageList = this.images;
            this.btnSetLegislativeBodyAsDefault.Location = new System.Drawing.Point(250, 6);
            this.btnSetLegislativeBodyAsDefault.Name = "btnSetLegislativeBodyAsDefault";
            this.btnSetLegislativeBodyAsDefault.Size = new System.Drawing.Size(133, 23);
            this.btnSetLegislativeBodyAsDefault.TabIndex = 4;
            this.btnSetLegislativeBodyAsDefault.Text = "Ustaw jako domyślny";
            this.btnSetLegislativeBodyAsDefault.Click += new System.EventHandler(this.btnSetLegislativeBodyAsDefault_Click);
            // 
            // btnRestoreLegislativeBodies
            // 
            this.btnRestoreLegislativeBodies.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRestoreLegislativeBodies.ImageIndex = 10;
            this.btnRestoreLegislativeBodies.ImageList = this.images;
            this.btnRestoreLegislativeBodies.Location = new System.Drawing.Point(740, 6);
            this.btnRestoreLegislativeBodies.Name = "btnRestoreLegislativeBodies";
            this.btnRestoreLegislativeBodies.Size = new System.Drawing.Size(204, 23);
            this.btnRestoreLegislativeBodies.TabIndex = 3;
            this.btnRestoreLegislativeBodies.Text = "Przywróć z modułu komunikacyjnego";
            this.btnRestoreLegislativeBodies.Click += new System.EventHandler(this.btnRestoreLegislativeBodies_Click);
            // 
            // btnDeleteLegislaviveBody
            // 
            this.btnDeleteLegislaviveBody.ImageIndex = 3;
            this.btnDeleteLegislaviveBody.ImageList = this.images;
            this.btnDeleteLegislaviveBody.Location = new System.Drawing.Point(134, 6);
            this.btnDeleteLegislaviveBody.Name = "btnDeleteLegislaviveBody";
            this.btnDeleteLegislaviveBody.Size = new System.Drawing.Size(110, 23);
            this.btnDeleteLegislaviveBody.TabIndex = 1;
            this.btnDeleteLegislaviveBody.Text = "Usuń organ...";
            this.btnDeleteLegislaviveBody.Click += new System.EventHandler(this.btnDeleteLegislaviveBody_Click);
            // 
            // btnAddLegislaviveBody
            // 
            this.btnAddLegislaviveBody.ImageIndex = 2;
            this.btnAddLegislaviveBody.ImageList = this.images;
            this.btnAddLegislaviveBody.Location = new System.Drawing.Point(15, 6);
            this.btnAddLegislaviveBody.Name = "btnAddLegislaviveBody";
            this.btnAddLegislaviveBody.Size = new System.Drawing.Size(113, 23);
            this.btnAddLegislaviveBody.TabIndex = 0;
            this.btnAddLegislaviveBody.Text = "Dodaj organ...";
            this.btnAddLegislaviveBody.Click += new System.EventHandler(this.btnAddLegislaviveBody_Click);
            // 
            // panelControl5
            // 
            this.panelControl5.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl5.Appearance.Options.UseBackColor = true;
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.labelControl84);
            this.panelControl5.Controls.Add(this.pictureBox3);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl5.Location = new System.Drawing.Point(5, 0);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Padding = new System.Windows.Forms.Padding(5);
            this.panelControl5.Size = new System.Drawing.Size(954, 40);
            this.panelControl5.TabIndex = 3;
            // 
            // labelControl84
            // 
            this.labelControl84.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl84.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelControl84.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl84.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl84.Location = new System.Drawing.Point(37, 5);
            this.labelControl84.Name = "labelControl84";
            this.labelControl84.Padding = new System.Windows.Forms.Padding(5);
            this.labelControl84.Size = new System.Drawing.Size(912, 30);
            this.labelControl84.TabIndex = 2;
            this.labelControl84.Text = "Organy wydające";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(5, 5);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(32, 30);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 1;
            this.pictureBox3.TabStop = false;
            // 
            // panelControl9
            // 
            this.panelControl9.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl9.Controls.Add(this.documentOptionsControl);
            this.panelControl9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl9.Location = new System.Drawing.Point(5, 40);
            this.panelControl9.Name = "panelControl9";
            this.panelControl9.Size = new System.Drawing.Size(954, 398);
            this.panelControl9.TabIndex = 83;
            // 
            // documentOptionsControl
            // 
            this.documentOptionsControl.CustomButtonText = "";
            this.documentOptionsControl.CustomButtonVisible = true;
            this.documentOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentOptionsControl.HeaderType = VELVENEX.Configuration.Export.LegalActHeaderType.WithoutHeader;
            this.documentOptionsControl.IsLegislatorClient = false;
            this.documentOptionsControl.Location = new System.Drawing.Point(0, 0);
            this.documentOptionsControl.Name = "documentOptionsControl";
            this.documentOptionsControl.ProjectNoteVisibility = true;
            this.documentOptionsControl.ShowToolbar = true;
            this.documentOptionsControl.Size = new System.Drawing.Size(954, 398);
            this.documentOptionsControl.TabIndex = 0;
            // 
            // panelControl8
            // 
            this.panelControl8.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl8.Appearance.Options.UseBackColor = true;
            this.panelControl8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl8.Controls.Add(this.labelControl86);
            this.panelControl8.Controls.Add(this.pictureBox5);
            this.panelControl8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl8.Location = new System.Drawing.Point(5, 0);
            this.panelControl8.Name = "panelControl8";
            this.panelControl8.Padding = new System.Windows.Forms.Padding(5);
            this.panelControl8.Size = new System.Drawing.Size(954, 40);
            this.panelControl8.TabIndex = 29;
            // 
            // labelControl86
            // 
            this.labelControl86.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl86.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelControl86.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl86.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl86.Location = new System.Drawing.Point(37, 5);
            this.labelControl86.Name = "labelControl86";
            this.labelControl86.Padding = new System.Windows.Forms.Padding(5);
            this.labelControl86.Size = new System.Drawing.Size(912, 30);
            this.labelControl86.TabIndex = 2;
            this.labelControl86.Text = "Ustawienia formatowania";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(5, 5);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(32, 30);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox5.TabIndex = 1;
            this.pictureBox5.TabStop = false;
            // 
            // grProxyCredentials
            // 
            this.grProxyCredentials.Controls.Add(this.txtProxyCredentials_Domain);
            this.grProxyCredentials.Controls.Add(this.labelControl93);
            this.grProxyCredentials.Controls.Add(this.labelControl92);
            this.grProxyCredentials.Controls.Add(this.txtProxyCredentials_Password);
            this.grProxyCredentials.Controls.Add(this.txtProxyCredentials_UserName);
            this.grProxyCredentials.Controls.Add(this.labelControl91);
            this.grProxyCredentials.Controls.Add(this.rgProxyCredentials);
            this.grProxyCredentials.Location = new System.Drawing.Point(52, 207);
            this.grProxyCredentials.Name = "grProxyCredentials";
            this.grProxyCredentials.Size = new System.Drawing.Size(356, 214);
            this.grProxyCredentials.TabIndex = 10;
            this.grProxyCredentials.Text = "Autentykacja dla serwera PROXY";
            // 
            // txtProxyCredentials_Domain
            // 
            this.txtProxyCredentials_Domain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProxyCredentials_Domain.Location = new System.Drawing.Point(132, 179);
            this.txtProxyCredentials_Domain.Name = "txtProxyCredentials_Domain";
            this.txtProxyCredentials_Domain.Size = new System.Drawing.Size(217, 20);
            this.txtProxyCredentials_Domain.TabIndex = 6;
            // 
            // labelControl93
            // 
            this.labelControl93.Location = new System.Drawing.Point(87, 182);
            this.labelControl93.Name = "labelControl93";
            this.labelControl93.Size = new System.Drawing.Size(39, 13);
            this.labelControl93.TabIndex = 5;
            this.labelControl93.Text = "Domena";
            // 
            // labelControl92
            // 
            this.labelControl92.Location = new System.Drawing.Point(99, 156);
            this.labelControl92.Name = "labelControl92";
            this.labelControl92.Size = new System.Drawing.Size(27, 13);
            this.labelControl92.TabIndex = 4;
            this.labelControl92.Text = "Hasło";
            // 
            // txtProxyCredentials_Password
            // 
            this.txtProxyCredentials_Password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProxyCredentials_Password.Location = new System.Drawing.Point(132, 153);
            this.txtProxyCredentials_Password.Name = "txtProxyCredentials_Password";
            this.txtProxyCredentials_Password.Properties.PasswordChar = '*';
            this.txtProxyCredentials_Password.Size = new System.Drawing.Size(217, 20);
            this.txtProxyCredentials_Password.TabIndex = 3;
            // 
            // txtProxyCredentials_UserName
            // 
            this.txtProxyCredentials_UserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProxyCredentials_UserName.Location = new System.Drawing.Point(132, 127);
            this.txtProxyCredentials_UserName.Name = "txtProxyCredentials_UserName";
            this.txtProxyCredentials_UserName.Size = new System.Drawing.Size(217, 20);
            this.txtProxyCredentials_UserName.TabIndex = 2;
            // 
            // labelControl91
            // 
            this.labelControl91.Location = new System.Drawing.Point(32, 130);
            this.labelControl91.Name = "labelControl91";
            this.labelControl91.Size = new System.Drawing.Size(94, 13);
            this.labelControl91.TabIndex = 1;
            this.labelControl91.Text = "Nazwa użytkownika";
            // 
            // rgProxyCredentials
            // 
            this.rgProxyCredentials.Location = new System.Drawing.Point(5, 25);
            this.rgProxyCredentials.Name = "rgProxyCredentials";
            this.rgProxyCredentials.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgProxyCredentials.Properties.Appearance.Options.UseBackColor = true;
            this.rgProxyCredentials.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgProxyCredentials.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Bez logowania (Domyślne)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Logowanie z domyślnymi ustawieniami"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Logowanie jako")});
            this.rgProxyCredentials.Size = new System.Drawing.Size(344, 96);
            this.rgProxyCredentials.TabIndex = 0;
            // 
            // pictureBox9
            // 
            this.pictureBox9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox9.BackColor = System.Drawing.Color.White;
            this.pictureBox9.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox9.Image")));
            this.pictureBox9.Location = new System.Drawing.Point(7403, 5399);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(257, 248);
            this.pictureBox9.TabIndex = 3;
            this.pictureBox9.TabStop = false;
            // 
            // panelControl12
            // 
            this.panelControl12.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl12.Appearance.Options.UseBackColor = true;
            this.panelControl12.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl12.Controls.Add(this.labelControl88);
            this.panelControl12.Controls.Add(this.pictureBox7);
            this.panelControl12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl12.Location = new System.Drawing.Point(5, 0);
            this.panelControl12.Name = "panelControl12";
            this.panelControl12.Padding = new System.Windows.Forms.Padding(5);
            this.panelControl12.Size = new System.Drawing.Size(954, 40);
            this.panelControl12.TabIndex = 9;
            // 
            // labelControl88
            // 
            this.labelControl88.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl88.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelControl88.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl88.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl88.Location = new System.Drawing.Point(37, 5);
            this.labelControl88.Name = "labelControl88";
            this.labelControl88.Padding = new System.Windows.Forms.Padding(5);
            this.labelControl88.Size = new System.Drawing.Size(912, 30);
            this.labelControl88.TabIndex = 2;
            this.labelControl88.Text = "Ustawienia PROXY";
            // 
            // pictureBox7
            // 
            this.pictureBox7.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
            this.pictureBox7.Location = new System.Drawing.Point(5, 5);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(32, 30);
            this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox7.TabIndex = 1;
            this.pictureBox7.TabStop = false;
            // 
            // proxyOptions_Port
            // 
            this.proxyOptions_Port.EditValue = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.proxyOptions_Port.Location = new System.Drawing.Point(331, 142);
            this.proxyOptions_Port.Name = "proxyOptions_Port";
            this.proxyOptions_Port.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.proxyOptions_Port.Properties.IsFloatValue = false;
            this.proxyOptions_Port.Properties.Mask.EditMask = "N00";
            this.proxyOptions_Port.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
            this.proxyOptions_Port.Size = new System.Drawing.Size(67, 20);
            this.proxyOptions_Port.TabIndex = 3;
            // 
            // proxyOptions_Local
            // 
            this.proxyOptions_Local.Location = new System.Drawing.Point(50, 168);
            this.proxyOptions_Local.Name = "proxyOptions_Local";
            this.proxyOptions_Local.Properties.Caption = "Nie używaj serwera proxy dla adresów lokalnych";
            this.proxyOptions_Local.Size = new System.Drawing.Size(351, 19);
            this.proxyOptions_Local.TabIndex = 4;
            // 
            // labelControl69
            // 
            this.labelControl69.Location = new System.Drawing.Point(304, 145);
            this.labelControl69.Name = "labelControl69";
            this.labelControl69.Size = new System.Drawing.Size(24, 13);
            this.labelControl69.TabIndex = 4;
            this.labelControl69.Text = "Port:";
            // 
            // proxyOptions_Address
            // 
            this.proxyOptions_Address.Location = new System.Drawing.Point(90, 142);
            this.proxyOptions_Address.Name = "proxyOptions_Address";
            this.proxyOptions_Address.Size = new System.Drawing.Size(203, 20);
            this.proxyOptions_Address.TabIndex = 2;
            // 
            // labelControl68
            // 
            this.labelControl68.Location = new System.Drawing.Point(57, 145);
            this.labelControl68.Name = "labelControl68";
            this.labelControl68.Size = new System.Drawing.Size(32, 13);
            this.labelControl68.TabIndex = 2;
            this.labelControl68.Text = "Adres:";
            // 
            // proxyOptions_UseProxy
            // 
            this.proxyOptions_UseProxy.Location = new System.Drawing.Point(23, 46);
            this.proxyOptions_UseProxy.Name = "proxyOptions_UseProxy";
            this.proxyOptions_UseProxy.Properties.Caption = "Używaj serwera Proxy";
            this.proxyOptions_UseProxy.Size = new System.Drawing.Size(216, 19);
            this.proxyOptions_UseProxy.TabIndex = 0;
            // 
            // proxyOptions_ProxyType
            // 
            this.proxyOptions_ProxyType.Location = new System.Drawing.Point(37, 71);
            this.proxyOptions_ProxyType.Name = "proxyOptions_ProxyType";
            this.proxyOptions_ProxyType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.proxyOptions_ProxyType.Properties.Appearance.Options.UseBackColor = true;
            this.proxyOptions_ProxyType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.proxyOptions_ProxyType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Domyślne ustawienia Windows Internet Explorer"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Ustawienia niestandardowe")});
            this.proxyOptions_ProxyType.Size = new System.Drawing.Size(379, 48);
            this.proxyOptions_ProxyType.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.AllowHtmlString = true;
            this.labelControl1.Location = new System.Drawing.Point(113, 132);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(351, 13);
            this.labelControl1.TabIndex = 35;
            this.labelControl1.Text = "<b>* Urząd</b> - Nazwa urzędu, do którego kierowane są wnioski o ogłoszenie\r\naktu /" +
                " aktów we właściwym Dzienniku Urzędowym.\r\n";
            // 
            // panelControl13
            // 
            this.panelControl13.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl13.Appearance.Options.UseBackColor = true;
            this.panelControl13.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl13.Controls.Add(this.labelControl89);
            this.panelControl13.Controls.Add(this.pictureBox8);
            this.panelControl13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl13.Location = new System.Drawing.Point(5, 0);
            this.panelControl13.Name = "panelControl13";
            this.panelControl13.Padding = new System.Windows.Forms.Padding(5);
            this.panelControl13.Size = new System.Drawing.Size(954, 40);
            this.panelControl13.TabIndex = 34;
            // 
            // labelControl89
            // 
            this.labelControl89.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl89.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelControl89.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl89.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl89.Location = new System.Drawing.Point(37, 5);
            this.labelControl89.Name = "labelControl89";
            this.labelControl89.Padding = new System.Windows.Forms.Padding(5);
            this.labelControl89.Size = new System.Drawing.Size(912, 30);
            this.labelControl89.TabIndex = 2;
            this.labelControl89.Text = "Dane rejestracyjne";
            // 
            // pictureBox8
            // 
            this.pictureBox8.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
            this.pictureBox8.Location = new System.Drawing.Point(5, 5);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(32, 30);
            this.pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox8.TabIndex = 1;
            this.pictureBox8.TabStop = false;
            // 
            // txtLicenseCode
            // 
            this.txtLicenseCode.Location = new System.Drawing.Point(108, 167);
            this.txtLicenseCode.Name = "txtLicenseCode";
            this.txtLicenseCode.Size = new System.Drawing.Size(578, 172);
            this.txtLicenseCode.TabIndex = 33;
            // 
            // labelControl73
            // 
            this.labelControl73.Location = new System.Drawing.Point(13, 170);
            this.labelControl73.Name = "labelControl73";
            this.labelControl73.Size = new System.Drawing.Size(74, 13);
            this.labelControl73.TabIndex = 32;
            this.labelControl73.Text = "Klucz licencyjny";
            // 
            // registryData_System
            // 
            this.registryData_System.Location = new System.Drawing.Point(108, 106);
            this.registryData_System.Name = "registryData_System";
            this.registryData_System.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.registryData_System.Properties.NullText = "[Wybierz urząd]";
            this.registryData_System.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.registryData_System.Size = new System.Drawing.Size(202, 20);
            this.registryData_System.TabIndex = 31;
            // 
            // labelControl70
            // 
            this.labelControl70.Location = new System.Drawing.Point(13, 109);
            this.labelControl70.Name = "labelControl70";
            this.labelControl70.Size = new System.Drawing.Size(37, 13);
            this.labelControl70.TabIndex = 30;
            this.labelControl70.Text = "Urząd *";
            // 
            // labelControl71
            // 
            this.labelControl71.Location = new System.Drawing.Point(13, 57);
            this.labelControl71.Name = "labelControl71";
            this.labelControl71.Size = new System.Drawing.Size(94, 13);
            this.labelControl71.TabIndex = 28;
            this.labelControl71.Text = "Nazwa użytkownika";
            // 
            // labelControl72
            // 
            this.labelControl72.Location = new System.Drawing.Point(13, 83);
            this.labelControl72.Name = "labelControl72";
            this.labelControl72.Size = new System.Drawing.Size(27, 13);
            this.labelControl72.TabIndex = 29;
            this.labelControl72.Text = "Hasło";
            // 
            // registryData_Login
            // 
            this.registryData_Login.EditValue = "";
            this.registryData_Login.Location = new System.Drawing.Point(108, 54);
            this.registryData_Login.Name = "registryData_Login";
            this.registryData_Login.Size = new System.Drawing.Size(202, 20);
            this.registryData_Login.TabIndex = 25;
            // 
            // registryData_Password
            // 
            this.registryData_Password.EditValue = "";
            this.registryData_Password.Location = new System.Drawing.Point(108, 80);
            this.registryData_Password.Name = "registryData_Password";
            this.registryData_Password.Properties.PasswordChar = '*';
            this.registryData_Password.Size = new System.Drawing.Size(202, 20);
            this.registryData_Password.TabIndex = 26;
            // 
            // xtraScrollableControl3
            // 
            this.xtraScrollableControl3.Controls.Add(this.groupControl4);
            this.xtraScrollableControl3.Controls.Add(this.groupControl19);
            this.xtraScrollableControl3.Controls.Add(this.groupControl18);
            this.xtraScrollableControl3.Controls.Add(this.groupControl17);
            this.xtraScrollableControl3.Controls.Add(this.groupControl16);
            this.xtraScrollableControl3.Controls.Add(this.groupControl15);
            this.xtraScrollableControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl3.Location = new System.Drawing.Point(5, 40);
            this.xtraScrollableControl3.Name = "xtraScrollableControl3";
            this.xtraScrollableControl3.Size = new System.Drawing.Size(954, 398);
            this.xtraScrollableControl3.TabIndex = 44;
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.btnInstallRootCertyficates);
            this.groupControl4.Controls.Add(this.GenerateXSDFile);
            this.groupControl4.Controls.Add(this.DebugMode);
            this.groupControl4.Controls.Add(this.btnOpenUserFolder);
            this.groupControl4.Controls.Add(this.btnOpenAppFolder);
            this.groupControl4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl4.Location = new System.Drawing.Point(0, 736);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new System.Drawing.Size(937, 178);
            this.groupControl4.TabIndex = 5;
            this.groupControl4.Text = "Dla zaawansowanych";
            // 
            // btnInstallRootCertyficates
            // 
            this.btnInstallRootCertyficates.ImageIndex = 17;
            this.btnInstallRootCertyficates.ImageList = this.images;
            this.btnInstallRootCertyficates.Location = new System.Drawing.Point(20, 142);
            this.btnInstallRootCertyficates.Name = "btnInstallRootCertyficates";
            this.btnInstallRootCertyficates.Size = new System.Drawing.Size(280, 23);
            this.btnInstallRootCertyficates.TabIndex = 4;
            this.btnInstallRootCertyficates.Text = "Zainstaluj certyfikaty głównych urzędów certyfikacji";
            this.btnInstallRootCertyficates.Click += new System.EventHandler(this.btnInstallRootCertyficates_Click);
            // 
            // GenerateXSDFile
            // 
            this.GenerateXSDFile.Location = new System.Drawing.Point(19, 117);
            this.GenerateXSDFile.MenuManager = this.ribbonControl1;
            this.GenerateXSDFile.Name = "GenerateXSDFile";
            this.GenerateXSDFile.Properties.Caption = "Automatycznie generuj plik XSD dla pliku XML aktu prawnego";
            this.GenerateXSDFile.Size = new System.Drawing.Size(404, 19);
            this.GenerateXSDFile.TabIndex = 3;
            // 
            // DebugMode
            // 
            this.DebugMode.Location = new System.Drawing.Point(19, 92);
            this.DebugMode.MenuManager = this.ribbonControl1;
            this.DebugMode.Name = "DebugMode";
            this.DebugMode.Properties.Caption = "Nie pokazuj okna informujacego o postępie wykonania operacji.";
            this.DebugMode.Size = new System.Drawing.Size(404, 19);
            this.DebugMode.TabIndex = 2;
            // 
            // btnOpenUserFolder
            // 
            this.btnOpenUserFolder.Appearance.Options.UseTextOptions = true;
            this.btnOpenUserFolder.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnOpenUserFolder.ImageIndex = 14;
            this.btnOpenUserFolder.ImageList = this.images;
            this.btnOpenUserFolder.Location = new System.Drawing.Point(20, 63);
            this.btnOpenUserFolder.Name = "btnOpenUserFolder";
            this.btnOpenUserFolder.Size = new System.Drawing.Size(158, 23);
            this.btnOpenUserFolder.TabIndex = 1;
            this.btnOpenUserFolder.TabStop = false;
            this.btnOpenUserFolder.Text = "Otwórz folder użytkownika";
            this.btnOpenUserFolder.Click += new System.EventHandler(this.btnOpenUserFolder_Click);
            // 
            // btnOpenAppFolder
            // 
            this.btnOpenAppFolder.Appearance.Options.UseTextOptions = true;
            this.btnOpenAppFolder.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnOpenAppFolder.ImageIndex = 14;
            this.btnOpenAppFolder.ImageList = this.images;
            this.btnOpenAppFolder.Location = new System.Drawing.Point(20, 34);
            this.btnOpenAppFolder.Name = "btnOpenAppFolder";
            this.btnOpenAppFolder.Size = new System.Drawing.Size(158, 23);
            this.btnOpenAppFolder.TabIndex = 0;
            this.btnOpenAppFolder.TabStop = false;
            this.btnOpenAppFolder.Text = "Otwórz folder aplikacji";
            this.btnOpenAppFolder.Click += new System.EventHandler(this.btnOpenAppFolder_Click);
            // 
            // groupControl19
            // 
            this.groupControl19.Controls.Add(this.labelControl2);
            this.groupControl19.Controls.Add(this.txtSkins);
            this.groupControl19.Controls.Add(this.AllowGlassWindow);
            this.groupControl19.Controls.Add(this.HideLegalBasisPanel);
            this.groupControl19.Controls.Add(this.ShowPasteAsPanel);
            this.groupControl19.Controls.Add(this.cbHidePrintButton);
            this.groupControl19.Controls.Add(this.cbHideXmlButton);
            this.groupControl19.Controls.Add(this.cbHideSignAsNORDARIAButton);
            this.groupControl19.Controls.Add(this.cbHideMK);
            this.groupControl19.Controls.Add(this.cbHideSkins);
            this.groupControl19.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl19.Location = new System.Drawing.Point(0, 489);
            this.groupControl19.Name = "groupControl19";
            this.groupControl19.Size = new System.Drawing.Size(937, 247);
            this.groupControl19.TabIndex = 4;
            this.groupControl19.Text = "Opcje interfejsu";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(11, 44);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(36, 13);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "Motyw:";
            // 
            // txtSkins
            // 
            this.txtSkins.Location = new System.Drawing.Point(16, 64);
            this.txtSkins.MenuManager = this.ribbonControl1;
            this.txtSkins.Name = "txtSkins";
            this.txtSkins.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtSkins.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.txtSkins.Size = new System.Drawing.Size(235, 20);
            this.txtSkins.TabIndex = 9;
            this.txtSkins.SelectedValueChanged += new System.EventHandler(this.txtSkins_SelectedValueChanged);
            // 
            // AllowGlassWindow
            // 
            this.AllowGlassWindow.Location = new System.Drawing.Point(583, 175);
            this.AllowGlassWindow.Name = "AllowGlassWindow";
            this.AllowGlassWindow.Properties.Caption = "Używaj przeźroczystości okien Areo.";
            this.AllowGlassWindow.Size = new System.Drawing.Size(247, 19);
            this.AllowGlassWindow.TabIndex = 7;
            this.AllowGlassWindow.Visible = false;
            // 
            // HideLegalBasisPanel
            // 
            this.HideLegalBasisPanel.Location = new System.Drawing.Point(14, 215);
            this.HideLegalBasisPanel.Name = "HideLegalBasisPanel";
            this.HideLegalBasisPanel.Properties.Caption = "Ukryj panel \"Podstawa prawna\"";
            this.HideLegalBasisPanel.Size = new System.Drawing.Size(247, 19);
            this.HideLegalBasisPanel.TabIndex = 6;
            // 
            // ShowPasteAsPanel
            // 
            this.ShowPasteAsPanel.Location = new System.Drawing.Point(14, 190);
            this.ShowPasteAsPanel.Name = "ShowPasteAsPanel";
            this.ShowPasteAsPanel.Properties.Caption = "Pokaż panel \"Wklej jako\" na zakładce \"Opcje aktu\"";
            this.ShowPasteAsPanel.Size = new System.Drawing.Size(310, 19);
            this.ShowPasteAsPanel.TabIndex = 5;
            // 
            // cbHidePrintButton
            // 
            this.cbHidePrintButton.Location = new System.Drawing.Point(14, 165);
            this.cbHidePrintButton.Name = "cbHidePrintButton";
            this.cbHidePrintButton.Properties.Caption = "Ukryj przycisk \"Drukuj\"";
            this.cbHidePrintButton.Size = new System.Drawing.Size(247, 19);
            this.cbHidePrintButton.TabIndex = 4;
            // 
            // cbHideXmlButton
            // 
            this.cbHideXmlButton.Location = new System.Drawing.Point(14, 140);
            this.cbHideXmlButton.Name = "cbHideXmlButton";
            this.cbHideXmlButton.Properties.Caption = "Ukryj przycisk \"XML\"";
            this.cbHideXmlButton.Size = new System.Drawing.Size(247, 19);
            this.cbHideXmlButton.TabIndex = 3;
            // 
            // cbHideSignAsNORDARIAButton
            // 
            this.cbHideSignAsNORDARIAButton.Location = new System.Drawing.Point(14, 115);
            this.cbHideSignAsNORDARIAButton.Name = "cbHideSignAsNORDARIAButton";
            this.cbHideSignAsNORDARIAButton.Properties.Caption = "Ukryj przycisk \"Podpisz jako NORDARIA\"";
            this.cbHideSignAsNORDARIAButton.Size = new System.Drawing.Size(247, 19);
            this.cbHideSignAsNORDARIAButton.TabIndex = 2;
            // 
            // cbHideMK
            // 
            this.cbHideMK.Location = new System.Drawing.Point(14, 90);
            this.cbHideMK.Name = "cbHideMK";
            this.cbHideMK.Properties.Caption = "Ukryj panel modułu komunikacyjnego";
            this.cbHideMK.Size = new System.Drawing.Size(247, 19);
            this.cbHideMK.TabIndex = 1;
            // 
            // cbHideSkins
            // 
            this.cbHideSkins.Location = new System.Drawing.Point(583, 150);
            this.cbHideSkins.Name = "cbHideSkins";
            this.cbHideSkins.Properties.Caption = "Ukryj listę motywów (kolorystyka aplikacji)";
            this.cbHideSkins.Size = new System.Drawing.Size(247, 19);
            this.cbHideSkins.TabIndex = 0;
            this.cbHideSkins.Visible = false;
            // 
            // groupControl18
            // 
            this.groupControl18.Controls.Add(this.UseDocumentDateAsSigningDate);
            this.groupControl18.Controls.Add(this.SignInSeparatedProcess);
            this.groupControl18.Controls.Add(this.UseUnqualifiedCertificates);
            this.groupControl18.Controls.Add(this.adminSettings_TSASerialNumber);
            this.groupControl18.Controls.Add(this.labelControl99);
            this.groupControl18.Controls.Add(this.labelControl100);
            this.groupControl18.Controls.Add(this.adminSettings_TSAUrl);
            this.groupControl18.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl18.Location = new System.Drawing.Point(0, 382);
            this.groupControl18.Name = "groupControl18";
            this.groupControl18.Size = new System.Drawing.Size(937, 107);
            this.groupControl18.TabIndex = 3;
            this.groupControl18.Text = "Opcje podpisu";
            // 
            // UseDocumentDateAsSigningDate
            // 
            this.UseDocumentDateAsSigningDate.Location = new System.Drawing.Point(14, 74);
            this.UseDocumentDateAsSigningDate.Name = "UseDocumentDateAsSigningDate";
            this.UseDocumentDateAsSigningDate.Properties.Caption = "Używaj daty aktu jako daty podpisu";
            this.UseDocumentDateAsSigningDate.Size = new System.Drawing.Size(321, 19);
            this.UseDocumentDateAsSigningDate.TabIndex = 44;
            // 
            // SignInSeparatedProcess
            // 
            this.SignInSeparatedProcess.Location = new System.Drawing.Point(14, 49);
            this.SignInSeparatedProcess.Name = "SignInSeparatedProcess";
            this.SignInSeparatedProcess.Properties.Caption = "Uruchamiaj podpisywanie w oddzielnym procesie";
            this.SignInSeparatedProcess.Size = new System.Drawing.Size(321, 19);
            this.SignInSeparatedProcess.TabIndex = 43;
            // 
            // UseUnqualifiedCertificates
            // 
            this.UseUnqualifiedCertificates.Location = new System.Drawing.Point(14, 24);
            this.UseUnqualifiedCertificates.Name = "UseUnqualifiedCertificates";
            this.UseUnqualifiedCertificates.Properties.Caption = "Zezwalaj na używanie certyfikatów niekwalifikowanych";
            this.UseUnqualifiedCertificates.Size = new System.Drawing.Size(321, 19);
            this.UseUnqualifiedCertificates.TabIndex = 0;
            // 
            // adminSettings_TSASerialNumber
            // 
            this.adminSettings_TSASerialNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.adminSettings_TSASerialNumber.Location = new System.Drawing.Point(20, 161);
            this.adminSettings_TSASerialNumber.Name = "adminSettings_TSASerialNumber";
            this.adminSettings_TSASerialNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.adminSettings_TSASerialNumber.Size = new System.Drawing.Size(935, 20);
            this.adminSettings_TSASerialNumber.TabIndex = 1;
            this.adminSettings_TSASerialNumber.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.adminSettings_TSACertPath_ButtonClick);
            // 
            // labelControl99
            // 
            this.labelControl99.Location = new System.Drawing.Point(20, 142);
            this.labelControl99.Name = "labelControl99";
            this.labelControl99.Size = new System.Drawing.Size(184, 13);
            this.labelControl99.TabIndex = 40;
            this.labelControl99.Text = "Certyfikat dostępu do znacznika czasu";
            // 
            // labelControl100
            // 
            this.labelControl100.Location = new System.Drawing.Point(20, 132);
            this.labelControl100.Name = "labelControl100";
            this.labelControl100.Size = new System.Drawing.Size(171, 13);
            this.labelControl100.TabIndex = 42;
            this.labelControl100.Text = "Adres URL serwera znacznika czasu";
            // 
            // adminSettings_TSAUrl
            // 
            this.adminSettings_TSAUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.adminSettings_TSAUrl.Location = new System.Drawing.Point(20, 151);
            this.adminSettings_TSAUrl.Name = "adminSettings_TSAUrl";
            this.adminSettings_TSAUrl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.adminSettings_TSAUrl.Properties.Items.AddRange(new object[] {
            "http://qts10.clide.certum.pl",
            "http://193.178.164.5:80"});
            this.adminSettings_TSAUrl.Size = new System.Drawing.Size(935, 20);
            this.adminSettings_TSAUrl.TabIndex = 2;
            this.adminSettings_TSAUrl.TabStop = false;
            // 
            // groupControl17
            // 
            this.groupControl17.Controls.Add(this.DisableSpellChecker);
            this.groupControl17.Controls.Add(this.cbHtmlViewersEnabled);
            this.groupControl17.Controls.Add(this.cbSmartItemAppending);
            this.groupControl17.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl17.Location = new System.Drawing.Point(0, 196);
            this.groupControl17.Name = "groupControl17";
            this.groupControl17.Size = new System.Drawing.Size(937, 186);
            this.groupControl17.TabIndex = 2;
            this.groupControl17.Text = "Opcje edycji";
            // 
            // DisableSpellChecker
            // 
            this.DisableSpellChecker.Location = new System.Drawing.Point(14, 52);
            this.DisableSpellChecker.Name = "DisableSpellChecker";
            this.DisableSpellChecker.Properties.Caption = "Nie sprawdzaj pisowni.";
            this.DisableSpellChecker.Size = new System.Drawing.Size(247, 19);
            this.DisableSpellChecker.TabIndex = 2;
            // 
            // cbHtmlViewersEnabled
            // 
            this.cbHtmlViewersEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbHtmlViewersEnabled.Location = new System.Drawing.Point(11, 84);
            this.cbHtmlViewersEnabled.Name = "cbHtmlViewersEnabled";
            this.cbHtmlViewersEnabled.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(VELVENEX.Configuration.ConfigFileElements.ViewerType.XamlWebViewer, "Używaj przeglądarki XAML do wyświetlania podglądu (z podziałem na strony)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(VELVENEX.Configuration.ConfigFileElements.ViewerType.IeHtmlViewer, "Używaj przeglądarki HTML do wyświetlania podglądu (jak w wersji 1.4.0.10)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(VELVENEX.Configuration.ConfigFileElements.ViewerType.XpsViewerEmb, "Używaj przeglądarki XPS do wyświetlania podglądu (z podziałem na strony)")});
            this.cbHtmlViewersEnabled.Size = new System.Drawing.Size(935, 96);
            this.cbHtmlViewersEnabled.TabIndex = 1;
            // 
            // cbSmartItemAppending
            // 
            this.cbSmartItemAppending.Location = new System.Drawing.Point(14, 27);
            this.cbSmartItemAppending.Name = "cbSmartItemAppending";
            this.cbSmartItemAppending.Properties.Caption = "Używaj prostego dodawania elementów";
            this.cbSmartItemAppending.Size = new System.Drawing.Size(247, 19);
            this.cbSmartItemAppending.TabIndex = 0;
            // 
            // groupControl16
            // 
            this.groupControl16.Controls.Add(this.RunLocalCopy);
            this.groupControl16.Controls.Add(this.adminSettings_DefaultDirectory_SubFolders);
            this.groupControl16.Controls.Add(this.adminSettings_DefaultDirectory);
            this.groupControl16.Controls.Add(this.labelControl77);
            this.groupControl16.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl16.Location = new System.Drawing.Point(0, 91);
            this.groupControl16.Name = "groupControl16";
            this.groupControl16.Size = new System.Drawing.Size(937, 105);
            this.groupControl16.TabIndex = 1;
            this.groupControl16.Text = "Opcje wersji sieciowej";
            // 
            // RunLocalCopy
            // 
            this.RunLocalCopy.Location = new System.Drawing.Point(14, 80);
            this.RunLocalCopy.Name = "RunLocalCopy";
            this.RunLocalCopy.Properties.Caption = "Kopiuj pliki aplikacji do lokalnego folderu użytkownika";
            this.RunLocalCopy.Size = new System.Drawing.Size(310, 19);
            this.RunLocalCopy.TabIndex = 33;
            // 
            // adminSettings_DefaultDirectory_SubFolders
            // 
            this.adminSettings_DefaultDirectory_SubFolders.Location = new System.Drawing.Point(14, 55);
            this.adminSettings_DefaultDirectory_SubFolders.Name = "adminSettings_DefaultDirectory_SubFolders";
            this.adminSettings_DefaultDirectory_SubFolders.Properties.Caption = "Utwórz automatycznie podkatalogi";
            this.adminSettings_DefaultDirectory_SubFolders.Size = new System.Drawing.Size(247, 19);
            this.adminSettings_DefaultDirectory_SubFolders.TabIndex = 1;
            // 
            // adminSettings_DefaultDirectory
            // 
            this.adminSettings_DefaultDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.adminSettings_DefaultDirectory.Location = new System.Drawing.Point(101, 29);
            this.adminSettings_DefaultDirectory.Name = "adminSettings_DefaultDirectory";
            this.adminSettings_DefaultDirectory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.adminSettings_DefaultDirectory.Size = new System.Drawing.Size(935, 20);
            this.adminSettings_DefaultDirectory.TabIndex = 0;
            this.adminSettings_DefaultDirectory.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.adminSettings_DefaultDirectory_ButtonClick);
            // 
            // labelControl77
            // 
            this.labelControl77.Location = new System.Drawing.Point(11, 32);
            this.labelControl77.Name = "labelControl77";
            this.labelControl77.Size = new System.Drawing.Size(84, 13);
            this.labelControl77.TabIndex = 32;
            this.labelControl77.Text = "Domyślny katalog";
            // 
            // groupControl15
            // 
            this.groupControl15.Controls.Add(this.adminSettings_JavaParameters);
            this.groupControl15.Controls.Add(this.labelControl76);
            this.groupControl15.Controls.Add(this.adminSettings_EnableJavaDebuging);
            this.groupControl15.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl15.Location = new System.Drawing.Point(0, 0);
            this.groupControl15.Name = "groupControl15";
            this.groupControl15.Size = new System.Drawing.Size(937, 91);
            this.groupControl15.TabIndex = 0;
            this.groupControl15.Text = "Opcje JAVA";
            // 
            // adminSettings_JavaParameters
            // 
            this.adminSettings_JavaParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.adminSettings_JavaParameters.EditValue = "";
            this.adminSettings_JavaParameters.Location = new System.Drawing.Point(70, 28);
            this.adminSettings_JavaParameters.Name = "adminSettings_JavaParameters";
            this.adminSettings_JavaParameters.Size = new System.Drawing.Size(935, 20);
            this.adminSettings_JavaParameters.TabIndex = 1;
            // 
            // labelControl76
            // 
            this.labelControl76.Location = new System.Drawing.Point(11, 31);
            this.labelControl76.Name = "labelControl76";
            this.labelControl76.Size = new System.Drawing.Size(53, 13);
            this.labelControl76.TabIndex = 30;
            this.labelControl76.Text = "Parametry ";
            // 
            // adminSettings_EnableJavaDebuging
            // 
            this.adminSettings_EnableJavaDebuging.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.adminSettings_EnableJavaDebuging.Location = new System.Drawing.Point(729, 56);
            this.adminSettings_EnableJavaDebuging.Name = "adminSettings_EnableJavaDebuging";
            this.adminSettings_EnableJavaDebuging.Size = new System.Drawing.Size(181, 23);
            this.adminSettings_EnableJavaDebuging.TabIndex = 31;
            this.adminSettings_EnableJavaDebuging.Text = "Włącz zaawansowaną diagnostykę";
            this.adminSettings_EnableJavaDebuging.Click += new System.EventHandler(this.adminSettings_EnableJavaDebuging_Click);
            // 
            // panelControl14
            // 
            this.panelControl14.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl14.Appearance.Options.UseBackColor = true;
            this.panelControl14.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl14.Controls.Add(this.labelControl90);
            this.panelControl14.Controls.Add(this.pictureBox10);
            this.panelControl14.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl14.Location = new System.Drawing.Point(5, 0);
            this.panelControl14.Name = "panelControl14";
            this.panelControl14.Padding = new System.Windows.Forms.Padding(5);
            this.panelControl14.Size = new System.Drawing.Size(954, 40);
            this.panelControl14.TabIndex = 35;
            // 
            // labelControl90
            // 
            this.labelControl90.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl90.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelControl90.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl90.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl90.Location = new System.Drawing.Point(37, 5);
            this.labelControl90.Name = "labelControl90";
            this.labelControl90.Padding = new System.Windows.Forms.Padding(5);
            this.labelControl90.Size = new System.Drawing.Size(912, 30);
            this.labelControl90.TabIndex = 2;
            this.labelControl90.Text = "Opcje administracyjne";
            // 
            // pictureBox10
            // 
            this.pictureBox10.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox10.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox10.Image")));
            this.pictureBox10.Location = new System.Drawing.Point(5, 5);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(32, 30);
            this.pictureBox10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox10.TabIndex = 1;
            this.pictureBox10.TabStop = false;
            // 
            // timer
            // 
            this.timer.Interval = 500;
            this.timer.Tick += new System.EventHandler(this.TimerTick);
            // 
            // tabs
            // 
            this.tabs.ColorScheme = DevExpress.XtraBars.Ribbon.RibbonControlColorScheme.Default;
            this.tabs.Controls.Add(this.tabIntitutionsListContentControl);
            this.tabs.Controls.Add(this.tabLegislativgeBodiesListContentControl);
            this.tabs.Controls.Add(this.tabDocumentsOptionsContentControl);
            this.tabs.Controls.Add(this.tabProxySettingsContentControl);
            this.tabs.Controls.Add(this.tabRegistrationDataContentControl);
            this.tabs.Controls.Add(this.tabAdministrativeDataContentControl);
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Items.Add(this.tabIntitutionsList);
            this.tabs.Items.Add(this.tabLegislativgeBodiesList);
            this.tabs.Items.Add(this.tabDocumentsOptions);
            this.tabs.Items.Add(this.tabProxySettings);
            this.tabs.Items.Add(this.tabRegistrationData);
            this.tabs.Items.Add(this.tabAdministrativeData);
            this.tabs.Location = new System.Drawing.Point(0, 144);
            this.tabs.Name = "tabs";
            this.tabs.SelectedTab = this.tabAdministrativeData;
            this.tabs.SelectedTabIndex = 5;
            this.tabs.Size = new System.Drawing.Size(1147, 438);
            this.tabs.TabIndex = 12;
            // 
            // tabIntitutionsListContentControl
            // 
            this.tabIntitutionsListContentControl.Controls.Add(this.gInstitutions);
            this.tabIntitutionsListContentControl.Controls.Add(this.panelControl1);
            this.tabIntitutionsListContentControl.Controls.Add(this.panelControl3);
            this.tabIntitutionsListContentControl.Location = new System.Drawing.Point(188, 0);
            this.tabIntitutionsListContentControl.Name = "tabIntitutionsListContentControl";
            this.tabIntitutionsListContentControl.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.tabIntitutionsListContentControl.Size = new System.Drawing.Size(959, 438);
            this.tabIntitutionsListContentControl.TabIndex = 0;
            // 
            // tabLegislativgeBodiesListContentControl
            // 
            this.tabLegislativgeBodiesListContentControl.Controls.Add(this.panelControl6);
            this.tabLegislativgeBodiesListContentControl.Controls.Add(this.panelControl2);
            this.tabLegislativgeBodiesListContentControl.Controls.Add(this.panelControl5);
            this.tabLegislativgeBodiesListContentControl.Location = new System.Drawing.Point(188, 0);
            this.tabLegislativgeBodiesListContentControl.Name = "tabLegislativgeBodiesListContentControl";
            this.tabLegislativgeBodiesListContentControl.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.tabLegislativgeBodiesListContentControl.Size = new System.Drawing.Size(959, 438);
            this.tabLegislativgeBodiesListContentControl.TabIndex = 1;
            // 
            // tabDocumentsOptionsContentControl
            // 
            this.tabDocumentsOptionsContentControl.Controls.Add(this.panelControl9);
            this.tabDocumentsOptionsContentControl.Controls.Add(this.panelControl8);
            this.tabDocumentsOptionsContentControl.Location = new System.Drawing.Point(188, 0);
            this.tabDocumentsOptionsContentControl.Name = "tabDocumentsOptionsContentControl";
            this.tabDocumentsOptionsContentControl.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.tabDocumentsOptionsContentControl.Size = new System.Drawing.Size(959, 438);
            this.tabDocumentsOptionsContentControl.TabIndex = 2;
            // 
            // tabProxySettingsContentControl
            // 
            this.tabProxySettingsContentControl.Controls.Add(this.grProxyCredentials);
            this.tabProxySettingsContentControl.Controls.Add(this.proxyOptions_Address);
            this.tabProxySettingsContentControl.Controls.Add(this.proxyOptions_ProxyType);
            this.tabProxySettingsContentControl.Controls.Add(this.labelControl68);
            this.tabProxySettingsContentControl.Controls.Add(this.proxyOptions_Local);
            this.tabProxySettingsContentControl.Controls.Add(this.proxyOptions_UseProxy);
            this.tabProxySettingsContentControl.Controls.Add(this.labelControl69);
            this.tabProxySettingsContentControl.Controls.Add(this.proxyOptions_Port);
            this.tabProxySettingsContentControl.Controls.Add(this.panelControl12);
            this.tabProxySettingsContentControl.Controls.Add(this.pictureBox9);
            this.tabProxySettingsContentControl.Location = new System.Drawing.Point(188, 0);
            this.tabProxySettingsContentControl.Name = "tabProxySettingsContentControl";
            this.tabProxySettingsContentControl.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.tabProxySettingsContentControl.Size = new System.Drawing.Size(959, 438);
            this.tabProxySettingsContentControl.TabIndex = 3;
            // 
            // tabRegistrationDataContentControl
            // 
            this.tabRegistrationDataContentControl.Controls.Add(this.labelControl1);
            this.tabRegistrationDataContentControl.Controls.Add(this.txtLicenseCode);
            this.tabRegistrationDataContentControl.Controls.Add(this.panelControl13);
            this.tabRegistrationDataContentControl.Controls.Add(this.labelControl73);
            this.tabRegistrationDataContentControl.Controls.Add(this.registryData_Password);
            this.tabRegistrationDataContentControl.Controls.Add(this.registryData_System);
            this.tabRegistrationDataContentControl.Controls.Add(this.registryData_Login);
            this.tabRegistrationDataContentControl.Controls.Add(this.labelControl70);
            this.tabRegistrationDataContentControl.Controls.Add(this.labelControl72);
            this.tabRegistrationDataContentControl.Controls.Add(this.labelControl71);
            this.tabRegistrationDataContentControl.Location = new System.Drawing.Point(188, 0);
            this.tabRegistrationDataContentControl.Name = "tabRegistrationDataContentControl";
            this.tabRegistrationDataContentControl.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.tabRegistrationDataContentControl.Size = new System.Drawing.Size(959, 438);
            this.tabRegistrationDataContentControl.TabIndex = 4;
            // 
            // tabAdministrativeDataContentControl
            // 
            this.tabAdministrativeDataContentControl.Controls.Add(this.xtraScrollableControl3);
            this.tabAdministrativeDataContentControl.Controls.Add(this.panelControl14);
            this.tabAdministrativeDataContentControl.Location = new System.Drawing.Point(188, 0);
            this.tabAdministrativeDataContentControl.Name = "tabAdministrativeDataContentControl";
            this.tabAdministrativeDataContentControl.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.tabAdministrativeDataContentControl.Size = new System.Drawing.Size(959, 438);
            this.tabAdministrativeDataContentControl.TabIndex = 5;
            // 
            // tabIntitutionsList
            // 
            this.tabIntitutionsList.Caption = "Instytucje przekazujące";
            this.tabIntitutionsList.ContentControl = this.tabIntitutionsListContentControl;
            this.tabIntitutionsList.Name = "tabIntitutionsList";
            this.tabIntitutionsList.Selected = false;
            // 
            // tabLegislativgeBodiesList
            // 
            this.tabLegislativgeBodiesList.Caption = "Organy wydające";
            this.tabLegislativgeBodiesList.ContentControl = this.tabLegislativgeBodiesListContentControl;
            this.tabLegislativgeBodiesList.Name = "tabLegislativgeBodiesList";
            this.tabLegislativgeBodiesList.Selected = false;
            // 
            // tabDocumentsOptions
            // 
            this.tabDocumentsOptions.Caption = "Ustawienia formatowania";
            this.tabDocumentsOptions.ContentControl = this.tabDocumentsOptionsContentControl;
            this.tabDocumentsOptions.Name = "tabDocumentsOptions";
            this.tabDocumentsOptions.Selected = false;
            // 
            // tabProxySettings
            // 
            this.tabProxySettings.Caption = "Ustawienia Proxy";
            this.tabProxySettings.ContentControl = this.tabProxySettingsContentControl;
            this.tabProxySettings.Name = "tabProxySettings";
            this.tabProxySettings.Selected = false;
            // 
            // tabRegistrationData
            // 
            this.tabRegistrationData.Caption = "Dane rejestracyjne";
            this.tabRegistrationData.ContentControl = this.tabRegistrationDataContentControl;
            this.tabRegistrationData.Name = "tabRegistrationData";
            this.tabRegistrationData.Selected = false;
            // 
            // tabAdministrativeData
            // 
            this.tabAdministrativeData.Caption = "Opcje administracyjne";
            this.tabAdministrativeData.ContentControl = this.tabAdministrativeDataContentControl;
            this.tabAdministrativeData.Name = "tabAdministrativeData";
            this.tabAdministrativeData.Selected = true;
            // 
            // btnSave
            // 
            this.btnSave.Caption = "Zapisz i zamknij";
            this.btnSave.Id = 0;
            this.btnSave.LargeImageIndex = 0;
            this.btnSave.Name = "btnSave";
            this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
            // 
            // btnSaveGlobals
            // 
            this.btnSaveGlobals.Caption = "Zapisz jako globalne";
            this.btnSaveGlobals.Id = 1;
            this.btnSaveGlobals.LargeImageIndex = 1;
            this.btnSaveGlobals.Name = "btnSaveGlobals";
            this.btnSaveGlobals.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveGlobals_ItemClick);
            // 
            // btnClose
            // 
            this.btnClose.Caption = "Zamknij";
            this.btnClose.Id = 2;
            this.btnClose.LargeImageIndex = 2;
            this.btnClose.Name = "btnClose";
            this.btnClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnClose_ItemClick);
            // 
            // btnSetAccess
            // 
            this.btnSetAccess.Caption = "Zabezpiecz hasłem";
            this.btnSetAccess.Id = 3;
            this.btnSetAccess.LargeImageIndex = 4;
            this.btnSetAccess.Name = "btnSetAccess";
            this.btnSetAccess.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetAccess_ItemClick);
            // 
            // btnRemovePassword
            // 
            this.btnRemovePassword.Caption = "Usuń hasło";
            this.btnRemovePassword.Id = 4;
            this.btnRemovePassword.LargeImageIndex = 5;
            this.btnRemovePassword.Name = "btnRemovePassword";
            this.btnRemovePassword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRemovePassword_ItemClick);
            // 
            // imagesLarge
            // 
            this.imagesLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.imagesLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imagesLarge.ImageStream")));
            this.imagesLarge.Images.SetKeyName(0, "zapiszUstawienia.png");
            this.imagesLarge.Images.SetKeyName(1, "zapiszUstawieniaGlobalne.png");
            this.imagesLarge.Images.SetKeyName(2, "CloseApplication.png");
            this.imagesLarge.Images.SetKeyName(3, "Folder.png");
            this.imagesLarge.Images.SetKeyName(4, "keys.png");
            this.imagesLarge.Images.SetKeyName(5, "keys_delete.png");
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Ustawienia";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.btnSave);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnSaveGlobals);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnSetAccess, true);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnRemovePassword);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnClose, true);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            this.ribbonPageGroup1.Text = "Opcje";
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ApplicationButtonText = null;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.btnSave,
            this.btnSaveGlobals,
            this.btnClose,
            this.btnSetAccess,
            this.btnRemovePassword});
            this.ribbonControl1.LargeImages = this.imagesLarge;
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 5;
            this.ribbonControl1.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Always;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbonControl1.Size = new System.Drawing.Size(1147, 144);
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1147, 582);
            this.Controls.Add(this.tabs);
            this.Controls.Add(this.ribbonControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.Ribbon = this.ribbonControl1;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "OptionsForm";
            ((System.ComponentModel.ISupportInitialize)(this.images)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gInstitutions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vInstitutions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gLegislativeBodies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vLegislativeBodies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).EndInit();
            this.panelControl9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
            this.panelControl8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grProxyCredentials)).EndInit();
            this.grProxyCredentials.ResumeLayout(false);
            this.grProxyCredentials.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyCredentials_Domain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyCredentials_Password.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyCredentials_UserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgProxyCredentials.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl12)).EndInit();
            this.panelControl12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyOptions_Port.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyOptions_Local.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyOptions_Address.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyOptions_UseProxy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyOptions_ProxyType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl13)).EndInit();
            this.panelControl13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLicenseCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.registryData_System.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.registryData_Login.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.registryData_Password.Properties)).EndInit();
            this.xtraScrollableControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GenerateXSDFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DebugMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl19)).EndInit();
            this.groupControl19.ResumeLayout(false);
            this.groupControl19.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSkins.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllowGlassWindow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HideLegalBasisPanel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShowPasteAsPanel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHidePrintButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHideXmlButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHideSignAsNORDARIAButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHideMK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHideSkins.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl18)).EndInit();
            this.groupControl18.ResumeLayout(false);
            this.groupControl18.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UseDocumentDateAsSigningDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SignInSeparatedProcess.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseUnqualifiedCertificates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminSettings_TSASerialNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminSettings_TSAUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl17)).EndInit();
            this.groupControl17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DisableSpellChecker.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHtmlViewersEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSmartItemAppending.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl16)).EndInit();
            this.groupControl16.ResumeLayout(false);
            this.groupControl16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RunLocalCopy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminSettings_DefaultDirectory_SubFolders.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminSettings_DefaultDirectory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl15)).EndInit();
            this.groupControl15.ResumeLayout(false);
            this.groupControl15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.adminSettings_JavaParameters.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl14)).EndInit();
            this.panelControl14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).EndInit();
            this.tabs.ResumeLayout(false);
            this.tabIntitutionsListContentControl.ResumeLayout(false);
            this.tabLegislativgeBodiesListContentControl.ResumeLayout(false);
            this.tabDocumentsOptionsContentControl.ResumeLayout(false);
            this.tabProxySettingsContentControl.ResumeLayout(false);
            this.tabProxySettingsContentControl.PerformLayout();
            this.tabRegistrationDataContentControl.ResumeLayout(false);
            this.tabRegistrationDataContentControl.PerformLayout();
            this.tabAdministrativeDataContentControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imagesLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.Utils.ImageCollection images;
        private DevExpress.XtraGrid.GridControl gInstitutions;
        private DevExpress.XtraGrid.Views.Grid.GridView vInstitutions;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnAddInstitution;
        private DevExpress.XtraEditors.SimpleButton btnDeleteInstitution;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton btnDeleteLegislaviveBody;
        private DevExpress.XtraEditors.SimpleButton btnAddLegislaviveBody;
        private DevExpress.XtraGrid.GridControl gLegislativeBodies;
        private DevExpress.XtraGrid.Views.Grid.GridView vLegislativeBodies;
        private System.Windows.Forms.Timer timer;
        private DevExpress.XtraEditors.RadioGroup proxyOptions_ProxyType;
        private DevExpress.XtraEditors.CheckEdit proxyOptions_UseProxy;
        private DevExpress.XtraEditors.CheckEdit proxyOptions_Local;
        private DevExpress.XtraEditors.LabelControl labelControl69;
        private DevExpress.XtraEditors.TextEdit proxyOptions_Address;
        private DevExpress.XtraEditors.LabelControl labelControl68;
        private DevExpress.XtraEditors.SpinEdit proxyOptions_Port;
        private DevExpress.XtraEditors.LabelControl labelControl70;
        private DevExpress.XtraEditors.LabelControl labelControl71;
        private DevExpress.XtraEditors.LabelControl labelControl72;
        private DevExpress.XtraEditors.TextEdit registryData_Login;
        private DevExpress.XtraEditors.TextEdit registryData_Password;
        private DevExpress.XtraEditors.ComboBoxEdit registryData_System;
        private DevExpress.XtraEditors.MemoEdit txtLicenseCode;
        private DevExpress.XtraEditors.LabelControl labelControl73;
        private DevExpress.XtraEditors.SimpleButton adminSettings_EnableJavaDebuging;
        private DevExpress.XtraEditors.LabelControl labelControl76;
        private DevExpress.XtraEditors.TextEdit adminSettings_JavaParameters;
        private DevExpress.XtraEditors.ButtonEdit adminSettings_DefaultDirectory;
        private DevExpress.XtraEditors.LabelControl labelControl77;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl83;
        private System.Windows.Forms.PictureBox pictureBox2;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl84;
        private System.Windows.Forms.PictureBox pictureBox3;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.PanelControl panelControl9;
        private DevExpress.XtraEditors.PanelControl panelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl86;
        private System.Windows.Forms.PictureBox pictureBox5;
        private DevExpress.XtraEditors.PanelControl panelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl88;
        private System.Windows.Forms.PictureBox pictureBox7;
        private DevExpress.XtraEditors.PanelControl panelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl89;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox9;
        private DevExpress.XtraEditors.PanelControl panelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl90;
        private System.Windows.Forms.PictureBox pictureBox10;
        private DevExpress.XtraEditors.GroupControl grProxyCredentials;
        private DevExpress.XtraEditors.TextEdit txtProxyCredentials_Password;
        private DevExpress.XtraEditors.TextEdit txtProxyCredentials_UserName;
        private DevExpress.XtraEditors.LabelControl labelControl91;
        private DevExpress.XtraEditors.RadioGroup rgProxyCredentials;
        private DevExpress.XtraEditors.LabelControl labelControl92;
        private DevExpress.XtraEditors.TextEdit txtProxyCredentials_Domain;
        private DevExpress.XtraEditors.LabelControl labelControl93;
        private DevExpress.XtraEditors.CheckEdit cbSmartItemAppending;
        private DevExpress.XtraEditors.ButtonEdit adminSettings_TSASerialNumber;
        private DevExpress.XtraEditors.LabelControl labelControl99;
        private DevExpress.XtraEditors.LabelControl labelControl100;
        private DevExpress.XtraEditors.SimpleButton btnRestoreInstitutions;
        private DevExpress.XtraEditors.SimpleButton btnRestoreLegislativeBodies;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl3;
        private DevExpress.XtraEditors.GroupControl groupControl16;
        private DevExpress.XtraEditors.GroupControl groupControl15;
        private DevExpress.XtraEditors.GroupControl groupControl19;
        private DevExpress.XtraEditors.CheckEdit cbHideMK;
        private DevExpress.XtraEditors.CheckEdit cbHideSkins;
        private DevExpress.XtraEditors.GroupControl groupControl18;
        private DevExpress.XtraEditors.GroupControl groupControl17;
        private DevExpress.XtraEditors.CheckEdit adminSettings_DefaultDirectory_SubFolders;
        private VELVENEX.Configuration.Export.Controls.DocumentOptionsControl documentOptionsControl;
        private DevExpress.XtraEditors.RadioGroup cbHtmlViewersEnabled;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.Utils.ImageCollection imagesLarge;
        private DevExpress.XtraBars.BarButtonItem btnSaveGlobals;
        private DevExpress.XtraBars.BarButtonItem btnClose;
        private DevExpress.XtraEditors.CheckEdit UseUnqualifiedCertificates;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.SimpleButton btnOpenUserFolder;
        private DevExpress.XtraEditors.SimpleButton btnOpenAppFolder;
        private DevExpress.XtraEditors.CheckEdit DebugMode;
        private DevExpress.XtraEditors.CheckEdit cbHideSignAsNORDARIAButton;
        private DevExpress.XtraEditors.CheckEdit cbHideXmlButton;
        private DevExpress.XtraEditors.CheckEdit cbHidePrintButton;
        private DevExpress.XtraEditors.ComboBoxEdit adminSettings_TSAUrl;
        private DevExpress.XtraEditors.CheckEdit SignInSeparatedProcess;
        private DevExpress.XtraEditors.CheckEdit GenerateXSDFile;
        private DevExpress.XtraEditors.CheckEdit DisableSpellChecker;
        private DevExpress.XtraEditors.CheckEdit ShowPasteAsPanel;
        private DevExpress.XtraEditors.CheckEdit HideLegalBasisPanel;
        private DevExpress.XtraBars.BarButtonItem btnSetAccess;
        private DevExpress.XtraBars.BarButtonItem btnRemovePassword;
        private DevExpress.XtraEditors.SimpleButton btnInstallRootCertyficates;
        private DevExpress.XtraEditors.CheckEdit AllowGlassWindow;
        private DevExpress.XtraEditors.SimpleButton btnSetLegislativeBodyAsDefault;
        private DevExpress.XtraEditors.CheckEdit RunLocalCopy;
        private DevExpress.XtraBars.Ribbon.BackstageViewControl tabs;
        private DevExpress.XtraBars.Ribbon.BackstageViewClientControl tabIntitutionsListContentControl;
        private DevExpress.XtraBars.Ribbon.BackstageViewClientControl tabLegislativgeBodiesListContentControl;
        private DevExpress.XtraBars.Ribbon.BackstageViewClientControl tabDocumentsOptionsContentControl;
        private DevExpress.XtraBars.Ribbon.BackstageViewClientControl tabProxySettingsContentControl;
        private DevExpress.XtraBars.Ribbon.BackstageViewClientControl tabRegistrationDataContentControl;
        private DevExpress.XtraBars.Ribbon.BackstageViewClientControl tabAdministrativeDataContentControl;
        private DevExpress.XtraBars.Ribbon.BackstageViewTabItem tabIntitutionsList;
        private DevExpress.XtraBars.Ribbon.BackstageViewTabItem tabLegislativgeBodiesList;
        private DevExpress.XtraBars.Ribbon.BackstageViewTabItem tabDocumentsOptions;
        private DevExpress.XtraBars.Ribbon.BackstageViewTabItem tabProxySettings;
        private DevExpress.XtraBars.Ribbon.BackstageViewTabItem tabRegistrationData;
        private DevExpress.XtraBars.Ribbon.BackstageViewTabItem tabAdministrativeData;
        private DevExpress.XtraEditors.ComboBoxEdit txtSkins;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btnIsBelongToUs;
        private DevExpress.XtraEditors.CheckEdit UseDocumentDateAsSigningDate;
    }
}
