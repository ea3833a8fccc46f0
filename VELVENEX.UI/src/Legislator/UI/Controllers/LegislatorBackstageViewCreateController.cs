/*
 * Builds LegislatorBackstageView instances from one shared set of content-control controllers. The
 * constructor stores the injected controllers in read-only properties. It also reads
 * PrintController out of the print content control and RecentlyUsedFilesController out of the
 * recently-used content control, so those two are not injected on their own.
 * CreateLegislatorBackstageViewControl passes the stored controllers to the view's constructor,
 * then applies fixed appearance and layout settings and uses the given name as both Name and Text.
 * Each call returns a new view, but every view made by one instance shares the same controller
 * objects.
 */
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using Legislator.BackstageViewControls;
using Legislator.BackstageViewControls.Controllers;
using Legislator.BackstageViewControls.ContentControls;
using Legislator.BackstageViewControls.OptionsControls.Product;
using Legislator.Forms.Controllers;
using Legislator.Security.Network.Controllers;
using System.Drawing;

namespace Legislator.UI.Controllers
{
    /// <summary>
    /// This controller knows how to create/configure new <see cref="LegislatorBackstageView"/> object
    /// </summary>
    public class LegislatorBackstageViewCreateController : ILegislatorBackstageViewCreateController
    {
        /// <summary>
        /// Not a constructor argument: copied from PrintContentControl.PrintController when this
        /// object is built.
        /// </summary>
        public IPrintController PrintController { get; }
        public IPrintContentControlController PrintContentControl { get; }
        public IExportContentControlController ExportContentControl { get; }
        public IShareContentControlController ShareContentControl { get; }
        
        public ILegislatorProductsKeysControllerSingleton LegislatorProductsKeysController { get; }
        public IMessageBoxControllerSingleton MessageBoxController { get; }
        public IStartupContentControlController StartupControl { get; }
        public ITemplatesContentControlController TemplatesControl { get; }
        /// <summary>
        /// Not a constructor argument: copied from the RecentlyUsedFilesController of the
        /// recently-used content control.
        /// </summary>
        public IRecentlyUsedFilesController RecentlyUsedFilesController { get; }
        public IRecentlyUsedContentControlController RecentlyUsedContentControl { get; }
        public IGetWindowsUserProfileController GetWindowsUserProfileController { get; }
        public IOptionsContentControlController OptionsControl { get; }
        public INetworkUsersContentControlController NetworkUsersControl { get; }
        public ILicFileControllerSingleton LicFileController { get; }

        /// <summary>
        /// Each argument is stored as given, except that printContentControl and
        /// recentlyUsedContentControl are also dereferenced for their nested controllers. A null in
        /// either of those two throws here.
        /// </summary>
        public LegislatorBackstageViewCreateController(IShareContentControlController shareContentControl,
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
                                                    ILicFileControllerSingleton licFileControllerSingleton)

        {
            MessageBoxController = messageBoxController;
            LegislatorProductsKeysController = legislatorProductsKeysController;
            TemplatesControl = templatesContentControl;
            RecentlyUsedFilesController = recentlyUsedContentControl.RecentlyUsedFilesController;
            RecentlyUsedContentControl = recentlyUsedContentControl;
            StartupControl = startupContentControl;
            GetWindowsUserProfileController = getWindowsUserProfileController;
            PrintContentControl = printContentControl;
            PrintController = printContentControl.PrintController;
            ExportContentControl = exportContentControl;
            ShareContentControl = shareContentControl;
            OptionsControl = optionsContentControl;
            NetworkUsersControl = networkUsersContentControl;
            LicFileController = licFileControllerSingleton;
        }

        public LegislatorBackstageView CreateLegislatorBackstageViewControl(string name)
        {
            // The view takes the same twelve controllers in the same order as this class's
            // constructor. The two derived controllers are not passed separately; the view
            // receives their content controls instead.
            LegislatorBackstageView backstageView = new LegislatorBackstageView(
                                            ShareContentControl,
                                            ExportContentControl,
                                            PrintContentControl,
                                            OptionsControl,
                                            GetWindowsUserProfileController,
                                            NetworkUsersControl,
                                            RecentlyUsedContentControl,
                                            TemplatesControl,
                                            StartupControl,
                                            LegislatorProductsKeysController,
                                            MessageBoxController,
                                            LicFileController)
            {
                BackButtonEnabled = true
            };

            backstageView.ColorScheme = RibbonControlColorScheme.Default;
            // Fixed font for every created view; the charset byte is passed through unchanged.
            backstageView.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            backstageView.LeftPaneMinWidth = 190;
            // Location and Size are fixed pixel values, so the view starts at (12, 153) and spans
            // 1167 by 629 until the caller's layout changes it.
            backstageView.Location = new Point(12, 153);
            // The same name is used for Name and Text, so each view created with a distinct name
            // can be told apart both by lookup and by its shown text.
            backstageView.Name = name;
            // Cleared so a newly created view starts with no tab selected.
            backstageView.SelectedTab = null;
            backstageView.ShowBackButton = false;
            backstageView.Size = new Size(1167, 629);
            backstageView.Style = BackstageViewStyle.Office2013;
            backstageView.TabIndex = 0;
            backstageView.Text = name;

            return backstageView;
        }
    }
}
