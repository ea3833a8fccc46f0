using System.IO;
using Solmeren.Zipx.Package.Properties;

namespace Legislator.UI.Controllers
{
    public partial class CommandLineControllerSingleton
    {
        /// <summary>
        /// Writes the path of the current command file into the settings of the document, so the
        /// editor that opens it finds the request it was opened for.
        /// </summary>
        private void SaveCurrentCommandLineFileInZipxSettings(string zipxFilePath)
        {
            if (!File.Exists(zipxFilePath)) return;

            IZipxConfiguration configuration = ZipxConfigurationController.CreateZipxConf().LoadConfigurationFromZipx(zipxFilePath);
            configuration.Settings.CurrentCommandLineFilePath = CurrentCommandLineFilePath;
            configuration.AddToZipx(zipxFilePath);
        }
    }
}
