namespace VELVENEX.UI.Viewer.LegalDocuments
{
    partial class NordariaForm
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NordariaForm));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnSavePdf = new DevExpress.XtraBars.BarButtonItem();
            this.btnSign = new DevExpress.XtraBars.BarButtonItem();
            this.btnVerify = new DevExpress.XtraBars.BarButtonItem();
            this.btnSignInfo = new DevExpress.XtraBars.BarButtonItem();
            this.rpNORDARIA = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgPDF = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgSigning = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpExport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.dockManagerImages = new DevExpress.Utils.ImageCollection();
            this.tabs = new DevExpress.XtraTab.XtraTabControl();
            this.tabView = new DevExpress.XtraTab.XtraTabPage();
            this.tabXML = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManagerImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).BeginInit();
            this.tabs.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonText = null;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.btnSavePdf,
            this.btnSign,
            this.btnVerify,
            this.btnSignInfo});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 4;
            this.ribbon.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Always;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpNORDARIA});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(442, 144);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // btnSavePdf
            // 
            this.btnSavePdf.Caption = "Zapisz";
            this.btnSavePdf.Hint = "Zapisuje plik PDF";
            this.btnSavePdf.Id = 0;
            this.btnSavePdf.ImageIndex = 18;
            this.btnSavePdf.LargeImageIndex = 18;
            this.btnSavePdf.Name = "btnSavePdf";
            this.btnSavePdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSavePdf_ItemClick);
            // 
            // btnSign
            // 
            this.btnSign.Caption = "Podpisz";
            this.btnSign.Id = 1;
            this.btnSign.ImageIndex = 12;
            this.btnSign.LargeImageIndex = 12;
            this.btnSign.Name = "btnSign";
            this.btnSign.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSign_ItemClick);
            // 
            // btnVerify
            // 
            this.btnVerify.Caption = "Weryfikacja podpisu";
            this.btnVerify.Id = 2;
            this.btnVerify.ImageIndex = 15;
            this.btnVerify.LargeImageIndex = 15;
            this.btnVerify.Name = "btnVerify";
            this.btnVerify.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnVerify_ItemClick);
            // 
            // btnSignInfo
            // 
            this.btnSignInfo.Caption = "Informacje o podpisie";
            this.btnSignInfo.Id = 3;
            this.btnSignInfo.ImageIndex = 14;
            this.btnSignInfo.LargeImageIndex = 14;
            this.btnSignInfo.Name = "btnSignInfo";
            this.btnSignInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSignInfo_ItemClick);
            // 
            // rpNORDARIA
            // 
            this.rpNORDARIA.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgPDF,
            this.rpgSigning});
            this.rpNORDARIA.Name = "rpNORDARIA";
            this.rpNORDARIA.Text = "Opcje aktu";
            // 
            // rpgPDF
            // 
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
            // rpExport
            // 
            this.rpExport.ImageIndex = 6;
            this.rpExport.Name = "rpExport";
            this.rpExport.ShowCaptionButton = false;
            this.rpExport.Text = "PDF";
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
            // tabs
            // 
            this.tabs.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabs.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
            this.tabs.Images = this.dockManagerImages;
            this.tabs.Location = new System.Drawing.Point(0, 144);
            this.tabs.Name = "tabs";
            this.tabs.SelectedTabPage = this.tabView;
            this.tabs.Size = new System.Drawing.Size(442, 305);
            this.tabs.TabIndex = 6;
            this.tabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabView,
            this.tabXML});
            // 
            // tabView
            // 
            this.tabView.ImageIndex = 5;
            this.tabView.Name = "tabView";
            this.tabView.Size = new System.Drawing.Size(436, 274);
            this.tabView.Text = "Podgląd";
            // 
            // tabXML
            // 
            this.tabXML.ImageIndex = 1;
            this.tabXML.Name = "tabXML";
            this.tabXML.Size = new System.Drawing.Size(436, 274);
            this.tabXML.Text = "XML";
            // 
            // NordariaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 449);
            this.Controls.Add(this.tabs);
            this.Controls.Add(this.ribbon);
            this.Name = "NordariaForm";
            this.Ribbon = this.ribbon;
            this.Text = "NordariaForm";
            this.Activated += new System.EventHandler(this.NordariaForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NordariaForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManagerImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).EndInit();
            this.tabs.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpNORDARIA;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPDF;
        private DevExpress.XtraBars.BarButtonItem btnSavePdf;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpExport;
        private DevExpress.Utils.ImageCollection dockManagerImages;
        private DevExpress.XtraTab.XtraTabControl tabs;
        private DevExpress.XtraTab.XtraTabPage tabView;
        private DevExpress.XtraTab.XtraTabPage tabXML;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgSigning;
        private DevExpress.XtraBars.BarButtonItem btnSign;
        private DevExpress.XtraBars.BarButtonItem btnVerify;
        private DevExpress.XtraBars.BarButtonItem btnSignInfo;
    }
}
