namespace VELVENEX.Editor.UI.Forms
{
	partial class EditorForm
	{
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraTab.XtraTabControl tabs;
		private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
		private DevExpress.XtraBars.Ribbon.RibbonPageCategory rpcLegalAct;
		private DevExpress.XtraBars.Ribbon.RibbonPage rpHome;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgFile;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPublish;
		private DevExpress.XtraBars.BarButtonItem btnSave;
		private DevExpress.XtraBars.BarButtonItem btnSollalor;
		private DevExpress.XtraBars.BarButtonItem btnUpe;
		private DevExpress.XtraBars.Ribbon.RibbonPage rpFormatting;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgFormatting;
		private DevExpress.XtraBars.BarButtonItem btnApplyFormatting;
		private VELVENEX.Editor.UI.Controls.Ribbon.RenumerateUnitsBarButtonItem btnRenumerateUnits;
		private VELVENEX.Editor.UI.Controls.Ribbon.SelectAllBarButtonItem btnSelectAll;
		private VELVENEX.Editor.UI.Controls.Ribbon.RepairZipxFromXmlBarButtonItem btnRepairZipxFromXml;
		public Legislator.Editor.Services.Commands.UI.LegislatorRichEditBarController EditorBarController;
		public DevExpress.XtraEditors.PanelControl EditorPanel;
		public DevExpress.XtraEditors.PanelControl StructurePanel;
		public DevExpress.XtraEditors.SplitterControl PanelSplitter;
		public DevExpress.XtraPdfViewer.PdfViewer MainPdfView;
		public System.Windows.Forms.Timer timer;
		// E (EditorForm.Tabs.cs): the status bar with the opening text, the close-redaction item, the attachments group
		private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
		private DevExpress.XtraBars.BarStaticItem bsiInitializedText;
		internal DevExpress.XtraBars.BarButtonItem btnCloseRedactionEdit;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgAttachments;
		private DevExpress.XtraBars.BarButtonItem btnAddAttachment;
		private DevExpress.XtraBars.BarButtonItem btnAddBinaryAttachment;
		private DevExpress.XtraBars.BarButtonItem btnAddJustification;
		private DevExpress.XtraBars.BarButtonItem btnAddOsr;
		private DevExpress.XtraBars.BarButtonItem btnTabOrder;
		private DevExpress.XtraBars.BarButtonItem btnRemoveAttachment;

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
			this.components = new System.ComponentModel.Container();
			this.tabs = new DevExpress.XtraTab.XtraTabControl();
			this.EditorBarController = new Legislator.Editor.Services.Commands.UI.LegislatorRichEditBarController(this.components);
			this.EditorPanel = new DevExpress.XtraEditors.PanelControl();
			this.StructurePanel = new DevExpress.XtraEditors.PanelControl();
			this.PanelSplitter = new DevExpress.XtraEditors.SplitterControl();
			this.MainPdfView = new DevExpress.XtraPdfViewer.PdfViewer();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.btnApplyFormatting = new DevExpress.XtraBars.BarButtonItem();
			this.btnRenumerateUnits = new VELVENEX.Editor.UI.Controls.Ribbon.RenumerateUnitsBarButtonItem();
			this.btnSelectAll = new VELVENEX.Editor.UI.Controls.Ribbon.SelectAllBarButtonItem();
			this.btnRepairZipxFromXml = new VELVENEX.Editor.UI.Controls.Ribbon.RepairZipxFromXmlBarButtonItem();
			this.rpFormatting = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.rpgFormatting = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
			this.btnSave = new DevExpress.XtraBars.BarButtonItem();
			this.btnSollalor = new DevExpress.XtraBars.BarButtonItem();
			this.btnUpe = new DevExpress.XtraBars.BarButtonItem();
			this.rpcLegalAct = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
			this.rpHome = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.rpgFile = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.rpgPublish = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			((System.ComponentModel.ISupportInitialize)(this.tabs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
			this.EditorPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabs
			// 
			this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabs.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
			this.tabs.Location = new System.Drawing.Point(0, 0);
			this.tabs.Name = "tabs";
			this.tabs.Size = new System.Drawing.Size(636, 532);
			this.tabs.TabIndex = 0;
			this.tabs.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabs_SelectedPageChanged);
			// 
			// EditorPanel
			// 
			this.EditorPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.EditorPanel.Controls.Add(this.tabs);
			this.EditorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.EditorPanel.Location = new System.Drawing.Point(266, 147);
			this.EditorPanel.Name = "EditorPanel";
			this.EditorPanel.Size = new System.Drawing.Size(636, 532);
			this.EditorPanel.TabIndex = 0;
			// 
			// StructurePanel
			// 
			this.StructurePanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.StructurePanel.Location = new System.Drawing.Point(0, 147);
			this.StructurePanel.Name = "StructurePanel";
			this.StructurePanel.Size = new System.Drawing.Size(260, 532);
			this.StructurePanel.TabIndex = 2;
			this.StructurePanel.Visible = false;
			// 
			// PanelSplitter
			// 
			this.PanelSplitter.Dock = System.Windows.Forms.DockStyle.Left;
			this.PanelSplitter.Location = new System.Drawing.Point(260, 147);
			this.PanelSplitter.Name = "PanelSplitter";
			this.PanelSplitter.Size = new System.Drawing.Size(6, 532);
			this.PanelSplitter.TabIndex = 3;
			this.PanelSplitter.TabStop = false;
			this.PanelSplitter.Visible = false;
			// 
			// MainPdfView
			// 
			this.MainPdfView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainPdfView.Name = "MainPdfView";
			// 
			// timer
			// 
			this.timer.Interval = 500;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// ribbon
			// 
			this.ribbon.ApplicationButtonText = "Plik";
			this.ribbon.ExpandCollapseItem.Id = 0;
			this.ribbon.ExpandCollapseItem.Name = "";
			this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.ribbon.ExpandCollapseItem,
			this.btnSave,
			this.btnSollalor,
			this.btnUpe,
			this.btnApplyFormatting,
			this.btnRenumerateUnits,
			this.btnSelectAll,
			this.btnRepairZipxFromXml});
			this.ribbon.Location = new System.Drawing.Point(0, 0);
			this.ribbon.MaxItemId = 8;
			this.ribbon.Name = "ribbon";
			this.ribbon.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
			this.rpcLegalAct});
			this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
			this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
			this.ribbon.ShowToolbarCustomizeItem = false;
			this.ribbon.Size = new System.Drawing.Size(902, 147);
			this.ribbon.Toolbar.ShowCustomizeItem = false;
			this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
			// 
			// btnSave
			// 
			this.btnSave.Caption = "Zapisz";
			this.btnSave.Id = 1;
			this.btnSave.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
			this.btnSave.Name = "btnSave";
			this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
			// 
			// btnSollalor
			// 
			this.btnSollalor.Caption = "Publikuj w SOLLALOR";
			this.btnSollalor.Id = 2;
			this.btnSollalor.Name = "btnSollalor";
			this.btnSollalor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSollalor_ItemClick);
			// 
			// btnUpe
			// 
			this.btnUpe.Caption = "Wyślij do UPE";
			this.btnUpe.Id = 3;
			this.btnUpe.Name = "btnUpe";
			this.btnUpe.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUpe_ItemClick);
			// 
			// btnApplyFormatting
			// 
			this.btnApplyFormatting.Caption = "Stosowanie formatowania";
			this.btnApplyFormatting.Id = 4;
			this.btnApplyFormatting.Name = "btnApplyFormatting";
			this.btnApplyFormatting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnApplyFormatting_ItemClick);
			// 
			// btnRenumerateUnits
			// 
			this.btnRenumerateUnits.Controller = this.EditorBarController;
			this.btnRenumerateUnits.Id = 5;
			this.btnRenumerateUnits.Name = "btnRenumerateUnits";
			this.btnRenumerateUnits.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Controller = this.EditorBarController;
			this.btnSelectAll.Id = 6;
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
			// 
			// btnRepairZipxFromXml
			// 
			this.btnRepairZipxFromXml.Controller = this.EditorBarController;
			this.btnRepairZipxFromXml.Id = 7;
			this.btnRepairZipxFromXml.Name = "btnRepairZipxFromXml";
			this.btnRepairZipxFromXml.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
			// 
			// rpcLegalAct
			// 
			this.rpcLegalAct.Color = System.Drawing.Color.GreenYellow;
			this.rpcLegalAct.Name = "rpcLegalAct";
			this.rpcLegalAct.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
			this.rpHome,
			this.rpFormatting});
			this.rpcLegalAct.Text = "Akt prawny";
			// 
			// rpHome
			// 
			this.rpHome.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
			this.rpgFile,
			this.rpgPublish});
			this.rpHome.Name = "rpHome";
			this.rpHome.Text = "Narzędzia główne";
			// 
			// rpgFile
			// 
			this.rpgFile.ItemLinks.Add(this.btnSave);
			this.rpgFile.Name = "rpgFile";
			this.rpgFile.ShowCaptionButton = false;
			this.rpgFile.Text = "Plik";
			// 
			// rpgPublish
			// 
			this.rpgPublish.ItemLinks.Add(this.btnSollalor);
			this.rpgPublish.ItemLinks.Add(this.btnUpe);
			this.rpgPublish.Name = "rpgPublish";
			this.rpgPublish.ShowCaptionButton = false;
			this.rpgPublish.Text = "Publikacja";
			// 
			// rpFormatting
			// 
			this.rpFormatting.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
			this.rpgFormatting});
			this.rpFormatting.Name = "rpFormatting";
			this.rpFormatting.Text = "Formatowanie";
			// 
			// rpgFormatting
			// 
			this.rpgFormatting.ItemLinks.Add(this.btnApplyFormatting);
			this.rpgFormatting.ItemLinks.Add(this.btnRenumerateUnits);
			this.rpgFormatting.ItemLinks.Add(this.btnSelectAll);
			this.rpgFormatting.ItemLinks.Add(this.btnRepairZipxFromXml);
			this.rpgFormatting.Name = "rpgFormatting";
			this.rpgFormatting.ShowCaptionButton = false;
			this.rpgFormatting.Text = "Formatowanie";
			// 
			// E (EditorForm.Tabs.cs): ribbonStatusBar, bsiInitializedText, btnCloseRedactionEdit, the attachments group
			// 
			this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
			this.bsiInitializedText = new DevExpress.XtraBars.BarStaticItem();
			this.btnCloseRedactionEdit = new DevExpress.XtraBars.BarButtonItem();
			this.bsiInitializedText.Name = "bsiInitializedText";
			this.btnCloseRedactionEdit.Caption = "Zamknij edycję redakcji";
			this.btnCloseRedactionEdit.Name = "btnCloseRedactionEdit";
			this.btnCloseRedactionEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.btnCloseRedactionEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCloseRedactionEdit_ItemClick);
			this.ribbon.Items.Add(this.bsiInitializedText);
			this.ribbon.Items.Add(this.btnCloseRedactionEdit);
			this.rpgFile.ItemLinks.Add(this.btnCloseRedactionEdit);
			this.ribbonStatusBar.ItemLinks.Add(this.bsiInitializedText);
			this.ribbonStatusBar.Name = "ribbonStatusBar";
			this.ribbonStatusBar.Ribbon = this.ribbon;
			this.rpgAttachments = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.btnAddAttachment = new DevExpress.XtraBars.BarButtonItem();
			this.btnAddBinaryAttachment = new DevExpress.XtraBars.BarButtonItem();
			this.btnAddJustification = new DevExpress.XtraBars.BarButtonItem();
			this.btnAddOsr = new DevExpress.XtraBars.BarButtonItem();
			this.btnTabOrder = new DevExpress.XtraBars.BarButtonItem();
			this.btnRemoveAttachment = new DevExpress.XtraBars.BarButtonItem();
			this.btnAddAttachment.Caption = "Załącznik";
			this.btnAddAttachment.Name = "btnAddAttachment";
			this.btnAddAttachment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddAttachment_ItemClick);
			this.btnAddBinaryAttachment.Caption = "Załącznik binarny";
			this.btnAddBinaryAttachment.Name = "btnAddBinaryAttachment";
			this.btnAddBinaryAttachment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddBinaryAttachment_ItemClick);
			this.btnAddJustification.Caption = "Uzasadnienie";
			this.btnAddJustification.Name = "btnAddJustification";
			this.btnAddJustification.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddJustification_ItemClick);
			this.btnAddOsr.Caption = "Ocena skutków regulacji";
			this.btnAddOsr.Name = "btnAddOsr";
			this.btnAddOsr.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddOsr_ItemClick);
			this.btnTabOrder.Caption = "Kolejność";
			this.btnTabOrder.Name = "btnTabOrder";
			this.btnTabOrder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTabOrder_ItemClick);
			this.btnRemoveAttachment.Caption = "Usuń";
			this.btnRemoveAttachment.Name = "btnRemoveAttachment";
			this.btnRemoveAttachment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRemoveAttachment_ItemClick);
			this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.btnAddAttachment,
			this.btnAddBinaryAttachment,
			this.btnAddJustification,
			this.btnAddOsr,
			this.btnTabOrder,
			this.btnRemoveAttachment});
			this.rpgAttachments.ItemLinks.Add(this.btnAddAttachment);
			this.rpgAttachments.ItemLinks.Add(this.btnAddBinaryAttachment);
			this.rpgAttachments.ItemLinks.Add(this.btnAddJustification);
			this.rpgAttachments.ItemLinks.Add(this.btnAddOsr);
			this.rpgAttachments.ItemLinks.Add(this.btnTabOrder);
			this.rpgAttachments.ItemLinks.Add(this.btnRemoveAttachment);
			this.rpgAttachments.Name = "rpgAttachments";
			this.rpgAttachments.ShowCaptionButton = false;
			this.rpgAttachments.Text = "Załączniki";
			this.rpHome.Groups.Add(this.rpgAttachments);
			// 
			// EditorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(902, 679);
			this.Controls.Add(this.EditorPanel);
			this.Controls.Add(this.PanelSplitter);
			this.Controls.Add(this.StructurePanel);
			this.Controls.Add(this.ribbon);
			this.Controls.Add(this.ribbonStatusBar);
			this.Name = "EditorForm";
			this.Ribbon = this.ribbon;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "EditorForm";
			// 
			// Export block (EditorForm.Export.cs): btnShowXpsPreview, the item ExportFileHelper.ShowXpsPreview
			// names, in the group rpgExport
			// 
			this.btnShowXpsPreview = new DevExpress.XtraBars.BarButtonItem();
			this.rpgExport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.btnShowXpsPreview.Caption = "Podgląd";
			this.btnShowXpsPreview.Id = 20;
			this.btnShowXpsPreview.Name = "btnShowXpsPreview";
			this.btnShowXpsPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShowXpsPreview_ItemClick);
			this.ribbon.Items.Add(this.btnShowXpsPreview);
			this.rpgExport.ItemLinks.Add(this.btnShowXpsPreview);
			this.rpgExport.Name = "rpgExport";
			this.rpgExport.ShowCaptionButton = false;
			this.rpgExport.Text = "Eksport";
			this.rpHome.Groups.Add(this.rpgExport);
			((System.ComponentModel.ISupportInitialize)(this.tabs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
			this.EditorPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		// Export block
		private DevExpress.XtraBars.BarButtonItem btnShowXpsPreview;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgExport;
	}
}
