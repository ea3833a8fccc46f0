namespace VELVENEX.UI.Viewer.Options
{
    partial class OptionsForm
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.rbpOptions = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgOptions = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.tabs = new DevExpress.XtraTab.XtraTabControl();
            this.tabProxy = new DevExpress.XtraTab.XtraTabPage();
            this.grProxyCredentials = new DevExpress.XtraEditors.GroupControl();
            this.txtProxyCredentials_Domain = new DevExpress.XtraEditors.TextEdit();
            this.labelControl93 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl92 = new DevExpress.XtraEditors.LabelControl();
            this.txtProxyCredentials_Password = new DevExpress.XtraEditors.TextEdit();
            this.txtProxyCredentials_UserName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl91 = new DevExpress.XtraEditors.LabelControl();
            this.rgProxyCredentials = new DevExpress.XtraEditors.RadioGroup();
            this.proxyOptions_Port = new DevExpress.XtraEditors.SpinEdit();
            this.proxyOptions_Local = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl69 = new DevExpress.XtraEditors.LabelControl();
            this.proxyOptions_Address = new DevExpress.XtraEditors.TextEdit();
            this.labelControl68 = new DevExpress.XtraEditors.LabelControl();
            this.proxyOptions_UseProxy = new DevExpress.XtraEditors.CheckEdit();
            this.proxyOptions_ProxyType = new DevExpress.XtraEditors.RadioGroup();
            this.tabSiging = new DevExpress.XtraTab.XtraTabPage();
            this.btnInstallRootCertyficates = new DevExpress.XtraEditors.SimpleButton();
            this.timer = new System.Windows.Forms.Timer();
            this.cbUseDocumentDate = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).BeginInit();
            this.tabs.SuspendLayout();
            this.tabProxy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grProxyCredentials)).BeginInit();
            this.grProxyCredentials.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyCredentials_Domain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyCredentials_Password.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyCredentials_UserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgProxyCredentials.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyOptions_Port.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyOptions_Local.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyOptions_Address.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyOptions_UseProxy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyOptions_ProxyType.Properties)).BeginInit();
            this.tabSiging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbUseDocumentDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ApplicationButtonText = null;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.btnSave});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 2;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rbpOptions});
            this.ribbonControl1.Size = new System.Drawing.Size(658, 144);
            // 
            // btnSave
            // 
            this.btnSave.Caption = "Zapisz i zamknij";
            this.btnSave.Glyph = ((System.Drawing.Image)(resources.GetObject("btnSave.Glyph")));
            this.btnSave.Id = 1;
            this.btnSave.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnSave.LargeGlyph")));
            this.btnSave.Name = "btnSave";
            this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
            // 
            // rbpOptions
            // 
            this.rbpOptions.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgOptions});
            this.rbpOptions.Name = "rbpOptions";
            this.rbpOptions.Text = "Opcje";
            // 
            // rpgOptions
            // 
            this.rpgOptions.ItemLinks.Add(this.btnSave);
            this.rpgOptions.Name = "rpgOptions";
            this.rpgOptions.ShowCaptionButton = false;
            this.rpgOptions.Text = "Opcje";
            // 
            // tabs
            // 
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
            this.tabs.Location = new System.Drawing.Point(0, 144);
            this.tabs.Name = "tabs";
            this.tabs.SelectedTabPage = this.tabProxy;
            this.tabs.Size = new System.Drawing.Size(658, 455);
            this.tabs.TabIndex = 2;
            this.tabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabProxy,
            this.tabSiging});
            // 
            // tabProxy
            // 
            this.tabProxy.Controls.Add(this.grProxyCredentials);
            this.tabProxy.Controls.Add(this.proxyOptions_Port);
            this.tabProxy.Controls.Add(this.proxyOptions_Local);
            this.tabProxy.Controls.Add(this.labelControl69);
            this.tabProxy.Controls.Add(this.proxyOptions_Address);
            this.tabProxy.Controls.Add(this.labelControl68);
            this.tabProxy.Controls.Add(this.proxyOptions_UseProxy);
            this.tabProxy.Controls.Add(this.proxyOptions_ProxyType);
            this.tabProxy.Image = ((System.Drawing.Image)(resources.GetObject("tabProxy.Image")));
            this.tabProxy.Name = "tabProxy";
            this.tabProxy.Size = new System.Drawing.Size(652, 424);
            this.tabProxy.Text = "Ustawienia proxy";
            // 
            // grProxyCredentials
            // 
            this.grProxyCredentials.Controls.Add(this.txtProxyCredentials_Domain);
            this.grProxyCredentials.Controls.Add(this.labelControl93);
            this.grProxyCredentials.Controls.Add(this.labelControl92);
            this.grProxyCredentials.Controls.Add(this.txtProxyCredentials_Password);
            this.grProxyCredentials.Controls.Add(this.txtProxyCredentials_UserName);
            this.grProxyCredentials.Controls.Add(this.labelControl91);
            this.grProxyCredentials.Controls.Add(this.rgProxyCredentials);
            this.grProxyCredentials.Location = new System.Drawing.Point(53, 163);
            this.grProxyCredentials.Name = "grProxyCredentials";
            this.grProxyCredentials.Size = new System.Drawing.Size(356, 214);
            this.grProxyCredentials.TabIndex = 18;
            this.grProxyCredentials.Text = "Autentykacja dla serwera PROXY";
            // 
            // txtProxyCredentials_Domain
            // 
            this.txtProxyCredentials_Domain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProxyCredentials_Domain.Location = new System.Drawing.Point(132, 179);
            this.txtProxyCredentials_Domain.Name = "txtProxyCredentials_Domain";
            this.txtProxyCredentials_Domain.Size = new System.Drawing.Size(217, 20);
            this.txtProxyCredentials_Domain.TabIndex = 6;
            // 
            // labelControl93
            // 
            this.labelControl93.Location = new System.Drawing.Point(87, 182);
            this.labelControl93.Name = "labelControl93";
            this.labelControl93.Size = new System.Drawing.Size(39, 13);
            this.labelControl93.TabIndex = 5;
            this.labelControl93.Text = "Domena";
            // 
            // labelControl92
            // 
            this.labelControl92.Location = new System.Drawing.Point(99, 156);
            this.labelControl92.Name = "labelControl92";
            this.labelControl92.Size = new System.Drawing.Size(27, 13);
            this.labelControl92.TabIndex = 4;
            this.labelControl92.Text = "Hasło";
            // 
            // txtProxyCredentials_Password
            // 
            this.txtProxyCredentials_Password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProxyCredentials_Password.Location = new System.Drawing.Point(132, 153);
            this.txtProxyCredentials_Password.Name = "txtProxyCredentials_Password";
            this.txtProxyCredentials_Password.Properties.PasswordChar = '*';
            this.txtProxyCredentials_Password.Size = new System.Drawing.Size(217, 20);
            this.txtProxyCredentials_Password.TabIndex = 3;
            // 
            // txtProxyCredentials_UserName
            // 
            this.txtProxyCredentials_UserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProxyCredentials_UserName.Location = new System.Drawing.Point(132, 127);
            this.txtProxyCredentials_UserName.Name = "txtProxyCredentials_UserName";
            this.txtProxyCredentials_UserName.Size = new System.Drawing.Size(217, 20);
            this.txtProxyCredentials_UserName.TabIndex = 2;
            // 
            // labelControl91
            // 
            this.labelControl91.Location = new System.Drawing.Point(32, 130);
            this.labelControl91.Name = "labelControl91";
            this.labelControl91.Size = new System.Drawing.Size(94, 13);
            this.labelControl91.TabIndex = 1;
            this.labelControl91.Text = "Nazwa użytkownika";
            // 
            // rgProxyCredentials
            // 
            this.rgProxyCredentials.Location = new System.Drawing.Point(5, 25);
            this.rgProxyCredentials.Name = "rgProxyCredentials";
            this.rgProxyCredentials.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgProxyCredentials.Properties.Appearance.Options.UseBackColor = true;
            this.rgProxyCredentials.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgProxyCredentials.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Bez logowania (Domyślne)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Logowanie z domyślnymi ustawieniami"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Logowanie jako")});
            this.rgProxyCredentials.Size = new System.Drawing.Size(344, 96);
            this.rgProxyCredentials.TabIndex = 0;
            // 
            // proxyOptions_Port
            // 
            this.proxyOptions_Port.EditValue = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.proxyOptions_Port.Location = new System.Drawing.Point(342, 98);
            this.proxyOptions_Port.Name = "proxyOptions_Port";
            this.proxyOptions_Port.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.proxyOptions_Port.Properties.IsFloatValue = false;
            this.proxyOptions_Port.Properties.Mask.EditMask = "N00";
            this.proxyOptions_Port.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Horizontal;
            this.proxyOptions_Port.Size = new System.Drawing.Size(67, 20);
            this.proxyOptions_Port.TabIndex = 15;
            // 
            // proxyOptions_Local
            // 
            this.proxyOptions_Local.Location = new System.Drawing.Point(51, 124);
            this.proxyOptions_Local.Name = "proxyOptions_Local";
            this.proxyOptions_Local.Properties.Caption = "Nie używaj serwera proxy dla adresów lokalnych";
            this.proxyOptions_Local.Size = new System.Drawing.Size(351, 19);
            this.proxyOptions_Local.TabIndex = 16;
            // 
            // labelControl69
            // 
            this.labelControl69.Location = new System.Drawing.Point(312, 101);
            this.labelControl69.Name = "labelControl69";
            this.labelControl69.Size = new System.Drawing.Size(24, 13);
            this.labelControl69.TabIndex = 17;
            this.labelControl69.Text = "Port:";
            // 
            // proxyOptions_Address
            // 
            this.proxyOptions_Address.Location = new System.Drawing.Point(103, 98);
            this.proxyOptions_Address.Name = "proxyOptions_Address";
            this.proxyOptions_Address.Size = new System.Drawing.Size(203, 20);
            this.proxyOptions_Address.TabIndex = 13;
            // 
            // labelControl68
            // 
            this.labelControl68.Location = new System.Drawing.Point(53, 101);
            this.labelControl68.Name = "labelControl68";
            this.labelControl68.Size = new System.Drawing.Size(32, 13);
            this.labelControl68.TabIndex = 14;
            this.labelControl68.Text = "Adres:";
            // 
            // proxyOptions_UseProxy
            // 
            this.proxyOptions_UseProxy.Location = new System.Drawing.Point(9, 11);
            this.proxyOptions_UseProxy.Name = "proxyOptions_UseProxy";
            this.proxyOptions_UseProxy.Properties.Caption = "Używaj serwera Proxy";
            this.proxyOptions_UseProxy.Size = new System.Drawing.Size(216, 19);
            this.proxyOptions_UseProxy.TabIndex = 11;
            // 
            // proxyOptions_ProxyType
            // 
            this.proxyOptions_ProxyType.Location = new System.Drawing.Point(23, 36);
            this.proxyOptions_ProxyType.Name = "proxyOptions_ProxyType";
            this.proxyOptions_ProxyType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.proxyOptions_ProxyType.Properties.Appearance.Options.UseBackColor = true;
            this.proxyOptions_ProxyType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.proxyOptions_ProxyType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Domyślne ustawienia Windows Internet Explorer"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Ustawienia niestandardowe")});
            this.proxyOptions_ProxyType.Size = new System.Drawing.Size(379, 48);
            this.proxyOptions_ProxyType.TabIndex = 12;
            // 
            // tabSiging
            // 
            this.tabSiging.Controls.Add(this.cbUseDocumentDate);
            this.tabSiging.Controls.Add(this.btnInstallRootCertyficates);
            this.tabSiging.Image = ((System.Drawing.Image)(resources.GetObject("tabSiging.Image")));
            this.tabSiging.Name = "tabSiging";
            this.tabSiging.Size = new System.Drawing.Size(652, 424);
            this.tabSiging.Text = "Podpis elektroniczny";
            // 
            // btnInstallRootCertyficates
            // 
            this.btnInstallRootCertyficates.Image = ((System.Drawing.Image)(resources.GetObject("btnInstallRootCertyficates.Image")));
            this.btnInstallRootCertyficates.ImageIndex = 17;
            this.btnInstallRootCertyficates.Location = new System.Drawing.Point(11, 14);
            this.btnInstallRootCertyficates.Name = "btnInstallRootCertyficates";
            this.btnInstallRootCertyficates.Size = new System.Drawing.Size(280, 23);
            this.btnInstallRootCertyficates.TabIndex = 5;
            this.btnInstallRootCertyficates.Text = "Zainstaluj certyfikaty głównych urzędów certyfikacji";
            this.btnInstallRootCertyficates.Click += new System.EventHandler(this.btnInstallRootCertyficates_Click);
            // 
            // timer
            // 
            this.timer.Interval = 500;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // cbUseDocumentDate
            // 
            this.cbUseDocumentDate.Location = new System.Drawing.Point(11, 43);
            this.cbUseDocumentDate.Name = "cbUseDocumentDate";
            this.cbUseDocumentDate.Properties.Caption = "Używaj daty aktu jako daty podpisu elektronicznego";
            this.cbUseDocumentDate.Size = new System.Drawing.Size(351, 19);
            this.cbUseDocumentDate.TabIndex = 17;
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(658, 599);
            this.Controls.Add(this.tabs);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "OptionsForm";
            this.Ribbon = this.ribbonControl1;
            this.Text = "OptionsForm";
            this.Activated += new System.EventHandler(this.OptionsForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).EndInit();
            this.tabs.ResumeLayout(false);
            this.tabProxy.ResumeLayout(false);
            this.tabProxy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grProxyCredentials)).EndInit();
            this.grProxyCredentials.ResumeLayout(false);
            this.grProxyCredentials.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyCredentials_Domain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyCredentials_Password.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyCredentials_UserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgProxyCredentials.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyOptions_Port.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyOptions_Local.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyOptions_Address.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyOptions_UseProxy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyOptions_ProxyType.Properties)).EndInit();
            this.tabSiging.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbUseDocumentDate.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage rbpOptions;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgOptions;
        private DevExpress.XtraTab.XtraTabControl tabs;
        private DevExpress.XtraTab.XtraTabPage tabProxy;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        private DevExpress.XtraEditors.GroupControl grProxyCredentials;
        private DevExpress.XtraEditors.TextEdit txtProxyCredentials_Domain;
        private DevExpress.XtraEditors.LabelControl labelControl93;
        private DevExpress.XtraEditors.LabelControl labelControl92;
        private DevExpress.XtraEditors.TextEdit txtProxyCredentials_Password;
        private DevExpress.XtraEditors.TextEdit txtProxyCredentials_UserName;
        private DevExpress.XtraEditors.LabelControl labelControl91;
        private DevExpress.XtraEditors.RadioGroup rgProxyCredentials;
        private DevExpress.XtraEditors.SpinEdit proxyOptions_Port;
        private DevExpress.XtraEditors.CheckEdit proxyOptions_Local;
        private DevExpress.XtraEditors.LabelControl labelControl69;
        private DevExpress.XtraEditors.TextEdit proxyOptions_Address;
        private DevExpress.XtraEditors.LabelControl labelControl68;
        private DevExpress.XtraEditors.CheckEdit proxyOptions_UseProxy;
        private DevExpress.XtraEditors.RadioGroup proxyOptions_ProxyType;
        private System.Windows.Forms.Timer timer;
        private DevExpress.XtraTab.XtraTabPage tabSiging;
        private DevExpress.XtraEditors.SimpleButton btnInstallRootCertyficates;
        private DevExpress.XtraEditors.CheckEdit cbUseDocumentDate;
    }
}
