/*
 * Builds a left structure tree with context menus, five tab pages, and footer buttons whose Tag
 * strings follow page order.
 */
namespace VELVENEX.Project
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  using VELVENEX;
  using DevExpress.Utils;
  using DevExpress.XtraBars;
  using DevExpress.XtraEditors;
  using DevExpress.XtraNavBar;
  using DevExpress.XtraTab;

  public partial class ProjectFileControl : ProjectFileControlBase
  {
    /// <summary>
    /// Each BeginInit and SuspendLayout call here is paired with an EndInit or ResumeLayout at the
    /// end.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(ProjectFileControl));
      SuperToolTip superToolTip1 = new SuperToolTip();
      ToolTipTitleItem toolTipTitleItem1 = new ToolTipTitleItem();
      ToolTipItem toolTipItem1 = new ToolTipItem();
      SuperToolTip superToolTip2 = new SuperToolTip();
      ToolTipTitleItem toolTipTitleItem2 = new ToolTipTitleItem();
      ToolTipItem toolTipItem2 = new ToolTipItem();
      ToolTipTitleItem toolTipTitleItem3 = new ToolTipTitleItem();
      SuperToolTip superToolTip3 = new SuperToolTip();
      ToolTipTitleItem toolTipTitleItem4 = new ToolTipTitleItem();
      ToolTipItem toolTipItem3 = new ToolTipItem();
      tabs = new XtraTabControl();
      images = new ImageCollection();
      tabEdit = new XtraTabPage();
      pnlTabEdit = new PanelControl();
      pnlEditBottom = new PanelControl();
      tableLayoutPanel5 = new TableLayoutPanel();
      zoomEdit = new ZoomTrackBarControl();
      barManager = new BarManager();
      bar1 = new Bar();
      btnShowPopup = new BarButtonItem();
      popupMenu = new PopupMenu();
      btnShowMetric = new BarButtonItem();
      btnShowAttachment = new BarButtonItem();
      btnChangeNumber = new BarButtonItem();
      btnChangeSignatureAuthorityType = new BarButtonItem();
      btnSignatureEdit = new BarButtonItem();
      btnSignatureListLegislativeBody = new BarButtonItem();
      btnAddSignatureToList = new BarButtonItem();
      btnSignatureOrientation = new BarButtonItem();
      mnuAppendElement = new BarSubItem();
      btnAppendElement_Preamble = new BarButtonItem();
      btnAppendElement_PodstawaPrawna = new BarButtonItem();
      barSubItem1 = new BarSubItem();
      btnAppendElement_Part = new BarButtonItem();
      btnAppendElement_Book = new BarButtonItem();
      btnAppendElement_Title = new BarButtonItem();
      btnAppendElement_Division = new BarButtonItem();
      btnAppendElement_SubDivision = new BarButtonItem();
      btnAppendElement_Chapter = new BarButtonItem();
      barSubItem2 = new BarSubItem();
      btnAppendElement_Article = new BarButtonItem();
      btnAppendElement_Paragraph = new BarButtonItem();
      barSubItem3 = new BarSubItem();
      btnAppendElement_SubParagraph = new BarButtonItem();
      btnAppendElement_Point = new BarButtonItem();
      btnAppendElement_Letter = new BarButtonItem();
      btnAppendElement_Dash = new BarButtonItem();
      btnAppendElement_Signature = new BarButtonItem();
      btnAppendElement_Lista = new BarButtonItem();
      btnAppendElement_Section = new BarButtonItem();
      btnAppendElement_Srodtytul = new BarButtonItem();
      btnAppendElement_Justification = new BarButtonItem();
      barSubItem4 = new BarSubItem();
      btnAppendElement_Attachment = new BarButtonItem();
      btnAppendElement_AttachmentName = new BarButtonItem();
      btnAppendElement_BinaryAttachment = new BarButtonItem();
      btnAppendElement_Image = new BarButtonItem();
      btnAppendElement_Table = new BarButtonItem();
      btnAppendElement_Link = new BarButtonItem();
      btnAppendElement_IsapLink = new BarButtonItem();
      btnInsertAmendmentsTag = new BarSubItem();
      btnInsertAmendmentsTag_Replace = new BarButtonItem();
      btnInsertAmendmentsTag_Add = new BarButtonItem();
      btnInsertAmendmentsTag_Remove = new BarButtonItem();
      btnAppendElement_Quotation = new BarButtonItem();
      btnAppentCustomElement = new BarSubItem();
      btnAppendElement_BigLetter = new BarButtonItem();
      btnAppendElement_RomanLetter = new BarButtonItem();
      btnAppendElement_NewLine = new BarButtonItem();
      btnAppendElement_Space = new BarButtonItem();
      btnAppendElement_FooterNote = new BarButtonItem();
      mnuTableSettings = new BarSubItem();
      btnShowTableEditor = new BarButtonItem();
      btnInsertTableRowBefore = new BarButtonItem();
      btnInsertTableRowAfter = new BarButtonItem();
      btnDeleteTableRow = new BarButtonItem();
      btnInsertTableColBefore = new BarButtonItem();
      btnInsertTableColAfter = new BarButtonItem();
      btnDeleteCol = new BarButtonItem();
      btnMergeCell_Horizontal = new BarButtonItem();
      btnMergeCell_Vertical = new BarButtonItem();
      btnTableBordersEnabled = new BarButtonItem();
      mnuChangeElement = new BarSubItem();
      btnChangeElement_Part = new BarButtonItem();
      btnChangeElement_Book = new BarButtonItem();
      btnChangeElement_Title = new BarButtonItem();
      btnChangeElement_Division = new BarButtonItem();
      btnChangeElement_SubDivision = new BarButtonItem();
      btnChangeElement_Chapter = new BarButtonItem();
      btnChangeElement_Article = new BarButtonItem();
      btnChangeElement_Paragraph = new BarButtonItem();
      btnChangeElement_SubParagraph = new BarButtonItem();
      btnChangeElement_Point = new BarButtonItem();
      btnChangeElement_Letter = new BarButtonItem();
      btnChangeElement_Dash = new BarButtonItem();
      btnChangeElement_Section = new BarButtonItem();
      btnChangeElement_Attachment = new BarButtonItem();
      btnChangeElement_Justification = new BarButtonItem();
      btnChangeElement_RomanLetter = new BarButtonItem();
      barButtonItem4 = new BarButtonItem();
      btnCutText = new BarButtonItem();
      btnCopyText = new BarButtonItem();
      btnPasteText = new BarButtonItem();
      btnPasteAs = new BarSubItem();
      btnPasteAsArticle = new BarButtonItem();
      btnPasteAsParagraph = new BarButtonItem();
      btnPasteAsSubParagraph = new BarButtonItem();
      btnPasteAsPoint = new BarButtonItem();
      btnPasteAsLetter = new BarButtonItem();
      btnPasteAsDash = new BarButtonItem();
      btnPasteAsSection = new BarButtonItem();
      btnPasteAsFootNote = new BarButtonItem();
      btnInsertCustomElement = new BarSubItem();
      btnPasteAsBigLetter = new BarButtonItem();
      btnPasteAsRomanLetter = new BarButtonItem();
      btnPasteElement = new BarButtonItem();
      btnChangeLink = new BarButtonItem();
      btnUnlink = new BarButtonItem();
      btnRotateLeft = new BarButtonItem();
      btnRotateRight = new BarButtonItem();
      btnImageProperties = new BarButtonItem();
      btnDeleteElement = new BarButtonItem();
      btnRenumberAll = new BarButtonItem();
      btnExpandFirstLevel = new BarButtonItem();
      btnExpandAll = new BarButtonItem();
      btnMoveUpElementOnTree = new BarButtonItem();
      btnMoveDownElementOnTree = new BarButtonItem();
      btnMoveLeftOnTree = new BarButtonItem();
      btnMoveRightOnTree = new BarButtonItem();
      btnUndoTable = new BarButtonItem();
      standaloneBarDockControl1 = new StandaloneBarDockControl();
      barDockControlTop = new BarDockControl();
      barDockControlBottom = new BarDockControl();
      barDockControlLeft = new BarDockControl();
      barDockControlRight = new BarDockControl();
      btnImportExcel = new BarButtonItem();
      btnReindexOids = new BarButtonItem();
      btnCopyXML = new BarButtonItem();
      btnShowXML = new BarButtonItem();
      btnTest = new BarButtonItem();
      barButtonItem3 = new BarButtonItem();
      tv = new TreeView();
      ElementImages = new ImageList();
      txtXML = new ICSharpCode.TextEditor.TextEditorControl();
      popupMenuXML = new PopupMenu();
      btnTabEdit = new SimpleButton();
      btnTabPreview = new SimpleButton();
      btnTabXml = new SimpleButton();
      btnTabTj = new SimpleButton();
      btnTabTh = new SimpleButton();
      tabPreview = new XtraTabPage();
      pnlPreview = new PanelControl();
      pnlPreviewInfo = new PanelControl();
      tableLayoutPanel1 = new TableLayoutPanel();
      btnTabXml2 = new SimpleButton();
      btnTabPreview2 = new SimpleButton();
      btnTabEdit2 = new SimpleButton();
      lblUserDefinedList = new LabelControl();
      zoomControl = new ZoomTrackBarControl();
      btnGoToNextPage = new SimpleButton();
      btnGoToPreviousPage = new SimpleButton();
      txtUserDefinedList = new ComboBox();
      btnShowDocumentOptions = new SimpleButton();
      btnRefreshPreview = new SimpleButton();
      btnShowPDF = new SimpleButton();
      btnTabTh2 = new SimpleButton();
      btnTabTj2 = new SimpleButton();
      tabXML = new XtraTabPage();
      pnlPreviewInfoXml = new PanelControl();
      tableLayoutPanel6 = new TableLayoutPanel();
      btnTabEdit3 = new SimpleButton();
      btnTabPreview3 = new SimpleButton();
      btnTabXml3 = new SimpleButton();
      btnTabTj3 = new SimpleButton();
      btnTabTh3 = new SimpleButton();
      tabTJ = new XtraTabPage();
      pnlPreviewTj = new PanelControl();
      pnlPreviewInfoTJ = new PanelControl();
      tableLayoutPanel3 = new TableLayoutPanel();
      btnTabXml4 = new SimpleButton();
      btnTabPreview4 = new SimpleButton();
      btnTabEdit4 = new SimpleButton();
      lblFolderItems = new LabelControl();
      zoomControlTJ = new ZoomTrackBarControl();
      btnGoToNextPageTj = new SimpleButton();
      btnGoToPreviousPageTj = new SimpleButton();
      txtFolderItems = new ComboBox();
      btnRefreshTj = new SimpleButton();
      btnTabTj4 = new SimpleButton();
      btnTabTh4 = new SimpleButton();
      tabTH = new XtraTabPage();
      pnlPreviewTh = new PanelControl();
      pnlPreviewInfoTh = new PanelControl();
      tableLayoutPanel4 = new TableLayoutPanel();
      btnTabXml5 = new SimpleButton();
      btnTabPreview5 = new SimpleButton();
      btnTabEdit5 = new SimpleButton();
      zoomControlTh = new ZoomTrackBarControl();
      btnGoToNextPageTh = new SimpleButton();
      btnGoToPreviousPageTh = new SimpleButton();
      txtFolderItemsTh = new ComboBox();
      btnRefreshTh = new SimpleButton();
      btnTabTj5 = new SimpleButton();
      btnTabTh5 = new SimpleButton();
      lblFolderItemsTh = new LabelControl();
      lbLexLink = new ListBoxControl();
      tableLayoutPanel2 = new TableLayoutPanel();
      labelControl1 = new LabelControl();
      simpleButton1 = new SimpleButton();
      navBar = new NavBarControl();
      nbgDocumentStructure = new NavBarGroup();
      navBarGroupControlContainer1 = new NavBarGroupControlContainer();
      navBarGroupControlContainer2 = new NavBarGroupControlContainer();
      nbgLegalBasis = new NavBarGroup();
      splitter = new SplitterControl();
      ((ISupportInitialize)tabs).BeginInit();
      tabs.SuspendLayout();
      ((ISupportInitialize)images).BeginInit();
      tabEdit.SuspendLayout();
      ((ISupportInitialize)pnlTabEdit).BeginInit();
      ((ISupportInitialize)pnlEditBottom).BeginInit();
      pnlEditBottom.SuspendLayout();
      tableLayoutPanel5.SuspendLayout();
      ((ISupportInitialize)zoomEdit).BeginInit();
      ((ISupportInitialize)zoomEdit.Properties).BeginInit();
      ((ISupportInitialize)barManager).BeginInit();
      ((ISupportInitialize)popupMenu).BeginInit();
      ((ISupportInitialize)popupMenuXML).BeginInit();
      tabPreview.SuspendLayout();
      ((ISupportInitialize)pnlPreview).BeginInit();
      ((ISupportInitialize)pnlPreviewInfo).BeginInit();
      pnlPreviewInfo.SuspendLayout();
      tableLayoutPanel1.SuspendLayout();
      ((ISupportInitialize)zoomControl).BeginInit();
      ((ISupportInitialize)zoomControl.Properties).BeginInit();
      tabXML.SuspendLayout();
      ((ISupportInitialize)pnlPreviewInfoXml).BeginInit();
      pnlPreviewInfoXml.SuspendLayout();
      tableLayoutPanel6.SuspendLayout();
      tabTJ.SuspendLayout();
      ((ISupportInitialize)pnlPreviewTj).BeginInit();
      ((ISupportInitialize)pnlPreviewInfoTJ).BeginInit();
      pnlPreviewInfoTJ.SuspendLayout();
      tableLayoutPanel3.SuspendLayout();
      ((ISupportInitialize)zoomControlTJ).BeginInit();
      ((ISupportInitialize)zoomControlTJ.Properties).BeginInit();
      tabTH.SuspendLayout();
      ((ISupportInitialize)pnlPreviewTh).BeginInit();
      ((ISupportInitialize)pnlPreviewInfoTh).BeginInit();
      pnlPreviewInfoTh.SuspendLayout();
      tableLayoutPanel4.SuspendLayout();
      ((ISupportInitialize)zoomControlTh).BeginInit();
      ((ISupportInitialize)zoomControlTh.Properties).BeginInit();
      ((ISupportInitialize)lbLexLink).BeginInit();
      tableLayoutPanel2.SuspendLayout();
      ((ISupportInitialize)navBar).BeginInit();
      navBar.SuspendLayout();
      navBarGroupControlContainer1.SuspendLayout();
      navBarGroupControlContainer2.SuspendLayout();
      SuspendLayout();
      // 
      // tabs
      // 
      tabs.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      tabs.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      tabs.Dock = DockStyle.Fill;
      tabs.HeaderLocation = TabHeaderLocation.Right;
      tabs.Images = images;
      tabs.Location = new Point(265, 0);
      tabs.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
      tabs.LookAndFeel.UseDefaultLookAndFeel = false;
      tabs.Margin = new System.Windows.Forms.Padding(0);
      tabs.Name = "tabs";
      tabs.SelectedTabPage = tabEdit;
      tabs.Size = new Size(1221, 652);
      tabs.TabIndex = 1;
      tabs.TabPages.AddRange(new XtraTabPage[] { tabEdit, tabPreview, tabXML, tabTJ, tabTH });
      tabs.SelectedPageChanged += new TabPageChangedEventHandler(tabs_SelectedPageChanged);
      tabs.SelectedPageChanging += new TabPageChangingEventHandler(tabs_SelectedPageChanging);
      // 
      // images
      // 
      images.ImageStream = (ImageCollectionStreamer)resources.GetObject("images.ImageStream");
      images.Images.SetKeyName(0, "16x16_edytuj.png");
      images.Images.SetKeyName(1, "podglad16.png");
      images.Images.SetKeyName(3, "xml_16.png");
      images.Images.SetKeyName(5, "copy16.png");
      images.Images.SetKeyName(6, "Paste16.png");
      images.Images.SetKeyName(7, "cut.png");
      images.Images.SetKeyName(8, "event16.png");
      images.Images.SetKeyName(9, "ponumerujWszystko_16.png");
      images.Images.SetKeyName(10, "RenumberAll_Black16.png");
      images.Images.SetKeyName(11, "16x16_teksty_ujednolicone.png");
      images.Images.SetKeyName(12, "16x16_historu_on.png");
      images.Images.SetKeyName(13, "exel_import16.png");
      images.Images.SetKeyName(14, "FirstLevel16.png");
      images.Images.SetKeyName(15, "ExpandAll16.png");
      images.Images.SetKeyName(16, "16x6_tree.png");
      images.Images.SetKeyName(17, "podpis_16.png");
      images.Images.SetKeyName(18, "edytor_tabel16.png");
      images.Images.SetKeyName(19, "ButtonDown16.png");
      images.Images.SetKeyName(20, "ButtonUp16.png");
      images.Images.SetKeyName(21, "ButtonLeft16.png");
      images.Images.SetKeyName(22, "ButtonRight16.png");
      images.Images.SetKeyName(23, "przywroc16.png");
      images.Images.SetKeyName(24, "podstawaPrawna16.png");
      images.Images.SetKeyName(25, "ustawieniaDokumentu_16.png");
      images.Images.SetKeyName(26, "pdf_16.png");
      images.Images.SetKeyName(27, "metryka_16.png");
      images.Images.SetKeyName(28, "zalacznik.png");
      images.Images.SetKeyName(29, "zmienNumeracje_16.png");
      images.Images.SetKeyName(30, "organ_16.png");
      images.Images.SetKeyName(31, "podpis_dodaj16.png");
      images.Images.SetKeyName(32, "podpis_wyrownanie16.png");
      images.Images.SetKeyName(33, "dodaj16.png");
      images.Images.SetKeyName(34, "ZamienNa16.png");
      images.Images.SetKeyName(35, "tabelka_16.png");
      images.Images.SetKeyName(36, "kolumnaWlewo16.png");
      images.Images.SetKeyName(37, "kolumnaWprawo16.png");
      images.Images.SetKeyName(38, "scalPionowo16.png");
      images.Images.SetKeyName(39, "scalPoziomo16.png");
      images.Images.SetKeyName(40, "ukladGlowna.png");
      images.Images.SetKeyName(41, "usunKolumne16.png");
      images.Images.SetKeyName(42, "usunWiersz16.png");
      images.Images.SetKeyName(43, "wierszWdol16.png");
      images.Images.SetKeyName(44, "wierszWgore16.png");
      images.Images.SetKeyName(45, "cytowanie_16.png");
      images.Images.SetKeyName(46, "dodaj_16.png");
      images.Images.SetKeyName(47, "nowelizacja.png");
      images.Images.SetKeyName(48, "uchyl_16.png");
      images.Images.SetKeyName(49, "zamien_16.png");
      images.Images.SetKeyName(50, "zasobyglowna.png");
      images.Images.SetKeyName(51, "exel_import16.png");
      images.Images.SetKeyName(52, "rotateImg_16_.png");
      images.Images.SetKeyName(53, "rotateImg_16__.png");
      images.Images.SetKeyName(54, "preambula_16.png");
      images.Images.SetKeyName(55, "nazwaZalacznika_16.png");
      images.Images.SetKeyName(56, "Paste16.png");
      images.Images.SetKeyName(57, "cut.png");
      images.Images.SetKeyName(58, "copy16.png");
      images.Images.SetKeyName(59, "zalacznikBinarny16.png");
      images.Images.SetKeyName(60, "obraz16.png");
      images.Images.SetKeyName(61, "przypis_16.png");
      images.Images.SetKeyName(62, "link16.png");
      images.Images.SetKeyName(63, "linkIsap16.png");
      images.Images.SetKeyName(64, "usunLink16.png");
      images.Images.SetKeyName(65, "zalacznikPlikuLapxZasoby_16.png");
      images.Images.SetKeyName(66, "akapit_16.png");
      images.Images.SetKeyName(67, "artykul_16.png");
      images.Images.SetKeyName(68, "czesc_16.png");
      images.Images.SetKeyName(69, "dzial_16.png");
      images.Images.SetKeyName(70, "ksiega_16.png");
      images.Images.SetKeyName(71, "litera_16.png");
      images.Images.SetKeyName(72, "paragraf_16.png");
      images.Images.SetKeyName(73, "przypis_16.png");
      images.Images.SetKeyName(74, "punkt_16.png");
      images.Images.SetKeyName(75, "rozdzial_16.png");
      images.Images.SetKeyName(76, "srodtytul_16.png");
      images.Images.SetKeyName(77, "tiret_16.png");
      images.Images.SetKeyName(78, "tytul_16.png");
      images.Images.SetKeyName(79, "ustep_16.png");
      images.Images.SetKeyName(80, "uzasadnienie_16.png");
      images.Images.SetKeyName(81, "oddzial_16.png");
      images.Images.SetKeyName(82, "capitalik16.png");
      images.Images.SetKeyName(83, "romany16.png");
      images.Images.SetKeyName(84, "zasobyglowna2.png");
      images.Images.SetKeyName(85, "zasobyglowna3.png");
      images.Images.SetKeyName(86, "enter16.png");
      images.Images.SetKeyName(87, "zasobyglowna4.png");
      images.Images.SetKeyName(88, "zasobyglowna5.png");
      images.Images.SetKeyName(89, "twspacja16.png");
      // 
      // tabEdit
      // 
      tabEdit.Controls.Add(pnlTabEdit);
      tabEdit.Controls.Add(pnlEditBottom);
      tabEdit.ImageIndex = 0;
      tabEdit.Margin = new System.Windows.Forms.Padding(0);
      tabEdit.Name = "tabEdit";
      tabEdit.Size = new Size(1221, 627);
      tabEdit.Text = "Edycja";
      // 
      // pnlTabEdit
      // 
      pnlTabEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      pnlTabEdit.Dock = DockStyle.Fill;
      pnlTabEdit.Location = new Point(0, 0);
      pnlTabEdit.Margin = new System.Windows.Forms.Padding(0);
      pnlTabEdit.Name = "pnlTabEdit";
      pnlTabEdit.Size = new Size(1221, 602);
      pnlTabEdit.TabIndex = 4;
      // 
      // pnlEditBottom
      // 
      pnlEditBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      pnlEditBottom.Controls.Add(tableLayoutPanel5);
      pnlEditBottom.Dock = DockStyle.Bottom;
      pnlEditBottom.Location = new Point(0, 602);
      pnlEditBottom.Margin = new System.Windows.Forms.Padding(0);
      pnlEditBottom.Name = "pnlEditBottom";
      pnlEditBottom.Size = new Size(1221, 25);
      pnlEditBottom.TabIndex = 3;
      // 
      // tableLayoutPanel5
      // 
      tableLayoutPanel5.ColumnCount = 7;
      tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
      tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
      tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
      tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
      tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
      tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel5.Controls.Add(zoomEdit, 6, 0);
      tableLayoutPanel5.Controls.Add(btnTabEdit, 0, 0);
      tableLayoutPanel5.Controls.Add(btnTabPreview, 1, 0);
      tableLayoutPanel5.Controls.Add(btnTabXml, 2, 0);
      tableLayoutPanel5.Controls.Add(btnTabTj, 3, 0);
      tableLayoutPanel5.Controls.Add(btnTabTh, 4, 0);
      tableLayoutPanel5.Dock = DockStyle.Fill;
      tableLayoutPanel5.Location = new Point(0, 0);
      tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
      tableLayoutPanel5.Name = "tableLayoutPanel5";
      tableLayoutPanel5.RowCount = 1;
      tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tableLayoutPanel5.Size = new Size(1221, 25);
      tableLayoutPanel5.TabIndex = 9;
      // 
      // zoomEdit
      // 
      zoomEdit.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      zoomEdit.EditValue = 5;
      zoomEdit.Location = new Point(1074, 3);
      zoomEdit.MenuManager = barManager;
      zoomEdit.Name = "zoomEdit";
      zoomEdit.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
      zoomEdit.Size = new Size(144, 19);
      zoomEdit.TabIndex = 8;
      zoomEdit.TabStop = false;
      zoomEdit.Value = 5;
      zoomEdit.EditValueChanged += new EventHandler(zoomEdit_EditValueChanged);
      // 
      // barManager
      // 
      barManager.Bars.AddRange(new Bar[] { bar1 });
      barManager.DockControls.Add(barDockControlTop);
      barManager.DockControls.Add(barDockControlBottom);
      barManager.DockControls.Add(barDockControlLeft);
      barManager.DockControls.Add(barDockControlRight);
      barManager.DockControls.Add(standaloneBarDockControl1);
      barManager.Form = this;
      barManager.Images = images;
      barManager.Items.AddRange(new BarItem[] {
        btnShowMetric, btnDeleteElement, mnuAppendElement, btnShowAttachment, btnChangeNumber, mnuTableSettings,
        btnInsertTableRowAfter, btnInsertTableRowBefore, btnDeleteTableRow, mnuChangeElement,
        btnChangeElement_SubParagraph, btnChangeElement_Point, btnChangeElement_Letter, btnChangeElement_Dash,
        btnChangeElement_Book, btnChangeElement_Part, btnChangeElement_Title, btnChangeElement_Division,
        btnChangeElement_SubDivision, btnChangeElement_Chapter, btnChangeElement_Article, btnChangeElement_Paragraph,
        btnChangeElement_Section, btnChangeElement_Attachment, btnChangeElement_Justification,
        btnInsertTableColBefore, btnInsertTableColAfter, btnDeleteCol,
        btnAppendElement_Book, btnAppendElement_Part, btnAppendElement_Title, btnAppendElement_Division,
        btnAppendElement_SubDivision, btnAppendElement_Chapter, btnAppendElement_Article, btnAppendElement_Paragraph,
        btnAppendElement_SubParagraph, btnAppendElement_Point, btnAppendElement_Letter, btnAppendElement_Dash,
        btnAppendElement_Section, btnAppendElement_Justification, btnAppendElement_Attachment,
        btnAppendElement_BinaryAttachment, btnAppendElement_Image, btnAppendElement_Table, btnAppendElement_FooterNote,
        btnAppendElement_Signature, btnAppendElement_Lista, btnPasteText, btnCutText, btnCopyText, btnPasteAs,
        btnPasteAsArticle, btnPasteAsParagraph, btnPasteAsSubParagraph, btnPasteAsPoint, btnPasteAsLetter,
        btnPasteAsDash, btnPasteAsSection, btnInsertAmendmentsTag, btnInsertAmendmentsTag_Replace,
        btnInsertAmendmentsTag_Add, btnInsertAmendmentsTag_Remove, btnAppendElement_Quotation, btnInsertCustomElement,
        btnPasteAsBigLetter, btnPasteAsRomanLetter, btnAppentCustomElement, btnAppendElement_BigLetter,
        btnAppendElement_RomanLetter, btnMergeCell_Horizontal, btnMergeCell_Vertical, btnUnlink, btnChangeLink,
        btnAppendElement_Link, btnAppendElement_IsapLink, btnChangeSignatureAuthorityType, btnPasteAsFootNote,
        btnTableBordersEnabled, barSubItem1, btnAppendElement_NewLine, barSubItem2, barSubItem3,
        btnAppendElement_Srodtytul, barSubItem4, btnAppendElement_Preamble, btnAppendElement_PodstawaPrawna,
        btnAppendElement_AttachmentName, btnAppendElement_Space, btnShowPopup, btnRenumberAll,
        btnChangeElement_RomanLetter, barButtonItem4, btnRotateLeft, btnRotateRight, btnImportExcel,
        btnExpandFirstLevel, btnImageProperties, btnPasteElement, btnExpandAll, btnSignatureOrientation,
        btnReindexOids, btnCopyXML, btnShowXML, btnSignatureEdit, btnSignatureListLegislativeBody,
        btnAddSignatureToList, btnTest, btnShowTableEditor, btnMoveUpElementOnTree, btnMoveDownElementOnTree,
        btnMoveLeftOnTree, btnMoveRightOnTree, barButtonItem3, btnUndoTable });
      barManager.MaxItemId = 128;
      // 
      // bar1
      // 
      bar1.BarName = "Struktura aktu";
      bar1.DockCol = 0;
      bar1.DockRow = 0;
      bar1.DockStyle = BarDockStyle.Standalone;
      bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
        new LinkPersistInfo(btnShowPopup),
        new LinkPersistInfo(btnRenumberAll),
        new LinkPersistInfo(btnExpandFirstLevel, true),
        new LinkPersistInfo(btnExpandAll),
        new LinkPersistInfo(btnMoveUpElementOnTree, true),
        new LinkPersistInfo(btnMoveDownElementOnTree),
        new LinkPersistInfo(btnMoveLeftOnTree),
        new LinkPersistInfo(btnMoveRightOnTree),
        new LinkPersistInfo(btnUndoTable, true) });
      bar1.OptionsBar.AllowQuickCustomization = false;
      bar1.OptionsBar.AllowRename = true;
      bar1.OptionsBar.DrawDragBorder = false;
      bar1.OptionsBar.UseWholeRow = true;
      bar1.StandaloneBarDockControl = standaloneBarDockControl1;
      bar1.Text = "Struktura aktu";
      // 
      // btnShowPopup
      // 
      btnShowPopup.ActAsDropDown = true;
      btnShowPopup.ButtonStyle = BarButtonStyle.DropDown;
      btnShowPopup.Caption = "Akcja";
      btnShowPopup.DropDownControl = popupMenu;
      btnShowPopup.Id = 102;
      btnShowPopup.ImageIndex = 8;
      btnShowPopup.Name = "btnShowPopup";
      toolTipTitleItem1.Text = "Akcja";
      toolTipItem1.Appearance.Image = (Image)resources.GetObject("resource.Image");
      toolTipItem1.Appearance.Options.UseImage = true;
      toolTipItem1.Image = (Image)resources.GetObject("toolTipItem1.Image");
      toolTipItem1.LeftIndent = 6;
      toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
      superToolTip1.Items.Add(toolTipTitleItem1);
      superToolTip1.Items.Add(toolTipItem1);
      btnShowPopup.SuperTip = superToolTip1;
      // 
      // popupMenu
      // 
      popupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
        new LinkPersistInfo(btnShowMetric),
        new LinkPersistInfo(btnShowAttachment),
        new LinkPersistInfo(btnChangeNumber),
        new LinkPersistInfo(btnChangeSignatureAuthorityType),
        new LinkPersistInfo(btnSignatureEdit),
        new LinkPersistInfo(btnSignatureListLegislativeBody),
        new LinkPersistInfo(btnAddSignatureToList),
        new LinkPersistInfo(btnSignatureOrientation),
        new LinkPersistInfo(mnuAppendElement, true),
        new LinkPersistInfo(mnuTableSettings),
        new LinkPersistInfo(mnuChangeElement),
        new LinkPersistInfo(btnCutText, true),
        new LinkPersistInfo(btnCopyText),
        new LinkPersistInfo(btnPasteText),
        new LinkPersistInfo(btnPasteAs),
        new LinkPersistInfo(btnPasteElement),
        new LinkPersistInfo(btnChangeLink, true),
        new LinkPersistInfo(btnUnlink),
        new LinkPersistInfo(btnRotateLeft),
        new LinkPersistInfo(btnRotateRight),
        new LinkPersistInfo(btnImageProperties),
        new LinkPersistInfo(btnDeleteElement, true) });
      popupMenu.Manager = barManager;
      popupMenu.MenuCaption = "Menu kontekstowe";
      popupMenu.Name = "popupMenu";
      popupMenu.ShowCaption = true;
      popupMenu.BeforePopup += new CancelEventHandler(popupMenu_BeforePopup);
      // 
      // btnShowMetric
      // 
      btnShowMetric.Caption = "Metryka";
      btnShowMetric.Id = 0;
      btnShowMetric.ImageIndex = 27;
      btnShowMetric.Name = "btnShowMetric";
      btnShowMetric.ItemClick += new ItemClickEventHandler(btnShowMetric_ItemClick);
      // 
      // btnShowAttachment
      // 
      btnShowAttachment.Caption = "Pokaż załącznik";
      btnShowAttachment.Id = 8;
      btnShowAttachment.ImageIndex = 28;
      btnShowAttachment.Name = "btnShowAttachment";
      btnShowAttachment.ItemClick += new ItemClickEventHandler(btnShowAttachment_ItemClick);
      // 
      // btnChangeNumber
      // 
      btnChangeNumber.Caption = "Zmień numer";
      btnChangeNumber.Id = 14;
      btnChangeNumber.ImageIndex = 29;
      btnChangeNumber.Name = "btnChangeNumber";
      btnChangeNumber.ItemClick += new ItemClickEventHandler(btnChangeNumber_ItemClick);
      // 
      // btnChangeSignatureAuthorityType
      // 
      btnChangeSignatureAuthorityType.Caption = "Zmień na ...";
      btnChangeSignatureAuthorityType.Id = 89;
      btnChangeSignatureAuthorityType.ImageIndex = 0;
      btnChangeSignatureAuthorityType.Name = "btnChangeSignatureAuthorityType";
      btnChangeSignatureAuthorityType.ItemClick += new ItemClickEventHandler(btnChangeSignatureAuthorityType_ItemClick);
      // 
      // btnSignatureEdit
      // 
      btnSignatureEdit.Caption = "Edytuj podpis";
      btnSignatureEdit.Id = 117;
      btnSignatureEdit.ImageIndex = 17;
      btnSignatureEdit.Name = "btnSignatureEdit";
      btnSignatureEdit.ItemClick += new ItemClickEventHandler(btnSignatureEdit_ItemClick);
      // 
      // btnSignatureListLegislativeBody
      // 
      btnSignatureListLegislativeBody.Caption = "Zmień nazwę organu poświadczającego";
      btnSignatureListLegislativeBody.Id = 118;
      btnSignatureListLegislativeBody.ImageIndex = 30;
      btnSignatureListLegislativeBody.Name = "btnSignatureListLegislativeBody";
      btnSignatureListLegislativeBody.ItemClick += new ItemClickEventHandler(btnSignatureListLegislativeBody_ItemClick);
      // 
      // btnAddSignatureToList
      // 
      btnAddSignatureToList.Caption = "Dodaj podpis";
      btnAddSignatureToList.Id = 119;
      btnAddSignatureToList.ImageIndex = 31;
      btnAddSignatureToList.Name = "btnAddSignatureToList";
      btnAddSignatureToList.ItemClick += new ItemClickEventHandler(btnAddSignatureToList_ItemClick);
      // 
      // btnSignatureOrientation
      // 
      btnSignatureOrientation.Caption = "Umieść podpis po ...";
      btnSignatureOrientation.Id = 113;
      btnSignatureOrientation.ImageIndex = 32;
      btnSignatureOrientation.Name = "btnSignatureOrientation";
      btnSignatureOrientation.ItemClick += new ItemClickEventHandler(btnSignatureOrientation_ItemClick);
      // 
      // mnuAppendElement
      // 
      mnuAppendElement.Caption = "Dodaj inny element";
      mnuAppendElement.Id = 2;
      mnuAppendElement.ImageIndex = 33;
      mnuAppendElement.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
        new LinkPersistInfo(btnAppendElement_Preamble),
        new LinkPersistInfo(btnAppendElement_PodstawaPrawna),
        new LinkPersistInfo(barSubItem1, true),
        new LinkPersistInfo(barSubItem2),
        new LinkPersistInfo(barSubItem3),
        new LinkPersistInfo(barSubItem4),
        new LinkPersistInfo(btnInsertAmendmentsTag, true),
        new LinkPersistInfo(btnAppentCustomElement),
        new LinkPersistInfo(btnAppendElement_FooterNote, true) });
      mnuAppendElement.Name = "mnuAppendElement";
      // 
      // btnAppendElement_Preamble
      // 
      btnAppendElement_Preamble.Caption = "Preambuła";
      btnAppendElement_Preamble.Description = "preambula";
      btnAppendElement_Preamble.Id = 98;
      btnAppendElement_Preamble.ImageIndex = 54;
      btnAppendElement_Preamble.Name = "btnAppendElement_Preamble";
      btnAppendElement_Preamble.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_PodstawaPrawna
      // 
      btnAppendElement_PodstawaPrawna.Caption = "Podstawa prawna";
      btnAppendElement_PodstawaPrawna.Description = "podstawa-prawna";
      btnAppendElement_PodstawaPrawna.Id = 99;
      btnAppendElement_PodstawaPrawna.ImageIndex = 24;
      btnAppendElement_PodstawaPrawna.Name = "btnAppendElement_PodstawaPrawna";
      btnAppendElement_PodstawaPrawna.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // barSubItem1
      // 
      barSubItem1.Caption = "Systematyzacyjne";
      barSubItem1.Id = 92;
      barSubItem1.ImageIndex = 85;
      barSubItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
        new LinkPersistInfo(btnAppendElement_Part),
        new LinkPersistInfo(btnAppendElement_Book),
        new LinkPersistInfo(btnAppendElement_Title),
        new LinkPersistInfo(btnAppendElement_Division),
        new LinkPersistInfo(btnAppendElement_SubDivision),
        new LinkPersistInfo(btnAppendElement_Chapter) });
      barSubItem1.Name = "barSubItem1";
      // 
      // btnAppendElement_Part
      // 
      btnAppendElement_Part.Caption = "Część";
      btnAppendElement_Part.Description = "czesc";
      btnAppendElement_Part.Id = 40;
      btnAppendElement_Part.ImageIndex = 68;
      btnAppendElement_Part.Name = "btnAppendElement_Part";
      btnAppendElement_Part.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_Book
      // 
      btnAppendElement_Book.Caption = "Ksiega";
      btnAppendElement_Book.Description = "ksiega";
      btnAppendElement_Book.Id = 39;
      btnAppendElement_Book.ImageIndex = 70;
      btnAppendElement_Book.Name = "btnAppendElement_Book";
      btnAppendElement_Book.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_Title
      // 
      btnAppendElement_Title.Caption = "Tytuł";
      btnAppendElement_Title.Description = "tyt";
      btnAppendElement_Title.Id = 41;
      btnAppendElement_Title.ImageIndex = 78;
      btnAppendElement_Title.Name = "btnAppendElement_Title";
      btnAppendElement_Title.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_Division
      // 
      btnAppendElement_Division.Caption = "Dział";
      btnAppendElement_Division.Description = "dzial";
      btnAppendElement_Division.Id = 42;
      btnAppendElement_Division.ImageIndex = 69;
      btnAppendElement_Division.Name = "btnAppendElement_Division";
      btnAppendElement_Division.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_SubDivision
      // 
      btnAppendElement_SubDivision.Caption = "Oddział";
      btnAppendElement_SubDivision.Description = "oddzial";
      btnAppendElement_SubDivision.Id = 43;
      btnAppendElement_SubDivision.ImageIndex = 81;
      btnAppendElement_SubDivision.Name = "btnAppendElement_SubDivision";
      btnAppendElement_SubDivision.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_Chapter
      // 
      btnAppendElement_Chapter.Caption = "Rozdział";
      btnAppendElement_Chapter.Description = "rozdzial";
      btnAppendElement_Chapter.Id = 44;
      btnAppendElement_Chapter.ImageIndex = 75;
      btnAppendElement_Chapter.Name = "btnAppendElement_Chapter";
      btnAppendElement_Chapter.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // barSubItem2
      // 
      barSubItem2.Caption = "Redakcyjne";
      barSubItem2.Id = 94;
      barSubItem2.ImageIndex = 87;
      barSubItem2.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
        new LinkPersistInfo(btnAppendElement_Article),
        new LinkPersistInfo(btnAppendElement_Paragraph) });
      barSubItem2.Name = "barSubItem2";
      // 
      // btnAppendElement_Article
      // 
      btnAppendElement_Article.Caption = "Artykuł";
      btnAppendElement_Article.Description = "artykul";
      btnAppendElement_Article.Id = 45;
      btnAppendElement_Article.ImageIndex = 67;
      btnAppendElement_Article.Name = "btnAppendElement_Article";
      btnAppendElement_Article.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_Paragraph
      // 
      btnAppendElement_Paragraph.Caption = "Paragraf";
      btnAppendElement_Paragraph.Description = "paragraf";
      btnAppendElement_Paragraph.Id = 46;
      btnAppendElement_Paragraph.ImageIndex = 72;
      btnAppendElement_Paragraph.Name = "btnAppendElement_Paragraph";
      btnAppendElement_Paragraph.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // barSubItem3
      // 
      barSubItem3.Caption = "Pomocnicze";
      barSubItem3.Id = 95;
      barSubItem3.ImageIndex = 88;
      barSubItem3.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
        new LinkPersistInfo(btnAppendElement_SubParagraph),
        new LinkPersistInfo(btnAppendElement_Point),
        new LinkPersistInfo(btnAppendElement_Letter),
        new LinkPersistInfo(btnAppendElement_Dash),
        new LinkPersistInfo(btnAppendElement_Signature, true),
        new LinkPersistInfo(btnAppendElement_Lista),
        new LinkPersistInfo(btnAppendElement_Section, true),
        new LinkPersistInfo(btnAppendElement_Srodtytul),
        new LinkPersistInfo(btnAppendElement_Justification) });
      barSubItem3.Name = "barSubItem3";
      // 
      // btnAppendElement_SubParagraph
      // 
      btnAppendElement_SubParagraph.Caption = "Ustęp";
      btnAppendElement_SubParagraph.Description = "ustep";
      btnAppendElement_SubParagraph.Id = 47;
      btnAppendElement_SubParagraph.ImageIndex = 79;
      btnAppendElement_SubParagraph.Name = "btnAppendElement_SubParagraph";
      btnAppendElement_SubParagraph.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_Point
      // 
      btnAppendElement_Point.Caption = "Punkt";
      btnAppendElement_Point.Description = "punkt";
      btnAppendElement_Point.Id = 48;
      btnAppendElement_Point.ImageIndex = 74;
      btnAppendElement_Point.Name = "btnAppendElement_Point";
      btnAppendElement_Point.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_Letter
      // 
      btnAppendElement_Letter.Caption = "Litera";
      btnAppendElement_Letter.Description = "litera";
      btnAppendElement_Letter.Id = 49;
      btnAppendElement_Letter.ImageIndex = 71;
      btnAppendElement_Letter.Name = "btnAppendElement_Letter";
      btnAppendElement_Letter.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_Dash
      // 
      btnAppendElement_Dash.Caption = "Tiret";
      btnAppendElement_Dash.Description = "tiret";
      btnAppendElement_Dash.Id = 50;
      btnAppendElement_Dash.ImageIndex = 77;
      btnAppendElement_Dash.Name = "btnAppendElement_Dash";
      btnAppendElement_Dash.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_Signature
      // 
      btnAppendElement_Signature.Caption = "Podpis";
      btnAppendElement_Signature.Description = "podpis";
      btnAppendElement_Signature.Id = 58;
      btnAppendElement_Signature.ImageIndex = 17;
      btnAppendElement_Signature.Name = "btnAppendElement_Signature";
      btnAppendElement_Signature.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_Lista
      // 
      btnAppendElement_Lista.Caption = "Lista";
      btnAppendElement_Lista.Description = "lista";
      btnAppendElement_Lista.Id = 59;
      btnAppendElement_Lista.ImageIndex = 30;
      btnAppendElement_Lista.Name = "btnAppendElement_Lista";
      btnAppendElement_Lista.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_Section
      // 
      btnAppendElement_Section.Caption = "Akapit";
      btnAppendElement_Section.Description = "akapit";
      btnAppendElement_Section.Id = 51;
      btnAppendElement_Section.ImageIndex = 66;
      btnAppendElement_Section.Name = "btnAppendElement_Section";
      btnAppendElement_Section.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_Srodtytul
      // 
      btnAppendElement_Srodtytul.Caption = "Śródtytuł";
      btnAppendElement_Srodtytul.Description = "srodtytul";
      btnAppendElement_Srodtytul.Id = 96;
      btnAppendElement_Srodtytul.ImageIndex = 76;
      btnAppendElement_Srodtytul.Name = "btnAppendElement_Srodtytul";
      btnAppendElement_Srodtytul.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_Justification
      // 
      btnAppendElement_Justification.Caption = "Uzasadnienie";
      btnAppendElement_Justification.Description = "uzasadnienie";
      btnAppendElement_Justification.Id = 52;
      btnAppendElement_Justification.ImageIndex = 80;
      btnAppendElement_Justification.Name = "btnAppendElement_Justification";
      btnAppendElement_Justification.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // barSubItem4
      // 
      barSubItem4.Caption = "Zasoby";
      barSubItem4.Id = 97;
      barSubItem4.ImageIndex = 28;
      barSubItem4.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
        new LinkPersistInfo(btnAppendElement_Attachment),
        new LinkPersistInfo(btnAppendElement_AttachmentName),
        new LinkPersistInfo(btnAppendElement_BinaryAttachment),
        new LinkPersistInfo(btnAppendElement_Image, true),
        new LinkPersistInfo(btnAppendElement_Table),
        new LinkPersistInfo(btnAppendElement_Link, true),
        new LinkPersistInfo(btnAppendElement_IsapLink) });
      barSubItem4.Name = "barSubItem4";
      // 
      // btnAppendElement_Attachment
      // 
      btnAppendElement_Attachment.Caption = "Załącznik";
      btnAppendElement_Attachment.Description = "zalacznik";
      btnAppendElement_Attachment.Id = 53;
      btnAppendElement_Attachment.ImageIndex = 28;
      btnAppendElement_Attachment.Name = "btnAppendElement_Attachment";
      btnAppendElement_Attachment.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_AttachmentName
      // 
      btnAppendElement_AttachmentName.Caption = "Nazwa załącznika";
      btnAppendElement_AttachmentName.Description = "nazwa-zalacznika";
      btnAppendElement_AttachmentName.Id = 100;
      btnAppendElement_AttachmentName.ImageIndex = 55;
      btnAppendElement_AttachmentName.Name = "btnAppendElement_AttachmentName";
      btnAppendElement_AttachmentName.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_BinaryAttachment
      // 
      btnAppendElement_BinaryAttachment.Caption = "Załacznik binarny (plik)";
      btnAppendElement_BinaryAttachment.Description = "zalacznik_bin";
      btnAppendElement_BinaryAttachment.Id = 54;
      btnAppendElement_BinaryAttachment.ImageIndex = 59;
      btnAppendElement_BinaryAttachment.Name = "btnAppendElement_BinaryAttachment";
      btnAppendElement_BinaryAttachment.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_Image
      // 
      btnAppendElement_Image.Caption = "Obraz";
      btnAppendElement_Image.Description = "obraz";
      btnAppendElement_Image.Id = 55;
      btnAppendElement_Image.ImageIndex = 60;
      btnAppendElement_Image.Name = "btnAppendElement_Image";
      btnAppendElement_Image.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_Table
      // 
      btnAppendElement_Table.Caption = "Tabela";
      btnAppendElement_Table.Description = "tabela";
      btnAppendElement_Table.Id = 56;
      btnAppendElement_Table.ImageIndex = 35;
      btnAppendElement_Table.Name = "btnAppendElement_Table";
      btnAppendElement_Table.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_Link
      // 
      btnAppendElement_Link.Caption = "Link";
      btnAppendElement_Link.Description = "link";
      btnAppendElement_Link.Id = 87;
      btnAppendElement_Link.ImageIndex = 62;
      btnAppendElement_Link.Name = "btnAppendElement_Link";
      btnAppendElement_Link.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_IsapLink
      // 
      btnAppendElement_IsapLink.Caption = "ISAP Link";
      btnAppendElement_IsapLink.Description = "isap-link";
      btnAppendElement_IsapLink.Id = 88;
      btnAppendElement_IsapLink.ImageIndex = 63;
      btnAppendElement_IsapLink.Name = "btnAppendElement_IsapLink";
      btnAppendElement_IsapLink.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnInsertAmendmentsTag
      // 
      btnInsertAmendmentsTag.Caption = "Nowelizacyjne";
      btnInsertAmendmentsTag.Id = 72;
      btnInsertAmendmentsTag.ImageIndex = 47;
      btnInsertAmendmentsTag.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
        new LinkPersistInfo(btnInsertAmendmentsTag_Replace),
        new LinkPersistInfo(btnInsertAmendmentsTag_Add),
        new LinkPersistInfo(btnInsertAmendmentsTag_Remove),
        new LinkPersistInfo(btnAppendElement_Quotation, true) });
      btnInsertAmendmentsTag.Name = "btnInsertAmendmentsTag";
      // 
      // btnInsertAmendmentsTag_Replace
      // 
      btnInsertAmendmentsTag_Replace.Caption = "Zastąp";
      btnInsertAmendmentsTag_Replace.Description = "zastap";
      btnInsertAmendmentsTag_Replace.Id = 73;
      btnInsertAmendmentsTag_Replace.ImageIndex = 49;
      btnInsertAmendmentsTag_Replace.Name = "btnInsertAmendmentsTag_Replace";
      btnInsertAmendmentsTag_Replace.ItemClick += new ItemClickEventHandler(btnInsertAmendmentsTag_ItemClick);
      // 
      // btnInsertAmendmentsTag_Add
      // 
      btnInsertAmendmentsTag_Add.Caption = "Dodaj";
      btnInsertAmendmentsTag_Add.Description = "dodaj";
      btnInsertAmendmentsTag_Add.Id = 74;
      btnInsertAmendmentsTag_Add.ImageIndex = 46;
      btnInsertAmendmentsTag_Add.Name = "btnInsertAmendmentsTag_Add";
      btnInsertAmendmentsTag_Add.ItemClick += new ItemClickEventHandler(btnInsertAmendmentsTag_ItemClick);
      // 
      // btnInsertAmendmentsTag_Remove
      // 
      btnInsertAmendmentsTag_Remove.Caption = "Uchyl";
      btnInsertAmendmentsTag_Remove.Description = "uchyl";
      btnInsertAmendmentsTag_Remove.Id = 75;
      btnInsertAmendmentsTag_Remove.ImageIndex = 48;
      btnInsertAmendmentsTag_Remove.Name = "btnInsertAmendmentsTag_Remove";
      btnInsertAmendmentsTag_Remove.ItemClick += new ItemClickEventHandler(btnInsertAmendmentsTag_ItemClick);
      // 
      // btnAppendElement_Quotation
      // 
      btnAppendElement_Quotation.Caption = "Cytowanie";
      btnAppendElement_Quotation.Description = "cytowanie";
      btnAppendElement_Quotation.Id = 76;
      btnAppendElement_Quotation.ImageIndex = 45;
      btnAppendElement_Quotation.Name = "btnAppendElement_Quotation";
      btnAppendElement_Quotation.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppentCustomElement
      // 
      btnAppentCustomElement.Caption = "Niestandardowe";
      btnAppentCustomElement.Id = 80;
      btnAppentCustomElement.ImageIndex = 84;
      btnAppentCustomElement.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
        new LinkPersistInfo(btnAppendElement_BigLetter),
        new LinkPersistInfo(btnAppendElement_RomanLetter),
        new LinkPersistInfo(btnAppendElement_NewLine),
        new LinkPersistInfo(btnAppendElement_Space) });
      btnAppentCustomElement.Name = "btnAppentCustomElement";
      // 
      // btnAppendElement_BigLetter
      // 
      btnAppendElement_BigLetter.Caption = "Wielka litera";
      btnAppendElement_BigLetter.Description = "wielka-litera";
      btnAppendElement_BigLetter.Id = 81;
      btnAppendElement_BigLetter.ImageIndex = 82;
      btnAppendElement_BigLetter.Name = "btnAppendElement_BigLetter";
      btnAppendElement_BigLetter.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_RomanLetter
      // 
      btnAppendElement_RomanLetter.Caption = "Cyfra rzymska";
      btnAppendElement_RomanLetter.Description = "cyfra-rzymska";
      btnAppendElement_RomanLetter.Id = 82;
      btnAppendElement_RomanLetter.ImageIndex = 83;
      btnAppendElement_RomanLetter.Name = "btnAppendElement_RomanLetter";
      btnAppendElement_RomanLetter.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_NewLine
      // 
      btnAppendElement_NewLine.Caption = "Znak nowego wiersza";
      btnAppendElement_NewLine.Description = "nl";
      btnAppendElement_NewLine.Id = 93;
      btnAppendElement_NewLine.ImageIndex = 86;
      btnAppendElement_NewLine.Name = "btnAppendElement_NewLine";
      btnAppendElement_NewLine.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_Space
      // 
      btnAppendElement_Space.Caption = "Twarda spacja";
      btnAppendElement_Space.Description = "space";
      btnAppendElement_Space.Id = 101;
      btnAppendElement_Space.ImageIndex = 89;
      btnAppendElement_Space.Name = "btnAppendElement_Space";
      btnAppendElement_Space.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // btnAppendElement_FooterNote
      // 
      btnAppendElement_FooterNote.Caption = "Przypis";
      btnAppendElement_FooterNote.Description = "przypis";
      btnAppendElement_FooterNote.Id = 57;
      btnAppendElement_FooterNote.ImageIndex = 61;
      btnAppendElement_FooterNote.Name = "btnAppendElement_FooterNote";
      btnAppendElement_FooterNote.ItemClick += new ItemClickEventHandler(btnAppendElement_ItemClick);
      // 
      // mnuTableSettings
      // 
      mnuTableSettings.Caption = "Właściwości tabeli";
      mnuTableSettings.Id = 15;
      mnuTableSettings.ImageIndex = 40;
      mnuTableSettings.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
        new LinkPersistInfo(btnShowTableEditor),
        new LinkPersistInfo(btnInsertTableRowBefore, true),
        new LinkPersistInfo(btnInsertTableRowAfter),
        new LinkPersistInfo(btnDeleteTableRow),
        new LinkPersistInfo(btnInsertTableColBefore, true),
        new LinkPersistInfo(btnInsertTableColAfter),
        new LinkPersistInfo(btnDeleteCol),
        new LinkPersistInfo(btnMergeCell_Horizontal, true),
        new LinkPersistInfo(btnMergeCell_Vertical),
        new LinkPersistInfo(btnTableBordersEnabled, true) });
      mnuTableSettings.Name = "mnuTableSettings";
      // 
      // btnShowTableEditor
      // 
      btnShowTableEditor.Caption = "Edytor tabel";
      btnShowTableEditor.Id = 121;
      btnShowTableEditor.ImageIndex = 18;
      btnShowTableEditor.Name = "btnShowTableEditor";
      btnShowTableEditor.ItemClick += new ItemClickEventHandler(btnShowTableEditor_ItemClick);
      // 
      // btnInsertTableRowBefore
      // 
      btnInsertTableRowBefore.Caption = "Dodaj wiersz powyżej";
      btnInsertTableRowBefore.Id = 17;
      btnInsertTableRowBefore.ImageIndex = 44;
      btnInsertTableRowBefore.Name = "btnInsertTableRowBefore";
      btnInsertTableRowBefore.ItemClick += new ItemClickEventHandler(btnInsertTableRowBefore_ItemClick);
      // 
      // btnInsertTableRowAfter
      // 
      btnInsertTableRowAfter.Caption = "Dodaj wiersz poniżej";
      btnInsertTableRowAfter.Id = 16;
      btnInsertTableRowAfter.ImageIndex = 43;
      btnInsertTableRowAfter.Name = "btnInsertTableRowAfter";
      btnInsertTableRowAfter.ItemClick += new ItemClickEventHandler(btnInsertTableRowAfter_ItemClick);
      // 
      // btnDeleteTableRow
      // 
      btnDeleteTableRow.Caption = "Usuń wiersz";
      btnDeleteTableRow.Id = 18;
      btnDeleteTableRow.ImageIndex = 42;
      btnDeleteTableRow.Name = "btnDeleteTableRow";
      btnDeleteTableRow.ItemClick += new ItemClickEventHandler(btnDeleteTableRow_ItemClick);
      // 
      // btnInsertTableColBefore
      // 
      btnInsertTableColBefore.Caption = "Dodaj kolumnę z lewej";
      btnInsertTableColBefore.Id = 36;
      btnInsertTableColBefore.ImageIndex = 36;
      btnInsertTableColBefore.Name = "btnInsertTableColBefore";
      btnInsertTableColBefore.ItemClick += new ItemClickEventHandler(btnInsertTableColBefore_ItemClick);
      // 
      // btnInsertTableColAfter
      // 
      btnInsertTableColAfter.Caption = "Dodaj kolumnę z prawej";
      btnInsertTableColAfter.Id = 37;
      btnInsertTableColAfter.ImageIndex = 37;
      btnInsertTableColAfter.Name = "btnInsertTableColAfter";
      btnInsertTableColAfter.ItemClick += new ItemClickEventHandler(btnInsertTableColAfter_ItemClick);
      // 
      // btnDeleteCol
      // 
      btnDeleteCol.Caption = "Usuń kolumnę";
      btnDeleteCol.Id = 38;
      btnDeleteCol.ImageIndex = 41;
      btnDeleteCol.Name = "btnDeleteCol";
      btnDeleteCol.ItemClick += new ItemClickEventHandler(btnDeleteCol_ItemClick);
      // 
      // btnMergeCell_Horizontal
      // 
      btnMergeCell_Horizontal.Caption = "Scal poziomo (w prawo)";
      btnMergeCell_Horizontal.Id = 83;
      btnMergeCell_Horizontal.ImageIndex = 39;
      btnMergeCell_Horizontal.Name = "btnMergeCell_Horizontal";
      btnMergeCell_Horizontal.ItemClick += new ItemClickEventHandler(btnMergeCell_Horizontal_ItemClick);
      // 
      // btnMergeCell_Vertical
      // 
      btnMergeCell_Vertical.Caption = "Scal pionowo (w dół)";
      btnMergeCell_Vertical.Id = 84;
      btnMergeCell_Vertical.ImageIndex = 38;
      btnMergeCell_Vertical.Name = "btnMergeCell_Vertical";
      btnMergeCell_Vertical.ItemClick += new ItemClickEventHandler(btnMergeCell_Vertical_ItemClick);
      // 
      // btnTableBordersEnabled
      // 
      btnTableBordersEnabled.ButtonStyle = BarButtonStyle.Check;
      btnTableBordersEnabled.Caption = "Pokazuj obramowanie tabeli";
      btnTableBordersEnabled.Id = 91;
      btnTableBordersEnabled.Name = "btnTableBordersEnabled";
      btnTableBordersEnabled.ItemClick += new ItemClickEventHandler(btnTableBordersEnabled_ItemClick);
      // 
      // mnuChangeElement
      // 
      mnuChangeElement.Caption = "Zamień";
      mnuChangeElement.Id = 20;
      mnuChangeElement.ImageIndex = 34;
      mnuChangeElement.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
        new LinkPersistInfo(btnChangeElement_Part),
        new LinkPersistInfo(btnChangeElement_Book),
        new LinkPersistInfo(btnChangeElement_Title),
        new LinkPersistInfo(btnChangeElement_Division),
        new LinkPersistInfo(btnChangeElement_SubDivision),
        new LinkPersistInfo(btnChangeElement_Chapter),
        new LinkPersistInfo(btnChangeElement_Article, true),
        new LinkPersistInfo(btnChangeElement_Paragraph),
        new LinkPersistInfo(btnChangeElement_SubParagraph, true),
        new LinkPersistInfo(btnChangeElement_Point),
        new LinkPersistInfo(btnChangeElement_Letter),
        new LinkPersistInfo(btnChangeElement_Dash),
        new LinkPersistInfo(btnChangeElement_Section, true),
        new LinkPersistInfo(btnChangeElement_Attachment),
        new LinkPersistInfo(btnChangeElement_Justification),
        new LinkPersistInfo(btnChangeElement_RomanLetter, true),
        new LinkPersistInfo(barButtonItem4) });
      mnuChangeElement.Name = "mnuChangeElement";
      // 
      // btnChangeElement_Part
      // 
      btnChangeElement_Part.Caption = "na Część";
      btnChangeElement_Part.Description = "czesc";
      btnChangeElement_Part.Id = 26;
      btnChangeElement_Part.ImageIndex = 68;
      btnChangeElement_Part.Name = "btnChangeElement_Part";
      btnChangeElement_Part.ItemClick += new ItemClickEventHandler(btnChangeElement_ItemClick);
      // 
      // btnChangeElement_Book
      // 
      btnChangeElement_Book.Caption = "na Księgę";
      btnChangeElement_Book.Description = "ksiega";
      btnChangeElement_Book.Id = 25;
      btnChangeElement_Book.ImageIndex = 70;
      btnChangeElement_Book.Name = "btnChangeElement_Book";
      btnChangeElement_Book.ItemClick += new ItemClickEventHandler(btnChangeElement_ItemClick);
      // 
      // btnChangeElement_Title
      // 
      btnChangeElement_Title.Caption = "na Tytuł";
      btnChangeElement_Title.Description = "tyt";
      btnChangeElement_Title.Id = 27;
      btnChangeElement_Title.ImageIndex = 78;
      btnChangeElement_Title.Name = "btnChangeElement_Title";
      btnChangeElement_Title.ItemClick += new ItemClickEventHandler(btnChangeElement_ItemClick);
      // 
      // btnChangeElement_Division
      // 
      btnChangeElement_Division.Caption = "na Dział";
      btnChangeElement_Division.Description = "dzial";
      btnChangeElement_Division.Id = 28;
      btnChangeElement_Division.ImageIndex = 69;
      btnChangeElement_Division.Name = "btnChangeElement_Division";
      btnChangeElement_Division.ItemClick += new ItemClickEventHandler(btnChangeElement_ItemClick);
      // 
      // btnChangeElement_SubDivision
      // 
      btnChangeElement_SubDivision.Caption = "na Oddział";
      btnChangeElement_SubDivision.Description = "oddzial";
      btnChangeElement_SubDivision.Id = 29;
      btnChangeElement_SubDivision.ImageIndex = 81;
      btnChangeElement_SubDivision.Name = "btnChangeElement_SubDivision";
      btnChangeElement_SubDivision.ItemClick += new ItemClickEventHandler(btnChangeElement_ItemClick);
      // 
      // btnChangeElement_Chapter
      // 
      btnChangeElement_Chapter.Caption = "na Rozdział";
      btnChangeElement_Chapter.Description = "rozdzial";
      btnChangeElement_Chapter.Id = 30;
      btnChangeElement_Chapter.ImageIndex = 75;
      btnChangeElement_Chapter.Name = "btnChangeElement_Chapter";
      btnChangeElement_Chapter.ItemClick += new ItemClickEventHandler(btnChangeElement_ItemClick);
      // 
      // btnChangeElement_Article
      // 
      btnChangeElement_Article.Caption = "na Artykuł";
      btnChangeElement_Article.Description = "artykul";
      btnChangeElement_Article.Id = 31;
      btnChangeElement_Article.ImageIndex = 67;
      btnChangeElement_Article.Name = "btnChangeElement_Article";
      btnChangeElement_Article.ItemClick += new ItemClickEventHandler(btnChangeElement_ItemClick);
      // 
      // btnChangeElement_Paragraph
      // 
      btnChangeElement_Paragraph.Caption = "na Paragraf";
      btnChangeElement_Paragraph.Description = "paragraf";
      btnChangeElement_Paragraph.Id = 32;
      btnChangeElement_Paragraph.ImageIndex = 72;
      btnChangeElement_Paragraph.Name = "btnChangeElement_Paragraph";
      btnChangeElement_Paragraph.ItemClick += new ItemClickEventHandler(btnChangeElement_ItemClick);
      // 
      // btnChangeElement_SubParagraph
      // 
      btnChangeElement_SubParagraph.Caption = "na Ustęp";
      btnChangeElement_SubParagraph.Description = "ustep";
      btnChangeElement_SubParagraph.Id = 21;
      btnChangeElement_SubParagraph.ImageIndex = 79;
      btnChangeElement_SubParagraph.Name = "btnChangeElement_SubParagraph";
      btnChangeElement_SubParagraph.ItemClick += new ItemClickEventHandler(btnChangeElement_ItemClick);
      // 
      // btnChangeElement_Point
      // 
      btnChangeElement_Point.Caption = "na Punkt";
      btnChangeElement_Point.Description = "punkt";
      btnChangeElement_Point.Id = 22;
      btnChangeElement_Point.ImageIndex = 74;
      btnChangeElement_Point.Name = "btnChangeElement_Point";
      btnChangeElement_Point.ItemClick += new ItemClickEventHandler(btnChangeElement_ItemClick);
      // 
      // btnChangeElement_Letter
      // 
      btnChangeElement_Letter.Caption = "na Literę";
      btnChangeElement_Letter.Description = "litera";
      btnChangeElement_Letter.Id = 23;
      btnChangeElement_Letter.ImageIndex = 71;
      btnChangeElement_Letter.Name = "btnChangeElement_Letter";
      btnChangeElement_Letter.ItemClick += new ItemClickEventHandler(btnChangeElement_ItemClick);
      // 
      // btnChangeElement_Dash
      // 
      btnChangeElement_Dash.Caption = "na Tiret";
      btnChangeElement_Dash.Description = "tiret";
      btnChangeElement_Dash.Id = 24;
      btnChangeElement_Dash.ImageIndex = 77;
      btnChangeElement_Dash.Name = "btnChangeElement_Dash";
      btnChangeElement_Dash.ItemClick += new ItemClickEventHandler(btnChangeElement_ItemClick);
      // 
      // btnChangeElement_Section
      // 
      btnChangeElement_Section.Caption = "na Akapit";
      btnChangeElement_Section.Description = "akapit";
      btnChangeElement_Section.Id = 33;
      btnChangeElement_Section.ImageIndex = 66;
      btnChangeElement_Section.Name = "btnChangeElement_Section";
      btnChangeElement_Section.ItemClick += new ItemClickEventHandler(btnChangeElement_ItemClick);
      // 
      // btnChangeElement_Attachment
      // 
      btnChangeElement_Attachment.Caption = "na Załacznik";
      btnChangeElement_Attachment.Description = "zalacznik";
      btnChangeElement_Attachment.Id = 34;
      btnChangeElement_Attachment.ImageIndex = 28;
      btnChangeElement_Attachment.Name = "btnChangeElement_Attachment";
      btnChangeElement_Attachment.ItemClick += new ItemClickEventHandler(btnChangeElement_ItemClick);
      // 
      // btnChangeElement_Justification
      // 
      btnChangeElement_Justification.Caption = "na Uzasadnienie";
      btnChangeElement_Justification.Description = "uzasadnienie";
      btnChangeElement_Justification.Id = 35;
      btnChangeElement_Justification.ImageIndex = 80;
      btnChangeElement_Justification.Name = "btnChangeElement_Justification";
      btnChangeElement_Justification.ItemClick += new ItemClickEventHandler(btnChangeElement_ItemClick);
      // 
      // btnChangeElement_RomanLetter
      // 
      btnChangeElement_RomanLetter.Caption = "na Wielka Literę";
      btnChangeElement_RomanLetter.Description = "wielka-litera";
      btnChangeElement_RomanLetter.Id = 104;
      btnChangeElement_RomanLetter.ImageIndex = 82;
      btnChangeElement_RomanLetter.Name = "btnChangeElement_RomanLetter";
      btnChangeElement_RomanLetter.ItemClick += new ItemClickEventHandler(btnChangeElement_ItemClick);
      // 
      // barButtonItem4
      // 
      barButtonItem4.Caption = "na Cyfrę Rzymską";
      barButtonItem4.Description = "cyfra-rzymska";
      barButtonItem4.Id = 105;
      barButtonItem4.ImageIndex = 83;
      barButtonItem4.Name = "barButtonItem4";
      barButtonItem4.ItemClick += new ItemClickEventHandler(btnChangeElement_ItemClick);
      // 
      // btnCutText
      // 
      btnCutText.Caption = "Wytnij";
      btnCutText.Id = 61;
      btnCutText.ImageIndex = 57;
      btnCutText.Name = "btnCutText";
      btnCutText.ItemClick += new ItemClickEventHandler(btnCutText_ItemClick);
      // 
      // btnCopyText
      // 
      btnCopyText.Caption = "Kopiuj";
      btnCopyText.Id = 62;
      btnCopyText.ImageIndex = 58;
      btnCopyText.Name = "btnCopyText";
      btnCopyText.ItemClick += new ItemClickEventHandler(btnCopyText_ItemClick);
      // 
      // btnPasteText
      // 
      btnPasteText.Caption = "Wklej tekst";
      btnPasteText.Id = 60;
      btnPasteText.ImageIndex = 56;
      btnPasteText.Name = "btnPasteText";
      btnPasteText.ItemClick += new ItemClickEventHandler(btnPasteText_ItemClick);
      // 
      // btnPasteAs
      // 
      btnPasteAs.Caption = "Wklej jako";
      btnPasteAs.Id = 64;
      btnPasteAs.ImageIndex = 56;
      btnPasteAs.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
        new LinkPersistInfo(btnPasteAsArticle),
        new LinkPersistInfo(btnPasteAsParagraph),
        new LinkPersistInfo(btnPasteAsSubParagraph, true),
        new LinkPersistInfo(btnPasteAsPoint),
        new LinkPersistInfo(btnPasteAsLetter),
        new LinkPersistInfo(btnPasteAsDash),
        new LinkPersistInfo(btnPasteAsSection, true),
        new LinkPersistInfo(btnPasteAsFootNote),
        new LinkPersistInfo(btnInsertCustomElement, true) });
      btnPasteAs.Name = "btnPasteAs";
      // 
      // btnPasteAsArticle
      // 
      btnPasteAsArticle.Caption = "Wklej jako artykuł";
      btnPasteAsArticle.Description = "artykul";
      btnPasteAsArticle.Id = 65;
      btnPasteAsArticle.ImageIndex = 56;
      btnPasteAsArticle.Name = "btnPasteAsArticle";
      btnPasteAsArticle.ItemClick += new ItemClickEventHandler(btnPasteAs_ItemClick);
      // 
      // btnPasteAsParagraph
      // 
      btnPasteAsParagraph.Caption = "Wklej jako paragraf";
      btnPasteAsParagraph.Description = "paragraf";
      btnPasteAsParagraph.Id = 66;
      btnPasteAsParagraph.ImageIndex = 56;
      btnPasteAsParagraph.Name = "btnPasteAsParagraph";
      btnPasteAsParagraph.ItemClick += new ItemClickEventHandler(btnPasteAs_ItemClick);
      // 
      // btnPasteAsSubParagraph
      // 
      btnPasteAsSubParagraph.Caption = "Wklej jako ustęp";
      btnPasteAsSubParagraph.Description = "ustep";
      btnPasteAsSubParagraph.Id = 67;
      btnPasteAsSubParagraph.ImageIndex = 56;
      btnPasteAsSubParagraph.Name = "btnPasteAsSubParagraph";
      btnPasteAsSubParagraph.ItemClick += new ItemClickEventHandler(btnPasteAs_ItemClick);
      // 
      // btnPasteAsPoint
      // 
      btnPasteAsPoint.Caption = "Wklej jako punkt";
      btnPasteAsPoint.Description = "punkt";
      btnPasteAsPoint.Id = 68;
      btnPasteAsPoint.ImageIndex = 56;
      btnPasteAsPoint.Name = "btnPasteAsPoint";
      btnPasteAsPoint.ItemClick += new ItemClickEventHandler(btnPasteAs_ItemClick);
      // 
      // btnPasteAsLetter
      // 
      btnPasteAsLetter.Caption = "Wklej jako literę";
      btnPasteAsLetter.Description = "litera";
      btnPasteAsLetter.Id = 69;
      btnPasteAsLetter.ImageIndex = 56;
      btnPasteAsLetter.Name = "btnPasteAsLetter";
      btnPasteAsLetter.ItemClick += new ItemClickEventHandler(btnPasteAs_ItemClick);
      // 
      // btnPasteAsDash
      // 
      btnPasteAsDash.Caption = "Wklej jako tiret";
      btnPasteAsDash.Description = "tiret";
      btnPasteAsDash.Id = 70;
      btnPasteAsDash.ImageIndex = 56;
      btnPasteAsDash.Name = "btnPasteAsDash";
      btnPasteAsDash.ItemClick += new ItemClickEventHandler(btnPasteAs_ItemClick);
      // 
      // btnPasteAsSection
      // 
      btnPasteAsSection.Caption = "Wklej jako akapit";
      btnPasteAsSection.Description = "akapit";
      btnPasteAsSection.Id = 71;
      btnPasteAsSection.ImageIndex = 56;
      btnPasteAsSection.Name = "btnPasteAsSection";
      btnPasteAsSection.ItemClick += new ItemClickEventHandler(btnPasteAs_ItemClick);
      // 
      // btnPasteAsFootNote
      // 
      btnPasteAsFootNote.Caption = "Wklej jako przypis";
      btnPasteAsFootNote.Description = "przypis";
      btnPasteAsFootNote.Id = 90;
      btnPasteAsFootNote.ImageIndex = 6;
      btnPasteAsFootNote.Name = "btnPasteAsFootNote";
      btnPasteAsFootNote.ItemClick += new ItemClickEventHandler(btnPasteAs_ItemClick);
      // 
      // btnInsertCustomElement
      // 
      btnInsertCustomElement.Caption = "Niestandardowe";
      btnInsertCustomElement.Id = 77;
      btnInsertCustomElement.ImageIndex = 84;
      btnInsertCustomElement.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
        new LinkPersistInfo(btnPasteAsBigLetter),
        new LinkPersistInfo(btnPasteAsRomanLetter) });
      btnInsertCustomElement.Name = "btnInsertCustomElement";
      // 
      // btnPasteAsBigLetter
      // 
      btnPasteAsBigLetter.Caption = "Wklej jako wielką literę";
      btnPasteAsBigLetter.Description = "wielka-litera";
      btnPasteAsBigLetter.Id = 78;
      btnPasteAsBigLetter.ImageIndex = 56;
      btnPasteAsBigLetter.Name = "btnPasteAsBigLetter";
      btnPasteAsBigLetter.ItemClick += new ItemClickEventHandler(btnPasteAs_ItemClick);
      // 
      // btnPasteAsRomanLetter
      // 
      btnPasteAsRomanLetter.Caption = "Wklej jako cyfrę rzymską";
      btnPasteAsRomanLetter.Description = "cyfra-rzymska";
      btnPasteAsRomanLetter.Id = 79;
      btnPasteAsRomanLetter.ImageIndex = 56;
      btnPasteAsRomanLetter.Name = "btnPasteAsRomanLetter";
      btnPasteAsRomanLetter.ItemClick += new ItemClickEventHandler(btnPasteAs_ItemClick);
      // 
      // btnPasteElement
      // 
      btnPasteElement.Caption = "Wklej element aktu";
      btnPasteElement.Id = 111;
      btnPasteElement.ImageIndex = 65;
      btnPasteElement.Name = "btnPasteElement";
      btnPasteElement.ItemClick += new ItemClickEventHandler(btnPasteElement_ItemClick);
      // 
      // btnChangeLink
      // 
      btnChangeLink.Caption = "Zmień link";
      btnChangeLink.Id = 86;
      btnChangeLink.ImageIndex = 62;
      btnChangeLink.Name = "btnChangeLink";
      btnChangeLink.ItemClick += new ItemClickEventHandler(btnChangeLink_ItemClick);
      // 
      // btnUnlink
      // 
      btnUnlink.Caption = "Usuń link";
      btnUnlink.Id = 85;
      btnUnlink.ImageIndex = 64;
      btnUnlink.Name = "btnUnlink";
      btnUnlink.ItemClick += new ItemClickEventHandler(btnUnlink_ItemClick);
      // 
      // btnRotateLeft
      // 
      btnRotateLeft.Caption = "Obróć o 90° w lewo";
      btnRotateLeft.Id = 106;
      btnRotateLeft.ImageIndex = 52;
      btnRotateLeft.Name = "btnRotateLeft";
      btnRotateLeft.ItemClick += new ItemClickEventHandler(btnRotateLeft_ItemClick);
      // 
      // btnRotateRight
      // 
      btnRotateRight.Caption = "Obróć o 90° w prawo";
      btnRotateRight.Id = 107;
      btnRotateRight.ImageIndex = 53;
      btnRotateRight.Name = "btnRotateRight";
      btnRotateRight.ItemClick += new ItemClickEventHandler(btnRotateRight_ItemClick);
      // 
      // btnImageProperties
      // 
      btnImageProperties.Caption = "Właściwości obrazu";
      btnImageProperties.Id = 110;
      btnImageProperties.ImageIndex = 60;
      btnImageProperties.Name = "btnImageProperties";
      btnImageProperties.ItemClick += new ItemClickEventHandler(btnImageProperties_ItemClick);
      // 
      // btnDeleteElement
      // 
      btnDeleteElement.Caption = "Usuń zaznaczony element";
      btnDeleteElement.Id = 1;
      btnDeleteElement.ImageIndex = 2;
      btnDeleteElement.Name = "btnDeleteElement";
      btnDeleteElement.ItemClick += new ItemClickEventHandler(btnDeleteElement_ItemClick);
      // 
      // btnRenumberAll
      // 
      btnRenumberAll.Caption = "Przenumeruj wszystko";
      btnRenumberAll.Id = 103;
      btnRenumberAll.ImageIndex = 9;
      btnRenumberAll.Name = "btnRenumberAll";
      toolTipTitleItem2.Text = "Przenumeruj wszystko";
      toolTipItem2.Appearance.Image = (Image)resources.GetObject("resource.Image1");
      toolTipItem2.Appearance.Options.UseImage = true;
      toolTipItem2.Image = (Image)resources.GetObject("toolTipItem2.Image");
      toolTipItem2.LeftIndent = 6;
      toolTipItem2.Text = resources.GetString("toolTipItem2.Text");
      toolTipTitleItem3.LeftIndent = 6;
      toolTipTitleItem3.Text = "Uwaga! Tej operacji nie można cofnąć.";
      superToolTip2.Items.Add(toolTipTitleItem2);
      superToolTip2.Items.Add(toolTipItem2);
      superToolTip2.Items.Add(toolTipTitleItem3);
      btnRenumberAll.SuperTip = superToolTip2;
      btnRenumberAll.ItemClick += new ItemClickEventHandler(btnRenumberAll_ItemClick);
      // 
      // btnExpandFirstLevel
      // 
      btnExpandFirstLevel.Caption = "Rozwiń tylko pierwszy poziom";
      btnExpandFirstLevel.Hint = "Rozwiń tylko pierwszy poziom";
      btnExpandFirstLevel.Id = 109;
      btnExpandFirstLevel.ImageIndex = 14;
      btnExpandFirstLevel.Name = "btnExpandFirstLevel";
      btnExpandFirstLevel.ItemClick += new ItemClickEventHandler(btnExpandFirstLevel_ItemClick);
      // 
      // btnExpandAll
      // 
      btnExpandAll.Caption = "Rozwiń wszystko";
      btnExpandAll.Hint = "Rozwiń wszystkie elementy";
      btnExpandAll.Id = 112;
      btnExpandAll.ImageIndex = 15;
      btnExpandAll.Name = "btnExpandAll";
      btnExpandAll.ItemClick += new ItemClickEventHandler(btnExpandAll_ItemClick);
      // 
      // btnMoveUpElementOnTree
      // 
      btnMoveUpElementOnTree.Caption = "Przenieś wyżej";
      btnMoveUpElementOnTree.Enabled = false;
      btnMoveUpElementOnTree.Hint = "Przenieś wyżej zaznaczony element w strukturze aktu prawnego";
      btnMoveUpElementOnTree.Id = 122;
      btnMoveUpElementOnTree.ImageIndex = 20;
      btnMoveUpElementOnTree.Name = "btnMoveUpElementOnTree";
      btnMoveUpElementOnTree.ItemClick += new ItemClickEventHandler(btnMoveUpElementOnTree_ItemClick);
      // 
      // btnMoveDownElementOnTree
      // 
      btnMoveDownElementOnTree.Caption = "Przenieś niżej";
      btnMoveDownElementOnTree.Enabled = false;
      btnMoveDownElementOnTree.Hint = "Przenieś niżej zaznaczony element w strukturze aktu prawnego";
      btnMoveDownElementOnTree.Id = 123;
      btnMoveDownElementOnTree.ImageIndex = 19;
      btnMoveDownElementOnTree.Name = "btnMoveDownElementOnTree";
      btnMoveDownElementOnTree.ItemClick += new ItemClickEventHandler(btnMoveDownElementOnTree_ItemClick);
      // 
      // btnMoveLeftOnTree
      // 
      btnMoveLeftOnTree.Caption = "Przenieś w lewo";
      btnMoveLeftOnTree.Enabled = false;
      btnMoveLeftOnTree.Hint = "Przenieś w lewo zaznaczony element w strukturze aktu prawnego";
      btnMoveLeftOnTree.Id = 124;
      btnMoveLeftOnTree.ImageIndex = 21;
      btnMoveLeftOnTree.Name = "btnMoveLeftOnTree";
      btnMoveLeftOnTree.ItemClick += new ItemClickEventHandler(btnMoveLeftOnTree_ItemClick);
      // 
      // btnMoveRightOnTree
      // 
      btnMoveRightOnTree.Caption = "Przenieś w prawo";
      btnMoveRightOnTree.Enabled = false;
      btnMoveRightOnTree.Hint = "Przenieś w prawo zaznaczony element w strukturze aktu prawnego";
      btnMoveRightOnTree.Id = 125;
      btnMoveRightOnTree.ImageIndex = 22;
      btnMoveRightOnTree.Name = "btnMoveRightOnTree";
      btnMoveRightOnTree.ItemClick += new ItemClickEventHandler(btnMoveRightOnTree_ItemClick);
      // 
      // btnUndoTable
      // 
      btnUndoTable.Caption = "Przywróć";
      btnUndoTable.Enabled = false;
      btnUndoTable.Id = 127;
      btnUndoTable.ImageIndex = 23;
      btnUndoTable.Name = "btnUndoTable";
      superToolTip3.AllowHtmlText = DefaultBoolean.True;
      toolTipTitleItem4.Text = "Przywróć";
      toolTipItem3.Appearance.Image = (Image)resources.GetObject("resource.Image2");
      toolTipItem3.Appearance.Options.UseImage = true;
      toolTipItem3.Image = (Image)resources.GetObject("toolTipItem3.Image");
      toolTipItem3.LeftIndent = 6;
      toolTipItem3.Text = "Pozwala na przywrócenie wcześniejszej wersji dokumentu <b>w ramach bieżącej sesji</b>.<br>Po zamknięciu Edytora, wszystkie informacje o wcześniejszych wersjach dokumentu nie zostaną zapisywane.";
      superToolTip3.Items.Add(toolTipTitleItem4);
      superToolTip3.Items.Add(toolTipItem3);
      btnUndoTable.SuperTip = superToolTip3;
      btnUndoTable.Visibility = BarItemVisibility.Never;
      btnUndoTable.ItemClick += new ItemClickEventHandler(btnShowUndoTable_ItemClick);
      // 
      // standaloneBarDockControl1
      // 
      standaloneBarDockControl1.CausesValidation = false;
      standaloneBarDockControl1.Dock = DockStyle.Top;
      standaloneBarDockControl1.Location = new Point(0, 0);
      standaloneBarDockControl1.Name = "standaloneBarDockControl1";
      standaloneBarDockControl1.Size = new Size(260, 28);
      standaloneBarDockControl1.Text = "standaloneBarDockControl1";
      // 
      // barDockControlTop
      // 
      barDockControlTop.CausesValidation = false;
      barDockControlTop.Dock = DockStyle.Top;
      barDockControlTop.Location = new Point(0, 0);
      barDockControlTop.Size = new Size(1486, 0);
      // 
      // barDockControlBottom
      // 
      barDockControlBottom.CausesValidation = false;
      barDockControlBottom.Dock = DockStyle.Bottom;
      barDockControlBottom.Location = new Point(0, 652);
      barDockControlBottom.Size = new Size(1486, 0);
      // 
      // barDockControlLeft
      // 
      barDockControlLeft.CausesValidation = false;
      barDockControlLeft.Dock = DockStyle.Left;
      barDockControlLeft.Location = new Point(0, 0);
      barDockControlLeft.Size = new Size(0, 652);
      // 
      // barDockControlRight
      // 
      barDockControlRight.CausesValidation = false;
      barDockControlRight.Dock = DockStyle.Right;
      barDockControlRight.Location = new Point(1486, 0);
      barDockControlRight.Size = new Size(0, 652);
      // 
      // btnImportExcel
      // 
      btnImportExcel.Caption = "Importuj tabelę Microsoft Excel";
      btnImportExcel.Id = 108;
      btnImportExcel.ImageIndex = 51;
      btnImportExcel.Name = "btnImportExcel";
      btnImportExcel.ItemClick += new ItemClickEventHandler(btnImportExcel_ItemClick);
      // 
      // btnReindexOids
      // 
      btnReindexOids.Caption = "Przeindeksuj";
      btnReindexOids.Id = 114;
      btnReindexOids.ImageIndex = 9;
      btnReindexOids.Name = "btnReindexOids";
      btnReindexOids.ItemClick += new ItemClickEventHandler(btnReindexOids_ItemClick);
      // 
      // btnCopyXML
      // 
      btnCopyXML.Caption = "Kopiuj";
      btnCopyXML.Id = 115;
      btnCopyXML.ImageIndex = 40;
      btnCopyXML.Name = "btnCopyXML";
      btnCopyXML.ItemClick += new ItemClickEventHandler(btnCopyXML_ItemClick);
      // 
      // btnShowXML
      // 
      btnShowXML.Caption = "Pokaż w domyślnej przegladarce";
      btnShowXML.Id = 116;
      btnShowXML.ImageIndex = 1;
      btnShowXML.Name = "btnShowXML";
      btnShowXML.ItemClick += new ItemClickEventHandler(btnShowXML_ItemClick);
      // 
      // btnTest
      // 
      btnTest.Caption = "test";
      btnTest.Id = 120;
      btnTest.Name = "btnTest";
      btnTest.ItemClick += new ItemClickEventHandler(btnTest_ItemClick);
      // 
      // barButtonItem3
      // 
      barButtonItem3.Caption = "X";
      barButtonItem3.Id = 126;
      barButtonItem3.Name = "barButtonItem3";
      // 
      // tv
      // 
      tv.AllowDrop = true;
      tv.BackColor = Color.White;
      tv.BorderStyle = System.Windows.Forms.BorderStyle.None;
      tv.Dock = DockStyle.Fill;
      tv.ForeColor = Color.Black;
      tv.FullRowSelect = true;
      tv.HideSelection = false;
      tv.ImageIndex = 0;
      tv.ImageList = ElementImages;
      tv.Location = new Point(0, 28);
      tv.Name = "tv";
      barManager.SetPopupContextMenu(tv, popupMenu);
      tv.SelectedImageIndex = 0;
      tv.ShowNodeToolTips = true;
      tv.Size = new Size(260, 549);
      tv.TabIndex = 7;
      tv.ItemDrag += new ItemDragEventHandler(tv_ItemDrag);
      tv.AfterSelect += new TreeViewEventHandler(tv_AfterSelect);
      tv.NodeMouseClick += new TreeNodeMouseClickEventHandler(tv_NodeMouseClick);
      tv.DragDrop += new DragEventHandler(tv_DragDrop);
      tv.DragEnter += new DragEventHandler(tv_DragEnter);
      tv.KeyDown += new KeyEventHandler(tv_KeyDown);
      tv.KeyPress += new KeyPressEventHandler(tv_KeyPress);
      tv.KeyUp += new KeyEventHandler(tv_KeyUp);
      // 
      // ElementImages
      // 
      ElementImages.ImageStream = (ImageListStreamer)resources.GetObject("ElementImages.ImageStream");
      ElementImages.TransparentColor = Color.Transparent;
      ElementImages.Images.SetKeyName(0, "akapit");
      ElementImages.Images.SetKeyName(1, "artykul");
      ElementImages.Images.SetKeyName(2, "czesc");
      ElementImages.Images.SetKeyName(3, "dzial");
      ElementImages.Images.SetKeyName(4, "ksiega");
      ElementImages.Images.SetKeyName(5, "litera");
      ElementImages.Images.SetKeyName(6, "metryczka");
      ElementImages.Images.SetKeyName(7, "oddzial");
      ElementImages.Images.SetKeyName(8, "organ-poswiadczajacy");
      ElementImages.Images.SetKeyName(9, "paragraf");
      ElementImages.Images.SetKeyName(10, "podpis");
      ElementImages.Images.SetKeyName(11, "podstawa-prawna");
      ElementImages.Images.SetKeyName(12, "preambula");
      ElementImages.Images.SetKeyName(13, "przypis");
      ElementImages.Images.SetKeyName(14, "punkt");
      ElementImages.Images.SetKeyName(15, "rozdzial");
      ElementImages.Images.SetKeyName(16, "srodtytul");
      ElementImages.Images.SetKeyName(17, "tiret");
      ElementImages.Images.SetKeyName(18, "tytul");
      ElementImages.Images.SetKeyName(19, "ustep");
      ElementImages.Images.SetKeyName(20, "uzasadnienie");
      ElementImages.Images.SetKeyName(21, "lista-osoba");
      ElementImages.Images.SetKeyName(22, "wielka-litera");
      ElementImages.Images.SetKeyName(23, "nazwa-zalacznika");
      ElementImages.Images.SetKeyName(24, "cyfra-rzymska");
      ElementImages.Images.SetKeyName(25, "tabela");
      ElementImages.Images.SetKeyName(26, "zalacznik_bin");
      ElementImages.Images.SetKeyName(27, "zalaczniki");
      ElementImages.Images.SetKeyName(28, "pauza");
      ElementImages.Images.SetKeyName(29, "cytowanie");
      ElementImages.Images.SetKeyName(30, "dodaj");
      ElementImages.Images.SetKeyName(31, "elementem");
      ElementImages.Images.SetKeyName(32, "element");
      ElementImages.Images.SetKeyName(33, "uchyl");
      ElementImages.Images.SetKeyName(34, "zastap");
      ElementImages.Images.SetKeyName(35, "root");
      ElementImages.Images.SetKeyName(36, "zalacznik");
      ElementImages.Images.SetKeyName(37, "wyspa");
      // 
      // txtXML
      // 
      txtXML.Dock = DockStyle.Fill;
      txtXML.IsReadOnly = false;
      txtXML.Location = new Point(0, 0);
      txtXML.Name = "txtXML";
      barManager.SetPopupContextMenu(txtXML, popupMenuXML);
      txtXML.Size = new Size(1221, 602);
      txtXML.TabIndex = 1;
      txtXML.TabStop = false;
      // 
      // popupMenuXML
      // 
      popupMenuXML.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
        new LinkPersistInfo(btnCopyXML),
        new LinkPersistInfo(btnShowXML) });
      popupMenuXML.Manager = barManager;
      popupMenuXML.Name = "popupMenuXML";
      // 
      // btnTabEdit
      // 
      btnTabEdit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabEdit.ImageIndex = 0;
      btnTabEdit.ImageList = images;
      btnTabEdit.Location = new Point(0, 0);
      btnTabEdit.Margin = new System.Windows.Forms.Padding(0);
      btnTabEdit.Name = "btnTabEdit";
      btnTabEdit.Size = new Size(60, 25);
      btnTabEdit.TabIndex = 9;
      btnTabEdit.Tag = "0";
      btnTabEdit.Text = "Edycja";
      btnTabEdit.ToolTip = "Edycja aktu prawnego";
      btnTabEdit.Click += new EventHandler(btnTab_Click);
      // 
      // btnTabPreview
      // 
      btnTabPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabPreview.ImageIndex = 1;
      btnTabPreview.ImageList = images;
      btnTabPreview.Location = new Point(60, 0);
      btnTabPreview.Margin = new System.Windows.Forms.Padding(0);
      btnTabPreview.Name = "btnTabPreview";
      btnTabPreview.Size = new Size(70, 25);
      btnTabPreview.TabIndex = 10;
      btnTabPreview.Tag = "1";
      btnTabPreview.Text = "Podgląd";
      btnTabPreview.ToolTip = "Podgląd aktu prawnego";
      btnTabPreview.Click += new EventHandler(btnTab_Click);
      // 
      // btnTabXml
      // 
      btnTabXml.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabXml.ImageIndex = 3;
      btnTabXml.ImageList = images;
      btnTabXml.Location = new Point(130, 0);
      btnTabXml.Margin = new System.Windows.Forms.Padding(0);
      btnTabXml.Name = "btnTabXml";
      btnTabXml.Size = new Size(50, 25);
      btnTabXml.TabIndex = 11;
      btnTabXml.Tag = "2";
      btnTabXml.Text = "XML";
      btnTabXml.ToolTip = "Podgląd XML aktu prawnego";
      btnTabXml.Click += new EventHandler(btnTab_Click);
      // 
      // btnTabTj
      // 
      btnTabTj.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabTj.ImageIndex = 11;
      btnTabTj.ImageList = images;
      btnTabTj.Location = new Point(180, 0);
      btnTabTj.Margin = new System.Windows.Forms.Padding(0);
      btnTabTj.Name = "btnTabTj";
      btnTabTj.Size = new Size(90, 25);
      btnTabTj.TabIndex = 12;
      btnTabTj.Tag = "3";
      btnTabTj.Text = "Ujednolicony";
      btnTabTj.ToolTip = "Tekst ujednolicony";
      btnTabTj.Click += new EventHandler(btnTab_Click);
      // 
      // btnTabTh
      // 
      btnTabTh.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabTh.ImageIndex = 12;
      btnTabTh.ImageList = images;
      btnTabTh.Location = new Point(270, 0);
      btnTabTh.Margin = new System.Windows.Forms.Padding(0);
      btnTabTh.Name = "btnTabTh";
      btnTabTh.Size = new Size(90, 25);
      btnTabTh.TabIndex = 13;
      btnTabTh.Tag = "4";
      btnTabTh.Text = "Historyczny";
      btnTabTh.ToolTip = "Tekst historyczny";
      btnTabTh.Click += new EventHandler(btnTab_Click);
      // 
      // tabPreview
      // 
      tabPreview.Controls.Add(pnlPreview);
      tabPreview.Controls.Add(pnlPreviewInfo);
      tabPreview.ImageIndex = 1;
      tabPreview.Name = "tabPreview";
      tabPreview.Size = new Size(1221, 627);
      tabPreview.Text = "Podgląd";
      // 
      // pnlPreview
      // 
      pnlPreview.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      pnlPreview.Dock = DockStyle.Fill;
      pnlPreview.Location = new Point(0, 0);
      pnlPreview.Name = "pnlPreview";
      pnlPreview.Size = new Size(1221, 602);
      pnlPreview.TabIndex = 2;
      // 
      // pnlPreviewInfo
      // 
      pnlPreviewInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      pnlPreviewInfo.Controls.Add(tableLayoutPanel1);
      pnlPreviewInfo.Dock = DockStyle.Bottom;
      pnlPreviewInfo.Location = new Point(0, 602);
      pnlPreviewInfo.Name = "pnlPreviewInfo";
      pnlPreviewInfo.Size = new Size(1221, 25);
      pnlPreviewInfo.TabIndex = 1;
      // 
      // tableLayoutPanel1
      // 
      tableLayoutPanel1.ColumnCount = 13;
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel1.Controls.Add(btnTabXml2, 0, 0);
      tableLayoutPanel1.Controls.Add(btnTabPreview2, 0, 0);
      tableLayoutPanel1.Controls.Add(btnTabEdit2, 0, 0);
      tableLayoutPanel1.Controls.Add(lblUserDefinedList, 5, 0);
      tableLayoutPanel1.Controls.Add(zoomControl, 12, 0);
      tableLayoutPanel1.Controls.Add(btnGoToNextPage, 11, 0);
      tableLayoutPanel1.Controls.Add(btnGoToPreviousPage, 10, 0);
      tableLayoutPanel1.Controls.Add(txtUserDefinedList, 6, 0);
      tableLayoutPanel1.Controls.Add(btnShowDocumentOptions, 7, 0);
      tableLayoutPanel1.Controls.Add(btnRefreshPreview, 9, 0);
      tableLayoutPanel1.Controls.Add(btnShowPDF, 8, 0);
      tableLayoutPanel1.Controls.Add(btnTabTh2, 3, 0);
      tableLayoutPanel1.Controls.Add(btnTabTj2, 3, 0);
      tableLayoutPanel1.Dock = DockStyle.Fill;
      tableLayoutPanel1.Location = new Point(0, 0);
      tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
      tableLayoutPanel1.Name = "tableLayoutPanel1";
      tableLayoutPanel1.RowCount = 1;
      tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tableLayoutPanel1.Size = new Size(1221, 25);
      tableLayoutPanel1.TabIndex = 7;
      // 
      // btnTabXml2
      // 
      btnTabXml2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabXml2.ImageIndex = 3;
      btnTabXml2.ImageList = images;
      btnTabXml2.Location = new Point(0, 0);
      btnTabXml2.Margin = new System.Windows.Forms.Padding(0);
      btnTabXml2.Name = "btnTabXml2";
      btnTabXml2.Size = new Size(60, 25);
      btnTabXml2.TabIndex = 12;
      btnTabXml2.Tag = "2";
      btnTabXml2.Text = "XML";
      btnTabXml2.ToolTip = "Podgląd XML aktu prawnego";
      btnTabXml2.Click += new EventHandler(btnTab_Click);
      // 
      // btnTabPreview2
      // 
      btnTabPreview2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabPreview2.ImageIndex = 1;
      btnTabPreview2.ImageList = images;
      btnTabPreview2.Location = new Point(60, 0);
      btnTabPreview2.Margin = new System.Windows.Forms.Padding(0);
      btnTabPreview2.Name = "btnTabPreview2";
      btnTabPreview2.Size = new Size(70, 25);
      btnTabPreview2.TabIndex = 11;
      btnTabPreview2.Tag = "1";
      btnTabPreview2.Text = "Podgląd";
      btnTabPreview2.ToolTip = "Podgląd aktu prawnego";
      btnTabPreview2.Click += new EventHandler(btnTab_Click);
      // 
      // btnTabEdit2
      // 
      btnTabEdit2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabEdit2.ImageIndex = 0;
      btnTabEdit2.ImageList = images;
      btnTabEdit2.Location = new Point(130, 0);
      btnTabEdit2.Margin = new System.Windows.Forms.Padding(0);
      btnTabEdit2.Name = "btnTabEdit2";
      btnTabEdit2.Size = new Size(50, 25);
      btnTabEdit2.TabIndex = 10;
      btnTabEdit2.Tag = "0";
      btnTabEdit2.Text = "Edycja";
      btnTabEdit2.ToolTip = "Edycja aktu prawnego";
      btnTabEdit2.Click += new EventHandler(btnTab_Click);
      // 
      // lblUserDefinedList
      // 
      lblUserDefinedList.Anchor = AnchorStyles.Left;
      lblUserDefinedList.Appearance.Image = (Image)resources.GetObject("lblUserDefinedList.Appearance.Image");
      lblUserDefinedList.Appearance.ImageAlign = ContentAlignment.MiddleLeft;
      lblUserDefinedList.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      lblUserDefinedList.Appearance.TextOptions.VAlignment = VertAlignment.Center;
      lblUserDefinedList.AutoSizeMode = LabelAutoSizeMode.None;
      lblUserDefinedList.Location = new Point(363, 4);
      lblUserDefinedList.Name = "lblUserDefinedList";
      lblUserDefinedList.Size = new Size(20, 17);
      lblUserDefinedList.TabIndex = 2;
      lblUserDefinedList.ToolTip = "Szablony formatowania";
      lblUserDefinedList.Visible = false;
      // 
      // zoomControl
      // 
      zoomControl.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      zoomControl.EditValue = 5;
      zoomControl.Location = new Point(1074, 3);
      zoomControl.MenuManager = barManager;
      zoomControl.Name = "zoomControl";
      zoomControl.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
      zoomControl.Size = new Size(144, 19);
      zoomControl.TabIndex = 7;
      zoomControl.TabStop = false;
      zoomControl.Value = 5;
      zoomControl.EditValueChanged += new EventHandler(zoomControl_EditValueChanged);
      // 
      // btnGoToNextPage
      // 
      btnGoToNextPage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnGoToNextPage.Image = (Image)resources.GetObject("btnGoToNextPage.Image");
      btnGoToNextPage.Location = new Point(1046, 0);
      btnGoToNextPage.Margin = new System.Windows.Forms.Padding(0);
      btnGoToNextPage.Name = "btnGoToNextPage";
      btnGoToNextPage.Size = new Size(25, 25);
      btnGoToNextPage.TabIndex = 6;
      btnGoToNextPage.Click += new EventHandler(btnDown_Click);
      // 
      // btnGoToPreviousPage
      // 
      btnGoToPreviousPage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnGoToPreviousPage.Image = (Image)resources.GetObject("btnGoToPreviousPage.Image");
      btnGoToPreviousPage.Location = new Point(1021, 0);
      btnGoToPreviousPage.Margin = new System.Windows.Forms.Padding(0);
      btnGoToPreviousPage.Name = "btnGoToPreviousPage";
      btnGoToPreviousPage.Size = new Size(25, 25);
      btnGoToPreviousPage.TabIndex = 5;
      btnGoToPreviousPage.Click += new EventHandler(btnUp_Click);
      // 
      // txtUserDefinedList
      // 
      txtUserDefinedList.Anchor = AnchorStyles.Left;
      txtUserDefinedList.DropDownStyle = ComboBoxStyle.DropDownList;
      txtUserDefinedList.FormattingEnabled = true;
      txtUserDefinedList.Location = new Point(389, 3);
      txtUserDefinedList.Name = "txtUserDefinedList";
      txtUserDefinedList.Size = new Size(237, 21);
      txtUserDefinedList.TabIndex = 3;
      txtUserDefinedList.Visible = false;
      txtUserDefinedList.SelectedIndexChanged += new EventHandler(txtUserDefinedList_SelectedIndexChanged);
      // 
      // btnShowDocumentOptions
      // 
      btnShowDocumentOptions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnShowDocumentOptions.ImageIndex = 25;
      btnShowDocumentOptions.ImageList = images;
      btnShowDocumentOptions.Location = new Point(946, 0);
      btnShowDocumentOptions.Margin = new System.Windows.Forms.Padding(0);
      btnShowDocumentOptions.Name = "btnShowDocumentOptions";
      btnShowDocumentOptions.Size = new Size(25, 25);
      btnShowDocumentOptions.TabIndex = 4;
      btnShowDocumentOptions.ToolTip = "Ustawienia dokumentu";
      btnShowDocumentOptions.Visible = false;
      btnShowDocumentOptions.Click += new EventHandler(btnShowDocumentOptions_Click);
      // 
      // btnRefreshPreview
      // 
      btnRefreshPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnRefreshPreview.Image = (Image)resources.GetObject("btnRefreshPreview.Image");
      btnRefreshPreview.Location = new Point(996, 0);
      btnRefreshPreview.Margin = new System.Windows.Forms.Padding(0);
      btnRefreshPreview.Name = "btnRefreshPreview";
      btnRefreshPreview.Size = new Size(25, 25);
      btnRefreshPreview.TabIndex = 9;
      btnRefreshPreview.Click += new EventHandler(btnRefreshPreview_Click);
      // 
      // btnShowPDF
      // 
      btnShowPDF.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnShowPDF.ImageIndex = 26;
      btnShowPDF.ImageList = images;
      btnShowPDF.Location = new Point(971, 0);
      btnShowPDF.Margin = new System.Windows.Forms.Padding(0);
      btnShowPDF.Name = "btnShowPDF";
      btnShowPDF.Size = new Size(25, 25);
      btnShowPDF.TabIndex = 1;
      btnShowPDF.ToolTip = "Podgląd PDF";
      btnShowPDF.Click += new EventHandler(btnShowPDF_Click);
      // 
      // btnTabTh2
      // 
      btnTabTh2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabTh2.ImageIndex = 12;
      btnTabTh2.ImageList = images;
      btnTabTh2.Location = new Point(180, 0);
      btnTabTh2.Margin = new System.Windows.Forms.Padding(0);
      btnTabTh2.Name = "btnTabTh2";
      btnTabTh2.Size = new Size(90, 25);
      btnTabTh2.TabIndex = 14;
      btnTabTh2.Tag = "4";
      btnTabTh2.Text = "Historyczny";
      btnTabTh2.ToolTip = "Tekst historyczny";
      btnTabTh2.Click += new EventHandler(btnTab_Click);
      // 
      // btnTabTj2
      // 
      btnTabTj2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabTj2.ImageIndex = 11;
      btnTabTj2.ImageList = images;
      btnTabTj2.Location = new Point(270, 0);
      btnTabTj2.Margin = new System.Windows.Forms.Padding(0);
      btnTabTj2.Name = "btnTabTj2";
      btnTabTj2.Size = new Size(90, 25);
      btnTabTj2.TabIndex = 13;
      btnTabTj2.Tag = "3";
      btnTabTj2.Text = "Ujednolicony";
      btnTabTj2.ToolTip = "Tekst ujednolicony";
      btnTabTj2.Click += new EventHandler(btnTab_Click);
      // 
      // tabXML
      // 
      tabXML.Controls.Add(txtXML);
      tabXML.Controls.Add(pnlPreviewInfoXml);
      tabXML.ImageIndex = 3;
      tabXML.Name = "tabXML";
      tabXML.Size = new Size(1221, 627);
      tabXML.Text = "XML";
      // 
      // pnlPreviewInfoXml
      // 
      pnlPreviewInfoXml.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      pnlPreviewInfoXml.Controls.Add(tableLayoutPanel6);
      pnlPreviewInfoXml.Dock = DockStyle.Bottom;
      pnlPreviewInfoXml.Location = new Point(0, 602);
      pnlPreviewInfoXml.Margin = new System.Windows.Forms.Padding(0);
      pnlPreviewInfoXml.Name = "pnlPreviewInfoXml";
      pnlPreviewInfoXml.Size = new Size(1221, 25);
      pnlPreviewInfoXml.TabIndex = 4;
      // 
      // tableLayoutPanel6
      // 
      tableLayoutPanel6.ColumnCount = 7;
      tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
      tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
      tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
      tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
      tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
      tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel6.Controls.Add(btnTabEdit3, 0, 0);
      tableLayoutPanel6.Controls.Add(btnTabPreview3, 1, 0);
      tableLayoutPanel6.Controls.Add(btnTabXml3, 2, 0);
      tableLayoutPanel6.Controls.Add(btnTabTj3, 3, 0);
      tableLayoutPanel6.Controls.Add(btnTabTh3, 4, 0);
      tableLayoutPanel6.Dock = DockStyle.Fill;
      tableLayoutPanel6.Location = new Point(0, 0);
      tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
      tableLayoutPanel6.Name = "tableLayoutPanel6";
      tableLayoutPanel6.RowCount = 1;
      tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tableLayoutPanel6.Size = new Size(1221, 25);
      tableLayoutPanel6.TabIndex = 9;
      // 
      // btnTabEdit3
      // 
      btnTabEdit3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabEdit3.ImageIndex = 0;
      btnTabEdit3.ImageList = images;
      btnTabEdit3.Location = new Point(0, 0);
      btnTabEdit3.Margin = new System.Windows.Forms.Padding(0);
      btnTabEdit3.Name = "btnTabEdit3";
      btnTabEdit3.Size = new Size(60, 25);
      btnTabEdit3.TabIndex = 9;
      btnTabEdit3.Tag = "0";
      btnTabEdit3.Text = "Edycja";
      btnTabEdit3.ToolTip = "Edycja aktu prawnego";
      btnTabEdit3.Click += new EventHandler(btnTab_Click);
      // 
      // btnTabPreview3
      // 
      btnTabPreview3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabPreview3.ImageIndex = 1;
      btnTabPreview3.ImageList = images;
      btnTabPreview3.Location = new Point(60, 0);
      btnTabPreview3.Margin = new System.Windows.Forms.Padding(0);
      btnTabPreview3.Name = "btnTabPreview3";
      btnTabPreview3.Size = new Size(70, 25);
      btnTabPreview3.TabIndex = 10;
      btnTabPreview3.Tag = "1";
      btnTabPreview3.Text = "Podgląd";
      btnTabPreview3.ToolTip = "Podgląd aktu prawnego";
      btnTabPreview3.Click += new EventHandler(btnTab_Click);
      // 
      // btnTabXml3
      // 
      btnTabXml3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabXml3.ImageIndex = 3;
      btnTabXml3.ImageList = images;
      btnTabXml3.Location = new Point(130, 0);
      btnTabXml3.Margin = new System.Windows.Forms.Padding(0);
      btnTabXml3.Name = "btnTabXml3";
      btnTabXml3.Size = new Size(50, 25);
      btnTabXml3.TabIndex = 11;
      btnTabXml3.Tag = "2";
      btnTabXml3.Text = "XML";
      btnTabXml3.ToolTip = "Podgląd XML aktu prawnego";
      // 
      // btnTabTj3
      // 
      btnTabTj3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabTj3.ImageIndex = 11;
      btnTabTj3.ImageList = images;
      btnTabTj3.Location = new Point(180, 0);
      btnTabTj3.Margin = new System.Windows.Forms.Padding(0);
      btnTabTj3.Name = "btnTabTj3";
      btnTabTj3.Size = new Size(90, 25);
      btnTabTj3.TabIndex = 12;
      btnTabTj3.Tag = "3";
      btnTabTj3.Text = "Ujednolicony";
      btnTabTj3.ToolTip = "Tekst ujednolicony";
      btnTabTj3.Click += new EventHandler(btnTab_Click);
      // 
      // btnTabTh3
      // 
      btnTabTh3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabTh3.ImageIndex = 12;
      btnTabTh3.ImageList = images;
      btnTabTh3.Location = new Point(270, 0);
      btnTabTh3.Margin = new System.Windows.Forms.Padding(0);
      btnTabTh3.Name = "btnTabTh3";
      btnTabTh3.Size = new Size(90, 25);
      btnTabTh3.TabIndex = 13;
      btnTabTh3.Tag = "4";
      btnTabTh3.Text = "Historyczny";
      btnTabTh3.ToolTip = "Tekst historyczny";
      btnTabTh3.Click += new EventHandler(btnTab_Click);
      // 
      // tabTJ
      // 
      tabTJ.Controls.Add(pnlPreviewTj);
      tabTJ.Controls.Add(pnlPreviewInfoTJ);
      tabTJ.ImageIndex = 11;
      tabTJ.Name = "tabTJ";
      tabTJ.Size = new Size(1221, 627);
      tabTJ.Text = "Tekst ujednolicony";
      // 
      // pnlPreviewTj
      // 
      pnlPreviewTj.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      pnlPreviewTj.Dock = DockStyle.Fill;
      pnlPreviewTj.Location = new Point(0, 0);
      pnlPreviewTj.Margin = new System.Windows.Forms.Padding(0);
      pnlPreviewTj.Name = "pnlPreviewTj";
      pnlPreviewTj.Size = new Size(1221, 602);
      pnlPreviewTj.TabIndex = 3;
      // 
      // pnlPreviewInfoTJ
      // 
      pnlPreviewInfoTJ.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      pnlPreviewInfoTJ.Controls.Add(tableLayoutPanel3);
      pnlPreviewInfoTJ.Dock = DockStyle.Bottom;
      pnlPreviewInfoTJ.Location = new Point(0, 602);
      pnlPreviewInfoTJ.Name = "pnlPreviewInfoTJ";
      pnlPreviewInfoTJ.Size = new Size(1221, 25);
      pnlPreviewInfoTJ.TabIndex = 2;
      // 
      // tableLayoutPanel3
      // 
      tableLayoutPanel3.ColumnCount = 12;
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel3.Controls.Add(btnTabXml4, 0, 0);
      tableLayoutPanel3.Controls.Add(btnTabPreview4, 0, 0);
      tableLayoutPanel3.Controls.Add(btnTabEdit4, 0, 0);
      tableLayoutPanel3.Controls.Add(lblFolderItems, 5, 0);
      tableLayoutPanel3.Controls.Add(zoomControlTJ, 11, 0);
      tableLayoutPanel3.Controls.Add(btnGoToNextPageTj, 10, 0);
      tableLayoutPanel3.Controls.Add(btnGoToPreviousPageTj, 9, 0);
      tableLayoutPanel3.Controls.Add(txtFolderItems, 6, 0);
      tableLayoutPanel3.Controls.Add(btnRefreshTj, 8, 0);
      tableLayoutPanel3.Controls.Add(btnTabTj4, 3, 0);
      tableLayoutPanel3.Controls.Add(btnTabTh4, 4, 0);
      tableLayoutPanel3.Dock = DockStyle.Fill;
      tableLayoutPanel3.Location = new Point(0, 0);
      tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
      tableLayoutPanel3.Name = "tableLayoutPanel3";
      tableLayoutPanel3.RowCount = 1;
      tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tableLayoutPanel3.Size = new Size(1221, 25);
      tableLayoutPanel3.TabIndex = 7;
      // 
      // btnTabXml4
      // 
      btnTabXml4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabXml4.ImageIndex = 3;
      btnTabXml4.ImageList = images;
      btnTabXml4.Location = new Point(0, 0);
      btnTabXml4.Margin = new System.Windows.Forms.Padding(0);
      btnTabXml4.Name = "btnTabXml4";
      btnTabXml4.Size = new Size(60, 25);
      btnTabXml4.TabIndex = 12;
      btnTabXml4.Tag = "2";
      btnTabXml4.Text = "XML";
      btnTabXml4.ToolTip = "Podgląd XML aktu prawnego";
      btnTabXml4.Click += new EventHandler(btnTab_Click);
      // 
      // btnTabPreview4
      // 
      btnTabPreview4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabPreview4.ImageIndex = 1;
      btnTabPreview4.ImageList = images;
      btnTabPreview4.Location = new Point(60, 0);
      btnTabPreview4.Margin = new System.Windows.Forms.Padding(0);
      btnTabPreview4.Name = "btnTabPreview4";
      btnTabPreview4.Size = new Size(70, 25);
      btnTabPreview4.TabIndex = 11;
      btnTabPreview4.Tag = "1";
      btnTabPreview4.Text = "Podgląd";
      btnTabPreview4.ToolTip = "Podgląd aktu prawnego";
      btnTabPreview4.Click += new EventHandler(btnTab_Click);
      // 
      // btnTabEdit4
      // 
      btnTabEdit4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabEdit4.ImageIndex = 0;
      btnTabEdit4.ImageList = images;
      btnTabEdit4.Location = new Point(130, 0);
      btnTabEdit4.Margin = new System.Windows.Forms.Padding(0);
      btnTabEdit4.Name = "btnTabEdit4";
      btnTabEdit4.Size = new Size(50, 25);
      btnTabEdit4.TabIndex = 10;
      btnTabEdit4.Tag = "0";
      btnTabEdit4.Text = "Edycja";
      btnTabEdit4.ToolTip = "Edycja aktu prawnego";
      btnTabEdit4.Click += new EventHandler(btnTab_Click);
      // 
      // lblFolderItems
      // 
      lblFolderItems.Anchor = AnchorStyles.Left;
      lblFolderItems.Appearance.ImageAlign = ContentAlignment.MiddleLeft;
      lblFolderItems.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      lblFolderItems.Appearance.TextOptions.VAlignment = VertAlignment.Center;
      lblFolderItems.AutoSizeMode = LabelAutoSizeMode.None;
      lblFolderItems.Location = new Point(363, 4);
      lblFolderItems.Name = "lblFolderItems";
      lblFolderItems.Size = new Size(70, 17);
      lblFolderItems.TabIndex = 2;
      lblFolderItems.Text = "Akt źródłowy:";
      lblFolderItems.Visible = false;
      // 
      // zoomControlTJ
      // 
      zoomControlTJ.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      zoomControlTJ.EditValue = 5;
      zoomControlTJ.Location = new Point(1074, 3);
      zoomControlTJ.MenuManager = barManager;
      zoomControlTJ.Name = "zoomControlTJ";
      zoomControlTJ.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
      zoomControlTJ.Size = new Size(144, 19);
      zoomControlTJ.TabIndex = 7;
      zoomControlTJ.TabStop = false;
      zoomControlTJ.Value = 5;
      zoomControlTJ.EditValueChanged += new EventHandler(zoomTrackBarControl1_EditValueChanged);
      // 
      // btnGoToNextPageTj
      // 
      btnGoToNextPageTj.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnGoToNextPageTj.Image = (Image)resources.GetObject("btnGoToNextPageTj.Image");
      btnGoToNextPageTj.Location = new Point(1046, 0);
      btnGoToNextPageTj.Margin = new System.Windows.Forms.Padding(0);
      btnGoToNextPageTj.Name = "btnGoToNextPageTj";
      btnGoToNextPageTj.Size = new Size(25, 25);
      btnGoToNextPageTj.TabIndex = 6;
      btnGoToNextPageTj.Click += new EventHandler(btnGoToNextPageTj_Click);
      // 
      // btnGoToPreviousPageTj
      // 
      btnGoToPreviousPageTj.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnGoToPreviousPageTj.Image = (Image)resources.GetObject("btnGoToPreviousPageTj.Image");
      btnGoToPreviousPageTj.Location = new Point(1021, 0);
      btnGoToPreviousPageTj.Margin = new System.Windows.Forms.Padding(0);
      btnGoToPreviousPageTj.Name = "btnGoToPreviousPageTj";
      btnGoToPreviousPageTj.Size = new Size(25, 25);
      btnGoToPreviousPageTj.TabIndex = 5;
      btnGoToPreviousPageTj.Click += new EventHandler(btnGoToPreviousPageTj_Click);
      // 
      // txtFolderItems
      // 
      txtFolderItems.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      txtFolderItems.DropDownStyle = ComboBoxStyle.DropDownList;
      txtFolderItems.FormattingEnabled = true;
      txtFolderItems.Location = new Point(439, 3);
      txtFolderItems.Name = "txtFolderItems";
      txtFolderItems.Size = new Size(554, 21);
      txtFolderItems.TabIndex = 3;
      txtFolderItems.Visible = false;
      txtFolderItems.SelectedIndexChanged += new EventHandler(txtFolderItems_SelectedIndexChanged);
      // 
      // btnRefreshTj
      // 
      btnRefreshTj.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnRefreshTj.Image = (Image)resources.GetObject("btnRefreshTj.Image");
      btnRefreshTj.Location = new Point(996, 0);
      btnRefreshTj.Margin = new System.Windows.Forms.Padding(0);
      btnRefreshTj.Name = "btnRefreshTj";
      btnRefreshTj.Size = new Size(25, 25);
      btnRefreshTj.TabIndex = 8;
      btnRefreshTj.Click += new EventHandler(btnRefreshTj_Click);
      // 
      // btnTabTj4
      // 
      btnTabTj4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabTj4.ImageIndex = 11;
      btnTabTj4.ImageList = images;
      btnTabTj4.Location = new Point(180, 0);
      btnTabTj4.Margin = new System.Windows.Forms.Padding(0);
      btnTabTj4.Name = "btnTabTj4";
      btnTabTj4.Size = new Size(90, 25);
      btnTabTj4.TabIndex = 13;
      btnTabTj4.Tag = "3";
      btnTabTj4.Text = "Ujednolicony";
      btnTabTj4.ToolTip = "Tekst ujednolicony";
      btnTabTj4.Click += new EventHandler(btnTab_Click);
      // 
      // btnTabTh4
      // 
      btnTabTh4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabTh4.ImageIndex = 12;
      btnTabTh4.ImageList = images;
      btnTabTh4.Location = new Point(270, 0);
      btnTabTh4.Margin = new System.Windows.Forms.Padding(0);
      btnTabTh4.Name = "btnTabTh4";
      btnTabTh4.Size = new Size(90, 25);
      btnTabTh4.TabIndex = 14;
      btnTabTh4.Tag = "4";
      btnTabTh4.Text = "Historyczny";
      btnTabTh4.ToolTip = "Tekst historyczny";
      btnTabTh4.Click += new EventHandler(btnTab_Click);
      // 
      // tabTH
      // 
      tabTH.Controls.Add(pnlPreviewTh);
      tabTH.Controls.Add(pnlPreviewInfoTh);
      tabTH.ImageIndex = 12;
      tabTH.Name = "tabTH";
      tabTH.Size = new Size(1221, 627);
      tabTH.Text = "Tekst historyczny";
      // 
      // pnlPreviewTh
      // 
      pnlPreviewTh.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      pnlPreviewTh.Dock = DockStyle.Fill;
      pnlPreviewTh.Location = new Point(0, 0);
      pnlPreviewTh.Name = "pnlPreviewTh";
      pnlPreviewTh.Size = new Size(1221, 602);
      pnlPreviewTh.TabIndex = 4;
      // 
      // pnlPreviewInfoTh
      // 
      pnlPreviewInfoTh.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      pnlPreviewInfoTh.Controls.Add(tableLayoutPanel4);
      pnlPreviewInfoTh.Dock = DockStyle.Bottom;
      pnlPreviewInfoTh.Location = new Point(0, 602);
      pnlPreviewInfoTh.Name = "pnlPreviewInfoTh";
      pnlPreviewInfoTh.Size = new Size(1221, 25);
      pnlPreviewInfoTh.TabIndex = 3;
      // 
      // tableLayoutPanel4
      // 
      tableLayoutPanel4.ColumnCount = 12;
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel4.Controls.Add(btnTabXml5, 0, 0);
      tableLayoutPanel4.Controls.Add(btnTabPreview5, 0, 0);
      tableLayoutPanel4.Controls.Add(btnTabEdit5, 0, 0);
      tableLayoutPanel4.Controls.Add(zoomControlTh, 11, 0);
      tableLayoutPanel4.Controls.Add(btnGoToNextPageTh, 10, 0);
      tableLayoutPanel4.Controls.Add(btnGoToPreviousPageTh, 9, 0);
      tableLayoutPanel4.Controls.Add(txtFolderItemsTh, 6, 0);
      tableLayoutPanel4.Controls.Add(btnRefreshTh, 8, 0);
      tableLayoutPanel4.Controls.Add(btnTabTj5, 3, 0);
      tableLayoutPanel4.Controls.Add(btnTabTh5, 4, 0);
      tableLayoutPanel4.Controls.Add(lblFolderItemsTh, 5, 0);
      tableLayoutPanel4.Dock = DockStyle.Fill;
      tableLayoutPanel4.Location = new Point(0, 0);
      tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
      tableLayoutPanel4.Name = "tableLayoutPanel4";
      tableLayoutPanel4.RowCount = 1;
      tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tableLayoutPanel4.Size = new Size(1221, 25);
      tableLayoutPanel4.TabIndex = 7;
      // 
      // btnTabXml5
      // 
      btnTabXml5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabXml5.ImageIndex = 3;
      btnTabXml5.ImageList = images;
      btnTabXml5.Location = new Point(0, 0);
      btnTabXml5.Margin = new System.Windows.Forms.Padding(0);
      btnTabXml5.Name = "btnTabXml5";
      btnTabXml5.Size = new Size(60, 25);
      btnTabXml5.TabIndex = 13;
      btnTabXml5.Tag = "2";
      btnTabXml5.Text = "XML";
      btnTabXml5.ToolTip = "Podgląd XML aktu prawnego";
      btnTabXml5.Click += new EventHandler(btnTab_Click);
      // 
      // btnTabPreview5
      // 
      btnTabPreview5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabPreview5.ImageIndex = 1;
      btnTabPreview5.ImageList = images;
      btnTabPreview5.Location = new Point(60, 0);
      btnTabPreview5.Margin = new System.Windows.Forms.Padding(0);
      btnTabPreview5.Name = "btnTabPreview5";
      btnTabPreview5.Size = new Size(70, 25);
      btnTabPreview5.TabIndex = 12;
      btnTabPreview5.Tag = "1";
      btnTabPreview5.Text = "Podgląd";
      btnTabPreview5.ToolTip = "Podgląd aktu prawnego";
      btnTabPreview5.Click += new EventHandler(btnTab_Click);
      // 
      // btnTabEdit5
      // 
      btnTabEdit5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabEdit5.ImageIndex = 0;
      btnTabEdit5.ImageList = images;
      btnTabEdit5.Location = new Point(130, 0);
      btnTabEdit5.Margin = new System.Windows.Forms.Padding(0);
      btnTabEdit5.Name = "btnTabEdit5";
      btnTabEdit5.Size = new Size(50, 25);
      btnTabEdit5.TabIndex = 11;
      btnTabEdit5.Tag = "0";
      btnTabEdit5.Text = "Edycja";
      btnTabEdit5.ToolTip = "Edycja aktu prawnego";
      btnTabEdit5.Click += new EventHandler(btnTab_Click);
      // 
      // zoomControlTh
      // 
      zoomControlTh.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      zoomControlTh.EditValue = 5;
      zoomControlTh.Location = new Point(1074, 3);
      zoomControlTh.MenuManager = barManager;
      zoomControlTh.Name = "zoomControlTh";
      zoomControlTh.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
      zoomControlTh.Size = new Size(144, 19);
      zoomControlTh.TabIndex = 7;
      zoomControlTh.TabStop = false;
      zoomControlTh.Value = 5;
      zoomControlTh.EditValueChanged += new EventHandler(zoomControlTh_EditValueChanged);
      // 
      // btnGoToNextPageTh
      // 
      btnGoToNextPageTh.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnGoToNextPageTh.Image = (Image)resources.GetObject("btnGoToNextPageTh.Image");
      btnGoToNextPageTh.Location = new Point(1046, 0);
      btnGoToNextPageTh.Margin = new System.Windows.Forms.Padding(0);
      btnGoToNextPageTh.Name = "btnGoToNextPageTh";
      btnGoToNextPageTh.Size = new Size(25, 25);
      btnGoToNextPageTh.TabIndex = 6;
      btnGoToNextPageTh.Click += new EventHandler(btnGoToNextPageTh_Click);
      // 
      // btnGoToPreviousPageTh
      // 
      btnGoToPreviousPageTh.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnGoToPreviousPageTh.Image = (Image)resources.GetObject("btnGoToPreviousPageTh.Image");
      btnGoToPreviousPageTh.Location = new Point(1021, 0);
      btnGoToPreviousPageTh.Margin = new System.Windows.Forms.Padding(0);
      btnGoToPreviousPageTh.Name = "btnGoToPreviousPageTh";
      btnGoToPreviousPageTh.Size = new Size(25, 25);
      btnGoToPreviousPageTh.TabIndex = 5;
      btnGoToPreviousPageTh.Click += new EventHandler(btnGoToPreviousPageTh_Click);
      // 
      // txtFolderItemsTh
      // 
      txtFolderItemsTh.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      txtFolderItemsTh.DropDownStyle = ComboBoxStyle.DropDownList;
      txtFolderItemsTh.FormattingEnabled = true;
      txtFolderItemsTh.Location = new Point(439, 3);
      txtFolderItemsTh.Name = "txtFolderItemsTh";
      txtFolderItemsTh.Size = new Size(554, 21);
      txtFolderItemsTh.TabIndex = 3;
      txtFolderItemsTh.Visible = false;
      txtFolderItemsTh.SelectedIndexChanged += new EventHandler(txtFolderItemsTh_SelectedIndexChanged);
      // 
      // btnRefreshTh
      // 
      btnRefreshTh.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnRefreshTh.Image = (Image)resources.GetObject("btnRefreshTh.Image");
      btnRefreshTh.Location = new Point(996, 0);
      btnRefreshTh.Margin = new System.Windows.Forms.Padding(0);
      btnRefreshTh.Name = "btnRefreshTh";
      btnRefreshTh.Size = new Size(25, 25);
      btnRefreshTh.TabIndex = 8;
      btnRefreshTh.Click += new EventHandler(btnRefreshTh_Click);
      // 
      // btnTabTj5
      // 
      btnTabTj5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabTj5.ImageIndex = 11;
      btnTabTj5.ImageList = images;
      btnTabTj5.Location = new Point(180, 0);
      btnTabTj5.Margin = new System.Windows.Forms.Padding(0);
      btnTabTj5.Name = "btnTabTj5";
      btnTabTj5.Size = new Size(90, 25);
      btnTabTj5.TabIndex = 14;
      btnTabTj5.Tag = "3";
      btnTabTj5.Text = "Ujednolicony";
      btnTabTj5.ToolTip = "Tekst ujednolicony";
      btnTabTj5.Click += new EventHandler(btnTab_Click);
      // 
      // btnTabTh5
      // 
      btnTabTh5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      btnTabTh5.ImageIndex = 12;
      btnTabTh5.ImageList = images;
      btnTabTh5.Location = new Point(270, 0);
      btnTabTh5.Margin = new System.Windows.Forms.Padding(0);
      btnTabTh5.Name = "btnTabTh5";
      btnTabTh5.Size = new Size(90, 25);
      btnTabTh5.TabIndex = 15;
      btnTabTh5.Tag = "4";
      btnTabTh5.Text = "Historyczny";
      btnTabTh5.ToolTip = "Tekst historyczny";
      btnTabTh5.Click += new EventHandler(btnTab_Click);
      // 
      // lblFolderItemsTh
      // 
      lblFolderItemsTh.Anchor = AnchorStyles.Left;
      lblFolderItemsTh.Appearance.ImageAlign = ContentAlignment.MiddleLeft;
      lblFolderItemsTh.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      lblFolderItemsTh.Appearance.TextOptions.VAlignment = VertAlignment.Center;
      lblFolderItemsTh.AutoSizeMode = LabelAutoSizeMode.None;
      lblFolderItemsTh.Location = new Point(363, 4);
      lblFolderItemsTh.Name = "lblFolderItemsTh";
      lblFolderItemsTh.Size = new Size(70, 17);
      lblFolderItemsTh.TabIndex = 2;
      lblFolderItemsTh.Text = "Akt źródłowy:";
      lblFolderItemsTh.Visible = false;
      // 
      // lbLexLink
      // 
      lbLexLink.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      lbLexLink.Dock = DockStyle.Fill;
      lbLexLink.Location = new Point(0, 0);
      lbLexLink.Name = "lbLexLink";
      lbLexLink.Size = new Size(260, 577);
      lbLexLink.TabIndex = 0;
      lbLexLink.KeyUp += new KeyEventHandler(lbLexLink_KeyUp);
      lbLexLink.MouseDoubleClick += new MouseEventHandler(lbLexLink_MouseDoubleClick);
      // 
      // tableLayoutPanel2
      // 
      tableLayoutPanel2.ColumnCount = 7;
      tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel2.Controls.Add(labelControl1, 0, 0);
      tableLayoutPanel2.Location = new Point(0, 0);
      tableLayoutPanel2.Name = "tableLayoutPanel2";
      tableLayoutPanel2.RowCount = 1;
      tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      tableLayoutPanel2.Size = new Size(200, 100);
      tableLayoutPanel2.TabIndex = 0;
      // 
      // labelControl1
      // 
      labelControl1.Anchor = AnchorStyles.Left;
      labelControl1.Appearance.Image = (Image)resources.GetObject("labelControl1.Appearance.Image");
      labelControl1.Appearance.ImageAlign = ContentAlignment.MiddleLeft;
      labelControl1.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      labelControl1.Appearance.TextOptions.VAlignment = VertAlignment.Center;
      labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
      labelControl1.Location = new Point(3, 41);
      labelControl1.Name = "labelControl1";
      labelControl1.Size = new Size(138, 17);
      labelControl1.TabIndex = 2;
      labelControl1.Text = "Szablony formatowania:";
      labelControl1.Visible = false;
      // 
      // simpleButton1
      // 
      simpleButton1.Anchor = AnchorStyles.Right;
      simpleButton1.Image = (Image)resources.GetObject("simpleButton1.Image");
      simpleButton1.Location = new Point(985, 299);
      simpleButton1.Name = "simpleButton1";
      simpleButton1.Size = new Size(25, 23);
      simpleButton1.TabIndex = 6;
      // 
      // navBar
      // 
      navBar.ActiveGroup = nbgDocumentStructure;
      navBar.Controls.Add(navBarGroupControlContainer1);
      navBar.Controls.Add(navBarGroupControlContainer2);
      navBar.Dock = DockStyle.Left;
      navBar.Groups.AddRange(new NavBarGroup[] { nbgDocumentStructure, nbgLegalBasis });
      navBar.HideGroupCaptions = true;
      navBar.Location = new Point(0, 0);
      navBar.Name = "navBar";
      navBar.NavigationPaneMaxVisibleGroups = 0;
      navBar.OptionsNavPane.ExpandedWidth = 260;
      navBar.OptionsNavPane.ShowExpandButton = false;
      navBar.PaintStyleKind = NavBarViewKind.NavigationPane;
      navBar.Size = new Size(260, 652);
      navBar.SmallImages = images;
      navBar.TabIndex = 0;
      navBar.Text = "navBar";
      navBar.View = new DevExpress.XtraNavBar.ViewInfo.SkinNavigationPaneViewInfoRegistrator();
      // 
      // nbgDocumentStructure
      // 
      nbgDocumentStructure.Caption = "Struktura aktu prawnego";
      nbgDocumentStructure.ControlContainer = navBarGroupControlContainer1;
      nbgDocumentStructure.Expanded = true;
      nbgDocumentStructure.GroupClientHeight = 80;
      nbgDocumentStructure.GroupStyle = NavBarGroupStyle.ControlContainer;
      nbgDocumentStructure.Name = "nbgDocumentStructure";
      nbgDocumentStructure.SmallImageIndex = 16;
      // 
      // navBarGroupControlContainer1
      // 
      navBarGroupControlContainer1.Controls.Add(tv);
      navBarGroupControlContainer1.Controls.Add(standaloneBarDockControl1);
      navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
      navBarGroupControlContainer1.Size = new Size(260, 577);
      navBarGroupControlContainer1.TabIndex = 0;
      // 
      // navBarGroupControlContainer2
      // 
      navBarGroupControlContainer2.Controls.Add(lbLexLink);
      navBarGroupControlContainer2.Name = "navBarGroupControlContainer2";
      navBarGroupControlContainer2.Size = new Size(260, 577);
      navBarGroupControlContainer2.TabIndex = 1;
      // 
      // nbgLegalBasis
      // 
      nbgLegalBasis.Caption = "Podstawa prawna";
      nbgLegalBasis.ControlContainer = navBarGroupControlContainer2;
      nbgLegalBasis.GroupClientHeight = 80;
      nbgLegalBasis.GroupStyle = NavBarGroupStyle.ControlContainer;
      nbgLegalBasis.Name = "nbgLegalBasis";
      nbgLegalBasis.SmallImageIndex = 24;
      // 
      // splitter
      // 
      splitter.Location = new Point(260, 0);
      splitter.MinSize = 260;
      splitter.Name = "splitter";
      splitter.Size = new Size(5, 652);
      splitter.TabIndex = 0;
      splitter.TabStop = false;
      // 
      // ProjectFileControl
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(tabs);
      Controls.Add(splitter);
      Controls.Add(navBar);
      Controls.Add(barDockControlLeft);
      Controls.Add(barDockControlRight);
      Controls.Add(barDockControlBottom);
      Controls.Add(barDockControlTop);
      Margin = new System.Windows.Forms.Padding(0);
      Name = "ProjectFileControl";
      Size = new Size(1486, 652);
      ((ISupportInitialize)tabs).EndInit();
      tabs.ResumeLayout(false);
      ((ISupportInitialize)images).EndInit();
      tabEdit.ResumeLayout(false);
      ((ISupportInitialize)pnlTabEdit).EndInit();
      ((ISupportInitialize)pnlEditBottom).EndInit();
      pnlEditBottom.ResumeLayout(false);
      tableLayoutPanel5.ResumeLayout(false);
      tableLayoutPanel5.PerformLayout();
      ((ISupportInitialize)zoomEdit.Properties).EndInit();
      ((ISupportInitialize)zoomEdit).EndInit();
      ((ISupportInitialize)barManager).EndInit();
      ((ISupportInitialize)popupMenu).EndInit();
      ((ISupportInitialize)popupMenuXML).EndInit();
      tabPreview.ResumeLayout(false);
      ((ISupportInitialize)pnlPreview).EndInit();
      ((ISupportInitialize)pnlPreviewInfo).EndInit();
      pnlPreviewInfo.ResumeLayout(false);
      tableLayoutPanel1.ResumeLayout(false);
      tableLayoutPanel1.PerformLayout();
      ((ISupportInitialize)zoomControl.Properties).EndInit();
      ((ISupportInitialize)zoomControl).EndInit();
      tabXML.ResumeLayout(false);
      ((ISupportInitialize)pnlPreviewInfoXml).EndInit();
      pnlPreviewInfoXml.ResumeLayout(false);
      tableLayoutPanel6.ResumeLayout(false);
      tabTJ.ResumeLayout(false);
      ((ISupportInitialize)pnlPreviewTj).EndInit();
      ((ISupportInitialize)pnlPreviewInfoTJ).EndInit();
      pnlPreviewInfoTJ.ResumeLayout(false);
      tableLayoutPanel3.ResumeLayout(false);
      tableLayoutPanel3.PerformLayout();
      ((ISupportInitialize)zoomControlTJ.Properties).EndInit();
      ((ISupportInitialize)zoomControlTJ).EndInit();
      tabTH.ResumeLayout(false);
      ((ISupportInitialize)pnlPreviewTh).EndInit();
      ((ISupportInitialize)pnlPreviewInfoTh).EndInit();
      pnlPreviewInfoTh.ResumeLayout(false);
      tableLayoutPanel4.ResumeLayout(false);
      tableLayoutPanel4.PerformLayout();
      ((ISupportInitialize)zoomControlTh.Properties).EndInit();
      ((ISupportInitialize)zoomControlTh).EndInit();
      ((ISupportInitialize)lbLexLink).EndInit();
      tableLayoutPanel2.ResumeLayout(false);
      ((ISupportInitialize)navBar).EndInit();
      navBar.ResumeLayout(false);
      navBarGroupControlContainer1.ResumeLayout(false);
      navBarGroupControlContainer2.ResumeLayout(false);
      ResumeLayout(false);
    }
  }
}
