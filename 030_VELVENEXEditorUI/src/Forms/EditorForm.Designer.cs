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
			this.tabs = new DevExpress.XtraTab.XtraTabControl();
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
			this.SuspendLayout();
			// 
			// tabs
			// 
			this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabs.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
			this.tabs.Location = new System.Drawing.Point(0, 147);
			this.tabs.Name = "tabs";
			this.tabs.Size = new System.Drawing.Size(902, 532);
			this.tabs.TabIndex = 0;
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
			this.btnUpe});
			this.ribbon.Location = new System.Drawing.Point(0, 0);
			this.ribbon.MaxItemId = 4;
			this.ribbon.Name = "ribbon";
			this.ribbon.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
			this.rpcLegalAct});
			this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
			this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
			this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
			this.ribbon.ShowToolbarCustomizeItem = false;
			this.ribbon.Size = new System.Drawing.Size(902, 147);
			this.ribbon.Toolbar.ShowCustomizeItem = false;
			this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
			// 
			// btnSave
			// 
			this.btnSave.Caption = "Zapisz";
			this.btnSave.Id = 1;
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
			// rpcLegalAct
			// 
			this.rpcLegalAct.Color = System.Drawing.Color.GreenYellow;
			this.rpcLegalAct.Name = "rpcLegalAct";
			this.rpcLegalAct.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
			this.rpHome});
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
			// EditorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(902, 679);
			this.Controls.Add(this.tabs);
			this.Controls.Add(this.ribbon);
			this.Name = "EditorForm";
			this.Ribbon = this.ribbon;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "EditorForm";
			((System.ComponentModel.ISupportInitialize)(this.tabs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
