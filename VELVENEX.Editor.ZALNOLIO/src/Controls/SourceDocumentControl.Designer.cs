namespace VELVENEX.Editor.ZALNOLIO.Controls
{
    partial class SourceDocumentControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SourceDocumentControl));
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
            this.tableOfContentControl = new VELVENEX.Editor.Core.Controls.TableOfContentControl();
            this.pnlAmendmentButtons = new System.Windows.Forms.Panel();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.btnChangePopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnChangeTitle = new DevExpress.XtraBars.BarButtonItem();
            this.btnReplaceWithAttachment = new DevExpress.XtraBars.BarButtonItem();
            this.btnReplaceWithSpreadsheet = new DevExpress.XtraBars.BarButtonItem();
            this.btnReplaceWithIsland = new DevExpress.XtraBars.BarButtonItem();
            this.btnReplaceWithBinaryAttachment = new DevExpress.XtraBars.BarButtonItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.treePopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.mnuAdd = new DevExpress.XtraBars.BarSubItem();
            this.btnAdd2 = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddAttachment = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddSpreadsheet = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddIsland = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddBinary = new DevExpress.XtraBars.BarButtonItem();
            this.btnRepeal = new DevExpress.XtraBars.BarButtonItem();
            this.mnuChange = new DevExpress.XtraBars.BarSubItem();
            this.btnChange2 = new DevExpress.XtraBars.BarButtonItem();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnAdd = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnChange = new DevExpress.XtraBars.BarButtonItem();
            this.btnSortAndGroupChanges = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.btnPreviewPDF = new DevExpress.XtraBars.BarButtonItem();
            this.btnPreviewDOCX = new DevExpress.XtraBars.BarButtonItem();
            this.btnPreviewODT = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.btnUnifiedPreviewPDF = new DevExpress.XtraBars.BarButtonItem();
            this.btnUnifiedPreviewDOCX = new DevExpress.XtraBars.BarButtonItem();
            this.btnUnifiedPreviewODT = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.btnComparativePreviewPDF = new DevExpress.XtraBars.BarButtonItem();
            this.btnComparativePreviewDOCX = new DevExpress.XtraBars.BarButtonItem();
            this.btnComparativePreviewODT = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.btnShortComparativePreviewPDF = new DevExpress.XtraBars.BarButtonItem();
            this.btnShortComparativePreviewDOCX = new DevExpress.XtraBars.BarButtonItem();
            this.btnShortComparativePreviewODT = new DevExpress.XtraBars.BarButtonItem();
            this.OryginalButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.btnCloseTreeViewItemPreview = new DevExpress.XtraBars.BarButtonItem();
            this.grSelectedItem = new DevExpress.XtraEditors.GroupControl();
            this.lblSelectedText = new DevExpress.XtraEditors.MemoEdit();
            this.grSelectedItemPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.pnlAmendmentButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangePopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treePopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grSelectedItem)).BeginInit();
            this.grSelectedItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblSelectedText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grSelectedItemPopupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // tableOfContentControl
            // 
            this.tableOfContentControl.CheckBoxes = false;
            this.tableOfContentControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableOfContentControl.Location = new System.Drawing.Point(0, 31);
            this.tableOfContentControl.Name = "tableOfContentControl";
            this.tableOfContentControl.PopulateOnlyAmendmentsUnits = true;
            this.barManager.SetPopupContextMenu(this.tableOfContentControl, this.treePopupMenu);
            this.tableOfContentControl.ShowRefreshButton = false;
            this.tableOfContentControl.Size = new System.Drawing.Size(397, 403);
            this.tableOfContentControl.TabIndex = 5;
            // 
            // pnlAmendmentButtons
            // 
            this.pnlAmendmentButtons.AutoSize = true;
            this.pnlAmendmentButtons.Controls.Add(this.standaloneBarDockControl1);
            this.pnlAmendmentButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAmendmentButtons.Location = new System.Drawing.Point(0, 0);
            this.pnlAmendmentButtons.Name = "pnlAmendmentButtons";
            this.pnlAmendmentButtons.Size = new System.Drawing.Size(397, 31);
            this.pnlAmendmentButtons.TabIndex = 4;
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.AutoSize = true;
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.standaloneBarDockControl1.Location = new System.Drawing.Point(0, 0);
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this.standaloneBarDockControl1.Size = new System.Drawing.Size(397, 31);
            this.standaloneBarDockControl1.Text = "standaloneBarDockControl1";
            // 
            // btnChangePopupMenu
            // 
            this.btnChangePopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnChangeTitle),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnReplaceWithAttachment),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnReplaceWithSpreadsheet),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnReplaceWithIsland),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnReplaceWithBinaryAttachment)});
            this.btnChangePopupMenu.Manager = this.barManager;
            this.btnChangePopupMenu.Name = "btnChangePopupMenu";
            // 
            // btnChangeTitle
            // 
            this.btnChangeTitle.Caption = "Zmień tytuł aktu";
            this.btnChangeTitle.Glyph = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.convert_16x16;
            this.btnChangeTitle.Id = 13;
            this.btnChangeTitle.Name = "btnChangeTitle";
            this.btnChangeTitle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnChangeTitle_ItemClick);
            // 
            // btnReplaceWithAttachment
            // 
            this.btnReplaceWithAttachment.Caption = "Zastąp załącznikiem";
            this.btnReplaceWithAttachment.Enabled = false;
            this.btnReplaceWithAttachment.Glyph = ((System.Drawing.Image)(resources.GetObject("btnReplaceWithAttachment.Glyph")));
            this.btnReplaceWithAttachment.Id = 26;
            this.btnReplaceWithAttachment.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnReplaceWithAttachment.LargeGlyph")));
            this.btnReplaceWithAttachment.Name = "btnReplaceWithAttachment";
            this.btnReplaceWithAttachment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnReplaceWithAttachment_ItemClick);
            // 
            // btnReplaceWithSpreadsheet
            // 
            this.btnReplaceWithSpreadsheet.Caption = "Zastąp arkuszem kalkulacyjnym";
            this.btnReplaceWithSpreadsheet.Enabled = false;
            this.btnReplaceWithSpreadsheet.Glyph = ((System.Drawing.Image)(resources.GetObject("btnReplaceWithSpreadsheet.Glyph")));
            this.btnReplaceWithSpreadsheet.Id = 27;
            this.btnReplaceWithSpreadsheet.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnReplaceWithSpreadsheet.LargeGlyph")));
            this.btnReplaceWithSpreadsheet.Name = "btnReplaceWithSpreadsheet";
            this.btnReplaceWithSpreadsheet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnReplaceWithSpreadsheet_ItemClick);
            // 
            // btnReplaceWithIsland
            // 
            this.btnReplaceWithIsland.Caption = "Zatąp wyspą tekstową";
            this.btnReplaceWithIsland.Enabled = false;
            this.btnReplaceWithIsland.Glyph = ((System.Drawing.Image)(resources.GetObject("btnReplaceWithIsland.Glyph")));
            this.btnReplaceWithIsland.Id = 28;
            this.btnReplaceWithIsland.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnReplaceWithIsland.LargeGlyph")));
            this.btnReplaceWithIsland.Name = "btnReplaceWithIsland";
            this.btnReplaceWithIsland.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnReplaceWithIsland_ItemClick);
            // 
            // btnReplaceWithBinaryAttachment
            // 
            this.btnReplaceWithBinaryAttachment.Caption = "Zastąp załącznikiem binarnym";
            this.btnReplaceWithBinaryAttachment.Enabled = false;
            this.btnReplaceWithBinaryAttachment.Glyph = ((System.Drawing.Image)(resources.GetObject("btnReplaceWithBinaryAttachment.Glyph")));
            this.btnReplaceWithBinaryAttachment.Id = 29;
            this.btnReplaceWithBinaryAttachment.Name = "btnReplaceWithBinaryAttachment";
            this.btnReplaceWithBinaryAttachment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnReplaceWithBinaryAttachment_ItemClick);
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnPreviewPDF,
            this.btnUnifiedPreviewPDF,
            this.btnComparativePreviewPDF,
            this.btnCloseTreeViewItemPreview,
            this.btnUnifiedPreviewDOCX,
            this.btnUnifiedPreviewODT,
            this.btnComparativePreviewDOCX,
            this.btnComparativePreviewODT,
            this.btnPreviewDOCX,
            this.btnPreviewODT,
            this.btnShortComparativePreviewPDF,
            this.btnShortComparativePreviewDOCX,
            this.btnShortComparativePreviewODT,
            this.btnChangeTitle,
            this.btnAdd,
            this.btnRepeal,
            this.btnChange,
            this.barSubItem1,
            this.barSubItem2,
            this.barSubItem3,
            this.barSubItem4,
            this.barSubItem5,
            this.OryginalButton,
            this.btnSortAndGroupChanges,
            this.btnReplaceWithAttachment,
            this.btnReplaceWithSpreadsheet,
            this.btnReplaceWithIsland,
            this.btnReplaceWithBinaryAttachment,
            this.mnuChange,
            this.btnChange2,
            this.mnuAdd,
            this.btnAdd2,
            this.btnAddAttachment,
            this.btnAddSpreadsheet,
            this.btnAddIsland,
            this.btnAddBinary});
            this.barManager.MaxItemId = 40;
            // 
            // treePopupMenu
            // 
            this.treePopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRepeal),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuChange)});
            this.treePopupMenu.Manager = this.barManager;
            this.treePopupMenu.Name = "treePopupMenu";
            // 
            // mnuAdd
            // 
            this.mnuAdd.Caption = "Dodaj";
            this.mnuAdd.Glyph = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.addfile_16x16;
            this.mnuAdd.Id = 34;
            this.mnuAdd.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAdd2, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddAttachment),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddSpreadsheet),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddIsland),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddBinary)});
            this.mnuAdd.Name = "mnuAdd";
            // 
            // btnAdd2
            // 
            this.btnAdd2.Caption = "Dodaj to samo (domyślne)";
            this.btnAdd2.Glyph = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.addfile_16x16;
            this.btnAdd2.Id = 35;
            this.btnAdd2.Name = "btnAdd2";
            this.btnAdd2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AddingButton_ItemClick);
            // 
            // btnAddAttachment
            // 
            this.btnAddAttachment.Caption = "Dodaj załącznik";
            this.btnAddAttachment.Glyph = ((System.Drawing.Image)(resources.GetObject("btnAddAttachment.Glyph")));
            this.btnAddAttachment.Id = 36;
            this.btnAddAttachment.Name = "btnAddAttachment";
            this.btnAddAttachment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddAttachment_ItemClick);
            // 
            // btnAddSpreadsheet
            // 
            this.btnAddSpreadsheet.Caption = "Dodaj arkusz";
            this.btnAddSpreadsheet.Glyph = ((System.Drawing.Image)(resources.GetObject("btnAddSpreadsheet.Glyph")));
            this.btnAddSpreadsheet.Id = 37;
            this.btnAddSpreadsheet.Name = "btnAddSpreadsheet";
            this.btnAddSpreadsheet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddSpreadsheet_ItemClick);
            // 
            // btnAddIsland
            // 
            this.btnAddIsland.Caption = "Dodaj wyspę tekstową";
            this.btnAddIsland.Glyph = ((System.Drawing.Image)(resources.GetObject("btnAddIsland.Glyph")));
            this.btnAddIsland.Id = 38;
            this.btnAddIsland.Name = "btnAddIsland";
            this.btnAddIsland.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddIsland_ItemClick);
            // 
            // btnAddBinary
            // 
            this.btnAddBinary.Caption = "Dodaj załącznik binarny";
            this.btnAddBinary.Glyph = ((System.Drawing.Image)(resources.GetObject("btnAddBinary.Glyph")));
            this.btnAddBinary.Id = 39;
            this.btnAddBinary.Name = "btnAddBinary";
            this.btnAddBinary.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddBinary_ItemClick);
            // 
            // btnRepeal
            // 
            this.btnRepeal.Caption = "Uchyl";
            this.btnRepeal.Description = "Uchyl zaznaczoną jednostkę";
            this.btnRepeal.Glyph = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.removeitem_16x16;
            this.btnRepeal.Id = 16;
            this.btnRepeal.Name = "btnRepeal";
            toolTipTitleItem1.Text = "Uchyl";
            toolTipItem1.Appearance.Image = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.removeitem_16x16;
            toolTipItem1.Appearance.Options.UseImage = true;
            toolTipItem1.Image = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.removeitem_16x16;
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Pozwala na dodanie informacji o uchyleniu jednostki zaznaczonej na strukturze dokumentu.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnRepeal.SuperTip = superToolTip1;
            this.btnRepeal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RepealButton_ItemClick);
            // 
            // mnuChange
            // 
            this.mnuChange.Caption = "Zmień";
            this.mnuChange.Glyph = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.edit_16x16;
            this.mnuChange.Id = 32;
            this.mnuChange.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnChange2),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnReplaceWithAttachment, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnReplaceWithSpreadsheet),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnReplaceWithIsland),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnReplaceWithBinaryAttachment)});
            this.mnuChange.Name = "mnuChange";
            // 
            // btnChange2
            // 
            this.btnChange2.Caption = "Zastąp tym samym (domyślne)";
            this.btnChange2.Glyph = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.edit_16x16;
            this.btnChange2.Id = 33;
            this.btnChange2.Name = "btnChange2";
            this.btnChange2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ChangeButton_ItemClick);
            // 
            // bar1
            // 
            this.bar1.BarName = "Znaczniki nowelizacyjne";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(2653, 166);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnAdd, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnChange, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnRepeal, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnSortAndGroupChanges, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawBorder = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
            this.bar1.Text = "Znaczniki nowelizacyjne";
            // 
            // btnAdd
            // 
            this.btnAdd.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.btnAdd.Caption = "Dodaj";
            this.btnAdd.Description = "Dodaj kolejny jednostkę za zaznaczeniem";
            this.btnAdd.DropDownControl = this.btnAddPopupMenu;
            this.btnAdd.Glyph = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.addfile_16x16;
            this.btnAdd.Id = 14;
            this.btnAdd.Name = "btnAdd";
            toolTipTitleItem2.Text = "Dodaj";
            toolTipItem2.Appearance.Image = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.addfile_16x16;
            toolTipItem2.Appearance.Options.UseImage = true;
            toolTipItem2.Image = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.addfile_16x16;
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Dodaje nową jednostkę tego samego typu za elementem zaznaczonym na strukturze dokumentu.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnAdd.SuperTip = superToolTip2;
            this.btnAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AddingButton_ItemClick);
            // 
            // btnAddPopupMenu
            // 
            this.btnAddPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddAttachment),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddSpreadsheet),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddIsland),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddBinary)});
            this.btnAddPopupMenu.Manager = this.barManager;
            this.btnAddPopupMenu.Name = "btnAddPopupMenu";
            // 
            // btnChange
            // 
            this.btnChange.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.btnChange.Caption = "Zmień";
            this.btnChange.Description = "Zmień zaznaczoną jednostkę";
            this.btnChange.DropDownControl = this.btnChangePopupMenu;
            this.btnChange.Glyph = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.edit_16x16;
            this.btnChange.Id = 17;
            this.btnChange.Name = "btnChange";
            toolTipTitleItem3.Text = "Zmień";
            toolTipItem3.Appearance.Image = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.edit_16x16;
            toolTipItem3.Appearance.Options.UseImage = true;
            toolTipItem3.Image = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.edit_16x16;
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Pozwala na wprowadzenie zmienionej treści zaznaczonej na strukturze jednostki.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnChange.SuperTip = superToolTip3;
            this.btnChange.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ChangeButton_ItemClick);
            // 
            // btnSortAndGroupChanges
            // 
            this.btnSortAndGroupChanges.Caption = "Popraw";
            this.btnSortAndGroupChanges.Glyph = ((System.Drawing.Image)(resources.GetObject("btnSortAndGroupChanges.Glyph")));
            this.btnSortAndGroupChanges.Id = 25;
            this.btnSortAndGroupChanges.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnSortAndGroupChanges.LargeGlyph")));
            this.btnSortAndGroupChanges.Name = "btnSortAndGroupChanges";
            toolTipTitleItem4.Text = "Popraw";
            toolTipItem4.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            toolTipItem4.Appearance.Options.UseImage = true;
            toolTipItem4.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem4.Image")));
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Poprawia treść aktu zmieniającego. Sortuje i grupuje zmiany w dokumencie.";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnSortAndGroupChanges.SuperTip = superToolTip4;
            this.btnSortAndGroupChanges.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSortAndGroupChanges_ItemClick);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Podgląd";
            this.barSubItem1.Glyph = ((System.Drawing.Image)(resources.GetObject("barSubItem1.Glyph")));
            this.barSubItem1.Id = 18;
            this.barSubItem1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barSubItem1.LargeGlyph")));
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem5),
            new DevExpress.XtraBars.LinkPersistInfo(this.OryginalButton)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "Źródłowy";
            this.barSubItem2.Glyph = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.SourceDocument16;
            this.barSubItem2.Id = 19;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPreviewPDF),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPreviewDOCX),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPreviewODT)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // btnPreviewPDF
            // 
            this.btnPreviewPDF.Caption = "Podgląd PDF";
            this.btnPreviewPDF.Description = "Podgląd aktu źródłowego w formacie PDF";
            this.btnPreviewPDF.Glyph = ((System.Drawing.Image)(resources.GetObject("btnPreviewPDF.Glyph")));
            this.btnPreviewPDF.Id = 0;
            this.btnPreviewPDF.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnPreviewPDF.LargeGlyph")));
            this.btnPreviewPDF.Name = "btnPreviewPDF";
            this.btnPreviewPDF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPreviewPDF_ItemClick);
            // 
            // btnPreviewDOCX
            // 
            this.btnPreviewDOCX.Caption = "Podgląd DOCX";
            this.btnPreviewDOCX.Description = "Podgląd aktu źródłowego w formacie DOCX";
            this.btnPreviewDOCX.Glyph = ((System.Drawing.Image)(resources.GetObject("btnPreviewDOCX.Glyph")));
            this.btnPreviewDOCX.Id = 8;
            this.btnPreviewDOCX.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnPreviewDOCX.LargeGlyph")));
            this.btnPreviewDOCX.Name = "btnPreviewDOCX";
            this.btnPreviewDOCX.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPreviewDOCX_ItemClick);
            // 
            // btnPreviewODT
            // 
            this.btnPreviewODT.Caption = "Podgląd ODT";
            this.btnPreviewODT.Description = "Podgląd aktu źródłowego w formacie ODT";
            this.btnPreviewODT.Glyph = ((System.Drawing.Image)(resources.GetObject("btnPreviewODT.Glyph")));
            this.btnPreviewODT.Id = 9;
            this.btnPreviewODT.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnPreviewODT.LargeGlyph")));
            this.btnPreviewODT.Name = "btnPreviewODT";
            this.btnPreviewODT.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPreviewODT_ItemClick);
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "Ujednolicony";
            this.barSubItem3.Glyph = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.UnifiedDocument16;
            this.barSubItem3.Id = 20;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUnifiedPreviewPDF),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUnifiedPreviewDOCX),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUnifiedPreviewODT)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // btnUnifiedPreviewPDF
            // 
            this.btnUnifiedPreviewPDF.Caption = "Podgląd PDF";
            this.btnUnifiedPreviewPDF.Description = "Podgląd tekstu ujednoliconego w formacie PDF";
            this.btnUnifiedPreviewPDF.Glyph = ((System.Drawing.Image)(resources.GetObject("btnUnifiedPreviewPDF.Glyph")));
            this.btnUnifiedPreviewPDF.Id = 1;
            this.btnUnifiedPreviewPDF.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnUnifiedPreviewPDF.LargeGlyph")));
            this.btnUnifiedPreviewPDF.Name = "btnUnifiedPreviewPDF";
            this.btnUnifiedPreviewPDF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUnifiedPreviewPDF_ItemClick);
            // 
            // btnUnifiedPreviewDOCX
            // 
            this.btnUnifiedPreviewDOCX.Caption = "Podgląd DOCX";
            this.btnUnifiedPreviewDOCX.Description = "Podgląd tekstu ujednoliconego w formacje DOCX";
            this.btnUnifiedPreviewDOCX.Glyph = ((System.Drawing.Image)(resources.GetObject("btnUnifiedPreviewDOCX.Glyph")));
            this.btnUnifiedPreviewDOCX.Id = 4;
            this.btnUnifiedPreviewDOCX.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnUnifiedPreviewDOCX.LargeGlyph")));
            this.btnUnifiedPreviewDOCX.Name = "btnUnifiedPreviewDOCX";
            this.btnUnifiedPreviewDOCX.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUnifiedPreviewDOCX_ItemClick);
            // 
            // btnUnifiedPreviewODT
            // 
            this.btnUnifiedPreviewODT.Caption = "Podgląd ODT";
            this.btnUnifiedPreviewODT.Description = "Podgląd tekstu ujednoliconego w formacje ODT";
            this.btnUnifiedPreviewODT.Glyph = ((System.Drawing.Image)(resources.GetObject("btnUnifiedPreviewODT.Glyph")));
            this.btnUnifiedPreviewODT.Id = 5;
            this.btnUnifiedPreviewODT.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnUnifiedPreviewODT.LargeGlyph")));
            this.btnUnifiedPreviewODT.Name = "btnUnifiedPreviewODT";
            this.btnUnifiedPreviewODT.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUnifiedPreviewODT_ItemClick);
            // 
            // barSubItem4
            // 
            this.barSubItem4.Caption = "Porównawczy";
            this.barSubItem4.Glyph = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.ComparedDocument16;
            this.barSubItem4.Id = 21;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnComparativePreviewPDF),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnComparativePreviewDOCX),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnComparativePreviewODT)});
            this.barSubItem4.Name = "barSubItem4";
            // 
            // btnComparativePreviewPDF
            // 
            this.btnComparativePreviewPDF.Caption = "Podgląd PDF";
            this.btnComparativePreviewPDF.Description = "Podgląd tekstu porównawczego w formacie PDF";
            this.btnComparativePreviewPDF.Glyph = ((System.Drawing.Image)(resources.GetObject("btnComparativePreviewPDF.Glyph")));
            this.btnComparativePreviewPDF.Id = 2;
            this.btnComparativePreviewPDF.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnComparativePreviewPDF.LargeGlyph")));
            this.btnComparativePreviewPDF.Name = "btnComparativePreviewPDF";
            this.btnComparativePreviewPDF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnComparativePreviewPDF_ItemClick);
            // 
            // btnComparativePreviewDOCX
            // 
            this.btnComparativePreviewDOCX.Caption = "Podgląd DOCX";
            this.btnComparativePreviewDOCX.Description = "Podgląd tekstu porównawczego w formacie DOCX";
            this.btnComparativePreviewDOCX.Glyph = ((System.Drawing.Image)(resources.GetObject("btnComparativePreviewDOCX.Glyph")));
            this.btnComparativePreviewDOCX.Id = 6;
            this.btnComparativePreviewDOCX.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnComparativePreviewDOCX.LargeGlyph")));
            this.btnComparativePreviewDOCX.Name = "btnComparativePreviewDOCX";
            this.btnComparativePreviewDOCX.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnComparativePreviewDOCX_ItemClick);
            // 
            // btnComparativePreviewODT
            // 
            this.btnComparativePreviewODT.Caption = "Podgląd ODT";
            this.btnComparativePreviewODT.Description = "Podgląd tekstu porównawczego w formacie ODT";
            this.btnComparativePreviewODT.Glyph = ((System.Drawing.Image)(resources.GetObject("btnComparativePreviewODT.Glyph")));
            this.btnComparativePreviewODT.Id = 7;
            this.btnComparativePreviewODT.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnComparativePreviewODT.LargeGlyph")));
            this.btnComparativePreviewODT.Name = "btnComparativePreviewODT";
            this.btnComparativePreviewODT.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnComparativePreviewODT_ItemClick);
            // 
            // barSubItem5
            // 
            this.barSubItem5.Caption = "Porównawczy skrócony";
            this.barSubItem5.Glyph = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.ComparedShortedDocument16;
            this.barSubItem5.Id = 22;
            this.barSubItem5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnShortComparativePreviewPDF),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnShortComparativePreviewDOCX),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnShortComparativePreviewODT)});
            this.barSubItem5.Name = "barSubItem5";
            // 
            // btnShortComparativePreviewPDF
            // 
            this.btnShortComparativePreviewPDF.Caption = "Podgląd PDF";
            this.btnShortComparativePreviewPDF.Description = "Podgląd skróconego tekstu porównawczego w formacie PDF";
            this.btnShortComparativePreviewPDF.Glyph = ((System.Drawing.Image)(resources.GetObject("btnShortComparativePreviewPDF.Glyph")));
            this.btnShortComparativePreviewPDF.Id = 10;
            this.btnShortComparativePreviewPDF.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnShortComparativePreviewPDF.LargeGlyph")));
            this.btnShortComparativePreviewPDF.Name = "btnShortComparativePreviewPDF";
            this.btnShortComparativePreviewPDF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShortComparativePreviewPDF_ItemClick);
            // 
            // btnShortComparativePreviewDOCX
            // 
            this.btnShortComparativePreviewDOCX.Caption = "Podgląd DOCX";
            this.btnShortComparativePreviewDOCX.Description = "Podgląd skróconego tekstu porównawczego w formacie DOCX";
            this.btnShortComparativePreviewDOCX.Glyph = ((System.Drawing.Image)(resources.GetObject("btnShortComparativePreviewDOCX.Glyph")));
            this.btnShortComparativePreviewDOCX.Id = 11;
            this.btnShortComparativePreviewDOCX.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnShortComparativePreviewDOCX.LargeGlyph")));
            this.btnShortComparativePreviewDOCX.Name = "btnShortComparativePreviewDOCX";
            this.btnShortComparativePreviewDOCX.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShortComparativePreviewDOCX_ItemClick);
            // 
            // btnShortComparativePreviewODT
            // 
            this.btnShortComparativePreviewODT.Caption = "Podgląd ODT";
            this.btnShortComparativePreviewODT.Description = "Podgląd skróconego tekstu porównawczego w formacie ODT";
            this.btnShortComparativePreviewODT.Glyph = ((System.Drawing.Image)(resources.GetObject("btnShortComparativePreviewODT.Glyph")));
            this.btnShortComparativePreviewODT.Id = 12;
            this.btnShortComparativePreviewODT.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnShortComparativePreviewODT.LargeGlyph")));
            this.btnShortComparativePreviewODT.Name = "btnShortComparativePreviewODT";
            this.btnShortComparativePreviewODT.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShortComparativePreviewODT_ItemClick);
            // 
            // OryginalButton
            // 
            this.OryginalButton.Caption = "Oryginalny tekst zmieniający";
            this.OryginalButton.Glyph = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.OriginalDocument16;
            this.OryginalButton.Id = 24;
            this.OryginalButton.Name = "OryginalButton";
            this.OryginalButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OryginalButton_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(397, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 534);
            this.barDockControlBottom.Size = new System.Drawing.Size(397, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 534);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(397, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 534);
            // 
            // btnCloseTreeViewItemPreview
            // 
            this.btnCloseTreeViewItemPreview.Caption = "Zamknij";
            this.btnCloseTreeViewItemPreview.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCloseTreeViewItemPreview.Glyph")));
            this.btnCloseTreeViewItemPreview.Id = 3;
            this.btnCloseTreeViewItemPreview.Name = "btnCloseTreeViewItemPreview";
            this.btnCloseTreeViewItemPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCloseTreeViewItemPreview_ItemClick);
            // 
            // grSelectedItem
            // 
            this.grSelectedItem.Controls.Add(this.lblSelectedText);
            this.grSelectedItem.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grSelectedItem.Location = new System.Drawing.Point(0, 434);
            this.grSelectedItem.Name = "grSelectedItem";
            this.barManager.SetPopupContextMenu(this.grSelectedItem, this.grSelectedItemPopupMenu);
            this.grSelectedItem.Size = new System.Drawing.Size(397, 100);
            this.grSelectedItem.TabIndex = 9;
            this.grSelectedItem.Visible = false;
            // 
            // lblSelectedText
            // 
            this.lblSelectedText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSelectedText.Location = new System.Drawing.Point(2, 20);
            this.lblSelectedText.Name = "lblSelectedText";
            this.lblSelectedText.Properties.AllowFocused = false;
            this.lblSelectedText.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblSelectedText.Properties.ReadOnly = true;
            this.lblSelectedText.Size = new System.Drawing.Size(393, 78);
            this.lblSelectedText.TabIndex = 0;
            // 
            // grSelectedItemPopupMenu
            // 
            this.grSelectedItemPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCloseTreeViewItemPreview)});
            this.grSelectedItemPopupMenu.Manager = this.barManager;
            this.grSelectedItemPopupMenu.Name = "grSelectedItemPopupMenu";
            // 
            // SourceDocumentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableOfContentControl);
            this.Controls.Add(this.grSelectedItem);
            this.Controls.Add(this.pnlAmendmentButtons);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "SourceDocumentControl";
            this.Size = new System.Drawing.Size(397, 534);
            this.pnlAmendmentButtons.ResumeLayout(false);
            this.pnlAmendmentButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangePopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treePopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grSelectedItem)).EndInit();
            this.grSelectedItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblSelectedText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grSelectedItemPopupMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel pnlAmendmentButtons;
        private VELVENEX.Editor.Core.Controls.TableOfContentControl tableOfContentControl;
        private DevExpress.XtraEditors.GroupControl grSelectedItem;
        private DevExpress.XtraEditors.MemoEdit lblSelectedText;
        private DevExpress.XtraBars.BarButtonItem btnPreviewPDF;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem btnUnifiedPreviewPDF;
        private DevExpress.XtraBars.BarButtonItem btnComparativePreviewPDF;
        private DevExpress.XtraBars.BarButtonItem btnCloseTreeViewItemPreview;
        private DevExpress.XtraBars.PopupMenu grSelectedItemPopupMenu;
        private DevExpress.XtraBars.BarButtonItem btnUnifiedPreviewDOCX;
        private DevExpress.XtraBars.BarButtonItem btnUnifiedPreviewODT;
        private DevExpress.XtraBars.BarButtonItem btnComparativePreviewDOCX;
        private DevExpress.XtraBars.BarButtonItem btnComparativePreviewODT;
        private DevExpress.XtraBars.BarButtonItem btnPreviewDOCX;
        private DevExpress.XtraBars.BarButtonItem btnPreviewODT;
        private DevExpress.XtraBars.BarButtonItem btnShortComparativePreviewPDF;
        private DevExpress.XtraBars.BarButtonItem btnShortComparativePreviewDOCX;
        private DevExpress.XtraBars.BarButtonItem btnShortComparativePreviewODT;
        private DevExpress.XtraBars.PopupMenu btnChangePopupMenu;
        private DevExpress.XtraBars.BarButtonItem btnChangeTitle;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnAdd;
        private DevExpress.XtraBars.BarButtonItem btnRepeal;
        private DevExpress.XtraBars.BarButtonItem btnChange;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarSubItem barSubItem5;
        private DevExpress.XtraBars.BarButtonItem OryginalButton;
        private DevExpress.XtraBars.BarButtonItem btnSortAndGroupChanges;
        private DevExpress.XtraBars.BarButtonItem btnReplaceWithAttachment;
        private DevExpress.XtraBars.BarButtonItem btnReplaceWithSpreadsheet;
        private DevExpress.XtraBars.BarButtonItem btnReplaceWithIsland;
        private DevExpress.XtraBars.BarButtonItem btnReplaceWithBinaryAttachment;
        private DevExpress.XtraBars.PopupMenu treePopupMenu;
        private DevExpress.XtraBars.BarSubItem mnuChange;
        private DevExpress.XtraBars.BarButtonItem btnChange2;
        private DevExpress.XtraBars.BarSubItem mnuAdd;
        private DevExpress.XtraBars.BarButtonItem btnAdd2;
        private DevExpress.XtraBars.PopupMenu btnAddPopupMenu;
        private DevExpress.XtraBars.BarButtonItem btnAddAttachment;
        private DevExpress.XtraBars.BarButtonItem btnAddSpreadsheet;
        private DevExpress.XtraBars.BarButtonItem btnAddIsland;
        private DevExpress.XtraBars.BarButtonItem btnAddBinary;
    }
}
