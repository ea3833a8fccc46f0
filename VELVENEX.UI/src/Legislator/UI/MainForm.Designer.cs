namespace Legislator.UI
{
  partial class MainForm
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
      this.btnOptions = new DevExpress.XtraBars.BarButtonItem();
      this.btnShowLog = new DevExpress.XtraBars.BarButtonItem();
      this.btnHelp = new DevExpress.XtraBars.BarButtonItem();
      this.btnSendMessage = new DevExpress.XtraBars.BarButtonItem();
      this.btnCloseMdiChild = new DevExpress.XtraBars.BarButtonItem();
      this.btnCloseAllMdiChildren = new DevExpress.XtraBars.BarButtonItem();
      this.btnNewLegalAct = new DevExpress.XtraBars.BarButtonItem();
      this.btnOpenLegalAct = new DevExpress.XtraBars.BarButtonItem();
      this.btnRecent = new DevExpress.XtraBars.BarButtonItem();
      this.btnShowExportTab = new DevExpress.XtraBars.BarButtonItem();
      this.btnShowTemplatesTab = new DevExpress.XtraBars.BarButtonItem();
      this.lblUserInfo = new DevExpress.XtraBars.BarStaticItem();
      this.lblDemo = new DevExpress.XtraBars.BarStaticItem();
      this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
      this.documentManager = new Solmeren.WindowsForms.ControlLibrary.Controls.SolmerenTabbedMdiManager(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.documentManager)).BeginInit();
      this.SuspendLayout();
      // 
      // ribbonControl1
      // 
      this.ribbonControl1.ApplicationButtonText = "Plik";
      this.ribbonControl1.ExpandCollapseItem.Id = 0;
      this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.btnOptions,
            this.btnShowLog,
            this.btnHelp,
            this.btnSendMessage,
            this.btnCloseMdiChild,
            this.btnCloseAllMdiChildren,
            this.btnNewLegalAct,
            this.btnOpenLegalAct,
            this.btnRecent,
            this.btnShowExportTab,
            this.btnShowTemplatesTab,
            this.lblUserInfo,
            this.lblDemo});
      this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
      this.ribbonControl1.MaxItemId = 14;
      this.ribbonControl1.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.OnlyWhenMaximized;
      this.ribbonControl1.Name = "ribbonControl1";
      this.ribbonControl1.PageCategoryAlignment = DevExpress.XtraBars.Ribbon.RibbonPageCategoryAlignment.Right;
      this.ribbonControl1.PageHeaderItemLinks.Add(this.btnCloseMdiChild);
      this.ribbonControl1.PageHeaderItemLinks.Add(this.btnCloseAllMdiChildren);
      this.ribbonControl1.PageHeaderItemLinks.Add(this.btnHelp);
      this.ribbonControl1.PageHeaderItemLinks.Add(this.btnSendMessage);
      this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.MacOffice;
      this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
      this.ribbonControl1.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
      this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
      this.ribbonControl1.ShowToolbarCustomizeItem = false;
      this.ribbonControl1.Size = new System.Drawing.Size(745, 49);
      this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
      this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
      this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
      this.ribbonControl1.Visible = false;
      // 
      // btnOptions
      // 
      this.btnOptions.Caption = "Opcje";
      this.btnOptions.Id = 1;
      this.btnOptions.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F12);
      this.btnOptions.Name = "btnOptions";
      this.btnOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOptions_ItemClick);
      // 
      // btnShowLog
      // 
      this.btnShowLog.Caption = "Pokaż logi";
      this.btnShowLog.Id = 2;
      this.btnShowLog.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.L));
      this.btnShowLog.Name = "btnShowLog";
      this.btnShowLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShowLog_ItemClick);
      // 
      // btnHelp
      // 
      this.btnHelp.Caption = "Pomoc";
      this.btnHelp.Glyph = ((System.Drawing.Image)(resources.GetObject("btnHelp.Glyph")));
      this.btnHelp.Id = 3;
      this.btnHelp.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnHelp_ItemClick);
      // 
      // btnSendMessage
      // 
      this.btnSendMessage.Caption = "Wyślij zgłoszenie";
      this.btnSendMessage.Glyph = ((System.Drawing.Image)(resources.GetObject("btnSendMessage.Glyph")));
      this.btnSendMessage.Id = 4;
      this.btnSendMessage.Name = "btnSendMessage";
      this.btnSendMessage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSendMessage_ItemClick);
      // 
      // btnCloseMdiChild
      // 
      this.btnCloseMdiChild.Caption = "Zamknij okno";
      this.btnCloseMdiChild.Enabled = false;
      this.btnCloseMdiChild.Glyph = global::Legislator.UI.Properties.Resources.Close16;
      this.btnCloseMdiChild.Id = 5;
      this.btnCloseMdiChild.Name = "btnCloseMdiChild";
      this.btnCloseMdiChild.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCloseMdiChild_ItemClick);
      // 
      // btnCloseAllMdiChildren
      // 
      this.btnCloseAllMdiChildren.Caption = "Zamknij wszystkie";
      this.btnCloseAllMdiChildren.Enabled = false;
      this.btnCloseAllMdiChildren.Glyph = global::Legislator.UI.Properties.Resources.CloseMdiChildren16;
      this.btnCloseAllMdiChildren.Id = 6;
      this.btnCloseAllMdiChildren.Name = "btnCloseAllMdiChildren";
      this.btnCloseAllMdiChildren.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCloseAllMdiChildren_ItemClick);
      // 
      // btnNewLegalAct
      // 
      this.btnNewLegalAct.Caption = "Nowy akt prawny";
      this.btnNewLegalAct.Id = 7;
      this.btnNewLegalAct.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
      this.btnNewLegalAct.Name = "btnNewLegalAct";
      this.btnNewLegalAct.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnNewLegalAct_ItemClick);
      // 
      // btnOpenLegalAct
      // 
      this.btnOpenLegalAct.Caption = "Otwórz akt prawny";
      this.btnOpenLegalAct.Id = 8;
      this.btnOpenLegalAct.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
      this.btnOpenLegalAct.Name = "btnOpenLegalAct";
      this.btnOpenLegalAct.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpenLegalAct_ItemClick);
      // 
      // btnRecent
      // 
      this.btnRecent.Caption = "Ostatnio używane";
      this.btnRecent.Id = 9;
      this.btnRecent.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.O));
      this.btnRecent.Name = "btnRecent";
      this.btnRecent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRecent_ItemClick);
      // 
      // btnShowExportTab
      // 
      this.btnShowExportTab.Caption = "Eksportuj";
      this.btnShowExportTab.Id = 10;
      this.btnShowExportTab.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.E));
      this.btnShowExportTab.Name = "btnShowExportTab";
      this.btnShowExportTab.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShowExportTab_ItemClick);
      // 
      // btnShowTemplatesTab
      // 
      this.btnShowTemplatesTab.Caption = "Nowe";
      this.btnShowTemplatesTab.Id = 11;
      this.btnShowTemplatesTab.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.N));
      this.btnShowTemplatesTab.Name = "btnShowTemplatesTab";
      this.btnShowTemplatesTab.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShowTemplatesTab_ItemClick);
      // 
      // lblUserInfo
      // 
      this.lblUserInfo.Caption = "USER";
      this.lblUserInfo.Id = 12;
      this.lblUserInfo.Name = "lblUserInfo";
      this.lblUserInfo.TextAlignment = System.Drawing.StringAlignment.Near;
      this.lblUserInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.lblUserInfo_ItemClick);
      // 
      // lblDemo
      // 
      this.lblDemo.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
      this.lblDemo.Caption = "<backcolor=white><color=red>Wersja Demonstracyjna<color></backcolor>";
      this.lblDemo.Id = 13;
      this.lblDemo.ItemAppearance.Normal.BackColor = System.Drawing.Color.White;
      this.lblDemo.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Red;
      this.lblDemo.ItemAppearance.Normal.Options.UseBackColor = true;
      this.lblDemo.ItemAppearance.Normal.Options.UseBorderColor = true;
      this.lblDemo.ItemAppearance.Normal.Options.UseForeColor = true;
      this.lblDemo.Name = "lblDemo";
      this.lblDemo.TextAlignment = System.Drawing.StringAlignment.Near;
      this.lblDemo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      this.lblDemo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.lblDemo_ItemClick);
      // 
      // ribbonStatusBar1
      // 
      this.ribbonStatusBar1.ItemLinks.Add(this.lblUserInfo);
      this.ribbonStatusBar1.ItemLinks.Add(this.lblDemo, true);
      this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 489);
      this.ribbonStatusBar1.Name = "ribbonStatusBar1";
      this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
      this.ribbonStatusBar1.Size = new System.Drawing.Size(745, 31);
      this.ribbonStatusBar1.Visible = false;
      // 
      // documentManager
      // 
      this.documentManager.AllowDragDrop = DevExpress.Utils.DefaultBoolean.False;
      this.documentManager.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.documentManager.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.documentManager.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InAllTabPagesAndTabControlHeader;
      this.documentManager.FloatOnDoubleClick = DevExpress.Utils.DefaultBoolean.False;
      this.documentManager.FloatOnDrag = DevExpress.Utils.DefaultBoolean.False;
      this.documentManager.MdiParent = this;
      this.documentManager.PreventPageChanging = false;
      this.documentManager.UseDefaultPageImageSize = false;
      this.documentManager.UseFormIconAsPageImage = DevExpress.Utils.DefaultBoolean.True;
      this.documentManager.PageAdded += new DevExpress.XtraTabbedMdi.MdiTabPageEventHandler(this.documentManager_PageAdded);
      this.documentManager.PageRemoved += new DevExpress.XtraTabbedMdi.MdiTabPageEventHandler(this.documentManager_PageRemoved);
      // 
      // MainForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(745, 520);
      this.Controls.Add(this.ribbonStatusBar1);
      this.Controls.Add(this.ribbonControl1);
      this.IsMdiContainer = true;
      this.Name = "MainForm";
      this.Ribbon = this.ribbonControl1;
      this.StatusBar = this.ribbonStatusBar1;
      this.Text = "Form1";
      ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.documentManager)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
    private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
    private Solmeren.WindowsForms.ControlLibrary.Controls.SolmerenTabbedMdiManager documentManager;
    private DevExpress.XtraBars.BarButtonItem btnOptions;
    private DevExpress.XtraBars.BarButtonItem btnShowLog;
    private DevExpress.XtraBars.BarButtonItem btnHelp;
    private DevExpress.XtraBars.BarButtonItem btnSendMessage;
    private DevExpress.XtraBars.BarButtonItem btnCloseMdiChild;
    private DevExpress.XtraBars.BarButtonItem btnCloseAllMdiChildren;
    private DevExpress.XtraBars.BarButtonItem btnNewLegalAct;
    private DevExpress.XtraBars.BarButtonItem btnOpenLegalAct;
    private DevExpress.XtraBars.BarButtonItem btnRecent;
    private DevExpress.XtraBars.BarButtonItem btnShowExportTab;
    private DevExpress.XtraBars.BarButtonItem btnShowTemplatesTab;
    private DevExpress.XtraBars.BarStaticItem lblUserInfo;
    private DevExpress.XtraBars.BarStaticItem lblDemo;
  }
}
