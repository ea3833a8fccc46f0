namespace VELVENEX.UI
{
    partial class MainForm
    {

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup2 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup3 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup4 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem19 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem20 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem21 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem22 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem18 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem23 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem19 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem24 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip20 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem25 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem20 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem26 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip21 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem27 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem21 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip22 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem28 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem22 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip23 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem29 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem23 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip24 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem30 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem24 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip25 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem31 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem25 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip26 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem32 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem26 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem33 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip27 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem34 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem27 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip28 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem35 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem28 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip29 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem36 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem29 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip30 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem37 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem30 = new DevExpress.Utils.ToolTipItem();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.smallImages = new DevExpress.Utils.ImageCollection(this.components);
            this.btnNewProject = new DevExpress.XtraBars.BarButtonItem();
            this.btnNewProjectPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnCreateProjectFrom = new DevExpress.XtraBars.BarButtonItem();
            this.btnClose = new DevExpress.XtraBars.BarButtonItem();
            this.btnCloseProject = new DevExpress.XtraBars.BarButtonItem();
            this.btnHelp = new DevExpress.XtraBars.BarButtonItem();
            this.mnuOpen = new DevExpress.XtraBars.BarSubItem();
            this.btnOpenZipx = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenXSP = new DevExpress.XtraBars.BarButtonItem();
            this.btnCreateXSP = new DevExpress.XtraBars.BarButtonItem();
            this.btnImportNordaria = new DevExpress.XtraBars.BarButtonItem();
            this.rgbiSkins = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.iPaintStyle = new DevExpress.XtraBars.BarSubItem();
            this.lblLogonetAs = new DevExpress.XtraBars.BarStaticItem();
            this.mnuSave = new DevExpress.XtraBars.BarSubItem();
            this.btnSaveLapx = new DevExpress.XtraBars.BarButtonItem();
            this.btnSaveLapxPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.btnCopyProject = new DevExpress.XtraBars.BarButtonItem();
            this.btnLoadLapx = new DevExpress.XtraBars.BarButtonItem();
            this.btnUPE = new DevExpress.XtraBars.BarButtonItem();
            this.lblVersion = new DevExpress.XtraBars.BarStaticItem();
            this.btnImportBestia = new DevExpress.XtraBars.BarButtonItem();
            this.btnBestiaPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnImportBestia_XML = new DevExpress.XtraBars.BarButtonItem();
            this.btnImportBestia_Images = new DevExpress.XtraBars.BarButtonItem();
            this.btnMinimize = new DevExpress.XtraBars.BarButtonItem();
            this.btnOptions_PDF = new DevExpress.XtraBars.BarButtonItem();
            this.btnBuyNow = new DevExpress.XtraBars.BarButtonItem();
            this.btnDocumentation = new DevExpress.XtraBars.BarButtonItem();
            this.btnSendMessage = new DevExpress.XtraBars.BarButtonItem();
            this.btnShowStartPage = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenRtfEditor = new DevExpress.XtraBars.BarButtonItem();
            this.btnDocumentation_Attachment1 = new DevExpress.XtraBars.BarButtonItem();
            this.btnDocumentation_Attachment2 = new DevExpress.XtraBars.BarButtonItem();
            this.btnDocumentation_Attachment3 = new DevExpress.XtraBars.BarButtonItem();
            this.btnAllExercises = new DevExpress.XtraBars.BarButtonItem();
            this.btnUpeProposal = new DevExpress.XtraBars.BarButtonItem();
            this.lblMemoryUsage = new DevExpress.XtraBars.BarStaticItem();
            this.btnCloseAllWindows = new DevExpress.XtraBars.BarButtonItem();
            this.btnImportXml = new DevExpress.XtraBars.BarButtonItem();
            this.btnDocumentOptions = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonProgressEdit = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.btnRenewLicense = new DevExpress.XtraBars.BarButtonItem();
            this.lblIsConnected = new DevExpress.XtraBars.BarStaticItem();
            this.btnSkrybot = new DevExpress.XtraBars.BarButtonItem();
            this.btnUpeProposal4 = new DevExpress.XtraBars.BarButtonItem();
            this.btnBuyNowMenu = new DevExpress.XtraBars.BarSubItem();
            this.btnBuyNowOrder = new DevExpress.XtraBars.BarButtonItem();
            this.btnImportLapx = new DevExpress.XtraBars.BarButtonItem();
            this.largeImages = new DevExpress.Utils.ImageCollection(this.components);
            this.rpMainPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rgProject = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rgProjectWorkGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rgImport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rgCommunicationModule = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rgBuyNow = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpFiles = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rgStartPage = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rgOpenedProjects = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpExercises = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rgDocumentation = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rgExercises = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpWorkgroup = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rgOptions = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rgSkins = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rgAddOns = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemMarqueeProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.imageCollectionRecentProjectsMenu = new DevExpress.Utils.ImageCollection(this.components);
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.ribbonPageGroup18 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.xtraTabbedMdiManager = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager(this.components);
            this.tm = new System.Windows.Forms.Timer(this.components);
            this.LicWatcher = new System.IO.FileSystemWatcher();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNewProjectPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveLapxPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBestiaPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMarqueeProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionRecentProjectsMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LicWatcher)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.AllowMinimizeRibbon = false;
            superToolTip1.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem1.Text = "Przycisk nawigacyjny Edytora Aktów Prawnych XML";
            toolTipItem1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            toolTipItem1.Appearance.Options.UseImage = true;
            toolTipItem1.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem1.Image")));
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
            toolTipTitleItem2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            toolTipTitleItem2.Appearance.Options.UseImage = true;
            toolTipTitleItem2.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem2.Image")));
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = "Kliknij klawisz F1, aby uzyskać dalszą pomoc.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.ribbonControl1.ApplicationButtonSuperTip = superToolTip1;
            this.ribbonControl1.ApplicationButtonText = "Plik";
            this.ribbonControl1.ApplicationCaption = "Edytor Aktów Prawnych XML";
            this.ribbonControl1.AutoSizeItems = true;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Images = this.smallImages;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.btnNewProject,
            this.btnClose,
            this.btnCloseProject,
            this.btnHelp,
            this.mnuOpen,
            this.btnOpenZipx,
            this.btnImportNordaria,
            this.rgbiSkins,
            this.iPaintStyle,
            this.lblLogonetAs,
            this.mnuSave,
            this.btnSaveLapx,
            this.btnLoadLapx,
            this.btnUPE,
            this.btnCopyProject,
            this.lblVersion,
            this.btnSaveAs,
            this.btnImportBestia,
            this.btnMinimize,
            this.btnOptions_PDF,
            this.btnBuyNow,
            this.btnDocumentation,
            this.btnSendMessage,
            this.btnShowStartPage,
            this.btnOpenRtfEditor,
            this.btnDocumentation_Attachment1,
            this.btnDocumentation_Attachment2,
            this.btnDocumentation_Attachment3,
            this.btnAllExercises,
            this.btnUpeProposal,
            this.btnImportBestia_XML,
            this.btnImportBestia_Images,
            this.btnCreateProjectFrom,
            this.lblMemoryUsage,
            this.btnCloseAllWindows,
            this.btnOpenXSP,
            this.btnCreateXSP,
            this.btnImportXml,
            this.btnDocumentOptions,
            this.ribbonProgressEdit,
            this.btnRenewLicense,
            this.lblIsConnected,
            this.btnSkrybot,
            this.btnUpeProposal4,
            this.btnBuyNowMenu,
            this.btnBuyNowOrder,
            this.btnImportLapx});
            this.ribbonControl1.LargeImages = this.largeImages;
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 192;
            this.ribbonControl1.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Always;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.PageCategoryAlignment = DevExpress.XtraBars.Ribbon.RibbonPageCategoryAlignment.Center;
            this.ribbonControl1.PageHeaderItemLinks.Add(this.btnMinimize);
            this.ribbonControl1.PageHeaderItemLinks.Add(this.btnCloseAllWindows);
            this.ribbonControl1.PageHeaderItemLinks.Add(this.btnHelp);
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpMainPage,
            this.rpFiles,
            this.rpExercises,
            this.rpWorkgroup});
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMarqueeProgressBar1,
            this.repositoryItemProgressBar1,
            this.repositoryItemPictureEdit1});
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.MacOffice;
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(1319, 144);
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.btnCloseProject);
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.iPaintStyle, true);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            this.ribbonControl1.ApplicationButtonClick += new System.EventHandler(this.ribbonApplicationButtonClick);
            this.ribbonControl1.SelectedPageChanged += new System.EventHandler(this.ribbonSelectedPageChanged);
            this.ribbonControl1.MinimizedChanged += new System.EventHandler(this.ribbonControl1_MinimizedChanged);
            this.ribbonControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.OnRibbonControlPaint);
            // 
            // smallImages
            // 
            this.smallImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("smallImages.ImageStream")));
            this.smallImages.Images.SetKeyName(0, "IsConnected.png");
            this.smallImages.Images.SetKeyName(1, "IsNotConnected.png");
            this.smallImages.Images.SetKeyName(2, "expandbuttonglyph_glyph.png");
            this.smallImages.Images.SetKeyName(3, "collapsebuttonglyph_glyph.png");
            this.smallImages.Images.SetKeyName(4, "modulKomunikacyjny16.png");
            this.smallImages.Images.SetKeyName(5, "nowyDokument16.png");
            this.smallImages.Images.SetKeyName(6, "otworz16.png");
            this.smallImages.Images.SetKeyName(7, "pomoc16.png");
            this.smallImages.Images.SetKeyName(8, "zamknij16.png");
            this.smallImages.Images.SetKeyName(9, "zapisz16.png");
            this.smallImages.Images.SetKeyName(10, "XSP16.png");
            this.smallImages.Images.SetKeyName(11, "NewXSP16.png");
            this.smallImages.Images.SetKeyName(12, "utworzKopieProjektu_16.png");
            this.smallImages.Images.SetKeyName(13, "zgloszenieUwag_16.png");
            this.smallImages.Images.SetKeyName(14, "licencja_16.png");
            this.smallImages.Images.SetKeyName(15, "obwieszczenieKw_16.png");
            this.smallImages.Images.SetKeyName(16, "wyslijWniosek_16.png");
            this.smallImages.Images.SetKeyName(17, "bestia_16.png");
            this.smallImages.Images.SetKeyName(18, "nordaria_16.png");
            this.smallImages.Images.SetKeyName(19, "zapisz_jako16.png");
            this.smallImages.Images.SetKeyName(20, "dokumentacjaEdytora_16.png");
            this.smallImages.Images.SetKeyName(21, "wszystkieCwiczenia_16.png");
            this.smallImages.Images.SetKeyName(22, "opis_funkcjonalnosci_16.png");
            this.smallImages.Images.SetKeyName(23, "zestawienieFunkcjonalnosci_16.png");
            this.smallImages.Images.SetKeyName(24, "nordariaVSeap_16.png");
            this.smallImages.Images.SetKeyName(25, "cwiczenia_16.png");
            this.smallImages.Images.SetKeyName(26, "cwiczeniePlik_16.png");
            this.smallImages.Images.SetKeyName(27, "zapisz_szablon16.png");
            this.smallImages.Images.SetKeyName(28, "na_podstawie16.png");
            this.smallImages.Images.SetKeyName(29, "ustawieniaFormatowania16.png");
            this.smallImages.Images.SetKeyName(30, "Settings16.png");
            this.smallImages.Images.SetKeyName(31, "exportrtf_16.png");
            this.smallImages.Images.SetKeyName(32, "testuj_16.png");
            this.smallImages.Images.SetKeyName(33, "zakupy_16.png");
            this.smallImages.Images.SetKeyName(34, "1zamknij_16.png");
            this.smallImages.Images.SetKeyName(35, "oknoStart16.png");
            this.smallImages.Images.SetKeyName(36, "zipx16.png");
            this.smallImages.Images.SetKeyName(37, "htmlFile16.png");
            this.smallImages.Images.SetKeyName(38, "wniosek16.png");
            this.smallImages.Images.SetKeyName(39, "skrybot16.png");
            this.smallImages.Images.SetKeyName(40, "upe_logo_aplikacji2_16x16.png");
            this.smallImages.Images.SetKeyName(41, "upe_logo_aplikacji_web_16x16.png");
            this.smallImages.Images.SetKeyName(42, "LapxFile16.png");
            // 
            // btnNewProject
            // 
            this.btnNewProject.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.btnNewProject.Caption = "Nowy";
            this.btnNewProject.Description = "Utwórz nowy plik aktu prawnego w formacie XML";
            this.btnNewProject.DropDownControl = this.btnNewProjectPopupMenu;
            this.btnNewProject.Id = 1;
            this.btnNewProject.ImageIndex = 5;
            this.btnNewProject.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control));
            this.btnNewProject.LargeImageIndex = 5;
            this.btnNewProject.Name = "btnNewProject";
            toolTipTitleItem3.Text = "Utwórz nowy";
            toolTipItem2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image2")));
            toolTipItem2.Appearance.Options.UseImage = true;
            toolTipItem2.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem2.Image")));
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Tworzy nowy plik aktu prawnego w formacie XML.\r\nProjekty aktów prawnych mogą zost" +
                "ać zapisane w formacie ZIPX.";
            superToolTip2.Items.Add(toolTipTitleItem3);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnNewProject.SuperTip = superToolTip2;
            this.btnNewProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnNewProject_ItemClick);
            // 
            // btnNewProjectPopupMenu
            // 
            this.btnNewProjectPopupMenu.ItemLinks.Add(this.btnCreateProjectFrom);
            this.btnNewProjectPopupMenu.Name = "btnNewProjectPopupMenu";
            this.btnNewProjectPopupMenu.Ribbon = this.ribbonControl1;
            // 
            // btnCreateProjectFrom
            // 
            this.btnCreateProjectFrom.Caption = "Utwórz na podstawie...";
            this.btnCreateProjectFrom.Id = 161;
            this.btnCreateProjectFrom.ImageIndex = 28;
            this.btnCreateProjectFrom.LargeImageIndex = 28;
            this.btnCreateProjectFrom.Name = "btnCreateProjectFrom";
            this.btnCreateProjectFrom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCreateProjectFrom_ItemClick);
            // 
            // btnClose
            // 
            this.btnClose.Caption = "Zakończ";
            this.btnClose.Description = "Zakończ działanie edytora aktów prawnych";
            this.btnClose.Id = 3;
            this.btnClose.ImageIndex = 0;
            this.btnClose.LargeImageIndex = 0;
            this.btnClose.Name = "btnClose";
            this.btnClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnClose_ItemClick);
            // 
            // btnCloseProject
            // 
            this.btnCloseProject.Caption = "Zamknij";
            this.btnCloseProject.Description = "Zamknij aktu prawnego";
            this.btnCloseProject.Enabled = false;
            this.btnCloseProject.Id = 4;
            this.btnCloseProject.ImageIndex = 8;
            this.btnCloseProject.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Control));
            this.btnCloseProject.LargeImageIndex = 8;
            this.btnCloseProject.Name = "btnCloseProject";
            toolTipTitleItem4.Text = "Zamknij";
            toolTipItem3.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image3")));
            toolTipItem3.Appearance.Options.UseImage = true;
            toolTipItem3.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem3.Image")));
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = resources.GetString("toolTipItem3.Text");
            superToolTip3.Items.Add(toolTipTitleItem4);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnCloseProject.SuperTip = superToolTip3;
            this.btnCloseProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCloseProject_ItemClick);
            // 
            // btnHelp
            // 
            this.btnHelp.Caption = "Pomoc i obsługa techniczna";
            this.btnHelp.Id = 8;
            this.btnHelp.ImageIndex = 7;
            this.btnHelp.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
            this.btnHelp.LargeImageIndex = 7;
            this.btnHelp.Name = "btnHelp";
            superToolTip4.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem5.Text = "Pomoc i obsługa techniczna";
            toolTipItem4.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image4")));
            toolTipItem4.Appearance.Options.UseImage = true;
            toolTipItem4.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem4.Image")));
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = resources.GetString("toolTipItem4.Text");
            superToolTip4.Items.Add(toolTipTitleItem5);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnHelp.SuperTip = superToolTip4;
            this.btnHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnHelp_ItemClick);
            // 
            // mnuOpen
            // 
            this.mnuOpen.Caption = "Otwórz";
            this.mnuOpen.Id = 9;
            this.mnuOpen.ImageIndex = 6;
            this.mnuOpen.LargeImageIndex = 6;
            this.mnuOpen.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOpenZipx),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOpenXSP, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCreateXSP),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnImportNordaria)});
            this.mnuOpen.Name = "mnuOpen";
            // 
            // btnOpenZipx
            // 
            this.btnOpenZipx.Caption = "Otwórz";
            this.btnOpenZipx.Description = "Otwórz plik projektu aktu prawnego";
            this.btnOpenZipx.Id = 10;
            this.btnOpenZipx.ImageIndex = 6;
            this.btnOpenZipx.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control));
            this.btnOpenZipx.LargeImageIndex = 6;
            this.btnOpenZipx.Name = "btnOpenZipx";
            toolTipTitleItem6.Text = "Otwórz plik";
            toolTipItem5.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image5")));
            toolTipItem5.Appearance.Options.UseImage = true;
            toolTipItem5.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem5.Image")));
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Otwiera plik aktu prawnego w formacie XML o rozszerzeniu *.zipx. Plik projektu mo" +
                "ze zawierać plik główny XML i PDF oraz załączniki binarne.";
            superToolTip5.Items.Add(toolTipTitleItem6);
            superToolTip5.Items.Add(toolTipItem5);
            this.btnOpenZipx.SuperTip = superToolTip5;
            this.btnOpenZipx.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLoadZipx_ItemClick);
            // 
            // btnOpenXSP
            // 
            this.btnOpenXSP.Caption = "Ustawa Sejmu RP";
            this.btnOpenXSP.Description = "Otwiera plik ustawy sejmowej w formacie XSP";
            this.btnOpenXSP.Id = 178;
            this.btnOpenXSP.ImageIndex = 10;
            this.btnOpenXSP.LargeImageIndex = 10;
            this.btnOpenXSP.Name = "btnOpenXSP";
            this.btnOpenXSP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpenXSP_ItemClick);
            // 
            // btnCreateXSP
            // 
            this.btnCreateXSP.Caption = "Utwórz i otwórz ustawę";
            this.btnCreateXSP.Description = "Tworzy nowy plik XSP i otwiera go w Edytorze.";
            this.btnCreateXSP.Id = 179;
            this.btnCreateXSP.ImageIndex = 11;
            this.btnCreateXSP.LargeImageIndex = 11;
            this.btnCreateXSP.Name = "btnCreateXSP";
            toolTipTitleItem7.Text = "Utwórz i otwórz ustawę";
            toolTipItem6.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image6")));
            toolTipItem6.Appearance.Options.UseImage = true;
            toolTipItem6.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem6.Image")));
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Tworzy nowy plik XSP ustawy Sejmu RP i otwiera go w Edytorze.";
            superToolTip6.Items.Add(toolTipTitleItem7);
            superToolTip6.Items.Add(toolTipItem6);
            this.btnCreateXSP.SuperTip = superToolTip6;
            this.btnCreateXSP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCreateXSP_ItemClick);
            // 
            // btnImportNordaria
            // 
            this.btnImportNordaria.Caption = "NORDARIA";
            this.btnImportNordaria.Description = "Importuj plik projektu Edytora Aktów Prawnych MSWiA NORDARIA";
            this.btnImportNordaria.Id = 16;
            this.btnImportNordaria.ImageIndex = 18;
            this.btnImportNordaria.LargeImageIndex = 18;
            this.btnImportNordaria.Name = "btnImportNordaria";
            toolTipTitleItem8.Text = "Importuj z NORDARIA";
            toolTipItem7.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image7")));
            toolTipItem7.Appearance.Options.UseImage = true;
            toolTipItem7.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem7.Image")));
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Importuj plik projektu NORDARIA (Edytor Aktów Prawnych MSWiA). Więcej informacji o E" +
                "DAP uzyskasz na stronie http://bip.mswia.gov.pl";
            superToolTip7.Items.Add(toolTipTitleItem8);
            superToolTip7.Items.Add(toolTipItem7);
            this.btnImportNordaria.SuperTip = superToolTip7;
            this.btnImportNordaria.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnImportNordaria_ItemClick);
            // 
            // rgbiSkins
            // 
            this.rgbiSkins.Caption = "Motywy";
            this.rgbiSkins.Gallery.AllowHoverImages = true;
            this.rgbiSkins.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseFont = true;
            this.rgbiSkins.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseTextOptions = true;
            this.rgbiSkins.Gallery.Appearance.ItemCaptionAppearance.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rgbiSkins.Gallery.ColumnCount = 8;
            this.rgbiSkins.Gallery.FixedHoverImageSize = false;
            galleryItemGroup1.Caption = "Motywy wizualne Orbis Soft";
            galleryItemGroup2.Caption = "Motywy standardowe";
            galleryItemGroup3.Caption = "Motywy pakietu Office";
            galleryItemGroup4.Caption = "Motywy dodatkowe";
            this.rgbiSkins.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup1,
            galleryItemGroup2,
            galleryItemGroup3,
            galleryItemGroup4});
            this.rgbiSkins.Gallery.ImageSize = new System.Drawing.Size(50, 26);
            this.rgbiSkins.Gallery.ItemImageLocation = DevExpress.Utils.Locations.Left;
            this.rgbiSkins.Gallery.RowCount = 4;
            this.rgbiSkins.Id = 27;
            this.rgbiSkins.Name = "rgbiSkins";
            toolTipTitleItem9.Text = "Motyw";
            toolTipItem8.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image8")));
            toolTipItem8.Appearance.Options.UseImage = true;
            toolTipItem8.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem8.Image")));
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Zmień wygląd aplikacji \"Edytor Aktów Prawnych\". Wybierz kolorystykę, która pomoże" +
                " Tobie wygodniej korzystać z programu.";
            superToolTip8.Items.Add(toolTipTitleItem9);
            superToolTip8.Items.Add(toolTipItem8);
            this.rgbiSkins.SuperTip = superToolTip8;
            // 
            // iPaintStyle
            // 
            this.iPaintStyle.Caption = "Motywy";
            this.iPaintStyle.Id = 28;
            this.iPaintStyle.ImageIndex = 30;
            this.iPaintStyle.LargeImageIndex = 30;
            this.iPaintStyle.Name = "iPaintStyle";
            toolTipTitleItem10.Text = "Motyw";
            toolTipItem9.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image9")));
            toolTipItem9.Appearance.Options.UseImage = true;
            toolTipItem9.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem9.Image")));
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Zmień wygląd aplikacji \"Edytor Aktów Prawnych\". Wybierz kolorystykę, która pomoże" +
                " Tobie wygodniej korzystać z programu.";
            superToolTip9.Items.Add(toolTipTitleItem10);
            superToolTip9.Items.Add(toolTipItem9);
            this.iPaintStyle.SuperTip = superToolTip9;
            this.iPaintStyle.Popup += new System.EventHandler(this.iPaintStyle_Popup);
            // 
            // lblLogonetAs
            // 
            this.lblLogonetAs.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.lblLogonetAs.Caption = "Login";
            this.lblLogonetAs.Id = 48;
            this.lblLogonetAs.Name = "lblLogonetAs";
            this.lblLogonetAs.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // mnuSave
            // 
            this.mnuSave.Caption = "Zapisz";
            this.mnuSave.Id = 61;
            this.mnuSave.ImageIndex = 9;
            this.mnuSave.LargeImageIndex = 9;
            this.mnuSave.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSaveLapx),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSaveAs),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCopyProject)});
            this.mnuSave.Name = "mnuSave";
            // 
            // btnSaveLapx
            // 
            this.btnSaveLapx.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.btnSaveLapx.Caption = "Zapisz plik projektu";
            this.btnSaveLapx.Description = "Zapisz jako plik projektu Edytora Aktów Prawnych XML firmy Orbis Soft";
            this.btnSaveLapx.DropDownControl = this.btnSaveLapxPopupMenu;
            this.btnSaveLapx.Id = 62;
            this.btnSaveLapx.ImageIndex = 9;
            this.btnSaveLapx.LargeImageIndex = 9;
            this.btnSaveLapx.Name = "btnSaveLapx";
            toolTipTitleItem11.Text = "Zapisz jako plik";
            toolTipItem10.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image12")));
            toolTipItem10.Appearance.Options.UseImage = true;
            toolTipItem10.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem12.Image")));
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Zapisz jako projekt aktu prawnego jako plik o rozszerzeniu *.zipx. Plik można prz" +
                "enosić pomiędzy komputerami wyposażonymi w Edytor Aktów Prawnych XML.";
            toolTipTitleItem12.LeftIndent = 6;
            toolTipTitleItem12.Text = "Plik ten można przesłać za pomocą modułu komunikacyjnego Redakcji Dziennika Urzęd" +
                "owego";
            superToolTip10.Items.Add(toolTipTitleItem11);
            superToolTip10.Items.Add(toolTipItem10);
            superToolTip10.Items.Add(toolTipTitleItem12);
            this.btnSaveLapx.SuperTip = superToolTip10;
            this.btnSaveLapx.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveLapx_ItemClick);
            // 
            // btnSaveLapxPopupMenu
            // 
            this.btnSaveLapxPopupMenu.ItemLinks.Add(this.btnSaveAs);
            this.btnSaveLapxPopupMenu.ItemLinks.Add(this.btnCopyProject);
            this.btnSaveLapxPopupMenu.MenuCaption = "Opcje zapisu";
            this.btnSaveLapxPopupMenu.Name = "btnSaveLapxPopupMenu";
            this.btnSaveLapxPopupMenu.Ribbon = this.ribbonControl1;
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Caption = "Zapisz jako...";
            this.btnSaveAs.Description = "Zapisz pod inną nazwą jako plik projektu Edytora Aktów Prawnych XML firmy Orbis Soft";
            this.btnSaveAs.Id = 68;
            this.btnSaveAs.ImageIndex = 19;
            this.btnSaveAs.LargeImageIndex = 19;
            this.btnSaveAs.Name = "btnSaveAs";
            toolTipTitleItem13.Text = "Zapisz jako...";
            toolTipItem11.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image10")));
            toolTipItem11.Appearance.Options.UseImage = true;
            toolTipItem11.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem10.Image")));
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = "Zapisuje plik projektu (*.zipx) w innej wskazanej w oknie dialogowym lokalizacji." +
                " Uwaga! Jeżeli jest to podpisany plik to należy użyć funkcji \"Utwórz kopie...\" " +
                "dostepnej w zakładce \"Narzędzia główne\".";
            toolTipTitleItem14.LeftIndent = 6;
            toolTipTitleItem14.Text = "Plik ten można przesłać za pomocą modułu komunikacyjnego Redakcji Dziennika Urzęd" +
                "owego";
            superToolTip11.Items.Add(toolTipTitleItem13);
            superToolTip11.Items.Add(toolTipItem11);
            superToolTip11.Items.Add(toolTipTitleItem14);
            this.btnSaveAs.SuperTip = superToolTip11;
            this.btnSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveAs_ItemClick);
            // 
            // btnCopyProject
            // 
            this.btnCopyProject.Caption = "Utwórz kopię";
            this.btnCopyProject.Description = "Tworzy kopię usuwając informacje o podpisie elektronicznym";
            this.btnCopyProject.Id = 65;
            this.btnCopyProject.ImageIndex = 12;
            this.btnCopyProject.LargeImageIndex = 12;
            this.btnCopyProject.Name = "btnCopyProject";
            toolTipTitleItem15.Text = "Utwórz kopię";
            toolTipItem12.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image11")));
            toolTipItem12.Appearance.Options.UseImage = true;
            toolTipItem12.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem11.Image")));
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "Tworzy kopię aktu prawnego. Z utworzonej kopii usuwana jest informacja o złożonym" +
                " podpisie elektronicznym. Opcja ta uzywana jest do sporządzania edytowalnej wer" +
                "sji podpisanego projektu aktu prawnego.";
            superToolTip12.Items.Add(toolTipTitleItem15);
            superToolTip12.Items.Add(toolTipItem12);
            this.btnCopyProject.SuperTip = superToolTip12;
            this.btnCopyProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCopyProject_ItemClick);
            // 
            // btnLoadLapx
            // 
            this.btnLoadLapx.Caption = "Otwórz z pliku";
            this.btnLoadLapx.Description = "Importuj plik Projektu Edytora Aktów Prawnych XML firmy Orbis Soft\\";
            this.btnLoadLapx.Id = 63;
            this.btnLoadLapx.ImageIndex = 2;
            this.btnLoadLapx.LargeImageIndex = 59;
            this.btnLoadLapx.Name = "btnLoadLapx";
            this.btnLoadLapx.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLoadZipx_ItemClick);
            // 
            // btnUPE
            // 
            this.btnUPE.Caption = "Strona urzędowej poczty elektronicznej";
            this.btnUPE.Description = "Przejdź do modułu komunikacyjnego systemu e-Dziennik własciwej Redakcji Dziennika" +
                " Urzędowego.";
            this.btnUPE.Id = 64;
            this.btnUPE.ImageIndex = 41;
            this.btnUPE.LargeImageIndex = 41;
            this.btnUPE.Name = "btnUPE";
            toolTipTitleItem16.Text = "Moduł komunikacyjny e-Dziennik\r\n";
            toolTipItem13.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image13")));
            toolTipItem13.Appearance.Options.UseImage = true;
            toolTipItem13.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem13.Image")));
            toolTipItem13.LeftIndent = 6;
            toolTipItem13.Text = "Otwiera domyślną przeglądarkę internetową i przechodzi do strony Urzędowej Poczty" +
                " Elektronicznej";
            superToolTip13.Items.Add(toolTipTitleItem16);
            superToolTip13.Items.Add(toolTipItem13);
            this.btnUPE.SuperTip = superToolTip13;
            this.btnUPE.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUPE_ItemClick);
            // 
            // lblVersion
            // 
            this.lblVersion.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.lblVersion.Caption = "Wersja";
            this.lblVersion.Id = 67;
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // btnImportBestia
            // 
            this.btnImportBestia.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.btnImportBestia.Caption = "Besti@";
            this.btnImportBestia.DropDownControl = this.btnBestiaPopupMenu;
            this.btnImportBestia.Id = 95;
            this.btnImportBestia.ImageIndex = 17;
            this.btnImportBestia.LargeImageIndex = 17;
            this.btnImportBestia.Name = "btnImportBestia";
            toolTipTitleItem17.Text = "Besti@";
            toolTipItem14.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image14")));
            toolTipItem14.Appearance.Options.UseImage = true;
            toolTipItem14.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem14.Image")));
            toolTipItem14.LeftIndent = 6;
            toolTipItem14.Text = resources.GetString("toolTipItem14.Text");
            toolTipTitleItem18.LeftIndent = 6;
            toolTipTitleItem18.Text = "Opcja niedostepna w wersji APX Open Lite";
            superToolTip14.Items.Add(toolTipTitleItem17);
            superToolTip14.Items.Add(toolTipItem14);
            superToolTip14.Items.Add(toolTipTitleItem18);
            this.btnImportBestia.SuperTip = superToolTip14;
            this.btnImportBestia.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnImportBestia_ItemClick);
            // 
            // btnBestiaPopupMenu
            // 
            this.btnBestiaPopupMenu.ItemLinks.Add(this.btnImportBestia_XML);
            this.btnBestiaPopupMenu.ItemLinks.Add(this.btnImportBestia_Images);
            this.btnBestiaPopupMenu.Name = "btnBestiaPopupMenu";
            this.btnBestiaPopupMenu.Ribbon = this.ribbonControl1;
            // 
            // btnImportBestia_XML
            // 
            this.btnImportBestia_XML.Caption = "Importuj dokument planistyczny XML programu Besti@";
            this.btnImportBestia_XML.Id = 158;
            this.btnImportBestia_XML.ImageIndex = 17;
            this.btnImportBestia_XML.LargeImageIndex = 17;
            this.btnImportBestia_XML.Name = "btnImportBestia_XML";
            this.btnImportBestia_XML.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnImportBestia_ItemClick);
            // 
            // btnImportBestia_Images
            // 
            this.btnImportBestia_Images.Caption = "Importuj obrazy z raportu programu Besti@";
            this.btnImportBestia_Images.Id = 159;
            this.btnImportBestia_Images.ImageIndex = 17;
            this.btnImportBestia_Images.LargeImageIndex = 17;
            this.btnImportBestia_Images.Name = "btnImportBestia_Images";
            this.btnImportBestia_Images.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnImportImagesBestia_ItemClick);
            // 
            // btnMinimize
            // 
            this.btnMinimize.Caption = "Minimalizuj";
            this.btnMinimize.Id = 111;
            this.btnMinimize.ImageIndex = 3;
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMinimize_ItemClick);
            // 
            // btnOptions_PDF
            // 
            this.btnOptions_PDF.Caption = "Ustawienia formatowania";
            this.btnOptions_PDF.Id = 129;
            this.btnOptions_PDF.ImageIndex = 29;
            this.btnOptions_PDF.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F12);
            this.btnOptions_PDF.LargeImageIndex = 29;
            this.btnOptions_PDF.Name = "btnOptions_PDF";
            toolTipTitleItem19.Text = "Ustawienia formatowania";
            toolTipItem15.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image15")));
            toolTipItem15.Appearance.Options.UseImage = true;
            toolTipItem15.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem15.Image")));
            toolTipItem15.LeftIndent = 6;
            toolTipItem15.Text = "Pozwala ustawić sposób formatowania dokumentu w widoku podglądu, wynikowego pliku" +
                " PDF i pozostałych eksportowanych formatach. Opcja dostępna także za pomoca skró" +
                "tu klawiszowego F12.";
            superToolTip15.Items.Add(toolTipTitleItem19);
            superToolTip15.Items.Add(toolTipItem15);
            this.btnOptions_PDF.SuperTip = superToolTip15;
            this.btnOptions_PDF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOptions_PDF_ItemClick);
            // 
            // btnBuyNow
            // 
            this.btnBuyNow.Caption = "Kup teraz wersję Standard";
            this.btnBuyNow.Id = 138;
            this.btnBuyNow.ImageIndex = 33;
            this.btnBuyNow.LargeImageIndex = 33;
            this.btnBuyNow.Name = "btnBuyNow";
            this.btnBuyNow.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            superToolTip16.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem20.Text = "Kup teraz wersję Standard";
            toolTipItem16.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image16")));
            toolTipItem16.Appearance.Options.UseImage = true;
            toolTipItem16.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem16.Image")));
            toolTipItem16.LeftIndent = 6;
            toolTipItem16.Text = resources.GetString("toolTipItem16.Text");
            superToolTip16.Items.Add(toolTipTitleItem20);
            superToolTip16.Items.Add(toolTipItem16);
            this.btnBuyNow.SuperTip = superToolTip16;
            this.btnBuyNow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBuyNow_ItemClick);
            // 
            // btnDocumentation
            // 
            this.btnDocumentation.Caption = "Dokumentacja Edytora";
            this.btnDocumentation.Id = 140;
            this.btnDocumentation.ImageIndex = 20;
            this.btnDocumentation.LargeImageIndex = 20;
            this.btnDocumentation.Name = "btnDocumentation";
            toolTipTitleItem21.Text = "Dokumentacja";
            toolTipItem17.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image17")));
            toolTipItem17.Appearance.Options.UseImage = true;
            toolTipItem17.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem17.Image")));
            toolTipItem17.LeftIndent = 6;
            toolTipItem17.Text = "Podręcznik przeznaczony dla podmiotów wydających akty normatywne I inne akty praw" +
                "ne. Zawiera opis Edytora Aktów Prawnych XML";
            superToolTip17.Items.Add(toolTipTitleItem21);
            superToolTip17.Items.Add(toolTipItem17);
            this.btnDocumentation.SuperTip = superToolTip17;
            this.btnDocumentation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDocumentation_ItemClick);
            // 
            // btnSendMessage
            // 
            this.btnSendMessage.Caption = "Zgłoszenie uwag i propozycji zmian";
            this.btnSendMessage.Id = 141;
            this.btnSendMessage.ImageIndex = 13;
            this.btnSendMessage.LargeImageIndex = 13;
            this.btnSendMessage.Name = "btnSendMessage";
            toolTipTitleItem22.Text = "Zgłoszenie uwag i propozycji zmian";
            toolTipItem18.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image18")));
            toolTipItem18.Appearance.Options.UseImage = true;
            toolTipItem18.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem18.Image")));
            toolTipItem18.LeftIndent = 6;
            toolTipItem18.Text = resources.GetString("toolTipItem18.Text");
            superToolTip18.Items.Add(toolTipTitleItem22);
            superToolTip18.Items.Add(toolTipItem18);
            this.btnSendMessage.SuperTip = superToolTip18;
            this.btnSendMessage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSendMessage_ItemClick);
            // 
            // btnShowStartPage
            // 
            this.btnShowStartPage.Caption = "Pokaż stronę startową";
            this.btnShowStartPage.Id = 142;
            this.btnShowStartPage.ImageIndex = 35;
            this.btnShowStartPage.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F8);
            this.btnShowStartPage.LargeImageIndex = 35;
            this.btnShowStartPage.Name = "btnShowStartPage";
            toolTipTitleItem23.Text = "Pokaż stronę startową";
            toolTipItem19.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image19")));
            toolTipItem19.Appearance.Options.UseImage = true;
            toolTipItem19.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem19.Image")));
            toolTipItem19.LeftIndent = 6;
            toolTipItem19.Text = "Otwiera stronę startową Edytora Aktów Prawnych XML. Na tej stronie znajdują się i" +
                "nformacje o ostatnio modyfikowanych projektach aktów prawnych, poradach i aktual" +
                "izacjach.";
            toolTipTitleItem24.LeftIndent = 6;
            toolTipTitleItem24.Text = "Skrót klawiszowy F8";
            superToolTip19.Items.Add(toolTipTitleItem23);
            superToolTip19.Items.Add(toolTipItem19);
            superToolTip19.Items.Add(toolTipTitleItem24);
            this.btnShowStartPage.SuperTip = superToolTip19;
            this.btnShowStartPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShowStartPage_ItemClick);
            // 
            // btnOpenRtfEditor
            // 
            this.btnOpenRtfEditor.Caption = "Edytor RTF";
            this.btnOpenRtfEditor.Id = 144;
            this.btnOpenRtfEditor.ImageIndex = 31;
            this.btnOpenRtfEditor.LargeImageIndex = 31;
            this.btnOpenRtfEditor.Name = "btnOpenRtfEditor";
            toolTipTitleItem25.Text = "Edytor RTF";
            toolTipItem20.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image20")));
            toolTipItem20.Appearance.Options.UseImage = true;
            toolTipItem20.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem20.Image")));
            toolTipItem20.LeftIndent = 6;
            toolTipItem20.Text = "Otwiera edytor RTF (z obsługa plików DOCX). Narzedzie przydatne jest podczas \"prz" +
                "eklejania\" tekstu do dokumentu.";
            toolTipTitleItem26.LeftIndent = 6;
            toolTipTitleItem26.Text = "Opcja nie jest dostępna w APX Open Lite.";
            superToolTip20.Items.Add(toolTipTitleItem25);
            superToolTip20.Items.Add(toolTipItem20);
            superToolTip20.Items.Add(toolTipTitleItem26);
            this.btnOpenRtfEditor.SuperTip = superToolTip20;
            this.btnOpenRtfEditor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpenRtfEditor_ItemClick);
            // 
            // btnDocumentation_Attachment1
            // 
            this.btnDocumentation_Attachment1.Caption = "Opis funkcjonalności";
            this.btnDocumentation_Attachment1.Description = "Attachment1.pdf";
            this.btnDocumentation_Attachment1.Id = 148;
            this.btnDocumentation_Attachment1.ImageIndex = 22;
            this.btnDocumentation_Attachment1.LargeImageIndex = 22;
            this.btnDocumentation_Attachment1.Name = "btnDocumentation_Attachment1";
            this.btnDocumentation_Attachment1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItem27.Text = "Dokumentacja";
            toolTipItem21.LeftIndent = 6;
            toolTipItem21.Text = "Krótki opis funkcjonalności";
            superToolTip21.Items.Add(toolTipTitleItem27);
            superToolTip21.Items.Add(toolTipItem21);
            this.btnDocumentation_Attachment1.SuperTip = superToolTip21;
            this.btnDocumentation_Attachment1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDocumentation_OtherFiles_ItemClick);
            // 
            // btnDocumentation_Attachment2
            // 
            this.btnDocumentation_Attachment2.Caption = "Zestawienie funkcjonalności";
            this.btnDocumentation_Attachment2.Description = "Attachment2.pdf";
            this.btnDocumentation_Attachment2.Id = 149;
            this.btnDocumentation_Attachment2.ImageIndex = 23;
            this.btnDocumentation_Attachment2.LargeImageIndex = 23;
            this.btnDocumentation_Attachment2.Name = "btnDocumentation_Attachment2";
            this.btnDocumentation_Attachment2.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItem28.Text = "Dokumentacja";
            toolTipItem22.LeftIndent = 6;
            toolTipItem22.Text = "Zestawienie funkcjonalności";
            superToolTip22.Items.Add(toolTipTitleItem28);
            superToolTip22.Items.Add(toolTipItem22);
            this.btnDocumentation_Attachment2.SuperTip = superToolTip22;
            this.btnDocumentation_Attachment2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDocumentation_OtherFiles_ItemClick);
            // 
            // btnDocumentation_Attachment3
            // 
            this.btnDocumentation_Attachment3.Caption = "Porównanie VELVENEX vs. NORDARIA";
            this.btnDocumentation_Attachment3.Description = "Attachment3.pdf";
            this.btnDocumentation_Attachment3.Id = 150;
            this.btnDocumentation_Attachment3.ImageIndex = 24;
            this.btnDocumentation_Attachment3.LargeImageIndex = 24;
            this.btnDocumentation_Attachment3.Name = "btnDocumentation_Attachment3";
            this.btnDocumentation_Attachment3.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItem29.Text = "Dokumentacja";
            toolTipItem23.LeftIndent = 6;
            toolTipItem23.Text = "Porównanie funkcjonalności Edytora Aktów Prawnych XML firmy Orbis Soft z edytorem NORDARIA" +
                " MSWiA";
            superToolTip23.Items.Add(toolTipTitleItem29);
            superToolTip23.Items.Add(toolTipItem23);
            this.btnDocumentation_Attachment3.SuperTip = superToolTip23;
            this.btnDocumentation_Attachment3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDocumentation_OtherFiles_ItemClick);
            // 
            // btnAllExercises
            // 
            this.btnAllExercises.Caption = "Wszystkie ćwiczenia";
            this.btnAllExercises.Description = "Exercises.pdf";
            this.btnAllExercises.Id = 151;
            this.btnAllExercises.ImageIndex = 21;
            this.btnAllExercises.LargeImageIndex = 21;
            this.btnAllExercises.Name = "btnAllExercises";
            toolTipTitleItem30.Text = "Wszystkie ćwiczenia";
            toolTipItem24.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image21")));
            toolTipItem24.Appearance.Options.UseImage = true;
            toolTipItem24.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem24.Image")));
            toolTipItem24.LeftIndent = 6;
            toolTipItem24.Text = "Podręcznik przeznaczony dla użytkowników Edytora Aktów Prawnych XML (Orbis Soft).\r\nZaw" +
                "iera praktyczne ćwiczenia dot. tworzenia aktów prawnych";
            superToolTip24.Items.Add(toolTipTitleItem30);
            superToolTip24.Items.Add(toolTipItem24);
            this.btnAllExercises.SuperTip = superToolTip24;
            this.btnAllExercises.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDocumentation_OtherFiles_ItemClick);
            // 
            // btnUpeProposal
            // 
            this.btnUpeProposal.Caption = "Wyślij wniosek o ogłoszenie";
            this.btnUpeProposal.Id = 153;
            this.btnUpeProposal.ImageIndex = 16;
            this.btnUpeProposal.LargeImageIndex = 16;
            this.btnUpeProposal.Name = "btnUpeProposal";
            superToolTip25.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem31.Text = "Wyślij wniosek o ogłoszenie";
            toolTipItem25.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image22")));
            toolTipItem25.Appearance.Options.UseImage = true;
            toolTipItem25.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem25.Image")));
            toolTipItem25.LeftIndent = 6;
            toolTipItem25.Text = "Otwiera formularz pozwalający na utworzenie wniosku o ogłoszenie aktów w Dzienniku" +
                " Urzędowym bez konieczności uruchamiania modułu komunikacyjnego systemu e-Dziennik.";
            superToolTip25.Items.Add(toolTipTitleItem31);
            superToolTip25.Items.Add(toolTipItem25);
            this.btnUpeProposal.SuperTip = superToolTip25;
            this.btnUpeProposal.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnUpeProposal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUpeProposal_ItemClick);
            // 
            // lblMemoryUsage
            // 
            this.lblMemoryUsage.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.lblMemoryUsage.Caption = "Pamięć";
            this.lblMemoryUsage.Id = 162;
            this.lblMemoryUsage.Name = "lblMemoryUsage";
            this.lblMemoryUsage.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // btnCloseAllWindows
            // 
            this.btnCloseAllWindows.Caption = "Zamknij wszystkie okna";
            this.btnCloseAllWindows.Id = 172;
            this.btnCloseAllWindows.ImageIndex = 34;
            this.btnCloseAllWindows.LargeImageIndex = 34;
            this.btnCloseAllWindows.Name = "btnCloseAllWindows";
            this.btnCloseAllWindows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCloseAllWindows_ItemClick);
            // 
            // btnImportXml
            // 
            this.btnImportXml.Caption = "Obwieszczenie KW";
            this.btnImportXml.Id = 180;
            this.btnImportXml.ImageIndex = 15;
            this.btnImportXml.LargeImageIndex = 15;
            this.btnImportXml.Name = "btnImportXml";
            toolTipTitleItem32.Text = "Obwieszczenie KW";
            toolTipItem26.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image23")));
            toolTipItem26.Appearance.Options.UseImage = true;
            toolTipItem26.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem26.Image")));
            toolTipItem26.LeftIndent = 6;
            toolTipItem26.Text = "Importuje plik XML obwieszczenia Komisarza Wyborczego oraz inne dokumenty XML zgo" +
                "dne ze schematem XML dla aktów prawnych i zapisuje go jako plik LAPX.";
            toolTipTitleItem33.LeftIndent = 6;
            toolTipTitleItem33.Text = "Opcja niedostępna w wersji APX Open Lite";
            superToolTip26.Items.Add(toolTipTitleItem32);
            superToolTip26.Items.Add(toolTipItem26);
            superToolTip26.Items.Add(toolTipTitleItem33);
            this.btnImportXml.SuperTip = superToolTip26;
            this.btnImportXml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnImportXml_ItemClick);
            // 
            // btnDocumentOptions
            // 
            this.btnDocumentOptions.Caption = "Ustawienia dokumentu";
            this.btnDocumentOptions.Id = 181;
            this.btnDocumentOptions.ImageIndex = 30;
            this.btnDocumentOptions.LargeImageIndex = 30;
            this.btnDocumentOptions.Name = "btnDocumentOptions";
            this.btnDocumentOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDocumentOptions_ItemClick);
            // 
            // ribbonProgressEdit
            // 
            this.ribbonProgressEdit.Edit = this.repositoryItemProgressBar1;
            this.ribbonProgressEdit.Id = 182;
            this.ribbonProgressEdit.Name = "ribbonProgressEdit";
            this.ribbonProgressEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // btnRenewLicense
            // 
            this.btnRenewLicense.Caption = "Odnowienie licencji";
            this.btnRenewLicense.Id = 183;
            this.btnRenewLicense.ImageIndex = 14;
            this.btnRenewLicense.LargeImageIndex = 14;
            this.btnRenewLicense.Name = "btnRenewLicense";
            superToolTip27.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem34.Text = "Odnowienie licencji";
            toolTipItem27.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image24")));
            toolTipItem27.Appearance.Options.UseImage = true;
            toolTipItem27.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem27.Image")));
            toolTipItem27.LeftIndent = 6;
            toolTipItem27.Text = "Otwiera formularz pozwalający na wysłanie wniosku o odnowienie licencji na kolejny" +
                " rok.";
            superToolTip27.Items.Add(toolTipTitleItem34);
            superToolTip27.Items.Add(toolTipItem27);
            this.btnRenewLicense.SuperTip = superToolTip27;
            this.btnRenewLicense.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnRenewLicense.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRenewLicense_ItemClick);
            // 
            // lblIsConnected
            // 
            this.lblIsConnected.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.lblIsConnected.Id = 185;
            this.lblIsConnected.ImageIndex = 163;
            this.lblIsConnected.Name = "lblIsConnected";
            this.lblIsConnected.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // btnSkrybot
            // 
            this.btnSkrybot.Caption = "Rozpoznawanie mowy";
            this.btnSkrybot.Id = 187;
            this.btnSkrybot.ImageIndex = 39;
            this.btnSkrybot.LargeImageIndex = 39;
            this.btnSkrybot.Name = "btnSkrybot";
            this.btnSkrybot.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnSkrybot.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSkrybot_ItemClick);
            // 
            // btnUpeProposal4
            // 
            this.btnUpeProposal4.Caption = "Urzędowa Poczta Elektroniczna";
            this.btnUpeProposal4.Id = 188;
            this.btnUpeProposal4.ImageIndex = 40;
            this.btnUpeProposal4.LargeImageIndex = 40;
            this.btnUpeProposal4.Name = "btnUpeProposal4";
            superToolTip28.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem35.Text = "Urzędowa Poczta Elektroniczna";
            toolTipItem28.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image25")));
            toolTipItem28.Appearance.Options.UseImage = true;
            toolTipItem28.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem28.Image")));
            toolTipItem28.LeftIndent = 6;
            toolTipItem28.Text = resources.GetString("toolTipItem28.Text");
            superToolTip28.Items.Add(toolTipTitleItem35);
            superToolTip28.Items.Add(toolTipItem28);
            this.btnUpeProposal4.SuperTip = superToolTip28;
            this.btnUpeProposal4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUpeProposal4_ItemClick);
            // 
            // btnBuyNowMenu
            // 
            this.btnBuyNowMenu.Caption = "Kup teraz";
            this.btnBuyNowMenu.Id = 189;
            this.btnBuyNowMenu.ImageIndex = 33;
            this.btnBuyNowMenu.LargeImageIndex = 33;
            this.btnBuyNowMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBuyNowOrder),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBuyNow)});
            this.btnBuyNowMenu.Name = "btnBuyNowMenu";
            // 
            // btnBuyNowOrder
            // 
            this.btnBuyNowOrder.Caption = "Zamów wycenę nowego Edytora";
            this.btnBuyNowOrder.Id = 190;
            this.btnBuyNowOrder.ImageIndex = 33;
            this.btnBuyNowOrder.LargeImageIndex = 33;
            this.btnBuyNowOrder.Name = "btnBuyNowOrder";
            this.btnBuyNowOrder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBuyNowMenu_ItemClick);
            // 
            // btnImportLapx
            // 
            this.btnImportLapx.Caption = "LAPX";
            this.btnImportLapx.Id = 191;
            this.btnImportLapx.ImageIndex = 42;
            this.btnImportLapx.LargeImageIndex = 42;
            this.btnImportLapx.Name = "btnImportLapx";
            toolTipTitleItem36.Text = "Import LAPX";
            toolTipItem29.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image26")));
            toolTipItem29.Appearance.Options.UseImage = true;
            toolTipItem29.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem29.Image")));
            toolTipItem29.LeftIndent = 6;
            toolTipItem29.Text = "Importuj dokumenty z poprzednich wersji Edytora Aktów Prawnych XML.";
            superToolTip29.Items.Add(toolTipTitleItem36);
            superToolTip29.Items.Add(toolTipItem29);
            this.btnImportLapx.SuperTip = superToolTip29;
            this.btnImportLapx.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnImportLapx_ItemClick);
            // 
            // largeImages
            // 
            this.largeImages.ImageSize = new System.Drawing.Size(32, 32);
            this.largeImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("largeImages.ImageStream")));
            this.largeImages.Images.SetKeyName(0, "IsConnected.png");
            this.largeImages.Images.SetKeyName(1, "IsNotConnected.png");
            this.largeImages.Images.SetKeyName(2, "RibbonCollapse.png");
            this.largeImages.Images.SetKeyName(3, "RibbonCollapse.png");
            this.largeImages.Images.SetKeyName(4, "modulKomunikacyjny.png");
            this.largeImages.Images.SetKeyName(5, "nowyDokument.png");
            this.largeImages.Images.SetKeyName(6, "otworz.png");
            this.largeImages.Images.SetKeyName(7, "pomoc.png");
            this.largeImages.Images.SetKeyName(8, "zamknij.png");
            this.largeImages.Images.SetKeyName(9, "zapisz.png");
            this.largeImages.Images.SetKeyName(10, "XSP.png");
            this.largeImages.Images.SetKeyName(11, "NewXSP.png");
            this.largeImages.Images.SetKeyName(12, "utworzKopieProjektu.png");
            this.largeImages.Images.SetKeyName(13, "zgloszenieUwag.png");
            this.largeImages.Images.SetKeyName(14, "licencja.png");
            this.largeImages.Images.SetKeyName(15, "obwieszczenieKw.png");
            this.largeImages.Images.SetKeyName(16, "wyslijWniosek.png");
            this.largeImages.Images.SetKeyName(17, "bestia.png");
            this.largeImages.Images.SetKeyName(18, "nordaria.png");
            this.largeImages.Images.SetKeyName(19, "zapisz_jako.png");
            this.largeImages.Images.SetKeyName(20, "dokumentacjaEdytora.png");
            this.largeImages.Images.SetKeyName(21, "wszystkieCwiczenia.png");
            this.largeImages.Images.SetKeyName(22, "opis_funkcjonalnosci.png");
            this.largeImages.Images.SetKeyName(23, "zestawienieFunkcjonalnosci.png");
            this.largeImages.Images.SetKeyName(24, "nordariaVSeap.png");
            this.largeImages.Images.SetKeyName(25, "cwiczenia.png");
            this.largeImages.Images.SetKeyName(26, "cwiczeniePlik.png");
            this.largeImages.Images.SetKeyName(27, "zapisz_szablon.png");
            this.largeImages.Images.SetKeyName(28, "na_podstawie.png");
            this.largeImages.Images.SetKeyName(29, "ustawieniaFormatowania.png");
            this.largeImages.Images.SetKeyName(30, "Settings32.png");
            this.largeImages.Images.SetKeyName(31, "exportrtf.png");
            this.largeImages.Images.SetKeyName(32, "testuj.png");
            this.largeImages.Images.SetKeyName(33, "zakupy.png");
            this.largeImages.Images.SetKeyName(34, "1zamknij_32.png");
            this.largeImages.Images.SetKeyName(35, "oknoStart.png");
            this.largeImages.Images.SetKeyName(36, "zipx.png");
            this.largeImages.Images.SetKeyName(37, "htmlFile.png");
            this.largeImages.Images.SetKeyName(38, "wniosek.png");
            this.largeImages.Images.SetKeyName(39, "skrybot.png");
            this.largeImages.Images.SetKeyName(40, "upe_logo_aplikacji2_32x32.png");
            this.largeImages.Images.SetKeyName(41, "upe_logo_aplikacji_web_32x32.png");
            this.largeImages.Images.SetKeyName(42, "LapxFile32.png");
            // 
            // rpMainPage
            // 
            this.rpMainPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rgProject,
            this.rgProjectWorkGroup,
            this.rgImport,
            this.rgCommunicationModule,
            this.rgBuyNow});
            this.rpMainPage.Name = "rpMainPage";
            this.rpMainPage.Text = "Start";
            // 
            // rgProject
            // 
            this.rgProject.ItemLinks.Add(this.btnNewProject);
            this.rgProject.ItemLinks.Add(this.btnOpenZipx);
            this.rgProject.Name = "rgProject";
            this.rgProject.Text = "Akt prawny";
            this.rgProject.CaptionButtonClick += new DevExpress.XtraBars.Ribbon.RibbonPageGroupEventHandler(this.rgProject_CaptionButtonClick);
            // 
            // rgProjectWorkGroup
            // 
            this.rgProjectWorkGroup.ItemLinks.Add(this.btnNewProject);
            this.rgProjectWorkGroup.ItemLinks.Add(this.btnCopyProject);
            this.rgProjectWorkGroup.ItemLinks.Add(this.btnCloseProject, true);
            this.rgProjectWorkGroup.Name = "rgProjectWorkGroup";
            this.rgProjectWorkGroup.Text = "Akt prawny";
            this.rgProjectWorkGroup.Visible = false;
            // 
            // rgImport
            // 
            this.rgImport.ItemLinks.Add(this.btnImportNordaria);
            this.rgImport.ItemLinks.Add(this.btnImportLapx);
            this.rgImport.ItemLinks.Add(this.btnImportBestia);
            this.rgImport.ItemLinks.Add(this.btnImportXml, true);
            this.rgImport.Name = "rgImport";
            this.rgImport.ShowCaptionButton = false;
            this.rgImport.Text = "Import";
            // 
            // rgCommunicationModule
            // 
            this.rgCommunicationModule.ItemLinks.Add(this.btnUPE);
            this.rgCommunicationModule.ItemLinks.Add(this.btnUpeProposal4);
            this.rgCommunicationModule.Name = "rgCommunicationModule";
            this.rgCommunicationModule.Text = "Wysyłanie";
            this.rgCommunicationModule.CaptionButtonClick += new DevExpress.XtraBars.Ribbon.RibbonPageGroupEventHandler(this.ribbonPageGroup9_CaptionButtonClick);
            // 
            // rgBuyNow
            // 
            this.rgBuyNow.ImageIndex = 109;
            this.rgBuyNow.ItemLinks.Add(this.btnSkrybot);
            this.rgBuyNow.ItemLinks.Add(this.btnBuyNowMenu);
            this.rgBuyNow.ItemLinks.Add(this.btnRenewLicense);
            this.rgBuyNow.ItemLinks.Add(this.btnSendMessage);
            this.rgBuyNow.Name = "rgBuyNow";
            this.rgBuyNow.ShowCaptionButton = false;
            this.rgBuyNow.Text = "Zgłoszenia";
            // 
            // rpFiles
            // 
            this.rpFiles.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rgStartPage,
            this.rgOpenedProjects});
            this.rpFiles.Name = "rpFiles";
            this.rpFiles.Text = "Okna";
            this.rpFiles.Visible = false;
            // 
            // rgStartPage
            // 
            this.rgStartPage.ItemLinks.Add(this.btnShowStartPage);
            this.rgStartPage.Name = "rgStartPage";
            this.rgStartPage.ShowCaptionButton = false;
            this.rgStartPage.Text = "Start";
            // 
            // rgOpenedProjects
            // 
            this.rgOpenedProjects.Name = "rgOpenedProjects";
            this.rgOpenedProjects.ShowCaptionButton = false;
            this.rgOpenedProjects.Text = "Otwarte dokumenty";
            // 
            // rpExercises
            // 
            this.rpExercises.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rgDocumentation,
            this.rgExercises});
            this.rpExercises.Name = "rpExercises";
            this.rpExercises.Text = "Ćwiczenia";
            // 
            // rgDocumentation
            // 
            this.rgDocumentation.ImageIndex = 111;
            this.rgDocumentation.ItemLinks.Add(this.btnDocumentation);
            this.rgDocumentation.ItemLinks.Add(this.btnDocumentation_Attachment1, true);
            this.rgDocumentation.ItemLinks.Add(this.btnDocumentation_Attachment2);
            this.rgDocumentation.ItemLinks.Add(this.btnDocumentation_Attachment3);
            this.rgDocumentation.Name = "rgDocumentation";
            this.rgDocumentation.ShowCaptionButton = false;
            this.rgDocumentation.Text = "Dokumentacja";
            // 
            // rgExercises
            // 
            this.rgExercises.ImageIndex = 118;
            this.rgExercises.ItemLinks.Add(this.btnAllExercises);
            this.rgExercises.Name = "rgExercises";
            this.rgExercises.ShowCaptionButton = false;
            this.rgExercises.Text = "Ćwiczenia";
            // 
            // rpWorkgroup
            // 
            this.rpWorkgroup.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rgOptions,
            this.rgSkins,
            this.rgAddOns});
            this.rpWorkgroup.Name = "rpWorkgroup";
            this.rpWorkgroup.Text = "Ustawienia";
            // 
            // rgOptions
            // 
            this.rgOptions.ItemLinks.Add(this.btnOptions_PDF);
            this.rgOptions.ItemLinks.Add(this.btnDocumentOptions);
            this.rgOptions.Name = "rgOptions";
            this.rgOptions.ShowCaptionButton = false;
            this.rgOptions.Text = "Opcje";
            // 
            // rgSkins
            // 
            this.rgSkins.ItemLinks.Add(this.rgbiSkins);
            this.rgSkins.Name = "rgSkins";
            this.rgSkins.ShowCaptionButton = false;
            toolTipTitleItem37.Text = "Motyw";
            toolTipItem30.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image27")));
            toolTipItem30.Appearance.Options.UseImage = true;
            toolTipItem30.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem30.Image")));
            toolTipItem30.LeftIndent = 6;
            toolTipItem30.Text = "Zmień wygląd aplikacji \"Edytor Aktów Prawnych\". Wybierz kolorystykę, która pomoże" +
                " Tobie wygodniej korzystać z programu.";
            superToolTip30.Items.Add(toolTipTitleItem37);
            superToolTip30.Items.Add(toolTipItem30);
            this.rgSkins.SuperTip = superToolTip30;
            this.rgSkins.Text = "Motywy";
            this.rgSkins.Visible = false;
            // 
            // rgAddOns
            // 
            this.rgAddOns.ItemLinks.Add(this.btnOpenRtfEditor);
            this.rgAddOns.Name = "rgAddOns";
            this.rgAddOns.ShowCaptionButton = false;
            this.rgAddOns.Text = "Dodatki";
            // 
            // repositoryItemMarqueeProgressBar1
            // 
            this.repositoryItemMarqueeProgressBar1.Name = "repositoryItemMarqueeProgressBar1";
            this.repositoryItemMarqueeProgressBar1.ProgressAnimationMode = DevExpress.Utils.Drawing.ProgressAnimationMode.PingPong;
            this.repositoryItemMarqueeProgressBar1.ShowTitle = true;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.ribbonProgressEdit, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.lblIsConnected, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.lblMemoryUsage, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.lblVersion, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.lblLogonetAs, true);
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 750);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(1319, 31);
            // 
            // imageCollectionRecentProjectsMenu
            // 
            this.imageCollectionRecentProjectsMenu.ImageSize = new System.Drawing.Size(15, 15);
            this.imageCollectionRecentProjectsMenu.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionRecentProjectsMenu.ImageStream")));
            // 
            // timer
            // 
            this.timer.Interval = 5000;
            this.timer.Tick += new System.EventHandler(this.TimerTick);
            // 
            // ribbonPageGroup18
            // 
            this.ribbonPageGroup18.Name = "ribbonPageGroup18";
            this.ribbonPageGroup18.ShowCaptionButton = false;
            this.ribbonPageGroup18.Text = "Schowek";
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
            this.xtraTabbedMdiManager.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InAllTabPageHeaders;
            this.xtraTabbedMdiManager.FloatOnDoubleClick = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabbedMdiManager.FloatOnDrag = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabbedMdiManager.MdiParent = this;
            this.xtraTabbedMdiManager.PageAdded += new DevExpress.XtraTabbedMdi.MdiTabPageEventHandler(this.xtraTabbedMdiManager_PageAdded);
            // 
            // tm
            // 
            this.tm.Interval = 5000;
            this.tm.Tick += new System.EventHandler(this.tm_Tick);
            // 
            // LicWatcher
            // 
            this.LicWatcher.EnableRaisingEvents = true;
            this.LicWatcher.Filter = "*.lic";
            this.LicWatcher.NotifyFilter = ((System.IO.NotifyFilters)(((((((System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.DirectoryName)
                        | System.IO.NotifyFilters.Attributes)
                        | System.IO.NotifyFilters.Size)
                        | System.IO.NotifyFilters.LastWrite)
                        | System.IO.NotifyFilters.LastAccess)
                        | System.IO.NotifyFilters.CreationTime)
                        | System.IO.NotifyFilters.Security));
            this.LicWatcher.SynchronizingObject = this;
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.False;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1319, 781);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonControl1);
            this.IsMdiContainer = true;
            this.MinimumSize = new System.Drawing.Size(1024, 782);
            this.Name = "MainForm";
            this.Ribbon = this.ribbonControl1;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.ribbonStatusBar1;
            this.Text = "Edytor Aktów Prawnych XML";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.MdiChildActivate += new System.EventHandler(this.MainForm_MdiChildActivate);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNewProjectPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveLapxPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBestiaPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMarqueeProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionRecentProjectsMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LicWatcher)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
