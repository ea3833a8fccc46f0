namespace VELVENEX.UI {
    public partial class ProjectFileWindow : VelvenexBaseRibbonForm {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectFileWindow));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            this.smallImages = new DevExpress.Utils.ImageCollection(this.components);
            this.largeImages = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.applicationMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.btnSaveLapxFile = new DevExpress.XtraBars.BarButtonItem();
            this.btnSavePopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.btnCopyProject = new DevExpress.XtraBars.BarButtonItem();
            this.mnuExport = new DevExpress.XtraBars.BarSubItem();
            this.btnExportPDF = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportDOCX = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportODT = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportWord = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportWordML = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportRTF = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportHTML = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportEPUB = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportZIP = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportXSP = new DevExpress.XtraBars.BarButtonItem();
            this.btnShowPDF = new DevExpress.XtraBars.BarButtonItem();
            this.btnPrint = new DevExpress.XtraBars.BarButtonItem();
            this.btnBlockDocument = new DevExpress.XtraBars.BarButtonItem();
            this.btnBlockDocumentPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnSaveAsBlocked = new DevExpress.XtraBars.BarButtonItem();
            this.btnSigning = new DevExpress.XtraBars.BarButtonItem();
            this.btnNordariaSaveAndSign = new DevExpress.XtraBars.BarButtonItem();
            this.btnCloseProject = new DevExpress.XtraBars.BarButtonItem();
            this.btnPaste = new DevExpress.XtraBars.BarButtonItem();
            this.btnCopy = new DevExpress.XtraBars.BarButtonItem();
            this.btnCut = new DevExpress.XtraBars.BarButtonItem();
            this.btnPasteAs = new DevExpress.XtraBars.BarSubItem();
            this.btnPasteAsArticle = new DevExpress.XtraBars.BarButtonItem();
            this.btnPasteAsParagraph = new DevExpress.XtraBars.BarButtonItem();
            this.btnPasteAsSubParagraph = new DevExpress.XtraBars.BarButtonItem();
            this.btnPasteAsPoint = new DevExpress.XtraBars.BarButtonItem();
            this.btnPasteAsLetter = new DevExpress.XtraBars.BarButtonItem();
            this.btnPasteAsDash = new DevExpress.XtraBars.BarButtonItem();
            this.btnPasteAsSection = new DevExpress.XtraBars.BarButtonItem();
            this.btnPasteAsFootnote = new DevExpress.XtraBars.BarButtonItem();
            this.btnBold = new DevExpress.XtraBars.BarButtonItem();
            this.btnItalic = new DevExpress.XtraBars.BarButtonItem();
            this.btnUnderline = new DevExpress.XtraBars.BarButtonItem();
            this.btnSup = new DevExpress.XtraBars.BarButtonItem();
            this.btnSub = new DevExpress.XtraBars.BarButtonItem();
            this.btnUndo = new DevExpress.XtraBars.BarButtonItem();
            this.btnRedo = new DevExpress.XtraBars.BarButtonItem();
            this.btnHorizontalJustifyLeft = new DevExpress.XtraBars.BarButtonItem();
            this.btnHorizontalJustifyCenter = new DevExpress.XtraBars.BarButtonItem();
            this.btnHorizontalJustifyRight = new DevExpress.XtraBars.BarButtonItem();
            this.btnHorizontalJustify = new DevExpress.XtraBars.BarButtonItem();
            this.btnRotateLeft = new DevExpress.XtraBars.BarButtonItem();
            this.btnRotateRight = new DevExpress.XtraBars.BarButtonItem();
            this.btnLegalActMetric = new DevExpress.XtraBars.BarButtonItem();
            this.btnSignInfo = new DevExpress.XtraBars.BarButtonItem();
            this.btnVerify = new DevExpress.XtraBars.BarButtonItem();
            this.btnShowXML = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_FooterNoteNumber = new DevExpress.XtraBars.BarButtonItem();
            this.btnChangeNumber = new DevExpress.XtraBars.BarButtonItem();
            this.btnRenumberAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Preambula = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_PodstawaPrawna = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Czesc = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Ksiega = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Tyt = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Rozdzial = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Oddzial = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Dzial = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Artykul = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Paragraf = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Ustep = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Punkt = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Litera = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Tiret = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Podpis = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Lista = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Uwaga = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Wyspa = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Srodtytul = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Uzasadnienie = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Akapit = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Image = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Table = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Zalacznik = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_NazwaZalacznika = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Zalacznik_bin = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Hyperlink = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_ISAPHyperlink = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_BigLetter = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_RomanLetter = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Enter = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_PodzialStrony = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Spacja = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_Cytowanie = new DevExpress.XtraBars.BarButtonItem();
            this.btnUnlink = new DevExpress.XtraBars.BarButtonItem();
            this.btnAppendLapxAsAttachment = new DevExpress.XtraBars.BarButtonItem();
            this.btnAppendLapx = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertSymbol = new DevExpress.XtraBars.BarSubItem();
            this.btnInsertSymbol_1 = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertSymbol_2 = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertSymbol_3 = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertSymbol_4 = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertSymbol_5 = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertSymbol_6 = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertSymbol_7 = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertSymbol_8 = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertSymbol_9 = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertSymbol_10 = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertSymbol_11 = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertSymbol_12 = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertSymbol_More = new DevExpress.XtraBars.BarButtonItem();
            this.btnImportExcel = new DevExpress.XtraBars.BarButtonItem();
            this.btnImportImages = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenInRTFEditor = new DevExpress.XtraBars.BarButtonItem();
            this.btnAmendment_AddToFolder = new DevExpress.XtraBars.BarButtonItem();
            this.btnAmendment_Folder = new DevExpress.XtraBars.BarButtonItem();
            this.btnAmendment_RemoveFromFolder = new DevExpress.XtraBars.BarButtonItem();
            this.btnAmendment_AddElement = new DevExpress.XtraBars.BarButtonItem();
            this.btnAmendment_ReplaceElement = new DevExpress.XtraBars.BarButtonItem();
            this.btnAmendment_RemoveElement = new DevExpress.XtraBars.BarButtonItem();
            this.btnCreateUnifiedFile = new DevExpress.XtraBars.BarButtonItem();
            this.btnTable_DeleteCol = new DevExpress.XtraBars.BarButtonItem();
            this.btnTable_InsertColAfter = new DevExpress.XtraBars.BarButtonItem();
            this.btnTable_InsertColBefore = new DevExpress.XtraBars.BarButtonItem();
            this.btnTable_InsertRowAfter = new DevExpress.XtraBars.BarButtonItem();
            this.btnTable_InsertRowBefore = new DevExpress.XtraBars.BarButtonItem();
            this.btnTable_DeleteRow = new DevExpress.XtraBars.BarButtonItem();
            this.btnTable_MergeCellsHorizontally = new DevExpress.XtraBars.BarButtonItem();
            this.btnTable_MergeCellsVertically = new DevExpress.XtraBars.BarButtonItem();
            this.mnuPageBreak = new DevExpress.XtraBars.BarSubItem();
            this.btnElement_PodzialStrony_Pionowa = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_PodzialStrony_Pozioma = new DevExpress.XtraBars.BarButtonItem();
            this.btnVerticalTop = new DevExpress.XtraBars.BarButtonItem();
            this.btnVerticalCenter = new DevExpress.XtraBars.BarButtonItem();
            this.btnVerticalBottom = new DevExpress.XtraBars.BarButtonItem();
            this.btnSetColumnAlign_Left = new DevExpress.XtraBars.BarButtonItem();
            this.btnSetColumnAlign_Center = new DevExpress.XtraBars.BarButtonItem();
            this.btnSetColumnAlign_Right = new DevExpress.XtraBars.BarButtonItem();
            this.btnSetColumnAlign_Justify = new DevExpress.XtraBars.BarButtonItem();
            this.btnPreview_FitToHeight = new DevExpress.XtraBars.BarButtonItem();
            this.btnPreview_FitToOnePage = new DevExpress.XtraBars.BarButtonItem();
            this.btnPreview_FitToTwoPage = new DevExpress.XtraBars.BarButtonItem();
            this.btnPreview_FitToWidth = new DevExpress.XtraBars.BarButtonItem();
            this.btnPreview_ShowFindToolbar = new DevExpress.XtraBars.BarButtonItem();
            this.btnTableEditor = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_EmDash = new DevExpress.XtraBars.BarButtonItem();
            this.btnInsertEq = new DevExpress.XtraBars.BarButtonItem();
            this.btnPreview_ShowAlwaysNumber = new DevExpress.XtraBars.BarButtonItem();
            this.btnPreview_ShowAlwaysDate = new DevExpress.XtraBars.BarButtonItem();
            this.btnRemoveSignatures = new DevExpress.XtraBars.BarButtonItem();
            this.btnElement_GaldavelHyperlink = new DevExpress.XtraBars.BarButtonItem();
            this.btnFind = new DevExpress.XtraBars.BarButtonItem();
            this.btnUndoTable = new DevExpress.XtraBars.BarButtonItem();
            this.btnFindReplace = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportImage = new DevExpress.XtraBars.BarSubItem();
            this.btnExportPNG = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportJPG = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportBMP = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportTIF = new DevExpress.XtraBars.BarButtonItem();
            this.btnSpellCkecker = new DevExpress.XtraBars.BarButtonItem();
            this.btnSpellCheckDictionary = new DevExpress.XtraBars.BarButtonItem();
            this.btnHistoricalColors = new DevExpress.XtraBars.BarButtonItem();
            this.btnTest = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportFlash = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportXAML = new DevExpress.XtraBars.BarButtonItem();
            this.lblFileInfo = new DevExpress.XtraBars.BarStaticItem();
            this.btnShowSourceEditor = new DevExpress.XtraBars.BarButtonItem();
            this.btnUpdateDateAndNumber = new DevExpress.XtraBars.BarButtonItem();
            this.btnShowDocumentSettings = new DevExpress.XtraBars.BarButtonItem();
            this.rpcLegalAct = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.rpFormatting = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgClipboard01 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgTextFormat = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgRotateImage = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpLegalActOptions = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgClipboard02 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgEdit = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgLegalActOptions = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgSiging = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rgpStandardView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgUtils = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgPasteAs = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgPreviewOptionsHtml = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgPreviewOptions = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpLegalActElements = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgStandardLegalActElements = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgSystematicElements = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgRedactionElements = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgOtherRedationElements = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpLegalActElementsOutOfStandard = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgResources = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgNonStandardElements = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgInsert = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgImport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpExport = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgExport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgRTFEdit = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpAdmentments = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgWorkingFolder = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgRevisionTags = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgUnified = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpcTables = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.rpTable = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgTable_Format = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgTableColumns = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgTable_Rows = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpcTable_Merge = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpMainPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rgProject = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.statusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.pnlContent = new DevExpress.XtraEditors.PanelControl();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenu2 = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.smallImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSavePopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBlockDocumentPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).BeginInit();
            this.SuspendLayout();
            // 
            // smallImages
            // 
            this.smallImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("smallImages.ImageStream")));
            this.smallImages.Images.SetKeyName(0, "otworz16.png");
            this.smallImages.Images.SetKeyName(1, "zapisz16.png");
            this.smallImages.Images.SetKeyName(2, "utworzKopieProjektu_16.png");
            this.smallImages.Images.SetKeyName(3, "export_16.png");
            this.smallImages.Images.SetKeyName(4, "zamknij16.png");
            this.smallImages.Images.SetKeyName(5, "test_16.png");
            this.smallImages.Images.SetKeyName(6, "export16.png");
            this.smallImages.Images.SetKeyName(7, "export_bip_16.png");
            this.smallImages.Images.SetKeyName(8, "export_nordaria_16.png");
            this.smallImages.Images.SetKeyName(9, "export_epub_16.png");
            this.smallImages.Images.SetKeyName(10, "export_html_16.png");
            this.smallImages.Images.SetKeyName(11, "export_img_16.png");
            this.smallImages.Images.SetKeyName(12, "export_odt_16.png");
            this.smallImages.Images.SetKeyName(13, "export_pdf_16.png");
            this.smallImages.Images.SetKeyName(14, "export_word_16.png");
            this.smallImages.Images.SetKeyName(15, "export_worddocx_16.png");
            this.smallImages.Images.SetKeyName(16, "export_xml_16.png");
            this.smallImages.Images.SetKeyName(17, "export_xsp_16.png");
            this.smallImages.Images.SetKeyName(18, "exportrtf_16.png");
            this.smallImages.Images.SetKeyName(19, "cytowanie_16.png");
            this.smallImages.Images.SetKeyName(20, "dodaj_16.png");
            this.smallImages.Images.SetKeyName(21, "dodajDoTeczki_16.png");
            this.smallImages.Images.SetKeyName(22, "teczkaRobocza_16.png");
            this.smallImages.Images.SetKeyName(23, "uchyl_16.png");
            this.smallImages.Images.SetKeyName(24, "usunZteczki_16.png");
            this.smallImages.Images.SetKeyName(25, "utworzUjednoliconyAkt_16.png");
            this.smallImages.Images.SetKeyName(26, "zamien_16.png");
            this.smallImages.Images.SetKeyName(27, "import_img_16.png");
            this.smallImages.Images.SetKeyName(28, "akapit_16.png");
            this.smallImages.Images.SetKeyName(29, "artykul_16.png");
            this.smallImages.Images.SetKeyName(30, "czesc_16.png");
            this.smallImages.Images.SetKeyName(31, "dzial_16.png");
            this.smallImages.Images.SetKeyName(32, "ksiega_16.png");
            this.smallImages.Images.SetKeyName(33, "litera_16.png");
            this.smallImages.Images.SetKeyName(34, "metryka_16.png");
            this.smallImages.Images.SetKeyName(35, "oddzial_16.png");
            this.smallImages.Images.SetKeyName(36, "organ_16.png");
            this.smallImages.Images.SetKeyName(37, "paragraf_16.png");
            this.smallImages.Images.SetKeyName(38, "podpis_16.png");
            this.smallImages.Images.SetKeyName(39, "podstawaPrawna_16.png");
            this.smallImages.Images.SetKeyName(40, "preambula_16.png");
            this.smallImages.Images.SetKeyName(41, "przypis_16.png");
            this.smallImages.Images.SetKeyName(42, "punkt_16.png");
            this.smallImages.Images.SetKeyName(43, "rozdzial_16.png");
            this.smallImages.Images.SetKeyName(44, "srodtytul_16.png");
            this.smallImages.Images.SetKeyName(45, "tiret_16.png");
            this.smallImages.Images.SetKeyName(46, "tytul_16.png");
            this.smallImages.Images.SetKeyName(47, "ustep_16.png");
            this.smallImages.Images.SetKeyName(48, "uzasadnienie_16.png");
            this.smallImages.Images.SetKeyName(49, "drukuj_16.png");
            this.smallImages.Images.SetKeyName(50, "pdf_file_16.png");
            this.smallImages.Images.SetKeyName(51, "podpis16.png");
            this.smallImages.Images.SetKeyName(52, "podpisBezDaty_16.png");
            this.smallImages.Images.SetKeyName(53, "podpisInfo_16.png");
            this.smallImages.Images.SetKeyName(54, "podpisWeryfikuj_16.png");
            this.smallImages.Images.SetKeyName(55, "podpiszNordaria_16.png");
            this.smallImages.Images.SetKeyName(56, "podpiszLapx_16.png");
            this.smallImages.Images.SetKeyName(57, "usun_podpisy16.png");
            this.smallImages.Images.SetKeyName(58, "import_img_16.png");
            this.smallImages.Images.SetKeyName(59, "xml16.png");
            this.smallImages.Images.SetKeyName(60, "exel_import16.png");
            this.smallImages.Images.SetKeyName(61, "edytujSlownik_16.png");
            this.smallImages.Images.SetKeyName(62, "linkPodstawaPrawna16.png");
            this.smallImages.Images.SetKeyName(63, "narzedzia_16.png");
            this.smallImages.Images.SetKeyName(64, "pdf_16.png");
            this.smallImages.Images.SetKeyName(65, "ponumerujWszystko_16.png");
            this.smallImages.Images.SetKeyName(66, "sprawdzaniePisowni_16.png");
            this.smallImages.Images.SetKeyName(67, "xml_16.png");
            this.smallImages.Images.SetKeyName(68, "zablokuj_16.png");
            this.smallImages.Images.SetKeyName(69, "zmienNumeracje_16.png");
            this.smallImages.Images.SetKeyName(70, "znajdz_16.png");
            this.smallImages.Images.SetKeyName(71, "znajdzIzamien_16.png");
            this.smallImages.Images.SetKeyName(72, "podpis_wielokrotnie16.png");
            this.smallImages.Images.SetKeyName(73, "Paste16.png");
            this.smallImages.Images.SetKeyName(74, "copy16.png");
            this.smallImages.Images.SetKeyName(75, "cut.png");
            this.smallImages.Images.SetKeyName(76, "zamienKolory16.png");
            this.smallImages.Images.SetKeyName(77, "enter16.png");
            this.smallImages.Images.SetKeyName(78, "importObrazy16.png");
            this.smallImages.Images.SetKeyName(79, "link16.png");
            this.smallImages.Images.SetKeyName(80, "linkIsap16.png");
            this.smallImages.Images.SetKeyName(81, "majuskula16.png");
            this.smallImages.Images.SetKeyName(82, "nazwaZalacznika_16.png");
            this.smallImages.Images.SetKeyName(83, "obraz16.png");
            this.smallImages.Images.SetKeyName(84, "pausa16_2.png");
            this.smallImages.Images.SetKeyName(85, "podzialStrony16.png");
            this.smallImages.Images.SetKeyName(86, "romany16.png");
            this.smallImages.Images.SetKeyName(87, "rownanie16.png");
            this.smallImages.Images.SetKeyName(88, "symbol16.png");
            this.smallImages.Images.SetKeyName(89, "tabelka_16.png");
            this.smallImages.Images.SetKeyName(90, "twspacja16.png");
            this.smallImages.Images.SetKeyName(91, "usunLink16.png");
            this.smallImages.Images.SetKeyName(92, "zalacznik16.png");
            this.smallImages.Images.SetKeyName(93, "zalacznikBinarny16.png");
            this.smallImages.Images.SetKeyName(94, "zalacznikPlikuLapxZasoby_16.png");
            this.smallImages.Images.SetKeyName(95, "zawartoscLAPX16.png");
            this.smallImages.Images.SetKeyName(96, "edytor_tabel16.png");
            this.smallImages.Images.SetKeyName(97, "capitalik16.png");
            this.smallImages.Images.SetKeyName(98, "pdf_16.png");
            this.smallImages.Images.SetKeyName(99, "podglad16.png");
            this.smallImages.Images.SetKeyName(100, "szerokoscStrony16.png");
            this.smallImages.Images.SetKeyName(101, "wysokoscStrony16.png");
            this.smallImages.Images.SetKeyName(102, "1strona16.png");
            this.smallImages.Images.SetKeyName(103, "2strona16.png");
            this.smallImages.Images.SetKeyName(104, "100proc16.png");
            this.smallImages.Images.SetKeyName(105, "znajdz2_16.png");
            this.smallImages.Images.SetKeyName(106, "alignCenter_16.png");
            this.smallImages.Images.SetKeyName(107, "alignJust_16.png");
            this.smallImages.Images.SetKeyName(108, "alignLeft_16.png");
            this.smallImages.Images.SetKeyName(109, "alignRight_16.png");
            this.smallImages.Images.SetKeyName(110, "kolumnaWlewo16.png");
            this.smallImages.Images.SetKeyName(111, "kolumnaWprawo16.png");
            this.smallImages.Images.SetKeyName(112, "scalPionowo16.png");
            this.smallImages.Images.SetKeyName(113, "scalPoziomo16.png");
            this.smallImages.Images.SetKeyName(114, "usunKolumne16.png");
            this.smallImages.Images.SetKeyName(115, "usunWiersz16.png");
            this.smallImages.Images.SetKeyName(116, "wierszWdol16.png");
            this.smallImages.Images.SetKeyName(117, "wierszWgore16.png");
            this.smallImages.Images.SetKeyName(118, "verticalalignBottom16.png");
            this.smallImages.Images.SetKeyName(119, "verticalalignCenter16.png");
            this.smallImages.Images.SetKeyName(120, "verticalalignTop16.png");
            this.smallImages.Images.SetKeyName(121, "przywroc16.png");
            this.smallImages.Images.SetKeyName(122, "rotateImg_16__.png");
            this.smallImages.Images.SetKeyName(123, "rotateImg_16_.png");
            this.smallImages.Images.SetKeyName(124, "pokazDate16.png");
            this.smallImages.Images.SetKeyName(125, "pokazNumer16.png");
            this.smallImages.Images.SetKeyName(126, "bold16.png");
            this.smallImages.Images.SetKeyName(127, "Kursywa16.png");
            this.smallImages.Images.SetKeyName(128, "Podkreslenie16.png");
            this.smallImages.Images.SetKeyName(129, "indeks_dolny16.png");
            this.smallImages.Images.SetKeyName(130, "indeks_gorny16.png");
            this.smallImages.Images.SetKeyName(131, "Undo16.png");
            this.smallImages.Images.SetKeyName(132, "Redo16.png");
            this.smallImages.Images.SetKeyName(133, "utworzZablokowanaKopieProjektu16.png");
            this.smallImages.Images.SetKeyName(134, "export_swf16.png");
            this.smallImages.Images.SetKeyName(135, "export_xaml16.png");
            this.smallImages.Images.SetKeyName(136, "UzupelnijDateNumer16.png");
            this.smallImages.Images.SetKeyName(137, "zalacznik_opisowy16.png");
            this.smallImages.Images.SetKeyName(138, "Settings16.png");
            // 
            // largeImages
            // 
            this.largeImages.ImageSize = new System.Drawing.Size(32, 32);
            this.largeImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("largeImages.ImageStream")));
            this.largeImages.Images.SetKeyName(0, "otworz.png");
            this.largeImages.Images.SetKeyName(1, "zapisz.png");
            this.largeImages.Images.SetKeyName(2, "utworzKopieProjektu.png");
            this.largeImages.Images.SetKeyName(3, "export.png");
            this.largeImages.Images.SetKeyName(4, "zamknij.png");
            this.largeImages.Images.SetKeyName(5, "test.png");
            this.largeImages.Images.SetKeyName(6, "export.png");
            this.largeImages.Images.SetKeyName(7, "export_bip.png");
            this.largeImages.Images.SetKeyName(8, "export_nordaria.png");
            this.largeImages.Images.SetKeyName(9, "export_epub.png");
            this.largeImages.Images.SetKeyName(10, "export_html.png");
            this.largeImages.Images.SetKeyName(11, "export_img.png");
            this.largeImages.Images.SetKeyName(12, "export_odt.png");
            this.largeImages.Images.SetKeyName(13, "export_pdf.png");
            this.largeImages.Images.SetKeyName(14, "export_word.png");
            this.largeImages.Images.SetKeyName(15, "export_worddocx.png");
            this.largeImages.Images.SetKeyName(16, "export_xml.png");
            this.largeImages.Images.SetKeyName(17, "export_xsp.png");
            this.largeImages.Images.SetKeyName(18, "exportrtf.png");
            this.largeImages.Images.SetKeyName(19, "cytowanie.png");
            this.largeImages.Images.SetKeyName(20, "dodaj.png");
            this.largeImages.Images.SetKeyName(21, "dodajDoTeczki.png");
            this.largeImages.Images.SetKeyName(22, "teczkaRobocza.png");
            this.largeImages.Images.SetKeyName(23, "uchyl.png");
            this.largeImages.Images.SetKeyName(24, "usunZteczki.png");
            this.largeImages.Images.SetKeyName(25, "utworzUjednoliconyAkt.png");
            this.largeImages.Images.SetKeyName(26, "zamien.png");
            this.largeImages.Images.SetKeyName(27, "import_img.png");
            this.largeImages.Images.SetKeyName(28, "akapit.png");
            this.largeImages.Images.SetKeyName(29, "artykul.png");
            this.largeImages.Images.SetKeyName(30, "czesc.png");
            this.largeImages.Images.SetKeyName(31, "dzial.png");
            this.largeImages.Images.SetKeyName(32, "ksiega.png");
            this.largeImages.Images.SetKeyName(33, "litera.png");
            this.largeImages.Images.SetKeyName(34, "metryka.png");
            this.largeImages.Images.SetKeyName(35, "oddzial.png");
            this.largeImages.Images.SetKeyName(36, "organ.png");
            this.largeImages.Images.SetKeyName(37, "paragraf.png");
            this.largeImages.Images.SetKeyName(38, "podpis.png");
            this.largeImages.Images.SetKeyName(39, "podstawaPrawna.png");
            this.largeImages.Images.SetKeyName(40, "preambula.png");
            this.largeImages.Images.SetKeyName(41, "przypis32.png");
            this.largeImages.Images.SetKeyName(42, "punkt.png");
            this.largeImages.Images.SetKeyName(43, "rozdzial.png");
            this.largeImages.Images.SetKeyName(44, "srodtytul.png");
            this.largeImages.Images.SetKeyName(45, "tiret.png");
            this.largeImages.Images.SetKeyName(46, "tytul.png");
            this.largeImages.Images.SetKeyName(47, "ustep.png");
            this.largeImages.Images.SetKeyName(48, "uzasadnienie.png");
            this.largeImages.Images.SetKeyName(49, "drukuj.png");
            this.largeImages.Images.SetKeyName(50, "pdf_file.png");
            this.largeImages.Images.SetKeyName(51, "podpis.png");
            this.largeImages.Images.SetKeyName(52, "podpisBezDaty.png");
            this.largeImages.Images.SetKeyName(53, "podpisInfo.png");
            this.largeImages.Images.SetKeyName(54, "podpisWeryfikuj.png");
            this.largeImages.Images.SetKeyName(55, "podpiszNordaria.png");
            this.largeImages.Images.SetKeyName(56, "podpiszLapx.png");
            this.largeImages.Images.SetKeyName(57, "usun_podpisy.png");
            this.largeImages.Images.SetKeyName(58, "import_img.png");
            this.largeImages.Images.SetKeyName(59, "xml.png");
            this.largeImages.Images.SetKeyName(60, "exel_import.png");
            this.largeImages.Images.SetKeyName(61, "edytujSlownik.png");
            this.largeImages.Images.SetKeyName(62, "linkPodstawaPrawna.png");
            this.largeImages.Images.SetKeyName(63, "narzedzia.png");
            this.largeImages.Images.SetKeyName(64, "pdf.png");
            this.largeImages.Images.SetKeyName(65, "ponumerujWszystko.png");
            this.largeImages.Images.SetKeyName(66, "sprawdzaniePisowni.png");
            this.largeImages.Images.SetKeyName(67, "xml.png");
            this.largeImages.Images.SetKeyName(68, "zablokuj.png");
            this.largeImages.Images.SetKeyName(69, "zmienNumeracje.png");
            this.largeImages.Images.SetKeyName(70, "znajdz.png");
            this.largeImages.Images.SetKeyName(71, "znajdzIzamien.png");
            this.largeImages.Images.SetKeyName(72, "podpis_wielokrotnie.png");
            this.largeImages.Images.SetKeyName(73, "Paste.png");
            this.largeImages.Images.SetKeyName(74, "copy.png");
            this.largeImages.Images.SetKeyName(75, "cut32.png");
            this.largeImages.Images.SetKeyName(76, "zamienKolory.png");
            this.largeImages.Images.SetKeyName(77, "enter.png");
            this.largeImages.Images.SetKeyName(78, "importObrazy.png");
            this.largeImages.Images.SetKeyName(79, "link.png");
            this.largeImages.Images.SetKeyName(80, "linkIsap.png");
            this.largeImages.Images.SetKeyName(81, "majuskula.png");
            this.largeImages.Images.SetKeyName(82, "nazwaZalacznika.png");
            this.largeImages.Images.SetKeyName(83, "obraz.png");
            this.largeImages.Images.SetKeyName(84, "pausa2.png");
            this.largeImages.Images.SetKeyName(85, "podzialStrony.png");
            this.largeImages.Images.SetKeyName(86, "romany.png");
            this.largeImages.Images.SetKeyName(87, "rownanie.png");
            this.largeImages.Images.SetKeyName(88, "symbol.png");
            this.largeImages.Images.SetKeyName(89, "tabelka.png");
            this.largeImages.Images.SetKeyName(90, "twspacja.png");
            this.largeImages.Images.SetKeyName(91, "usunLink.png");
            this.largeImages.Images.SetKeyName(92, "zalacznik.png");
            this.largeImages.Images.SetKeyName(93, "zalacznikBinarny.png");
            this.largeImages.Images.SetKeyName(94, "zalacznikPlikuLapxZasoby.png");
            this.largeImages.Images.SetKeyName(95, "zawartoscLAPX.png");
            this.largeImages.Images.SetKeyName(96, "edytor_tabel.png");
            this.largeImages.Images.SetKeyName(97, "capitalik.png");
            this.largeImages.Images.SetKeyName(98, "pdf.png");
            this.largeImages.Images.SetKeyName(99, "podglad.png");
            this.largeImages.Images.SetKeyName(100, "szerokoscStrony.png");
            this.largeImages.Images.SetKeyName(101, "wysokoscStrony.png");
            this.largeImages.Images.SetKeyName(102, "1strona.png");
            this.largeImages.Images.SetKeyName(103, "2strona.png");
            this.largeImages.Images.SetKeyName(104, "100proc.png");
            this.largeImages.Images.SetKeyName(105, "znajdz2.png");
            this.largeImages.Images.SetKeyName(106, "alignCenter.png");
            this.largeImages.Images.SetKeyName(107, "alignJust.png");
            this.largeImages.Images.SetKeyName(108, "alignLeft.png");
            this.largeImages.Images.SetKeyName(109, "alignRight.png");
            this.largeImages.Images.SetKeyName(110, "kolumnaWlewo.png");
            this.largeImages.Images.SetKeyName(111, "kolumnaWprawo.png");
            this.largeImages.Images.SetKeyName(112, "scalPionowo.png");
            this.largeImages.Images.SetKeyName(113, "scalPoziomo.png");
            this.largeImages.Images.SetKeyName(114, "usunKolumne.png");
            this.largeImages.Images.SetKeyName(115, "usunWiersz.png");
            this.largeImages.Images.SetKeyName(116, "wierszWdol.png");
            this.largeImages.Images.SetKeyName(117, "wierszWgore.png");
            this.largeImages.Images.SetKeyName(118, "verticalalignBottom.png");
            this.largeImages.Images.SetKeyName(119, "verticalalignCenter.png");
            this.largeImages.Images.SetKeyName(120, "verticalalignTop.png");
            this.largeImages.Images.SetKeyName(121, "przywroc.png");
            this.largeImages.Images.SetKeyName(122, "rotateImg_32.png");
            this.largeImages.Images.SetKeyName(123, "rotateImg_32_.png");
            this.largeImages.Images.SetKeyName(124, "pokazDate.png");
            this.largeImages.Images.SetKeyName(125, "pokazNumer.png");
            this.largeImages.Images.SetKeyName(126, "bold.png");
            this.largeImages.Images.SetKeyName(127, "Kursywa.png");
            this.largeImages.Images.SetKeyName(128, "Podkreslenie.png");
            this.largeImages.Images.SetKeyName(129, "indeks_dolny.png");
            this.largeImages.Images.SetKeyName(130, "indeks_gorny.png");
            this.largeImages.Images.SetKeyName(131, "Undo.png");
            this.largeImages.Images.SetKeyName(132, "Redo.png");
            this.largeImages.Images.SetKeyName(133, "utworzZablokowanaKopieProjektu.png");
            this.largeImages.Images.SetKeyName(134, "export_swf.png");
            this.largeImages.Images.SetKeyName(135, "export_xaml.png");
            this.largeImages.Images.SetKeyName(136, "UzupelnijDateNumer32.png");
            this.largeImages.Images.SetKeyName(137, "zalacznik_opisowy.png");
            this.largeImages.Images.SetKeyName(138, "Settings32.png");
            // 
            // ribbonControl
            // 
            this.ribbonControl.ApplicationButtonDropDownControl = this.applicationMenu;
            this.ribbonControl.ApplicationButtonText = null;
            this.ribbonControl.ApplicationIcon = ((System.Drawing.Bitmap)(resources.GetObject("ribbonControl.ApplicationIcon")));
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.Images = this.smallImages;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.btnPaste,
            this.btnCopy,
            this.btnCut,
            this.btnPasteAs,
            this.btnPasteAsArticle,
            this.btnPasteAsParagraph,
            this.btnPasteAsSubParagraph,
            this.btnPasteAsPoint,
            this.btnPasteAsLetter,
            this.btnPasteAsDash,
            this.btnPasteAsSection,
            this.btnPasteAsFootnote,
            this.btnBold,
            this.btnItalic,
            this.btnUnderline,
            this.btnSup,
            this.btnSub,
            this.btnUndo,
            this.btnRedo,
            this.btnHorizontalJustifyLeft,
            this.btnHorizontalJustifyCenter,
            this.btnHorizontalJustifyRight,
            this.btnHorizontalJustify,
            this.btnRotateLeft,
            this.btnRotateRight,
            this.btnLegalActMetric,
            this.btnSigning,
            this.btnNordariaSaveAndSign,
            this.btnSignInfo,
            this.btnVerify,
            this.btnBlockDocument,
            this.btnShowXML,
            this.btnShowPDF,
            this.btnPrint,
            this.btnElement_FooterNoteNumber,
            this.btnChangeNumber,
            this.btnRenumberAll,
            this.btnElement_Preambula,
            this.btnElement_PodstawaPrawna,
            this.btnElement_Czesc,
            this.btnElement_Ksiega,
            this.btnElement_Tyt,
            this.btnElement_Rozdzial,
            this.btnElement_Oddzial,
            this.btnElement_Dzial,
            this.btnElement_Artykul,
            this.btnElement_Paragraf,
            this.btnElement_Ustep,
            this.btnElement_Punkt,
            this.btnElement_Litera,
            this.btnElement_Tiret,
            this.btnElement_Podpis,
            this.btnElement_Lista,
            this.btnElement_Uwaga,
            this.btnElement_Wyspa,
            this.btnElement_Srodtytul,
            this.btnElement_Uzasadnienie,
            this.btnElement_Akapit,
            this.btnElement_Image,
            this.btnElement_Table,
            this.btnElement_Zalacznik,
            this.btnElement_NazwaZalacznika,
            this.btnElement_Zalacznik_bin,
            this.btnElement_Hyperlink,
            this.btnElement_ISAPHyperlink,
            this.btnElement_BigLetter,
            this.btnElement_RomanLetter,
            this.btnElement_Enter,
            this.btnElement_PodzialStrony,
            this.btnElement_Spacja,
            this.btnElement_Cytowanie,
            this.btnUnlink,
            this.btnAppendLapxAsAttachment,
            this.btnAppendLapx,
            this.btnInsertSymbol,
            this.btnInsertSymbol_1,
            this.btnInsertSymbol_2,
            this.btnInsertSymbol_3,
            this.btnInsertSymbol_4,
            this.btnInsertSymbol_5,
            this.btnInsertSymbol_6,
            this.btnInsertSymbol_7,
            this.btnInsertSymbol_8,
            this.btnInsertSymbol_9,
            this.btnInsertSymbol_10,
            this.btnInsertSymbol_11,
            this.btnInsertSymbol_More,
            this.btnImportExcel,
            this.btnImportImages,
            this.btnExportDOCX,
            this.btnExportHTML,
            this.btnExportODT,
            this.btnExportPDF,
            this.btnExportRTF,
            this.btnExportWord,
            this.btnExportWordML,
            this.btnExportZIP,
            this.btnOpenInRTFEditor,
            this.btnAmendment_AddToFolder,
            this.btnAmendment_Folder,
            this.btnAmendment_RemoveFromFolder,
            this.btnAmendment_AddElement,
            this.btnAmendment_ReplaceElement,
            this.btnAmendment_RemoveElement,
            this.btnCreateUnifiedFile,
            this.btnTable_DeleteCol,
            this.btnTable_InsertColAfter,
            this.btnTable_InsertColBefore,
            this.btnTable_InsertRowAfter,
            this.btnTable_InsertRowBefore,
            this.btnTable_DeleteRow,
            this.btnTable_MergeCellsHorizontally,
            this.btnTable_MergeCellsVertically,
            this.mnuPageBreak,
            this.btnElement_PodzialStrony_Pionowa,
            this.btnElement_PodzialStrony_Pozioma,
            this.btnExportEPUB,
            this.btnVerticalTop,
            this.btnVerticalCenter,
            this.btnVerticalBottom,
            this.btnSetColumnAlign_Left,
            this.btnSetColumnAlign_Center,
            this.btnSetColumnAlign_Right,
            this.btnSetColumnAlign_Justify,
            this.btnExportXSP,
            this.mnuExport,
            this.btnSaveLapxFile,
            this.btnCloseProject,
            this.btnSaveAs,
            this.btnCopyProject,
            this.btnPreview_FitToHeight,
            this.btnPreview_FitToOnePage,
            this.btnPreview_FitToTwoPage,
            this.btnPreview_FitToWidth,
            this.btnPreview_ShowFindToolbar,
            this.btnTableEditor,
            this.btnInsertSymbol_12,
            this.btnElement_EmDash,
            this.btnInsertEq,
            this.btnSaveAsBlocked,
            this.btnPreview_ShowAlwaysNumber,
            this.btnPreview_ShowAlwaysDate,
            this.btnRemoveSignatures,
            this.btnElement_GaldavelHyperlink,
            this.btnFind,
            this.btnUndoTable,
            this.btnFindReplace,
            this.btnExportImage,
            this.btnExportPNG,
            this.btnExportJPG,
            this.btnExportBMP,
            this.btnExportTIF,
            this.btnSpellCkecker,
            this.btnSpellCheckDictionary,
            this.btnHistoricalColors,
            this.btnTest,
            this.btnExportFlash,
            this.btnExportXAML,
            this.lblFileInfo,
            this.btnShowSourceEditor,
            this.btnUpdateDateAndNumber,
            this.btnShowDocumentSettings});
            this.ribbonControl.LargeImages = this.largeImages;
            this.ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl.MaxItemId = 88;
            this.ribbonControl.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.OnlyWhenMaximized;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
            this.rpcLegalAct,
            this.rpcTables});
            this.ribbonControl.PageCategoryAlignment = DevExpress.XtraBars.Ribbon.RibbonPageCategoryAlignment.Right;
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpMainPage});
            this.ribbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbonControl.Size = new System.Drawing.Size(3042, 144);
            this.ribbonControl.StatusBar = this.statusBar;
            this.ribbonControl.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            this.ribbonControl.SelectedPageChanged += new System.EventHandler(this.ribbonSelectedPageChanged);
            // 
            // applicationMenu
            // 
            this.applicationMenu.ItemLinks.Add(this.btnSaveLapxFile);
            this.applicationMenu.ItemLinks.Add(this.mnuExport);
            this.applicationMenu.ItemLinks.Add(this.btnShowPDF, true);
            this.applicationMenu.ItemLinks.Add(this.btnPrint);
            this.applicationMenu.ItemLinks.Add(this.btnBlockDocument, true);
            this.applicationMenu.ItemLinks.Add(this.btnSigning, true);
            this.applicationMenu.ItemLinks.Add(this.btnNordariaSaveAndSign);
            this.applicationMenu.ItemLinks.Add(this.btnCloseProject, true);
            this.applicationMenu.Name = "applicationMenu";
            this.applicationMenu.Ribbon = this.ribbonControl;
            // 
            // btnSaveLapxFile
            // 
            this.btnSaveLapxFile.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.btnSaveLapxFile.Caption = "Zapisz";
            this.btnSaveLapxFile.Description = "Zapisz jako plik projektu Edytora Aktów Prawnych XML.";
            this.btnSaveLapxFile.DropDownControl = this.btnSavePopupMenu;
            this.btnSaveLapxFile.Id = 46;
            this.btnSaveLapxFile.ImageIndex = 1;
            this.btnSaveLapxFile.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S))));
            this.btnSaveLapxFile.LargeImageIndex = 1;
            this.btnSaveLapxFile.Name = "btnSaveLapxFile";
            toolTipTitleItem1.Text = "Zapisz";
            toolTipItem2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            toolTipItem2.Appearance.Options.UseImage = true;
            toolTipItem2.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem3.Image")));
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Zapisz jako projekt aktu prawnego jako plik o rozszerzeniu *.zipx. Plik można prze" +
                "nosić pomiędzy komputerami wyposażonymi w Edytor Aktów Prawnych XML lub Przegląd" +
                "arkę Aktów Prawnych XML firmy Contoso.";
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = "Plik ten można przesłać za pomocą modułu komunikacyjnego Redakcji Dziennika Urzęd" +
                "owego";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem2);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.btnSaveLapxFile.SuperTip = superToolTip1;
            this.btnSaveLapxFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveLapxFile_ItemClick);
            // 
            // btnSavePopupMenu
            // 
            this.btnSavePopupMenu.ItemLinks.Add(this.btnSaveAs);
            this.btnSavePopupMenu.ItemLinks.Add(this.btnCopyProject);
            this.btnSavePopupMenu.Name = "btnSavePopupMenu";
            this.btnSavePopupMenu.Ribbon = this.ribbonControl;
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Caption = "Zapisz jako...";
            this.btnSaveAs.Description = "Zapisuje plik projektu pod inną nazwą.";
            this.btnSaveAs.Id = 48;
            this.btnSaveAs.ImageIndex = 1;
            this.btnSaveAs.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S))));
            this.btnSaveAs.LargeImageIndex = 1;
            this.btnSaveAs.Name = "btnSaveAs";
            toolTipTitleItem3.Text = "Zapisz jako...";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Zapisuje plik projektu aktu prawnego XML pod inną nazwą. ";
            superToolTip2.Items.Add(toolTipTitleItem3);
            superToolTip2.Items.Add(toolTipItem4);
            this.btnSaveAs.SuperTip = superToolTip2;
            this.btnSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveAs_ItemClick);
            // 
            // btnCopyProject
            // 
            this.btnCopyProject.Caption = "Utwórz kopie projektu";
            this.btnCopyProject.Description = "Tworzy kopie projektu aktu prawnego XML.";
            this.btnCopyProject.Id = 49;
            this.btnCopyProject.ImageIndex = 2;
            this.btnCopyProject.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.K))));
            this.btnCopyProject.LargeImageIndex = 2;
            this.btnCopyProject.Name = "btnCopyProject";
            toolTipTitleItem4.Text = "Utwórz kopie projektu";
            toolTipItem5.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            toolTipItem5.Appearance.Options.UseImage = true;
            toolTipItem5.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem2.Image")));
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Tworzy kopie otwartego projektu aktu prawnego XML. Jeżeli plik został podpisany t" +
                "o w trakcie tworzenia kopii podpisy zostaną usuniete.";
            superToolTip3.Items.Add(toolTipTitleItem4);
            superToolTip3.Items.Add(toolTipItem5);
            this.btnCopyProject.SuperTip = superToolTip3;
            this.btnCopyProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCopyProject_ItemClick);
            // 
            // mnuExport
            // 
            this.mnuExport.Caption = "Eksportuj";
            this.mnuExport.Description = "Eksportuj akt prawny XML do innych popularnych formatów.";
            this.mnuExport.Id = 45;
            this.mnuExport.ImageIndex = 3;
            this.mnuExport.LargeImageIndex = 3;
            this.mnuExport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportPDF),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportDOCX, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportODT),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportWord),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportWordML),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportRTF),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportHTML, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportEPUB),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportZIP, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportXSP)});
            this.mnuExport.Name = "mnuExport";
            // 
            // btnExportPDF
            // 
            this.btnExportPDF.Caption = "PDF";
            this.btnExportPDF.Description = "Eksportuj akt prawny w postaci pliku PDF";
            this.btnExportPDF.Id = 5;
            this.btnExportPDF.ImageIndex = 13;
            this.btnExportPDF.LargeImageIndex = 13;
            this.btnExportPDF.Name = "btnExportPDF";
            toolTipTitleItem5.Text = "Eksportuj do formatu PDF";
            toolTipItem6.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image2")));
            toolTipItem6.Appearance.Options.UseImage = true;
            toolTipItem6.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem4.Image")));
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Eksportuj treść aktu prawnego do formatu PDF. Pamiętaj, że w pliku PDF nie są umi" +
                "eszczane powiązane zasoby (np. załączniki).";
            superToolTip4.Items.Add(toolTipTitleItem5);
            superToolTip4.Items.Add(toolTipItem6);
            this.btnExportPDF.SuperTip = superToolTip4;
            this.btnExportPDF.Tag = "PDF";
            this.btnExportPDF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExport_ItemClick);
            // 
            // btnExportDOCX
            // 
            this.btnExportDOCX.Caption = "DOCX";
            this.btnExportDOCX.Description = "Eksportuj akt prawny w postaci pliku DOCX";
            this.btnExportDOCX.Id = 6;
            this.btnExportDOCX.ImageIndex = 15;
            this.btnExportDOCX.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.D))));
            this.btnExportDOCX.LargeImageIndex = 15;
            this.btnExportDOCX.Name = "btnExportDOCX";
            toolTipTitleItem6.Text = "Eksportuj do formatu DOCX";
            toolTipItem7.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image3")));
            toolTipItem7.Appearance.Options.UseImage = true;
            toolTipItem7.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem5.Image")));
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Eksportuje plik do formatu Microsoft Open XML Word. Plik ten można poddawać dalsz" +
                "ej edycji w aplikacji Microsoft Office Word 2007.";
            toolTipTitleItem7.LeftIndent = 6;
            toolTipTitleItem7.Text = "Opcja niedostepna w wersji APX Open Lite";
            superToolTip5.Items.Add(toolTipTitleItem6);
            superToolTip5.Items.Add(toolTipItem7);
            superToolTip5.Items.Add(toolTipTitleItem7);
            this.btnExportDOCX.SuperTip = superToolTip5;
            this.btnExportDOCX.Tag = "DOCX";
            this.btnExportDOCX.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExport_ItemClick);
            // 
            // btnExportODT
            // 
            this.btnExportODT.Caption = "ODT";
            this.btnExportODT.Description = "Eksportuj akt prawny w postaci pliku ODT";
            this.btnExportODT.Id = 173;
            this.btnExportODT.ImageIndex = 12;
            this.btnExportODT.LargeImageIndex = 12;
            this.btnExportODT.Name = "btnExportODT";
            toolTipTitleItem8.Text = "Eksport do formatu ODT";
            toolTipItem8.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image4")));
            toolTipItem8.Appearance.Options.UseImage = true;
            toolTipItem8.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem6.Image")));
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Eksportuje plik do formatu ODT. Plik ten można poddawać dalszej edycji w aplikacja" +
                "ch OpenOffice.org oraz  Microsoft Office 2007 i innych.";
            toolTipTitleItem9.LeftIndent = 6;
            toolTipTitleItem9.Text = "Opcja niedostępna w wersji APX Open Lite";
            superToolTip6.Items.Add(toolTipTitleItem8);
            superToolTip6.Items.Add(toolTipItem8);
            superToolTip6.Items.Add(toolTipTitleItem9);
            this.btnExportODT.SuperTip = superToolTip6;
            this.btnExportODT.Tag = "ODT";
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
            InitializeComponentPart6();
        }
    }
}
