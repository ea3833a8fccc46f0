namespace VELVENEX.UI.Controls
{
    partial class MenuFileBackstageViewControl
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz, jeżeli nie.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.backstageViewControl = new DevExpress.XtraBars.Ribbon.BackstageViewControl();
            this.btnNewsContainer = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.btnRecentlyUsedContainer = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.btnNewContainer = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.btnSaveAndSendContainer = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.btnHelpContainer = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.btnNetworkUsersContainer = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.btnNewLegalAct = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.btnSave = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.btnSaveAs = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.btnOpen = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.btnClose = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.separator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.btnNews = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.btnRecentlyUsed = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.btnNew = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.btnSaveAndSend = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.btnHelp = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.btnNetworkUsers = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.separator2 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.btnClearMRUList = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.separator3 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.btnUPE = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.btnSOLLALOR = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.btnStartPage = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.btnOptions = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.btnExit = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            this.backstageViewControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // backstageViewControl
            // 
            this.backstageViewControl.ColorScheme = DevExpress.XtraBars.Ribbon.RibbonControlColorScheme.Blue;
            this.backstageViewControl.Controls.Add(this.btnNewsContainer);
            this.backstageViewControl.Controls.Add(this.btnRecentlyUsedContainer);
            this.backstageViewControl.Controls.Add(this.btnNewContainer);
            this.backstageViewControl.Controls.Add(this.btnSaveAndSendContainer);
            this.backstageViewControl.Controls.Add(this.btnHelpContainer);
            this.backstageViewControl.Controls.Add(this.btnNetworkUsersContainer);
            this.backstageViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backstageViewControl.Items.Add(this.btnNewLegalAct);
            this.backstageViewControl.Items.Add(this.btnSave);
            this.backstageViewControl.Items.Add(this.btnSaveAs);
            this.backstageViewControl.Items.Add(this.btnOpen);
            this.backstageViewControl.Items.Add(this.btnClose);
            this.backstageViewControl.Items.Add(this.separator1);
            this.backstageViewControl.Items.Add(this.btnNews);
            this.backstageViewControl.Items.Add(this.btnRecentlyUsed);
            this.backstageViewControl.Items.Add(this.btnNew);
            this.backstageViewControl.Items.Add(this.btnSaveAndSend);
            this.backstageViewControl.Items.Add(this.btnHelp);
            this.backstageViewControl.Items.Add(this.btnNetworkUsers);
            this.backstageViewControl.Items.Add(this.separator2);
            this.backstageViewControl.Items.Add(this.btnClearMRUList);
            this.backstageViewControl.Items.Add(this.separator3);
            this.backstageViewControl.Items.Add(this.btnUPE);
            this.backstageViewControl.Items.Add(this.btnSOLLALOR);
            this.backstageViewControl.Items.Add(this.btnStartPage);
            this.backstageViewControl.Items.Add(this.backstageViewItemSeparator1);
            this.backstageViewControl.Items.Add(this.btnOptions);
            this.backstageViewControl.Items.Add(this.btnExit);
            this.backstageViewControl.Location = new System.Drawing.Point(0, 0);
            this.backstageViewControl.Name = "backstageViewControl";
            this.backstageViewControl.SelectedTab = this.btnNew;
            this.backstageViewControl.SelectedTabIndex = 8;
            this.backstageViewControl.Size = new System.Drawing.Size(696, 585);
            this.backstageViewControl.TabIndex = 0;
            // 
            // btnNewsContainer
            // 
            this.btnNewsContainer.Name = "btnNewsContainer";
            this.btnNewsContainer.TabIndex = 4;
            // 
            // btnRecentlyUsedContainer
            // 
            this.btnRecentlyUsedContainer.Name = "btnRecentlyUsedContainer";
            this.btnRecentlyUsedContainer.TabIndex = 0;
            // 
            // btnNewContainer
            // 
            this.btnNewContainer.Name = "btnNewContainer";
            this.btnNewContainer.TabIndex = 1;
            // 
            // btnSaveAndSendContainer
            // 
            this.btnSaveAndSendContainer.Name = "btnSaveAndSendContainer";
            this.btnSaveAndSendContainer.TabIndex = 5;
            // 
            // btnHelpContainer
            // 
            this.btnHelpContainer.Name = "btnHelpContainer";
            this.btnHelpContainer.TabIndex = 2;
            // 
            // btnNetworkUsersContainer
            // 
            this.btnNetworkUsersContainer.Name = "btnNetworkUsersContainer";
            this.btnNetworkUsersContainer.TabIndex = 3;
            // 
            // btnNewLegalAct
            // 
            this.btnNewLegalAct.Caption = "Nowy";
            this.btnNewLegalAct.Glyph = global::VELVENEX.UI.Properties.Resources.nowyDokument16;
            this.btnNewLegalAct.Name = "btnNewLegalAct";
            this.btnNewLegalAct.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnNewLegalAct_ItemClick);
            // 
            // btnSave
            // 
            this.btnSave.AppearanceDisabled.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnSave.AppearanceDisabled.Options.UseForeColor = true;
            this.btnSave.Caption = "Zapisz";
            this.btnSave.Glyph = global::VELVENEX.UI.Properties.Resources.Save_16x16;
            this.btnSave.GlyphDisabled = global::VELVENEX.UI.Properties.Resources.Save_disable_16x16;
            this.btnSave.Name = "btnSave";
            this.btnSave.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnSave_Click);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.AppearanceDisabled.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnSaveAs.AppearanceDisabled.Options.UseForeColor = true;
            this.btnSaveAs.Caption = "Zapisz jako";
            this.btnSaveAs.Glyph = global::VELVENEX.UI.Properties.Resources.SaveAs_16x16;
            this.btnSaveAs.GlyphDisabled = global::VELVENEX.UI.Properties.Resources.SaveAs_disable_16x16;
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnSaveAs_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Caption = "Otwórz";
            this.btnOpen.Glyph = global::VELVENEX.UI.Properties.Resources.Open_16x16;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnOpen_Click);
            // 
            // btnClose
            // 
            this.btnClose.AppearanceDisabled.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnClose.AppearanceDisabled.Options.UseForeColor = true;
            this.btnClose.Caption = "Zamknij";
            this.btnClose.Glyph = global::VELVENEX.UI.Properties.Resources.CloseApplication16;
            this.btnClose.GlyphDisabled = global::VELVENEX.UI.Properties.Resources.CloseApplication_disable_16x16;
            this.btnClose.Name = "btnClose";
            this.btnClose.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnClose_Click);
            // 
            // separator1
            // 
            this.separator1.Name = "separator1";
            // 
            // btnNews
            // 
            this.btnNews.Caption = "Aktualności";
            this.btnNews.ContentControl = this.btnNewsContainer;
            this.btnNews.Name = "btnNews";
            this.btnNews.Selected = false;
            // 
            // btnRecentlyUsed
            // 
            this.btnRecentlyUsed.Caption = "Ostatnio\r\nużywane";
            this.btnRecentlyUsed.ContentControl = this.btnRecentlyUsedContainer;
            this.btnRecentlyUsed.Name = "btnRecentlyUsed";
            this.btnRecentlyUsed.Selected = false;
            this.btnRecentlyUsed.SelectedChanged += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnRecentlyUsed_SelectedChanged);
            // 
            // btnNew
            // 
            this.btnNew.Caption = "Utwórz / Importuj";
            this.btnNew.ContentControl = this.btnNewContainer;
            this.btnNew.Name = "btnNew";
            this.btnNew.Selected = true;
            this.btnNew.SelectedChanged += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnNew_SelectedChanged);
            // 
            // btnSaveAndSend
            // 
            this.btnSaveAndSend.Caption = "Zapisz i\r\nwyślij";
            this.btnSaveAndSend.ContentControl = this.btnSaveAndSendContainer;
            this.btnSaveAndSend.Name = "btnSaveAndSend";
            this.btnSaveAndSend.Selected = false;
            this.btnSaveAndSend.SelectedChanged += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnSaveAndSend_SelectedChanged);
            // 
            // btnHelp
            // 
            this.btnHelp.Caption = "Pomoc";
            this.btnHelp.ContentControl = this.btnHelpContainer;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Selected = false;
            this.btnHelp.SelectedChanged += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnHelp_SelectedChanged);
            // 
            // btnNetworkUsers
            // 
            this.btnNetworkUsers.Caption = "Użytkownicy";
            this.btnNetworkUsers.ContentControl = this.btnNetworkUsersContainer;
            this.btnNetworkUsers.Name = "btnNetworkUsers";
            this.btnNetworkUsers.Selected = false;
            this.btnNetworkUsers.SelectedChanged += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnNetworkUsers_SelectedChanged);
            // 
            // separator2
            // 
            this.separator2.Name = "separator2";
            // 
            // btnClearMRUList
            // 
            this.btnClearMRUList.Caption = "Wyczyść listę";
            this.btnClearMRUList.Glyph = global::VELVENEX.UI.Properties.Resources.Erase16;
            this.btnClearMRUList.Name = "btnClearMRUList";
            this.btnClearMRUList.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnClearMRUList_ItemClick);
            // 
            // separator3
            // 
            this.separator3.Name = "separator3";
            // 
            // btnUPE
            // 
            this.btnUPE.Caption = "Wyślij do ogłoszenia";
            this.btnUPE.Glyph = global::VELVENEX.UI.Properties.Resources.upe_logo_aplikacji2_16x16;
            this.btnUPE.Name = "btnUPE";
            this.btnUPE.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnUPE_ItemClick);
            // 
            // btnSOLLALOR
            // 
            this.btnSOLLALOR.Caption = "Baza Aktów Własnych";
            this.btnSOLLALOR.Glyph = global::VELVENEX.UI.Properties.Resources.SOLLALOR_ikona16x16;
            this.btnSOLLALOR.Name = "btnSOLLALOR";
            this.btnSOLLALOR.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnSOLLALOR_ItemClick);
            // 
            // btnStartPage
            // 
            this.btnStartPage.Caption = "Strona początkowa";
            this.btnStartPage.Glyph = global::VELVENEX.UI.Properties.Resources.start16;
            this.btnStartPage.Name = "btnStartPage";
            this.btnStartPage.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnStartPage_ItemClick);
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // btnOptions
            // 
            this.btnOptions.Caption = "Opcje";
            this.btnOptions.Glyph = global::VELVENEX.UI.Properties.Resources.ApplicationOptions;
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnOptions_Click);
            // 
            // btnExit
            // 
            this.btnExit.Caption = "Zakończ";
            this.btnExit.Glyph = global::VELVENEX.UI.Properties.Resources.CloseHeaderAndFooter_16x16;
            this.btnExit.Name = "btnExit";
            this.btnExit.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.btnExit_Click);
            // 
            // MenuFileBackstageViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.backstageViewControl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MenuFileBackstageViewControl";
            this.Size = new System.Drawing.Size(696, 585);
            this.backstageViewControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.BackstageViewControl backstageViewControl;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnSave;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnSaveAs;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnOpen;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnClose;
        private DevExpress.XtraBars.Ribbon.BackstageViewClientControl btnRecentlyUsedContainer;
        private DevExpress.XtraBars.Ribbon.BackstageViewTabItem btnRecentlyUsed;
        private DevExpress.XtraBars.Ribbon.BackstageViewClientControl btnNewContainer;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator separator1;
        private DevExpress.XtraBars.Ribbon.BackstageViewTabItem btnNew;
        private DevExpress.XtraBars.Ribbon.BackstageViewClientControl btnHelpContainer;
        private DevExpress.XtraBars.Ribbon.BackstageViewTabItem btnHelp;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator separator2;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnOptions;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnExit;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnClearMRUList;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator separator3;
        private DevExpress.XtraBars.Ribbon.BackstageViewClientControl btnNetworkUsersContainer;
        private DevExpress.XtraBars.Ribbon.BackstageViewTabItem btnNetworkUsers;
        private DevExpress.XtraBars.Ribbon.BackstageViewClientControl btnNewsContainer;
        private DevExpress.XtraBars.Ribbon.BackstageViewTabItem btnNews;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnUPE;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnSOLLALOR;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnNewLegalAct;
        private DevExpress.XtraBars.Ribbon.BackstageViewButtonItem btnStartPage;
        private DevExpress.XtraBars.Ribbon.BackstageViewClientControl btnSaveAndSendContainer;
        private DevExpress.XtraBars.Ribbon.BackstageViewTabItem btnSaveAndSend;



    }
}
