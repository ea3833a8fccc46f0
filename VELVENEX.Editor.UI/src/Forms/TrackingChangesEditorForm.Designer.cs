namespace VELVENEX.Editor.UI.Forms
{
	partial class TrackingChangesEditorForm
	{
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraTab.XtraTabControl tabs;
		private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
		private DevExpress.XtraBars.Ribbon.RibbonPage rpHome;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgAmendment;
		private DevExpress.XtraBars.Ribbon.RibbonPageCategory rpcLegalAct;
		private DevExpress.XtraBars.Ribbon.RibbonPage rpUnits;
		private DevExpress.XtraBars.Ribbon.RibbonPage rpInsert;
		private DevExpress.XtraBars.BarButtonItem btnCreateAmendmentFile;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrackingChangesEditorForm));
			this.tabs = new DevExpress.XtraTab.XtraTabControl();
			this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
			this.btnCreateAmendmentFile = new DevExpress.XtraBars.BarButtonItem();
			this.rpcLegalAct = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
			this.rpHome = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.rpgAmendment = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.rpUnits = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.rpInsert = new DevExpress.XtraBars.Ribbon.RibbonPage();
			((System.ComponentModel.ISupportInitialize)(this.tabs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
			this.SuspendLayout();
			// 
			// tabs
			// 
			this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabs.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
			this.tabs.Location = new System.Drawing.Point(0, 147);
			this.tabs.LookAndFeel.SkinName = "Seven Classic";
			this.tabs.LookAndFeel.UseDefaultLookAndFeel = false;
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
			this.btnCreateAmendmentFile});
			this.ribbon.Location = new System.Drawing.Point(0, 0);
			this.ribbon.MaxItemId = 2;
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
			// btnCreateAmendmentFile
			// 
			this.btnCreateAmendmentFile.Caption = "Utwórz akt zmieniający";
			this.btnCreateAmendmentFile.Id = 1;
			this.btnCreateAmendmentFile.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnCreateAmendmentFile.LargeGlyph")));
			this.btnCreateAmendmentFile.Name = "btnCreateAmendmentFile";
			this.btnCreateAmendmentFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCreateAmendmentFile_ItemClick);
			// 
			// rpcLegalAct
			// 
			this.rpcLegalAct.Color = System.Drawing.Color.GreenYellow;
			this.rpcLegalAct.Name = "rpcLegalAct";
			this.rpcLegalAct.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
			this.rpHome,
			this.rpUnits,
			this.rpInsert});
			this.rpcLegalAct.Text = "Akt prawny";
			// 
			// rpHome
			// 
			this.rpHome.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
			this.rpgAmendment});
			this.rpHome.Name = "rpHome";
			this.rpHome.Text = "Narzędzia główne";
			// 
			// rpgAmendment
			// 
			this.rpgAmendment.ItemLinks.Add(this.btnCreateAmendmentFile);
			this.rpgAmendment.Name = "rpgAmendment";
			this.rpgAmendment.ShowCaptionButton = false;
			this.rpgAmendment.Text = "Plik";
			// 
			// rpUnits
			// 
			this.rpUnits.Name = "rpUnits";
			this.rpUnits.Text = "Jednostki";
			this.rpUnits.Visible = false;
			// 
			// rpInsert
			// 
			this.rpInsert.Name = "rpInsert";
			this.rpInsert.Text = "Wstawianie";
			this.rpInsert.Visible = false;
			// 
			// TrackingChangesEditorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(902, 679);
			this.Controls.Add(this.tabs);
			this.Controls.Add(this.ribbon);
			this.Name = "TrackingChangesEditorForm";
			this.Ribbon = this.ribbon;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TrackingChangesEditorForm";
			((System.ComponentModel.ISupportInitialize)(this.tabs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
