using System;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using VELVENEX.UI.Controls.StartPageControls;
using VELVENEX.Editor.Plugins;
using VELVENEX.UI.Forms;
using VELVENEX.Security;
using Solmeren.Controls.Security;
using VELVENEXSettings = VELVENEX.Configuration.VELVENEXSettings;

namespace VELVENEX.UI.Controls
{
    /// <summary>
    /// Control used in backstage view
    /// </summary>
    public partial class MenuFileBackstageViewControl : UserControl, IMenuFileBackstageViewControl
    {
        private bool m_ShowNews;
        /// <summary>
        /// Show or hide "job news" section
        /// </summary>
        public bool ShowNews
        {
            get { return m_ShowNews; }
            set
            {
                if (value == true)
                {
                    // The news control is created at most once. Setting ShowNews to false only
                    // hides the tab and keeps the control in the container.
                    if (btnNewsContainer.Controls.Count == 0)
                    {
                        LegislatorStartPageControl slpc = new LegislatorStartPageControl() { Dock = DockStyle.Fill };
                        btnNewsContainer.Controls.Add(slpc);
                    }
                }
                btnNews.Visible = value;
                // Load reads this value to choose the first tab, so it must be set before Load for
                // the menu to open on News.
                m_ShowNews = value;
            }
        }

       
        /// <summary>
        /// Show application button open/save/close buttons
        /// </summary>
        /// 
        private bool m_FileHandlingButtonsVisibility = true;
        public bool FileHandlingButtonsVisibility
        {
            get
            {
                return m_FileHandlingButtonsVisibility;
            }
            set
            {
                try
                {
                    btnSave.Visible = value;
                    btnSaveAs.Visible = value;
                    btnClose.Visible = value;
                    // The Save and send tab is hidden together with the file buttons, while Open
                    // stays visible.
                    btnSaveAndSend.Visible = value;
                }
                catch{}
                // The stored value is updated even when changing the visibility of an item throws.
                m_FileHandlingButtonsVisibility = value;
            }
        }

       
        private MenuFileBackstageViewControl()
        {
            InitializeComponent();
            // The designer leaves btnNew selected; the constructor clears this, and Load then
            // picks the News or Recently used tab.
            backstageViewControl.SelectedTab = null;
            // The clear-list button and its separator start hidden. Only selecting the Recently
            // used tab shows them, and the other tabs hide them again.
            separator2.Visible = false;
            btnClearMRUList.Visible = false;

            Application.DoEvents();
            this.Load += new EventHandler(MenuFileBackstageViewControl_Load);

            // The recently used list is built and loaded in the constructor, so it is ready before
            // the tab is first selected.
            PreloadRecentlyUsed();
        }

        /// <summary>
        /// Backstage view
        /// </summary>
        /// <param name="ribbon">Ribbon in which this view is used</param>
        public MenuFileBackstageViewControl(RibbonControl ribbon)
            : this()
        {
            Ribbon = ribbon;
            // Without a ribbon the start page button is hidden, HideMenu does nothing, MenuHidden
            // is never raised and ParentMainForm returns null.
            if (ribbon != null)
            {
                // This control becomes the drop-down shown by the ribbon's application button.
                Ribbon.ApplicationButtonDropDownControl = this;
            }
            else
            {
                StartButtonVisible = false;
            }

            // The network users tab is shown only for a Demo or Normal license when the
            // application does not run from the local computer.
            btnNetworkUsers.Visible = (Program.LicenseType == LicenseType.Demo ||
                    Program.LicenseType == LicenseType.Normal) &&
                    Program.AppLocation != ApplicationLocation.LocalComputer;

            Application.DoEvents();
        }

        /// <summary>
        /// Ribbon on which this view is used
        /// </summary>
        public RibbonControl Ribbon
        {
            get;
            private set;
        }

        void MenuFileBackstageViewControl_Load(object sender, EventArgs e)
        {
            Application.DoEvents();
            if (ShowNews)
            {
                backstageViewControl.SelectedTab = btnNews;
            }
            else
            {
                backstageViewControl.SelectedTab = btnRecentlyUsed;
            }
        }

        /// <summary>
        /// Refresh the content
        /// </summary>
        public void RefreshContent()
        {
            // This does nothing while ShowNews is false or before the news control was created,
            // and also when the first child is not a LegislatorStartPageControl.
            if (ShowNews == true && btnNewsContainer.Controls.Count > 0)
            {
                LegislatorStartPageControl spc = btnNewsContainer.Controls[0] as LegislatorStartPageControl;
                if (spc != null)
                {
                    spc.InitializeContent();
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Check for any program updates
        /// </summary>
        /// 
        public void CheckUpdate()
        {
            // The same guards apply here: no update check runs unless the news control exists and
            // ShowNews is true.
            if (ShowNews == true && btnNewsContainer.Controls.Count > 0)
            {
                LegislatorStartPageControl spc = btnNewsContainer.Controls[0] as LegislatorStartPageControl;
                if (spc != null)
                {
                    spc.CheckUpdate();
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Hides application button menu
        /// </summary>
        public void HideMenu()
        {
            if (Ribbon != null)
            {
                Ribbon.HideApplicationButtonContentControl();
                Application.DoEvents();
                // MenuHidden is raised only when a ribbon is attached.
                if (MenuHidden != null)
                    MenuHidden(this, new EventArgs());
            }
        }

        /// <summary>
        /// Main form hosting the ribbon
        /// </summary>
        public MainForm ParentMainForm
        {
            get
            {
                if (Ribbon != null)
                {
                    try
                    {
                        // Any exception from GetParentForm gives null, as does a parent form that
                        // is not a MainForm.
                        return Ribbon.GetParentForm() as MainForm;
                    }
                    catch { }
                }
                return null;
            }
        }

        /// <summary>
        /// Enables save action button
        /// </summary>
        public bool SaveButtonEnabled
        {
            get
            {
                return btnSave.Enabled;
            }
            set
            {
                btnSave.Enabled = value;
            }
        }

        /// <summary>
        /// Enables save as action button
        /// </summary>
        public bool SaveAsButtonEnabled
        {
            get
            {
                return btnSaveAs.Enabled;
            }
            set
            {
                btnSaveAs.Enabled = value;
            }
        }

        /// <summary>
        /// Enables open action button
        /// </summary>
        public bool OpenButtonEnabled
        {
            get
            {
                return btnOpen.Enabled;
            }
            set
            {
                btnOpen.Enabled = value;
            }
        }

        /// <summary>
        /// Enables close action button
        /// </summary>
        public bool CloseButtonEnabled
        {
            get
            {
                return btnClose.Enabled;
            }
            set
            {
                btnClose.Enabled = value;
            }
        }

        /// <summary>
        /// Enables options button
        /// </summary>
        public bool OptionsButtonEnabled
        {
            get
            {
                return btnOptions.Enabled;
            }
            set
            {
                btnOptions.Enabled = value;
            }
        }

        /// <summary>
        /// Enables start page button
        /// </summary>
        public bool StartButtonVisible
        {
            get
            {
                return btnStartPage.Visible;
            }
            set
            {
                btnStartPage.Visible = value;
            }
        }

        /// <summary>
        /// Enables exit action button
        /// </summary>
        public bool ExitButtonEnabled
        {
            get
            {
                return btnExit.Enabled;
            }
            set
            {
                btnExit.Enabled = value;
            }
        }

        /// <summary>
        /// Occurs when save button was clicked
        /// </summary>
        public event EventHandler SaveButtonClicked;

        /// <summary>
        /// Occurs when save as button was clicked
        /// </summary>
        public event EventHandler SaveAsButtonClicked;

        /// <summary>
        /// Occurs when open button was clicked
        /// </summary>
        public event EventHandler OpenButtonClicked;

        /// <summary>
        /// Occurs when close button was clicked
        /// </summary>
        public event EventHandler CloseButtonClicked;

        /// <summary>
        /// Occurs when options button was clicked
        /// </summary>
        public event EventHandler OptionsButtonClicked;

        /// <summary>
        /// Occurs when exit button was clicked
        /// </summary>
        public event EventHandler ExitButtonClicked;

        /// <summary>
        /// Occurs when control menu is hidden
        /// </summary>
        public event EventHandler MenuHidden;

        /// <summary>
        /// Event: occurs when "New" button is clicked
        /// </summary>
        public event EventHandler NewButtonClicked;

        /// <summary>
        /// Event: occurs when recently used file is opened
        /// </summary>
        public event EventHandler OpenRecentlyUsedFile;

        /// <summary>
        /// Event: import budget resolution button click
        /// </summary>
        public event EventHandler ImportBudgetResolutionClicked;

        /// <summary>
        /// Even: import etap file button click
        /// </summary>
        public event EventHandler ImportNordaria;

        /// <summary>
        /// Event: import lapx file button click
        /// </summary>
        public event EventHandler ImportLapx;

        /// <summary>
        /// Event: import xml file button click
        /// </summary>
        public event EventHandler ImportXml;

        /// <summary>
        /// Event: new amendment legal act button click
        /// </summary>
        public event EventHandler NewAmendmentLegalActButtonClicked;

        /// <summary>
        /// Event: new amendment with tracking changes legal act button click
        /// </summary>
        public event EventHandler NewTrackingChangesAmendmentLegalActButtonClicked;

        /// <summary>
        /// Event: new legal act button click
        /// </summary>
        public event EventHandler NewTjButtonClicked;

        /// <summary>
        /// Event: UPE integration button click
        /// </summary>
        public event EventHandler UPEButtonClicked;

        /// <summary>
        /// Event: SOLLALOR integration button click
        /// </summary>
        public event EventHandler SOLLALORButtonClicked;

        /// <summary>
        /// Event: start page integration button click
        /// </summary>
        public event EventHandler StartPageButtonClicked;

        /// <summary>
        /// Event: plugin action execution requested
        /// </summary>
        public event EventHandler<Solmeren.CommonClasses.EventArgs<IPluginLegislatorAction>> PluginLegislatorActionExecute;

        /// <summary>
        /// Occurs when one of the recently used files is selected
        /// </summary>
        /// <param name="filename"></param>
        public void OpenRecentlyUsed(string filename)
        {
            // The sender passed to OpenRecentlyUsedFile is the file name string, not this control,
            // so handlers must read the path from sender.
            if (OpenRecentlyUsedFile != null)
                OpenRecentlyUsedFile(filename, EventArgs.Empty);
        }

        /// <summary>
        /// Raises new button click action
        /// </summary>
        public void RaiseNewButtonClick()
        {
            if (NewButtonClicked != null)
                NewButtonClicked(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises import budget resolution button click action
        /// </summary>
        public void RaiseImportBudgetResolutionClick()
        {
            if (ImportBudgetResolutionClicked != null)
                ImportBudgetResolutionClicked(this, EventArgs.Empty);
        }

        public void RaiseImportXml()
        {
            if (ImportXml != null)
                ImportXml(this, EventArgs.Empty);
        }

        public void RaiseImportNordaria()
        {
            if (ImportNordaria != null)
                ImportNordaria(this, EventArgs.Empty);
        }

        public void RaiseImportLapx()
        {
            if (ImportLapx != null)
                ImportLapx(this, EventArgs.Empty);
        }

        public void RaiseNewAmendmentLegalAct()
        {
            if (NewAmendmentLegalActButtonClicked != null)
                NewAmendmentLegalActButtonClicked(this, EventArgs.Empty);
        }

        public void RaiseNewTrackingChangesAmendmentLegalAct()
        {
            if (NewTrackingChangesAmendmentLegalActButtonClicked != null)
                NewTrackingChangesAmendmentLegalActButtonClicked(this, EventArgs.Empty);
        }

        public void RaiseNewTj()
        {
            if (NewTjButtonClicked != null)
                NewTjButtonClicked(this, EventArgs.Empty);
        }

        /// <summary>
        /// Executes specific plugin action
        /// </summary>
        /// <param name="action"></param>
        public void ExecutePluginAction(IPluginLegislatorAction action)
        {
            // The action is passed to handlers wrapped in event arguments, with this control as
            // the sender.
            if (PluginLegislatorActionExecute != null)
                PluginLegislatorActionExecute(this, new Solmeren.CommonClasses.EventArgs<IPluginLegislatorAction>(action));
        }

        /// <summary>
        /// Refreshes recently used list
        /// </summary>
        public void ReloadRecentlyUsed()
        {
            // If the list control does not exist yet, PreloadRecentlyUsed creates it and loads it.
            // Otherwise the existing control reloads its data.
            RecentlyUsedControl l_FO = btnRecentlyUsedContainer.GetControl<RecentlyUsedControl>();
            if (l_FO == null)
            {
                PreloadRecentlyUsed();
                return;
            }
            l_FO.LoadData();
        }

        private void PreloadRecentlyUsed()
        {
            // The Controls.Count check makes repeated calls a no-op, so the constructor,
            // ReloadRecentlyUsed and tab selection never add a second list.
            if (btnRecentlyUsedContainer.Controls.Count == 0)
            {
                // The value returned by LoadData is what gets added to the container.
                btnRecentlyUsedContainer.Controls.Add(new RecentlyUsedControl(this) { Dock = DockStyle.Fill }.LoadData());
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Raises save button clicked action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, BackstageViewItemEventArgs e)
        {
            // The menu is hidden and MenuHidden raised before the action event, so the action runs
            // with the backstage view already closed. The same order is kept in the other open,
            // save, close, options and exit handlers.
            HideMenu();
            if (SaveButtonClicked != null)
                SaveButtonClicked(sender, e);
        }

        /// <summary>
        /// Raises save as button clicked action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveAs_Click(object sender, BackstageViewItemEventArgs e)
        {
            HideMenu();
            if (SaveAsButtonClicked != null)
                SaveAsButtonClicked(sender, e);
        }

        /// <summary>
        /// Raises open button clicked action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpen_Click(object sender, BackstageViewItemEventArgs e)
        {
            HideMenu();
            if (OpenButtonClicked != null)
                OpenButtonClicked(sender, e);
        }

        /// <summary>
        /// Raises clourse button clicked action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, BackstageViewItemEventArgs e)
        {
            HideMenu();
            if (CloseButtonClicked != null)
                CloseButtonClicked(sender, e);
        }

        /// <summary>
        /// Raises options button clicked action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOptions_Click(object sender, BackstageViewItemEventArgs e)
        {
            HideMenu();
            if (OptionsButtonClicked != null)
                OptionsButtonClicked(sender, e);
        }

        /// <summary>
        /// Raises exit button clicked action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, BackstageViewItemEventArgs e)
        {
            HideMenu();
            if (ExitButtonClicked != null)
                ExitButtonClicked(sender, e);
        }

        /// <summary>
        /// Switches to "recently used files" control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRecentlyUsed_SelectedChanged(object sender, BackstageViewItemEventArgs e)
        {
            // This runs on every selection change of this tab. The list is created only if the
            // constructor did not already create it.
            PreloadRecentlyUsed();
            btnClearMRUList.Visible = true;
            separator2.Visible = true;
        }

        /// <summary>
        /// Clears MRU list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClearMRUList_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            // When no list control exists there is nothing to clear, and the click is ignored.
            RecentlyUsedControl l_FO = btnRecentlyUsedContainer.GetControl<RecentlyUsedControl>();
            if (l_FO != null)
                l_FO.ClearMRUList();
        }

        /// <summary>
        /// Switches to "New" control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNew_SelectedChanged(object sender, BackstageViewItemEventArgs e)
        {
            // Each tab's content control is created on first selection only. Later selections
            // reuse it, which keeps its state.
            if (btnNewContainer.Controls.Count == 0)
            {
                btnNewContainer.Controls.Add(new NewFileControl(this) { Dock = DockStyle.Fill });
            }
            btnClearMRUList.Visible = false;
            separator2.Visible = false;
        }

        /// <summary>
        /// Switches to help control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_SelectedChanged(object sender, BackstageViewItemEventArgs e)
        {
            if (btnHelpContainer.Controls.Count == 0)
            {
                btnHelpContainer.Controls.Add(new HelpControl(this) { Dock = DockStyle.Fill });
            }
            btnClearMRUList.Visible = false;
            separator2.Visible = false;
        }

        /// <summary>
        /// Swithches to network users control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNetworkUsers_SelectedChanged(object sender, BackstageViewItemEventArgs e)
        {
            if (btnNetworkUsersContainer.Controls.Count == 0)
            {
                // The network users list loads its data only when the control is created. Later
                // selections of the tab do not reload it.
                btnNetworkUsersContainer.Controls.Add(new NetworkUsersControl(this) { Dock = DockStyle.Fill }.LoadData());
            }
            btnClearMRUList.Visible = false;
            separator2.Visible = false;
        }

        /// <summary>
        /// Raises UPE button clicked action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUPE_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            // Unlike the file buttons, UPE, SOLLALOR, new legal act and start page clicks do not hide
            // the menu first.
            if (UPEButtonClicked != null)
                UPEButtonClicked(sender, e);
        }

        /// <summary>
        /// Raises SOLLALOR integration button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSOLLALOR_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            if (SOLLALORButtonClicked != null)
                SOLLALORButtonClicked(sender, e);
        }

        /// <summary>
        /// Raises new legal act button clicked action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNewLegalAct_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            // This raises the same event as RaiseNewButtonClick, but the sender is the clicked
            // item rather than this control.
            if (NewButtonClicked != null)
                NewButtonClicked(sender, e);
        }

        /// <summary>
        /// Raises start page button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStartPage_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            if (StartPageButtonClicked != null)
                StartPageButtonClicked(sender, e);
        }

        private void btnSaveAndSend_SelectedChanged(object sender, BackstageViewItemEventArgs e)
        {
            // Selecting this tab leaves the visibility of the clear-list button and its separator
            // unchanged.
            if (btnSaveAndSendContainer.Controls.Count == 0)
            {
                btnSaveAndSendContainer.Controls.Add(new SaveAndSendControl(this) { Dock = DockStyle.Fill });
            }
        }
    }
}
