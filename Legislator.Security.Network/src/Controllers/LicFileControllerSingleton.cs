using Legislator.Configuration.Controllers;
using Legislator.Security.Network.Models;
using System.IO;

namespace Legislator.Security.Network.Controllers
{
    public class LicFileControllerSingleton : ILicFileControllerSingleton
    {
        public const string LIC_FILE_NAME = "VELVENEX.UI.LIC";

        private readonly IConfigFileControllerSingleton ConfigFileController;

        public LicFileControllerSingleton(IConfigFileControllerSingleton configFileController)
        {
            ConfigFileController = configFileController;
        }

        public bool WasRunningFromNetworkShare()
        {
            return ConfigFileController.IsRunFromNetworkShare();
        }

        public LicFile GetLicFile()
        {
            // The network installation's folder (named by the AppPath.xml of the local copy), or the
            // program's own folder when it was not started from a share.
            string directory = ConfigFileController.GetGlobalDir();
            if (string.IsNullOrEmpty(directory))
                return null;

            string path = Path.Combine(directory, LIC_FILE_NAME);
            if (!File.Exists(path))
                return null;

            return new LicFile(path);
        }
    }
}
