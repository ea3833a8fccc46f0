using Solmeren.Common;
using System;
using System.Reflection;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace Legislator.Configuration.Controllers
{
    /// <summary>
    /// Chooses the configuration by the running program (Legislator or VELVENEX) and loads it.
    /// </summary>
    public class ChooseConfigurationControllerSingleton : IChooseConfigurationControllerSingleton
    {
        public const string FREE_VERSION_TEXT = "Przeglądarka Aktów Prawnych";

        public ChooseConfigurationControllerSingleton(IConfigFileControllerSingleton configFileController, ISplashControllerSingleton splashController)
        {
            this.ConfigFileController = configFileController;
            this.SplashController = splashController;
        }

        public IConfigFileControllerSingleton ConfigFileController { get; private set; }

        public ISplashControllerSingleton SplashController { get; private set; }

        public IChooseConfigurationItem ChooseConfiguration()
        {
            // The product name of the running program; a host without an entry assembly has none.
            var item = ChooseConfigurationItem.GetItem(Assembly.GetEntryAssembly().IsNotNull() ? Utils.GetProgramName() : null);
            if (item.IsNull())
                return null;

            // VELVENEX.Configuration's ConfigFile gives the folders and file names to everything
            // reading the configuration, the log included.
            VelvenexConfigFile.DEFAULT_DIRECTORY_NAME = item.DirectoryName;
            VelvenexConfigFile.DEFAULT_FILE_NAME = item.FileName;
            VelvenexConfigFile.DEFAULT_LOG_FILE_NAME = item.LogFileName;

            ConfigFileController.LoadConfigFile();

            item.VersionText = ConfigFileController.ConfigFile.Register.IsFreeVersion ? FREE_VERSION_TEXT : string.Empty;

            return item;
        }
    }
}
