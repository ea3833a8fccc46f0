using Legislator.Security.Network.Models;

namespace Legislator.Security.Network.Controllers
{
    public interface ILicFileControllerSingleton
    {
        bool WasRunningFromNetworkShare();

        /// <summary>
        /// The seat file in the network installation's folder; null when there is none.
        /// </summary>
        LicFile GetLicFile();
    }
}
