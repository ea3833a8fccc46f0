using System.Windows.Forms;
using Legislator.Security.Network.Controllers;
using VELVENEX.UI.Controls;

namespace Legislator.BackstageViewControls.ContentControls
{
    /// <summary>
    /// The users tab shows NetworkUsersControl, which reads the seat file of the network
    /// installation again each time the tab is selected.
    /// </summary>
    public class NetworkUsersContentControlController : INetworkUsersContentControlController
    {
        private NetworkUsersControl contentControl;

        public ILicFileControllerSingleton LicFileController { get; }

        public NetworkUsersContentControlController(ILicFileControllerSingleton licFileController)
        {
            LicFileController = licFileController;
        }

        public Control ContentControl
        {
            get { return contentControl ?? (contentControl = new NetworkUsersControl(LicFileController)); }
        }

        public void RefreshContent()
        {
            contentControl?.LoadData();
        }
    }
}
