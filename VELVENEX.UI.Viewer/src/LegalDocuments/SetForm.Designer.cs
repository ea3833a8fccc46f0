namespace VELVENEX.UI.Viewer.LegalDocuments
{
    partial class SetForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetForm));
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnExportPDF = new DevExpress.XtraBars.BarButtonItem();
            this.btnSavePdf = new DevExpress.XtraBars.BarButtonItem();
            this.btnSign = new DevExpress.XtraBars.BarButtonItem();
            this.btnVerify = new DevExpress.XtraBars.BarButtonItem();
            this.btnSignInfo = new DevExpress.XtraBars.BarButtonItem();
            this.rpSET = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgPDF = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgSigning = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.clientPanel = new DevExpress.XtraEditors.PanelControl();
            this.tabs = new DevExpress.XtraTab.XtraTabControl();
            this.dockManagerImages = new DevExpress.Utils.ImageCollection(this.components);
            this.tabView = new DevExpress.XtraTab.XtraTabPage();
            this.wb = new System.Windows.Forms.WebBrowserControl() { ToolbarVisible = false };
            this.tabXML = new DevExpress.XtraTab.XtraTabPage();
            this.txtXML = new ICSharpCode.TextEditor.TextEditorControl();
            this.tabPDF = new DevExpress.XtraTab.XtraTabPage();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.smallImages = new DevExpress.Utils.ImageCollection(this.components);
            this.largeImages = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).BeginInit();
            this.tabs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockManagerImages)).BeginInit();
            this.tabView.SuspendLayout();
            this.tabXML.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.smallImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeImages)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonText = null;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.ExpandCollapseItem.Name = "";
            this.ribbon.ExpandCollapseItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.btnExportPDF,
            this.btnSavePdf,
            this.btnSign,
            this.btnVerify,
            this.btnSignInfo});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 5;
            this.ribbon.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Always;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpSET});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbon.SelectedPage = this.rpSET;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(656, 144);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // btnExportPDF
            // 
            this.btnExportPDF.Caption = "Otwórz";
            this.btnExportPDF.Hint = "Otwiera plik PDF";
            this.btnExportPDF.Id = 0;
            this.btnExportPDF.ImageIndex = 4;
            this.btnExportPDF.LargeImageIndex = 4;
            this.btnExportPDF.Name = "btnExportPDF";
            this.btnExportPDF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExportPDF_ItemClick);
            // 
            // btnSavePdf
            // 
            this.btnSavePdf.Caption = "Zapisz";
            this.btnSavePdf.Hint = "Zapisz plik PDF";
            this.btnSavePdf.Id = 1;
            this.btnSavePdf.ImageIndex = 10;
            this.btnSavePdf.LargeImageIndex = 10;
            this.btnSavePdf.Name = "btnSavePdf";
            this.btnSavePdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSavePdf_ItemClick);
            // 
            // btnSign
            // 
            this.btnSign.Caption = "Podpisz";
            this.btnSign.Id = 2;
            this.btnSign.ImageIndex = 12;
            this.btnSign.LargeImageIndex = 12;
            this.btnSign.Name = "btnSign";
            toolTipTitleItem4.Text = "Podpisz";
            toolTipItem4.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            toolTipItem4.Appearance.Options.UseImage = true;
            toolTipItem4.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem4.Image")));
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Składanie bezpiecznego podpisu elektronicznego obejmuje plik XML zawierający akt prawny oraz wszystkie powiązane elementy, w szczególności załączniki binarne i obrazy.";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnSign.SuperTip = superToolTip4;
            this.btnSign.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSign_ItemClick);
            // 
            // btnVerify
            // 
            this.btnVerify.Caption = "Weryfikacja podpisu";
            this.btnVerify.Id = 3;
            this.btnVerify.ImageIndex = 15;
            this.btnVerify.LargeImageIndex = 15;
            this.btnVerify.Name = "btnVerify";
            toolTipTitleItem5.Text = "Weryfikacja podpisu";
            toolTipItem5.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            toolTipItem5.Appearance.Options.UseImage = true;
            toolTipItem5.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem5.Image")));
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Weryfikuje podpis elektroniczny dokumentu.";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.btnVerify.SuperTip = superToolTip5;
            this.btnVerify.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnVerify_ItemClick);
            // 
            // btnSignInfo
            // 
            this.btnSignInfo.Caption = "Informacje o podpisie";
            this.btnSignInfo.Id = 4;
            this.btnSignInfo.ImageIndex = 14;
            this.btnSignInfo.LargeImageIndex = 14;
            this.btnSignInfo.Name = "btnSignInfo";
            toolTipTitleItem6.Text = "Informacja o podpisie";
            toolTipItem6.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image2")));
            toolTipItem6.Appearance.Options.UseImage = true;
            toolTipItem6.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem6.Image")));
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Wyświetla szczegółowe informacje o podpisanym dokumencie w tym informacje o znakowaniu czasem.";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.btnSignInfo.SuperTip = superToolTip6;
            this.btnSignInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSignInfo_ItemClick);
            // 
            // rpSET
            // 
            this.rpSET.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgPDF,
            this.rpgSigning});
            this.rpSET.Name = "rpSET";
            this.rpSET.Text = "Opcje aktu";
            // 
            // rpgPDF
            // 
            this.rpgPDF.ItemLinks.Add(this.btnExportPDF);
            this.rpgPDF.ItemLinks.Add(this.btnSavePdf);
            this.rpgPDF.Name = "rpgPDF";
            this.rpgPDF.ShowCaptionButton = false;
            this.rpgPDF.Text = "PDF";
            // 
            // rpgSigning
            // 
            this.rpgSigning.ItemLinks.Add(this.btnSign);
            this.rpgSigning.ItemLinks.Add(this.btnVerify);
            this.rpgSigning.ItemLinks.Add(this.btnSignInfo);
            this.rpgSigning.Name = "rpgSigning";
            this.rpgSigning.ShowCaptionButton = false;
            this.rpgSigning.Text = "Podpis elektroniczny";
            // 
            // clientPanel
            // 
            this.clientPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.clientPanel.Controls.Add(this.tabs);
            this.clientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clientPanel.Location = new System.Drawing.Point(0, 144);
            this.clientPanel.Name = "clientPanel";
            this.clientPanel.Size = new System.Drawing.Size(656, 305);
            this.clientPanel.TabIndex = 2;
            // 
            // tabs
            // 
            this.tabs.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabs.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.tabs.Images = this.dockManagerImages;
            this.tabs.Location = new System.Drawing.Point(0, 0);
            this.tabs.Name = "tabs";
            this.tabs.SelectedTabPage = this.tabView;
            this.tabs.Size = new System.Drawing.Size(656, 305);
            this.tabs.TabIndex = 6;
            this.tabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabView,
            this.tabXML,
            this.tabPDF});
            // 
            // dockManagerImages
            // 
            this.dockManagerImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("dockManagerImages.ImageStream")));
            this.dockManagerImages.Images.SetKeyName(0, "16x6_tree.png");
            this.dockManagerImages.Images.SetKeyName(1, "xml_16.png");
            this.dockManagerImages.Images.SetKeyName(2, "podglad16.png");
            this.dockManagerImages.Images.SetKeyName(3, "ExpandAll16.png");
            this.dockManagerImages.Images.SetKeyName(4, "FirstLevel16.png");
            this.dockManagerImages.Images.SetKeyName(5, "pdf_16.png");
            // 
            // tabView
            // 
            this.tabView.Controls.Add(this.wb);
            this.tabView.ImageIndex = 2;
            this.tabView.Name = "tabView";
            this.tabView.Size = new System.Drawing.Size(649, 274);
            this.tabView.Text = "Podgląd";
            // 
            // wb
            // 
            this.wb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wb.Location = new System.Drawing.Point(0, 0);
            this.wb.MinimumSize = new System.Drawing.Size(20, 20);
            this.wb.Name = "wb";
            this.wb.Size = new System.Drawing.Size(649, 274);
            this.wb.TabIndex = 0;
            // 
            // tabXML
            // 
            this.tabXML.Controls.Add(this.txtXML);
            this.tabXML.ImageIndex = 1;
            this.tabXML.Name = "tabXML";
            this.tabXML.Size = new System.Drawing.Size(649, 274);
            this.tabXML.Text = "XML";
            // 
            // txtXML
            // 
            this.txtXML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtXML.IsReadOnly = false;
            this.txtXML.Location = new System.Drawing.Point(0, 0);
            this.txtXML.Name = "txtXML";
            this.txtXML.Size = new System.Drawing.Size(649, 274);
            this.txtXML.TabIndex = 0;
            // 
            // tabPDF
            // 
            this.tabPDF.ImageIndex = 5;
            this.tabPDF.Name = "tabPDF";
            this.tabPDF.PageVisible = false;
            this.tabPDF.Size = new System.Drawing.Size(649, 274);
            this.tabPDF.Text = "PDF";
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // smallImages
            // 
            this.smallImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("smallImages.ImageStream")));
            this.smallImages.Images.SetKeyName(0, "Help16.png");
            this.smallImages.Images.SetKeyName(1, "Open16.png");
            this.smallImages.Images.SetKeyName(2, "CloseApplication16.png");
            this.smallImages.Images.SetKeyName(3, "16x16_stat_realizacji.png");
            this.smallImages.Images.SetKeyName(4, "OpenPDF16.png");
            this.smallImages.Images.SetKeyName(5, "Print16.png");
            this.smallImages.Images.SetKeyName(6, "Adobe16.png");
            this.smallImages.Images.SetKeyName(7, "podpis16.png");
            this.smallImages.Images.SetKeyName(8, "VELVENEX16.png");
            this.smallImages.Images.SetKeyName(9, "podpis_weryfikacja16.png");
            this.smallImages.Images.SetKeyName(10, "podpis_info16.png");
            this.smallImages.Images.SetKeyName(11, "Properties16.png");
            // 
            // largeImages
            // 
            this.largeImages.ImageSize = new System.Drawing.Size(32, 32);
            this.largeImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("largeImages.ImageStream")));
            this.largeImages.Images.SetKeyName(0, "Help.png");
            this.largeImages.Images.SetKeyName(1, "Open.png");
            this.largeImages.Images.SetKeyName(2, "CloseApplication.png");
            this.largeImages.Images.SetKeyName(3, "32x32_stat_realizacji.png");
            this.largeImages.Images.SetKeyName(4, "OpenPDF.png");
            this.largeImages.Images.SetKeyName(5, "Print.png");
            this.largeImages.Images.SetKeyName(6, "Adobe.png");
            this.largeImages.Images.SetKeyName(7, "podpis.png");
            this.largeImages.Images.SetKeyName(8, "VELVENEX.png");
            this.largeImages.Images.SetKeyName(9, "podpis_weryfikacja.png");
            this.largeImages.Images.SetKeyName(10, "podpis_info.png");
            this.largeImages.Images.SetKeyName(11, "Properties.png");
            // 
            // SetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(656, 449);
            this.Controls.Add(this.clientPanel);
            this.Controls.Add(this.ribbon);
            this.Name = "SetForm";
            this.Ribbon = this.ribbon;
            this.Text = "SetForm";
            this.Activated += new System.EventHandler(this.SetForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).EndInit();
            this.tabs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockManagerImages)).EndInit();
            this.tabView.ResumeLayout(false);
            this.tabXML.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.smallImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeImages)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpSET;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPDF;
        private DevExpress.XtraEditors.PanelControl clientPanel;
        private DevExpress.XtraTab.XtraTabControl tabs;
        private DevExpress.XtraTab.XtraTabPage tabView;
        private System.Windows.Forms.WebBrowserControl wb;
        private DevExpress.XtraTab.XtraTabPage tabXML;
        private DevExpress.XtraTab.XtraTabPage tabPDF;
        private DevExpress.Utils.ImageCollection dockManagerImages;
        private DevExpress.XtraBars.BarButtonItem btnExportPDF;
        private DevExpress.XtraBars.BarButtonItem btnSavePdf;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private DevExpress.Utils.ImageCollection smallImages;
        private DevExpress.Utils.ImageCollection largeImages;
        private DevExpress.XtraBars.BarButtonItem btnSign;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgSigning;
        private DevExpress.XtraBars.BarButtonItem btnVerify;
        private DevExpress.XtraBars.BarButtonItem btnSignInfo;
        private ICSharpCode.TextEditor.TextEditorControl txtXML;
    }
}
