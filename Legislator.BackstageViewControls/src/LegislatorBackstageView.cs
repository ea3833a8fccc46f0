/*
 * Builds the main window's backstage: a strip with the user name and window buttons, tabs for
 * start, open, new, print, export, share, users and options, and an exit item. Each tab gets an
 * empty container and is mapped to its content controller. When a tab is selected, RefreshTab puts
 * the controller's control into the empty container once and then refreshes it, showing any error
 * instead of throwing. InitializeBackstageView sets which tabs can be used and refreshes the
 * current one, and the Select methods switch tabs, which runs the same refresh through the
 * selection event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Legislator.BackstageViewControls.ContentControls;
using Legislator.BackstageViewControls.Controllers;
using Legislator.Forms.Controllers;
using Legislator.Security.Network.Controllers;

namespace Legislator.BackstageViewControls
{
    /// <summary>
    /// The main window's start view and file menu, in the place of the former
    /// MenuFileBackstageViewControl. Each tab shows the content of one content-control
    /// controller, made when the tab is first selected and refreshed each time it is selected.
    /// </summary>
    public class LegislatorBackstageView : BackstageViewControl
    {
        /// <summary>
        /// One controller per tab; a tab missing here is never filled or refreshed.
        /// </summary>
        private readonly Dictionary<BackstageViewTabItem, IContentControlController> tabControllers = new Dictionary<BackstageViewTabItem, IContentControlController>();
        private readonly BackstageViewTabItem startTabItem, openDocsTabItem, newDocsTabItem, printTabItem, exportTabItem, shareTabItem, networkUsersTabItem, optionsTabItem;
        private readonly BackstageViewButtonItem exitItem;

        public LegislatorBackstageView(IShareContentControlController shareContentControl,
                                       IExportContentControlController exportContentControl,
                                       IPrintContentControlController printContentControl,
                                       IOptionsContentControlController optionsContentControl,
                                       IGetWindowsUserProfileController getWindowsUserProfileController,
                                       INetworkUsersContentControlController networkUsersContentControl,
                                       IRecentlyUsedContentControlController recentlyUsedContentControl,
                                       ITemplatesContentControlController templatesContentControl,
                                       IStartupContentControlController startupContentControl,
                                       ILegislatorProductsKeysControllerSingleton legislatorProductsKeysController,
                                       IMessageBoxControllerSingleton messageBoxController,
                                       ILicFileControllerSingleton licFileController)
        {
            ShareControlController = shareContentControl;
            ExportControlController = exportContentControl;
            PrintControlController = printContentControl;
            OptionsControlController = optionsContentControl;
            // Assigned before CreateControlBox runs, which reads the user name through this
            // controller; building the control box earlier would call it while it is still null.
            GetWindowsUserProfileController = getWindowsUserProfileController;
            NetworkUsersControlController = networkUsersContentControl;
            RecentlyUsedFilesController = recentlyUsedContentControl;
            TemplatesControlController = templatesContentControl;
            StartupControlController = startupContentControl;
            LegislatorProductsKeysController = legislatorProductsKeysController;
            MessageBoxController = messageBoxController;
            LicFileController = licFileController;

            ControlBox = CreateControlBox();
            Controls.Add(ControlBox);

            // The tabs appear in the order of these Add calls, with the separators splitting them
            // into groups.
            startTabItem = AddTab("startTabItem", "Start", startupContentControl);
            openDocsTabItem = AddTab("openDocsTabItem", "Otwórz", recentlyUsedContentControl);
            newDocsTabItem = AddTab("newDocsTabItem", "Nowy", templatesContentControl);
            Items.Add(new BackstageViewItemSeparator() { Name = "separator1" });
            printTabItem = AddTab("printTabItem", "Drukuj", printContentControl);
            exportTabItem = AddTab("exportTabItem", "Eksportuj", exportContentControl);
            shareTabItem = AddTab("shareTabItem", "Udostępnij", shareContentControl);
            networkUsersTabItem = AddTab("networkUsersTabItem", "Użytkownicy", networkUsersContentControl);
            Items.Add(new BackstageViewItemSeparator() { Name = "separator2" });
            optionsTabItem = AddTab("optionsTabItem", "Opcje", optionsContentControl);
            exitItem = new BackstageViewButtonItem() { Name = "exitItem", Caption = "Zakończ" };
            // Closes the form that holds the view; when the view is on no form, nothing happens.
            exitItem.ItemClick += (sender, e) => FindForm()?.Close();
            Items.Add(exitItem);

            // Attached after every tab is in tabControllers, so a selection change always finds
            // its controller.
            SelectedTabChanged += LegislatorBackstageView_SelectedTabChanged;
        }

        public IShareContentControlController ShareControlController { get; }

        public IExportContentControlController ExportControlController { get; }

        public IPrintContentControlController PrintControlController { get; }

        public IOptionsContentControlController OptionsControlController { get; }

        public IGetWindowsUserProfileController GetWindowsUserProfileController { get; }

        public INetworkUsersContentControlController NetworkUsersControlController { get; }

        public IRecentlyUsedContentControlController RecentlyUsedFilesController { get; }

        public ITemplatesContentControlController TemplatesControlController { get; }

        public IStartupContentControlController StartupControlController { get; }

        public ILegislatorProductsKeysControllerSingleton LegislatorProductsKeysController { get; }

        public IMessageBoxControllerSingleton MessageBoxController { get; }

        public ILicFileControllerSingleton LicFileController { get; }

        /// <summary>
        /// The strip over the view with the Windows user and the window's buttons, which the
        /// hidden ribbon does not show while the view is open.
        /// </summary>
        public Control ControlBox { get; }

        /// <summary>
        /// While false the back button does nothing.
        /// </summary>
        public bool BackButtonEnabled { get; set; } = true;

        /// <summary>
        /// Brings the view up to date each time it is shown: the users tab only for a program run
        /// from a network share, the document tabs only while a document is open, and the selected
        /// tab's content read again (the start tab when none is selected).
        /// </summary>
        public void InitializeBackstageView()
        {
            // Read again on every call, so the users tab follows the licence check's current
            // answer.
            networkUsersTabItem.Visible = LicFileController.WasRunningFromNetworkShare();
            Form form = FindForm();
            // A form with no MDI children, that is, with no open document, disables print, export
            // and share together; a missing form counts the same.
            printTabItem.Enabled = exportTabItem.Enabled = shareTabItem.Enabled = form != null && form.MdiChildren.Length != 0;
            // A selected tab that has just been hidden or disabled falls back to start: with no
            // documents open and print selected, start is shown. A new selection is refreshed by
            // the selection handler, while an unchanged selection is refreshed directly.
            if (SelectedTab == null || !SelectedTab.Visible || !SelectedTab.Enabled)
                SelectedTab = startTabItem;
            else
                RefreshTab(SelectedTab);
        }

        public void RefreshRecentlyUsed()
        {
            // Calls the controller directly, without RefreshTab's container check or error
            // handling, so an exception reaches the caller.
            RecentlyUsedFilesController.RefreshContent();
        }

        /// <summary>
        /// When the view was open on this tab already, its list is read again; otherwise selecting
        /// the tab reads it.
        /// </summary>
        public void SelectOpenDocsTab(bool backstageViewVisible)
        {
            if (backstageViewVisible && SelectedTab == openDocsTabItem)
                RefreshRecentlyUsed();
            else
                SelectedTab = openDocsTabItem;
        }

        public void SelectNewDocsTab()
        {
            SelectedTab = newDocsTabItem;
        }

        public void SelectExportTab(string tabName = null)
        {
            SelectedTab = exportTabItem;
            // tabName, null by default, is handed to the export controller after the tab is
            // selected, so the refresh caused by the selection runs first.
            ExportControlController.SelectTab(tabName);
        }

        public void SelectShareTab()
        {
            SelectedTab = shareTabItem;
        }

        public void SelectOptionsTab(string tabName = null)
        {
            SelectedTab = optionsTabItem;
            // Same order as in SelectExportTab: the tab first, then the options controller's inner
            // tab.
            OptionsControlController.SelectTab(tabName);
        }

        public void ShowPrintPreview(string pdfFilePath)
        {
            // Here the order is reversed: the preview is handed to the print controller before the
            // tab is selected and refreshed.
            PrintControlController.ShowPrintPreview(pdfFilePath);
            SelectedTab = printTabItem;
        }

        /// <summary>
        /// Shown over the window's documents, which it covers while visible.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Brought to the front only when it becomes visible; hiding leaves the z-order alone.
            if (Visible)
                BringToFront();
        }

        protected override void OnBackButtonClick()
        {
            if (!BackButtonEnabled)
                return;
            base.OnBackButtonClick();
        }

        private BackstageViewTabItem AddTab(string name, string caption, IContentControlController controller)
        {
            // The container starts empty, and RefreshTab takes an empty container to mean one not
            // yet filled.
            var tab = new BackstageViewTabItem() { Name = name, Caption = caption, ContentControl = new BackstageViewClientControl() { Name = name + "Container" } };
            // Each tab object is new, so Add never meets a duplicate key.
            tabControllers.Add(tab, controller);
            Items.Add(tab);
            return tab;
        }

        private void LegislatorBackstageView_SelectedTabChanged(object sender, BackstageViewItemEventArgs e)
        {
            // Items that are not tabs are ignored.
            var tab = e.Item as BackstageViewTabItem;
            if (tab != null)
                RefreshTab(tab);
        }

        /// <summary>
        /// Puts the tab's content in on first use and refreshes it; an error is shown, not thrown,
        /// so the view still opens.
        /// </summary>
        private void RefreshTab(BackstageViewTabItem tab)
        {
            IContentControlController controller;
            // Tabs without a controller, none of which AddTab makes, are left alone.
            if (!tabControllers.TryGetValue(tab, out controller))
                return;
            try
            {
                // Content is added only once; if reading ContentControl throws, the container
                // stays empty and the next refresh tries again.
                if (tab.ContentControl.Controls.Count == 0)
                {
                    Control content = controller.ContentControl;
                    // Fills the container so the content resizes with the view.
                    content.Dock = DockStyle.Fill;
                    tab.ContentControl.Controls.Add(content);
                }
                controller.RefreshContent();
            }
            catch (Exception ex)
            {
                // Errors from both building and refreshing end here, so selecting a failing tab
                // shows the error and the view stays usable.
                MessageBoxController.ShowException(ex);
            }
        }

        private Control CreateControlBox()
        {
            // Right-to-left flow puts the first control added at the right edge: close, maximize
            // and minimize, with the user name to their left. WrapContents off keeps them in one
            // row, and the height of 28 fits a 24-pixel button with 2 pixels of margin above and
            // below.
            var box = new FlowLayoutPanel() { Name = "controlBox", Dock = DockStyle.Top, Height = 28, FlowDirection = FlowDirection.RightToLeft, WrapContents = false };
            box.Controls.Add(ControlBoxButton("closeButton", "\u2715", form => form.Close()));
            // Toggles: a maximized window goes back to normal, and any other state, minimized
            // included, goes to maximized.
            box.Controls.Add(ControlBoxButton("maximizeButton", "\u25A1", form => form.WindowState = form.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized));
            box.Controls.Add(ControlBoxButton("minimizeButton", "\u2013", form => form.WindowState = FormWindowState.Minimized));
            // The user name is read once, when the strip is built.
            box.Controls.Add(new LabelControl() { Name = "userLabel", Text = GetWindowsUserProfileController.GetUserName(), Margin = new Padding(3, 7, 12, 3) });
            return box;
        }

        private SimpleButton ControlBoxButton(string name, string text, Action<Form> action)
        {
            // TabStop off keeps the buttons out of the keyboard tab order.
            var button = new SimpleButton() { Name = name, Text = text, Size = new Size(34, 24), Margin = new Padding(1, 2, 1, 2), TabStop = false };
            button.Click += (sender, e) =>
            {
                // The form is looked up at click time because the buttons are made in the
                // constructor, when the view is not yet on any form.
                Form form = FindForm();
                if (form != null)
                    action(form);
            };
            return button;
        }
    }
}
