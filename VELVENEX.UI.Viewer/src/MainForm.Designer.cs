namespace VELVENEX.UI.Viewer
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            m_Instance = null;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.backstageView = new DevExpress.XtraBars.Ribbon.BackstageViewControl();
            this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.backstageViewClientControl1 = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOpenZipFile = new System.Windows.Forms.AppMenuBox();
            this.btnOpenXSPFile = new System.Windows.Forms.AppMenuBox();
            this.btnOpenZipxFile = new System.Windows.Forms.AppMenuBox();
            this.btnImportLapxFile = new System.Windows.Forms.AppMenuBox();
            this.smallImages = new DevExpress.Utils.ImageCollection(this.components);
            this.btnCreateXSPFile = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.tabOpenFile = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.btnHelp = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.btnProgramOptions = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.btnClose = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.btnAbout = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpen = new DevExpress.XtraBars.BarButtonItem();
            this.openMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnOpenZipx = new DevExpress.XtraBars.BarButtonItem();
            this.btnImportLapx = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenXSP = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenZIP = new DevExpress.XtraBars.BarButtonItem();
            this.btnCloseApplication = new DevExpress.XtraBars.BarButtonItem();
            this.btnLaw_U = new DevExpress.XtraBars.BarButtonItem();
            this.btnLaw_R = new DevExpress.XtraBars.BarButtonItem();
            this.btnLaw_Z = new DevExpress.XtraBars.BarButtonItem();
            this.lblCopyright = new DevExpress.XtraBars.BarStaticItem();
            this.btnCreateXSP = new DevExpress.XtraBars.BarButtonItem();
            this.lblMessage = new DevExpress.XtraBars.BarStaticItem();
            this.btnLegalis = new DevExpress.XtraBars.BarButtonItem();
            this.btnOptions = new DevExpress.XtraBars.BarButtonItem();
            this.btnLegislator = new DevExpress.XtraBars.BarButtonItem();
            this.btnFacebook = new DevExpress.XtraBars.BarButtonItem();
            this.largeImages = new DevExpress.Utils.ImageCollection(this.components);
            this.rpHome = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgFileHandling = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.progressBarEdit = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.applicationMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.xtraTabbedMdiManager = new Solmeren.WindowsForms.ControlLibrary.Controls.SolmerenTabbedMdiManager(this.components);
            this.imageCollectionRecentProjectsMenu = new DevExpress.Utils.ImageCollection(this.components);
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            this.backstageView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
            this.backstageViewClientControl1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.smallImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.openMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionRecentProjectsMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonDropDownControl = this.backstageView;
            this.ribbon.ApplicationButtonText = "Plik";
            this.ribbon.Controller = this.barAndDockingController;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Images = this.smallImages;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.btnAbout,
            this.btnOpen,
            this.btnCloseApplication,
            this.btnLaw_U,
            this.btnLaw_R,
            this.btnLaw_Z,
            this.lblCopyright,
            this.btnCreateXSP,
            this.lblMessage,
            this.btnOpenZipx,
            this.btnOpenXSP,
            this.btnOpenZIP,
            this.btnLegalis,
            this.btnOptions,
            this.btnImportLapx,
            this.btnLegislator,
            this.btnFacebook});
            this.ribbon.LargeImages = this.largeImages;
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 18;
            this.ribbon.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Always;
            this.ribbon.Name = "ribbon";
            this.ribbon.PageHeaderItemLinks.Add(this.btnAbout);
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpHome});
            this.ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.progressBarEdit});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.MacOffice;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(1048, 144);
            this.ribbon.StatusBar = this.ribbonStatusBar1;
            this.ribbon.Toolbar.ItemLinks.Add(this.btnOpen);
            this.ribbon.Toolbar.ItemLinks.Add(this.btnCloseApplication);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // backstageView
            // 
            this.backstageView.ColorScheme = DevExpress.XtraBars.Ribbon.RibbonControlColorScheme.Default;
            this.backstageView.Controller = this.barAndDockingController;
            this.backstageView.Controls.Add(this.backstageViewClientControl1);
            this.backstageView.Images = this.smallImages;
            this.backstageView.Items.Add(this.btnCreateXSPFile);
            this.backstageView.Items.Add(this.tabOpenFile);
            this.backstageView.Items.Add(this.btnHelp);
            this.backstageView.Items.Add(this.btnProgramOptions);
            this.backstageView.Items.Add(this.backstageViewItemSeparator1);
            this.backstageView.Items.Add(this.btnClose);
            this.backstageView.Location = new System.Drawing.Point(158, 150);
            this.backstageView.Name = "backstageView";
            this.backstageView.Ribbon = this.ribbon;
            this.backstageView.SelectedTab = this.tabOpenFile;
            this.backstageView.SelectedTabIndex = 1;
            this.backstageView.Size = new System.Drawing.Size(703, 453);
            this.backstageView.TabIndex = 3;
            this.backstageView.Text = "backstageViewControl1";
            // 
            // barAndDockingController
            // 
            this.barAndDockingController.LookAndFeel.SkinName = "Seven";
            this.barAndDockingController.PropertiesBar.AllowLinkLighting = false;
            this.barAndDockingController.PropertiesBar.DefaultGlyphSize = new System.Drawing.Size(16, 16);
            this.barAndDockingController.PropertiesBar.DefaultLargeGlyphSize = new System.Drawing.Size(32, 32);
            // 
            // backstageViewClientControl1
            // 
            this.backstageViewClientControl1.Controls.Add(this.panel1);
            this.backstageViewClientControl1.Location = new System.Drawing.Point(136, 71);
            this.backstageViewClientControl1.Name = "backstageViewClientControl1";
            this.backstageViewClientControl1.Size = new System.Drawing.Size(566, 381);
            this.backstageViewClientControl1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.btnOpenZipFile);
            this.panel1.Controls.Add(this.btnOpenXSPFile);
            this.panel1.Controls.Add(this.btnOpenZipxFile);
            this.panel1.Controls.Add(this.btnImportLapxFile);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(566, 381);
            this.panel1.TabIndex = 0;
            // 
            // btnOpenZipFile
            // 
            this.btnOpenZipFile.DescriptionText = "Otwiera plik ZIP zawierający akt prawny utworzony w programie NORDARIA.";
            this.btnOpenZipFile.DescriptionTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.btnOpenZipFile.HeaderText = "Otwórz akt prawny ZIP";
            this.btnOpenZipFile.HeaderTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(106)))), ((int)(((byte)(106)))));
            this.btnOpenZipFile.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenZipFile.Image")));
            this.btnOpenZipFile.Location = new System.Drawing.Point(16, 271);
            this.btnOpenZipFile.Name = "btnOpenZipFile";
            this.btnOpenZipFile.Size = new System.Drawing.Size(350, 79);
            this.btnOpenZipFile.TabIndex = 23;
            this.btnOpenZipFile.Text = "appMenuBox1";
            this.btnOpenZipFile.Click += new System.EventHandler(this.btnOpenZipFile_Click);
            // 
            // btnOpenXSPFile
            // 
            this.btnOpenXSPFile.DescriptionText = "Otwiera plik aktu prawnego w formacie XSP.";
            this.btnOpenXSPFile.DescriptionTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.btnOpenXSPFile.HeaderText = "Otwórz akt prawny XSP";
            this.btnOpenXSPFile.HeaderTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(106)))), ((int)(((byte)(106)))));
            this.btnOpenXSPFile.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenXSPFile.Image")));
            this.btnOpenXSPFile.Location = new System.Drawing.Point(16, 186);
            this.btnOpenXSPFile.Name = "btnOpenXSPFile";
            this.btnOpenXSPFile.Size = new System.Drawing.Size(350, 79);
            this.btnOpenXSPFile.TabIndex = 22;
            this.btnOpenXSPFile.Text = "appMenuBox1";
            this.btnOpenXSPFile.Click += new System.EventHandler(this.btnOpenXSPFile_Click);
            // 
            // btnOpenZipxFile
            // 
            this.btnOpenZipxFile.DescriptionText = "Otwiera akt prawny z pliku ZIPX programu Edytor Aktów Prawnych XML i VELVENEX XML Legislator.";
            this.btnOpenZipxFile.DescriptionTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.btnOpenZipxFile.HeaderText = "Otwórz akt prawny ZIPX";
            this.btnOpenZipxFile.HeaderTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(106)))), ((int)(((byte)(106)))));
            this.btnOpenZipxFile.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenZipxFile.Image")));
            this.btnOpenZipxFile.Location = new System.Drawing.Point(16, 16);
            this.btnOpenZipxFile.Name = "btnOpenZipxFile";
            this.btnOpenZipxFile.Size = new System.Drawing.Size(350, 79);
            this.btnOpenZipxFile.TabIndex = 21;
            this.btnOpenZipxFile.Text = "appMenuBox1";
            this.btnOpenZipxFile.Click += new System.EventHandler(this.btnOpenZipxFile_Click);
            // 
            // btnImportLapxFile
            // 
            this.btnImportLapxFile.DescriptionText = "Importuj akt prawny z pliku LAPX z poprzednich wersji Edytora Aktów Prawnych XML i VELVENEX XML Legislator.";
            this.btnImportLapxFile.DescriptionTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.btnImportLapxFile.HeaderText = "Importuj akt prawny z LAPX";
            this.btnImportLapxFile.HeaderTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(106)))), ((int)(((byte)(106)))));
            this.btnImportLapxFile.Image = ((System.Drawing.Image)(resources.GetObject("btnImportLapxFile.Image")));
            this.btnImportLapxFile.Location = new System.Drawing.Point(16, 101);
            this.btnImportLapxFile.Name = "btnImportLapxFile";
            this.btnImportLapxFile.Size = new System.Drawing.Size(350, 79);
            this.btnImportLapxFile.TabIndex = 20;
            this.btnImportLapxFile.Text = "appMenuBox1";
            this.btnImportLapxFile.Click += new System.EventHandler(this.btnImportLapxFile_Click);
            // 
            // smallImages
            // 
            this.smallImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("smallImages.ImageStream")));
            this.smallImages.Images.SetKeyName(0, "CloseApplication16.png");
            this.smallImages.Images.SetKeyName(1, "rozporzadzenie16.png");
            this.smallImages.Images.SetKeyName(2, "VELVENEX16.png");
            this.smallImages.Images.SetKeyName(3, "import_xsp_16.png");
            this.smallImages.Images.SetKeyName(4, "otworz16.png");
            this.smallImages.Images.SetKeyName(5, "otworz_nordaria16.png");
            this.smallImages.Images.SetKeyName(6, "otworz_lapx16.png");
            this.smallImages.Images.SetKeyName(7, "otworz_xsp16.png");
            this.smallImages.Images.SetKeyName(8, "pomoc16.png");
            this.smallImages.Images.SetKeyName(9, "Galdavel16.png");
            this.smallImages.Images.SetKeyName(10, "drukuj_16.png");
            this.smallImages.Images.SetKeyName(11, "pdf_file_16.png");
            this.smallImages.Images.SetKeyName(12, "podpisBezDaty_16.png");
            this.smallImages.Images.SetKeyName(13, "podpisInfo_16.png");
            this.smallImages.Images.SetKeyName(14, "podpisWeryfikuj_16.png");
            this.smallImages.Images.SetKeyName(15, "podpiszNordaria_16.png");
            this.smallImages.Images.SetKeyName(16, "podpiszLapx_16.png");
            this.smallImages.Images.SetKeyName(17, "export_pdf_16.png");
            this.smallImages.Images.SetKeyName(18, "podpis_multi.png");
            this.smallImages.Images.SetKeyName(19, "xml_16.png");
            this.smallImages.Images.SetKeyName(20, "zalacznik16.png");
            this.smallImages.Images.SetKeyName(21, "zapisz16.png");
            this.smallImages.Images.SetKeyName(22, "ustawienia_16.png");
            this.smallImages.Images.SetKeyName(23, "FACEBOOK16.png");
            // 
            // btnCreateXSPFile
            // 
            this.btnCreateXSPFile.Caption = "Utwórz plik XSP";
            this.btnCreateXSPFile.ImageIndex = 3;
            this.btnCreateXSPFile.Name = "btnCreateXSPFile";
            this.btnCreateXSPFile.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnCreateXSPFile_ItemClick);
            // 
            // tabOpenFile
            // 
            this.tabOpenFile.Caption = "Otwórz";
            this.tabOpenFile.ContentControl = this.backstageViewClientControl1;
            this.tabOpenFile.Name = "tabOpenFile";
            this.tabOpenFile.Selected = true;
            // 
            // btnHelp
            // 
            this.btnHelp.Caption = "Pomoc";
            this.btnHelp.ImageIndex = 8;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnHelp_ItemClick);
            // 
            // btnProgramOptions
            // 
            this.btnProgramOptions.Caption = "Opcje programu";
            this.btnProgramOptions.ImageIndex = 22;
            this.btnProgramOptions.Name = "btnProgramOptions";
            this.btnProgramOptions.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnProgramOptions_ItemClick);
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // btnClose
            // 
            this.btnClose.Caption = "Zakończ";
            this.btnClose.ImageIndex = 0;
            this.btnClose.Name = "btnClose";
            this.btnClose.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnClose_ItemClick);
            // 
            // btnAbout
            // 
            this.btnAbout.Caption = "Pomoc";
            this.btnAbout.Description = "Informacje o programie i pomocy technicznej";
            this.btnAbout.Id = 0;
            this.btnAbout.ImageIndex = 8;
            this.btnAbout.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
            this.btnAbout.LargeImageIndex = 8;
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAbout_ItemClick);
            // 
            // btnOpen
            // 
            this.btnOpen.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.btnOpen.Caption = "Otwórz";
            this.btnOpen.Description = "Otwiera plik aktu prawnego w formacie ZIPX i ZIP oraz pliki niektóre XML";
            this.btnOpen.DropDownControl = this.openMenu;
            this.btnOpen.Id = 1;
            this.btnOpen.ImageIndex = 4;
            this.btnOpen.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.btnOpen.LargeImageIndex = 4;
            this.btnOpen.Name = "btnOpen";
            toolTipTitleItem1.Text = "Otwórz akt prawny";
            toolTipItem1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            toolTipItem1.Appearance.Options.UseImage = true;
            toolTipItem1.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem1.Image")));
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Otwiera plik aktu prawnego w formacie ZIPX (Edytor Aktów Prawnych XML firmy SOLMEREN PRO) i ZIP (MSWiA NORDARIA) oraz pliki XML tworzone w Kancelarii Sejmu RP.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnOpen.SuperTip = superToolTip1;
            this.btnOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpen_ItemClick);
            // 
            // openMenu
            // 
            this.openMenu.ItemLinks.Add(this.btnOpenZipx);
            this.openMenu.ItemLinks.Add(this.btnImportLapx);
            this.openMenu.ItemLinks.Add(this.btnOpenXSP, true);
            this.openMenu.ItemLinks.Add(this.btnOpenZIP);
            this.openMenu.Name = "openMenu";
            this.openMenu.Ribbon = this.ribbon;
            // 
            // btnOpenZipx
            // 
            this.btnOpenZipx.Caption = "Otwórz plik ZIPX";
            this.btnOpenZipx.Description = "Otwiera plik aktu prawnego w formacie ZIPX";
            this.btnOpenZipx.Id = 10;
            this.btnOpenZipx.ImageIndex = 4;
            this.btnOpenZipx.LargeImageIndex = 4;
            this.btnOpenZipx.Name = "btnOpenZipx";
            this.btnOpenZipx.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpenZipx_ItemClick);
            // 
            // btnImportLapx
            // 
            this.btnImportLapx.Caption = "Importuj plik LAPX";
            this.btnImportLapx.Description = "Konwertuje i otwiera jako plik aktu prawnego w formacie ZIPX";
            this.btnImportLapx.Id = 15;
            this.btnImportLapx.ImageIndex = 6;
            this.btnImportLapx.LargeImageIndex = 6;
            this.btnImportLapx.Name = "btnImportLapx";
            this.btnImportLapx.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnImportLapx_ItemClick);
            // 
            // btnOpenXSP
            // 
            this.btnOpenXSP.Caption = "Otwórz plik XSP";
            this.btnOpenXSP.Description = "Otwiera plik aktu prawnego w formacie XSP";
            this.btnOpenXSP.Id = 11;
            this.btnOpenXSP.ImageIndex = 7;
            this.btnOpenXSP.LargeImageIndex = 7;
            this.btnOpenXSP.Name = "btnOpenXSP";
            this.btnOpenXSP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpenXSP_ItemClick);
            // 
            // btnOpenZIP
            // 
            this.btnOpenZIP.Caption = "Otwórz plik NORDARIA";
            this.btnOpenZIP.Description = "Otwiera plik ZIP zawierający akt prawny utworzony w programie NORDARIA";
            this.btnOpenZIP.Id = 12;
            this.btnOpenZIP.ImageIndex = 5;
            this.btnOpenZIP.LargeImageIndex = 5;
            this.btnOpenZIP.Name = "btnOpenZIP";
            this.btnOpenZIP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpenZIP_ItemClick);
            // 
            // btnCloseApplication
            // 
            this.btnCloseApplication.Caption = "Zamknij";
            this.btnCloseApplication.Description = "Zamknij przegladarke aktów prawnych XML.";
            this.btnCloseApplication.Id = 2;
            this.btnCloseApplication.ImageIndex = 0;
            this.btnCloseApplication.LargeImageIndex = 0;
            this.btnCloseApplication.Name = "btnCloseApplication";
            toolTipTitleItem2.Text = "Zamknij";
            toolTipItem2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            toolTipItem2.Appearance.Options.UseImage = true;
            toolTipItem2.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem2.Image")));
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Zamyka program \"Przeglądarkar Aktów Prawnych XML\" oraz otwarte dokumenty.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnCloseApplication.SuperTip = superToolTip2;
            this.btnCloseApplication.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCloseApplication_ItemClick);
            // 
            // btnLaw_U
            // 
            this.btnLaw_U.Caption = "Ustawa";
            this.btnLaw_U.Id = 4;
            this.btnLaw_U.ImageIndex = 1;
            this.btnLaw_U.LargeImageIndex = 1;
            this.btnLaw_U.Name = "btnLaw_U";
            toolTipTitleItem3.Text = "Ustawa z dnia 20 lipca 2000 r.";
            toolTipItem3.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image2")));
            toolTipItem3.Appearance.Options.UseImage = true;
            toolTipItem3.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem3.Image")));
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "o ogłaszaniu aktów normatywnych i niektórych innych aktów prawnych (tekst jednolity).";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnLaw_U.SuperTip = superToolTip3;
            this.btnLaw_U.Tag = "http://www.publisher.example/pdf/raport/12_2012_tekst%20jednolity.pdf";
            // 
            // btnLaw_R
            // 
            this.btnLaw_R.Caption = "Rozporządzenie";
            this.btnLaw_R.Id = 5;
            this.btnLaw_R.ImageIndex = 1;
            this.btnLaw_R.LargeImageIndex = 1;
            this.btnLaw_R.Name = "btnLaw_R";
            toolTipTitleItem4.Text = "Rozporządzenie Prezesa Rady Ministrów z dnia 27 grudnia 2011 r.";
            toolTipItem4.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image3")));
            toolTipItem4.Appearance.Options.UseImage = true;
            toolTipItem4.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem4.Image")));
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = resources.GetString("toolTipItem4.Text");
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnLaw_R.SuperTip = superToolTip4;
            this.btnLaw_R.Tag = "http://www.publisher.example/pdf/D2011289169901_Legislator.pdf";
            // 
            // btnLaw_Z
            // 
            this.btnLaw_Z.Caption = "Zasady techniki prawodawczej";
            this.btnLaw_Z.Id = 6;
            this.btnLaw_Z.ImageIndex = 1;
            this.btnLaw_Z.LargeImageIndex = 1;
            this.btnLaw_Z.Name = "btnLaw_Z";
            toolTipTitleItem5.Text = "Rozporządzenie Prezesa Rady Ministrów z dnia 20 czerwca 2002 r. ";
            toolTipItem5.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image4")));
            toolTipItem5.Appearance.Options.UseImage = true;
            toolTipItem5.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem5.Image")));
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "w sprawie \"Zasad techniki prawodawczej\".";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.btnLaw_Z.SuperTip = superToolTip5;
            this.btnLaw_Z.Tag = "http://www.publisher.example/pdf/raport/04_6_zasady_techniki_prawodawczej.pdf";
            // 
            // lblCopyright
            // 
            this.lblCopyright.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.lblCopyright.Caption = "...";
            this.lblCopyright.Id = 7;
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // btnCreateXSP
            // 
            this.btnCreateXSP.Caption = "Utwórz plik XSP";
            this.btnCreateXSP.Description = "Tworzy plik XSP na podstawie wskazanych plików źródłowych.";
            this.btnCreateXSP.Id = 8;
            this.btnCreateXSP.ImageIndex = 3;
            this.btnCreateXSP.LargeImageIndex = 3;
            this.btnCreateXSP.Name = "btnCreateXSP";
            toolTipTitleItem6.Text = "Utwórz plik XSP";
            toolTipItem6.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image5")));
            toolTipItem6.Appearance.Options.UseImage = true;
            toolTipItem6.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem6.Image")));
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Tworzy plik XSP zawierający ustawę Sejmu RP na podstawie wskazanych plików źródłowych.";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.btnCreateXSP.SuperTip = superToolTip6;
            this.btnCreateXSP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCreateXSP_ItemClick);
            // 
            // lblMessage
            // 
            this.lblMessage.Id = 9;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // btnLegalis
            // 
            this.btnLegalis.Caption = "Poznaj\r\nSIP Legalis JST";
            this.btnLegalis.Id = 13;
            this.btnLegalis.ImageIndex = 9;
            this.btnLegalis.LargeImageIndex = 9;
            this.btnLegalis.Name = "btnLegalis";
            this.btnLegalis.Tag = "http://www.publisher.example/legalis-jst";
            this.btnLegalis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LinkClick);
            // 
            // btnOptions
            // 
            this.btnOptions.Caption = "Opcje programu";
            this.btnOptions.Description = "Pozwala na ustawienie m.in. proxy.";
            this.btnOptions.Id = 14;
            this.btnOptions.ImageIndex = 22;
            this.btnOptions.LargeImageIndex = 23;
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOptions_ItemClick);
            // 
            // btnLegislator
            // 
            this.btnLegislator.Caption = "Poznaj\r\nLegislator Premium";
            this.btnLegislator.Id = 16;
            this.btnLegislator.LargeImageIndex = 2;
            this.btnLegislator.Name = "btnLegislator";
            this.btnLegislator.Tag = "http://www.publisher.example/LegislatorPremium";
            this.btnLegislator.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LinkClick);
            // 
            // btnFacebook
            // 
            this.btnFacebook.Caption = "Dołącz do nas na facebook.com";
            this.btnFacebook.Id = 17;
            this.btnFacebook.ImageIndex = 23;
            this.btnFacebook.LargeImageIndex = 24;
            this.btnFacebook.Name = "btnFacebook";
            this.btnFacebook.Tag = "~http://www.facebook.com/example.publisher";
            this.btnFacebook.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LinkClick);
            // 
            // largeImages
            // 
            this.largeImages.ImageSize = new System.Drawing.Size(32, 32);
            this.largeImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("largeImages.ImageStream")));
            this.largeImages.Images.SetKeyName(0, "CloseApplication.png");
            this.largeImages.Images.SetKeyName(1, "rozporzadzenie.png");
            this.largeImages.Images.SetKeyName(2, "logo-legislator-premium-32.png");
            this.largeImages.Images.SetKeyName(3, "import_xsp.png");
            this.largeImages.Images.SetKeyName(4, "otworz.png");
            this.largeImages.Images.SetKeyName(5, "otworz_nordaria.png");
            this.largeImages.Images.SetKeyName(6, "otworz_lapx.png");
            this.largeImages.Images.SetKeyName(7, "otworz_xsp.png");
            this.largeImages.Images.SetKeyName(8, "pomoc.png");
            this.largeImages.Images.SetKeyName(9, "Galdavel.png");
            this.largeImages.Images.SetKeyName(10, "drukuj.png");
            this.largeImages.Images.SetKeyName(11, "pdf_file.png");
            this.largeImages.Images.SetKeyName(12, "podpis.png");
            this.largeImages.Images.SetKeyName(13, "podpisBezDaty.png");
            this.largeImages.Images.SetKeyName(14, "podpisInfo.png");
            this.largeImages.Images.SetKeyName(15, "podpisWeryfikuj.png");
            this.largeImages.Images.SetKeyName(16, "podpiszNordaria.png");
            this.largeImages.Images.SetKeyName(17, "podpiszLapx.png");
            this.largeImages.Images.SetKeyName(18, "export_pdf.png");
            this.largeImages.Images.SetKeyName(19, "podpis_multi.png");
            this.largeImages.Images.SetKeyName(20, "xml.png");
            this.largeImages.Images.SetKeyName(21, "zalacznik.png");
            this.largeImages.Images.SetKeyName(22, "zapisz.png");
            this.largeImages.Images.SetKeyName(23, "ustawienia_.png");
            this.largeImages.Images.SetKeyName(24, "FACEBOOK32.png");
            // 
            // rpHome
            // 
            this.rpHome.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgFileHandling});
            this.rpHome.Name = "rpHome";
            this.rpHome.Text = "Start";
            // 
            // rpgFileHandling
            // 
            this.rpgFileHandling.ItemLinks.Add(this.btnOpen);
            this.rpgFileHandling.ItemLinks.Add(this.btnLegislator, true);
            this.rpgFileHandling.ItemLinks.Add(this.btnLegalis);
            this.rpgFileHandling.ItemLinks.Add(this.btnFacebook);
            this.rpgFileHandling.ItemLinks.Add(this.btnCloseApplication, true);
            this.rpgFileHandling.Name = "rpgFileHandling";
            this.rpgFileHandling.ShowCaptionButton = false;
            this.rpgFileHandling.Text = "Podstawowe";
            // 
            // progressBarEdit
            // 
            this.progressBarEdit.Name = "progressBarEdit";
            this.progressBarEdit.Step = 1;
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.lblCopyright);
            this.ribbonStatusBar1.ItemLinks.Add(this.lblMessage);
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 750);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbon;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(1048, 31);
            // 
            // applicationMenu
            // 
            this.applicationMenu.ItemLinks.Add(this.btnCreateXSP);
            this.applicationMenu.ItemLinks.Add(this.btnOpen);
            this.applicationMenu.ItemLinks.Add(this.btnAbout, true);
            this.applicationMenu.ItemLinks.Add(this.btnOptions);
            this.applicationMenu.ItemLinks.Add(this.btnCloseApplication, true);
            this.applicationMenu.Name = "applicationMenu";
            this.applicationMenu.Ribbon = this.ribbon;
            // 
            // xtraTabbedMdiManager
            // 
            this.xtraTabbedMdiManager.AppearancePage.Header.BackColor = System.Drawing.Color.Transparent;
            this.xtraTabbedMdiManager.AppearancePage.Header.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xtraTabbedMdiManager.AppearancePage.Header.Options.UseBackColor = true;
            this.xtraTabbedMdiManager.AppearancePage.Header.Options.UseFont = true;
            this.xtraTabbedMdiManager.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.Transparent;
            this.xtraTabbedMdiManager.AppearancePage.HeaderActive.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.xtraTabbedMdiManager.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.xtraTabbedMdiManager.AppearancePage.HeaderActive.Options.UseFont = true;
            this.xtraTabbedMdiManager.AppearancePage.PageClient.BackColor = System.Drawing.Color.Transparent;
            this.xtraTabbedMdiManager.AppearancePage.PageClient.Options.UseBackColor = true;
            this.xtraTabbedMdiManager.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTabbedMdiManager.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTabbedMdiManager.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InAllTabPagesAndTabControlHeader;
            this.xtraTabbedMdiManager.Controller = this.barAndDockingController;
            this.xtraTabbedMdiManager.MdiParent = this;
            this.xtraTabbedMdiManager.PageAdded += new DevExpress.XtraTabbedMdi.MdiTabPageEventHandler(this.xtraTabbedMdiManager_PageAdded);
            // 
            // imageCollectionRecentProjectsMenu
            // 
            this.imageCollectionRecentProjectsMenu.ImageSize = new System.Drawing.Size(15, 15);
            this.imageCollectionRecentProjectsMenu.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionRecentProjectsMenu.ImageStream")));
            // 
            // popupMenu1
            // 
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.Ribbon = this.ribbon;
            // 
            // MainForm
            // 
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.False;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1048, 781);
            this.Controls.Add(this.backstageView);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbon);
            this.IsMdiContainer = true;
            this.MinimumSize = new System.Drawing.Size(1024, 782);
            this.Name = "MainForm";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.ribbonStatusBar1;
            this.Text = "Plik";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.MdiChildActivate += new System.EventHandler(this.MainForm_MdiChildActivate);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            this.backstageView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
            this.backstageViewClientControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.smallImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.openMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionRecentProjectsMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpHome;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgFileHandling;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu;
        private DevExpress.Utils.ImageCollection smallImages;
        private DevExpress.XtraBars.BarButtonItem btnAbout;
        private DevExpress.Utils.ImageCollection largeImages;
        private DevExpress.XtraBars.BarButtonItem btnOpen;
        private Solmeren.WindowsForms.ControlLibrary.Controls.SolmerenTabbedMdiManager xtraTabbedMdiManager;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController;
        private DevExpress.XtraBars.BarButtonItem btnCloseApplication;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar progressBarEdit;
        private DevExpress.XtraBars.BarButtonItem btnLaw_U;
        private DevExpress.XtraBars.BarButtonItem btnLaw_R;
        private DevExpress.XtraBars.BarButtonItem btnLaw_Z;
        private DevExpress.XtraBars.BarStaticItem lblCopyright;
        private DevExpress.Utils.ImageCollection imageCollectionRecentProjectsMenu;
        private DevExpress.XtraBars.BarButtonItem btnCreateXSP;
        private DevExpress.XtraBars.BarStaticItem lblMessage;
        private DevExpress.XtraBars.PopupMenu openMenu;
        private DevExpress.XtraBars.BarButtonItem btnOpenZipx;
        private DevExpress.XtraBars.BarButtonItem btnOpenXSP;
        private DevExpress.XtraBars.BarButtonItem btnOpenZIP;
        private DevExpress.XtraBars.BarButtonItem btnLegalis;
        private DevExpress.XtraBars.BarButtonItem btnOptions;
        private DevExpress.XtraBars.BarButtonItem btnImportLapx;
        private DevExpress.XtraBars.BarButtonItem btnLegislator;
        private DevExpress.XtraBars.Ribbon.BackstageViewControl backstageView;
        private DevExpress.XtraBars.Ribbon.BackstageViewClientControl backstageViewClientControl1;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnCreateXSPFile;
        private DevExpress.XtraBars.Ribbon.BackstageViewTabItem tabOpenFile;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnHelp;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnProgramOptions;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnClose;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.AppMenuBox btnOpenZipxFile;
        private System.Windows.Forms.AppMenuBox btnImportLapxFile;
        private System.Windows.Forms.AppMenuBox btnOpenXSPFile;
        private System.Windows.Forms.AppMenuBox btnOpenZipFile;
        private DevExpress.XtraBars.BarButtonItem btnFacebook;
    }
}
