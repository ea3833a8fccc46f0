namespace VELVENEX.Editor.Core.Controls
{
    partial class RegulationUsageControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarButtonItem btnSearchAgain;
        private DevExpress.XtraBars.BarButtonItem btnRebuildLegalBasis;
        private DevExpress.XtraBars.BarButtonItem btnAddLegalBasis;
        private DevExpress.XtraTreeList.TreeList tl;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.LabelControl lblHeader;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCount;
        private DevExpress.XtraEditors.Repository.SolmerenRepositoryItemHyperLinkEdit colCountLink;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit colNameMemo;
        private DevExpress.XtraEditors.GroupControl grAdditionalLinks;
        private System.Windows.Forms.ProgressBar progressBar;
        private DevExpress.XtraBars.BarButtonItem btnAdditionalLinks;
        private DevExpress.XtraEditors.SplitterControl splitter;
        private DevExpress.XtraTreeList.TreeList tlAdditionalLinks;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraEditors.Repository.SolmerenRepositoryItemHyperLinkEdit solmerenRepositoryItemHyperLinkEdit1;
        private DevExpress.XtraBars.BarButtonItem btnUpdateSipInfo;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegulationUsageControl));
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnSearchAgain = new DevExpress.XtraBars.BarButtonItem();
            this.btnUpdateSipInfo = new DevExpress.XtraBars.BarButtonItem();
            this.btnRebuildLegalBasis = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddLegalBasis = new DevExpress.XtraBars.BarButtonItem();
            this.btnAdditionalLinks = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.tl = new DevExpress.XtraTreeList.TreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colNameMemo = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colCount = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colCountLink = new DevExpress.XtraEditors.Repository.SolmerenRepositoryItemHyperLinkEdit();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.lblHeader = new DevExpress.XtraEditors.LabelControl();
            this.grAdditionalLinks = new DevExpress.XtraEditors.GroupControl();
            this.tlAdditionalLinks = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.solmerenRepositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.SolmerenRepositoryItemHyperLinkEdit();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.splitter = new DevExpress.XtraEditors.SplitterControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colNameMemo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colCountLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grAdditionalLinks)).BeginInit();
            this.grAdditionalLinks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlAdditionalLinks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.solmerenRepositoryItemHyperLinkEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.AutoSize = true;
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.standaloneBarDockControl1.Location = new System.Drawing.Point(0, 27);
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this.standaloneBarDockControl1.Size = new System.Drawing.Size(326, 31);
            this.standaloneBarDockControl1.Text = "standaloneBarDockControl1";
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnSearchAgain,
            this.btnRebuildLegalBasis,
            this.btnAddLegalBasis,
            this.btnAdditionalLinks,
            this.btnUpdateSipInfo});
            this.barManager.MaxItemId = 5;
            // 
            // bar1
            // 
            this.bar1.BarName = "Menu";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(2230, 154);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnSearchAgain, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUpdateSipInfo),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnRebuildLegalBasis, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnAddLegalBasis, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnAdditionalLinks, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawBorder = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
            this.bar1.Text = "Menu";
            // 
            // btnSearchAgain
            // 
            this.btnSearchAgain.Caption = "Wyszukaj";
            this.btnSearchAgain.Description = "Wyszukaj ponownie";
            this.btnSearchAgain.Glyph = global::VELVENEX.Editor.Core.Properties.Resources.refresh;
            this.btnSearchAgain.Id = 0;
            this.btnSearchAgain.Name = "btnSearchAgain";
            toolTipTitleItem1.Text = "Wyszukaj ponownie";
            toolTipItem1.Appearance.Image = global::VELVENEX.Editor.Core.Properties.Resources.refresh_32x32;
            toolTipItem1.Appearance.Options.UseImage = true;
            toolTipItem1.Image = global::VELVENEX.Editor.Core.Properties.Resources.refresh_32x32;
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnSearchAgain.SuperTip = superToolTip1;
            this.btnSearchAgain.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSearchAgain_ItemClick);
            // 
            // btnUpdateSipInfo
            // 
            this.btnUpdateSipInfo.Caption = "Sprawdź aktualność przepisów";
            this.btnUpdateSipInfo.Glyph = global::VELVENEX.Editor.Core.Properties.Resources.obserwatorium16;
            this.btnUpdateSipInfo.Id = 4;
            this.btnUpdateSipInfo.Name = "btnUpdateSipInfo";
            toolTipTitleItem2.Text = "Sprawdź aktualność przepisów";
            toolTipItem2.Appearance.Image = global::VELVENEX.Editor.Core.Properties.Resources.obserwatorium16;
            toolTipItem2.Appearance.Options.UseImage = true;
            toolTipItem2.Image = global::VELVENEX.Editor.Core.Properties.Resources.obserwatorium16;
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Sprawdza aktualność przepisów przywołanych w podstawie prawnej oraz powiązanych z dokumentem.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnUpdateSipInfo.SuperTip = superToolTip2;
            this.btnUpdateSipInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnUpdateSipInfo_ItemClick);
            // 
            // btnRebuildLegalBasis
            // 
            this.btnRebuildLegalBasis.Caption = "Popraw";
            this.btnRebuildLegalBasis.Description = "Popraw podstawę prawną";
            this.btnRebuildLegalBasis.Glyph = ((System.Drawing.Image)(resources.GetObject("btnRebuildLegalBasis.Glyph")));
            this.btnRebuildLegalBasis.Id = 1;
            this.btnRebuildLegalBasis.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnRebuildLegalBasis.LargeGlyph")));
            this.btnRebuildLegalBasis.Name = "btnRebuildLegalBasis";
            toolTipTitleItem3.Text = "Popraw";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Popraw treść podstawy prawnej";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnRebuildLegalBasis.SuperTip = superToolTip3;
            this.btnRebuildLegalBasis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRebuildLegalBasis_ItemClick);
            // 
            // btnAddLegalBasis
            // 
            this.btnAddLegalBasis.Caption = "Dodaj";
            this.btnAddLegalBasis.Description = "Dodaj akt do podstawy";
            this.btnAddLegalBasis.Glyph = ((System.Drawing.Image)(resources.GetObject("btnAddLegalBasis.Glyph")));
            this.btnAddLegalBasis.Id = 2;
            this.btnAddLegalBasis.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnAddLegalBasis.LargeGlyph")));
            this.btnAddLegalBasis.Name = "btnAddLegalBasis";
            toolTipTitleItem4.Text = "Dodaj";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Dodaj akt do podstawy prawnej";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnAddLegalBasis.SuperTip = superToolTip4;
            this.btnAddLegalBasis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddLegalBasis_ItemClick);
            // 
            // btnAdditionalLinks
            // 
            this.btnAdditionalLinks.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnAdditionalLinks.Caption = "Powiązane";
            this.btnAdditionalLinks.Glyph = ((System.Drawing.Image)(resources.GetObject("btnAdditionalLinks.Glyph")));
            this.btnAdditionalLinks.Id = 3;
            this.btnAdditionalLinks.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnAdditionalLinks.LargeGlyph")));
            this.btnAdditionalLinks.Name = "btnAdditionalLinks";
            this.btnAdditionalLinks.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnAdditionalLinks_DownChanged);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 525);
            this.barDockControlBottom.Size = new System.Drawing.Size(326, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 525);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(326, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 525);
            // 
            // tl
            // 
            this.tl.Appearance.Row.Options.UseTextOptions = true;
            this.tl.Appearance.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.tl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tl.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName,
            this.colCount});
            this.tl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tl.Location = new System.Drawing.Point(0, 70);
            this.tl.Name = "tl";
            this.tl.OptionsBehavior.Editable = false;
            this.tl.OptionsBehavior.ReadOnly = true;
            this.tl.OptionsCustomization.AllowBandMoving = false;
            this.tl.OptionsCustomization.AllowBandResizing = false;
            this.tl.OptionsCustomization.AllowColumnMoving = false;
            this.tl.OptionsCustomization.AllowQuickHideColumns = false;
            this.tl.OptionsView.AutoWidth = false;
            this.tl.OptionsView.ShowColumns = false;
            this.tl.OptionsView.ShowHorzLines = false;
            this.tl.OptionsView.ShowIndicator = false;
            this.tl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.colCountLink,
            this.colNameMemo});
            this.tl.Size = new System.Drawing.Size(326, 200);
            this.tl.TabIndex = 11;
            this.tl.ToolTipController = this.toolTipController;
            this.tl.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.NodeCellStyle);
            this.tl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeList_MouseDown);
            // 
            // colName
            // 
            this.colName.AppearanceCell.Options.UseTextOptions = true;
            this.colName.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colName.Caption = "Nazwa";
            this.colName.ColumnEdit = this.colNameMemo;
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.ReadOnly = true;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colName.Width = 240;
            // 
            // colNameMemo
            // 
            this.colNameMemo.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.colNameMemo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.colNameMemo.Name = "colNameMemo";
            this.colNameMemo.ScrollBars = System.Windows.Forms.ScrollBars.None;
            // 
            // colCount
            // 
            this.colCount.Caption = "Ilość";
            this.colCount.ColumnEdit = this.colCountLink;
            this.colCount.FieldName = "Count";
            this.colCount.Name = "colCount";
            this.colCount.OptionsColumn.ReadOnly = true;
            this.colCount.Visible = true;
            this.colCount.VisibleIndex = 1;
            this.colCount.Width = 45;
            // 
            // colCountLink
            // 
            this.colCountLink.AutoHeight = false;
            this.colCountLink.Name = "colCountLink";
            this.colCountLink.SingleClick = true;
            this.colCountLink.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None);
            // 
            // lblHeader
            // 
            this.lblHeader.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblHeader.Appearance.Options.UseFont = true;
            this.lblHeader.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHeader.Location = new System.Drawing.Point(0, 0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Padding = new System.Windows.Forms.Padding(5);
            this.lblHeader.Size = new System.Drawing.Size(326, 27);
            this.lblHeader.TabIndex = 17;
            this.lblHeader.Text = "Asystent Legislatora";
            // 
            // grAdditionalLinks
            // 
            this.grAdditionalLinks.Controls.Add(this.tlAdditionalLinks);
            this.grAdditionalLinks.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Button", global::VELVENEX.Editor.Core.Properties.Resources.refresh, -1, DevExpress.XtraEditors.ButtonPanel.ImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, null, true, false, true, null, "Update", -1),
            new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Dodaj", ((System.Drawing.Image)(resources.GetObject("grAdditionalLinks.CustomHeaderButtons"))), -1, DevExpress.XtraEditors.ButtonPanel.ImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, null, true, false, true, null, "Add", -1),
            new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Usuń", ((System.Drawing.Image)(resources.GetObject("grAdditionalLinks.CustomHeaderButtons1"))), -1, DevExpress.XtraEditors.ButtonPanel.ImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, null, true, false, true, null, "Delete", -1),
            new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Zamknij", ((System.Drawing.Image)(resources.GetObject("grAdditionalLinks.CustomHeaderButtons2"))), -1, DevExpress.XtraEditors.ButtonPanel.ImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, null, true, false, true, null, "Close", -1)});
            this.grAdditionalLinks.CustomHeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.grAdditionalLinks.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grAdditionalLinks.Location = new System.Drawing.Point(0, 275);
            this.grAdditionalLinks.Name = "grAdditionalLinks";
            this.grAdditionalLinks.Size = new System.Drawing.Size(326, 250);
            this.grAdditionalLinks.TabIndex = 21;
            this.grAdditionalLinks.Text = "Przepisy powiązane";
            this.grAdditionalLinks.Visible = false;
            this.grAdditionalLinks.CustomButtonClick += new DevExpress.XtraBars.Docking2010.BaseButtonEventHandler(this.grAdditionalLinks_CustomButtonClick);
            // 
            // tlAdditionalLinks
            // 
            this.tlAdditionalLinks.Appearance.Row.Options.UseTextOptions = true;
            this.tlAdditionalLinks.Appearance.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.tlAdditionalLinks.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tlAdditionalLinks.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2});
            this.tlAdditionalLinks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlAdditionalLinks.Location = new System.Drawing.Point(2, 29);
            this.tlAdditionalLinks.Name = "tlAdditionalLinks";
            this.tlAdditionalLinks.OptionsBehavior.Editable = false;
            this.tlAdditionalLinks.OptionsBehavior.ReadOnly = true;
            this.tlAdditionalLinks.OptionsCustomization.AllowBandMoving = false;
            this.tlAdditionalLinks.OptionsCustomization.AllowBandResizing = false;
            this.tlAdditionalLinks.OptionsCustomization.AllowColumnMoving = false;
            this.tlAdditionalLinks.OptionsCustomization.AllowQuickHideColumns = false;
            this.tlAdditionalLinks.OptionsView.AutoWidth = false;
            this.tlAdditionalLinks.OptionsView.ShowColumns = false;
            this.tlAdditionalLinks.OptionsView.ShowHorzLines = false;
            this.tlAdditionalLinks.OptionsView.ShowIndicator = false;
            this.tlAdditionalLinks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.solmerenRepositoryItemHyperLinkEdit1,
            this.repositoryItemMemoEdit1});
            this.tlAdditionalLinks.Size = new System.Drawing.Size(322, 219);
            this.tlAdditionalLinks.TabIndex = 12;
            this.tlAdditionalLinks.ToolTipController = this.toolTipController;
            this.tlAdditionalLinks.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.NodeCellStyle);
            this.tlAdditionalLinks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeList_MouseDown);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn1.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.treeListColumn1.Caption = "Nazwa";
            this.treeListColumn1.ColumnEdit = this.repositoryItemMemoEdit1;
            this.treeListColumn1.FieldName = "Name";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.ReadOnly = true;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 240;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemMemoEdit1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            this.repositoryItemMemoEdit1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "Ilość";
            this.treeListColumn2.ColumnEdit = this.solmerenRepositoryItemHyperLinkEdit1;
            this.treeListColumn2.FieldName = "Count";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.ReadOnly = true;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            this.treeListColumn2.Width = 45;
            // 
            // solmerenRepositoryItemHyperLinkEdit1
            // 
            this.solmerenRepositoryItemHyperLinkEdit1.AutoHeight = false;
            this.solmerenRepositoryItemHyperLinkEdit1.Name = "solmerenRepositoryItemHyperLinkEdit1";
            this.solmerenRepositoryItemHyperLinkEdit1.SingleClick = true;
            this.solmerenRepositoryItemHyperLinkEdit1.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None);
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar.Location = new System.Drawing.Point(0, 58);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(326, 12);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 26;
            this.progressBar.Visible = false;
            // 
            // splitter
            // 
            this.splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter.Location = new System.Drawing.Point(0, 270);
            this.splitter.LookAndFeel.SkinName = "Seven Classic";
            this.splitter.LookAndFeel.UseDefaultLookAndFeel = false;
            this.splitter.MinSize = 200;
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(326, 5);
            this.splitter.TabIndex = 31;
            this.splitter.TabStop = false;
            this.splitter.Visible = false;
            // 
            // RegulationUsageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tl);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.grAdditionalLinks);
            this.Controls.Add(this.standaloneBarDockControl1);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Name = "RegulationUsageControl";
            this.Size = new System.Drawing.Size(326, 525);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colNameMemo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colCountLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grAdditionalLinks)).EndInit();
            this.grAdditionalLinks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tlAdditionalLinks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.solmerenRepositoryItemHyperLinkEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
