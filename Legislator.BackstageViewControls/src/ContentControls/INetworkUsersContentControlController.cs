using Legislator.Security.Network.Controllers;

namespace Legislator.BackstageViewControls.ContentControls
{
    /// <summary>
    /// The users tab: the computers that share the network licence.
    /// </summary>
    public interface INetworkUsersContentControlController : IContentControlController
    {
        ILicFileControllerSingleton LicFileController { get; }
    }
}
