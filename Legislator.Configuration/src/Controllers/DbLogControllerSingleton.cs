using VELVENEX.Configuration.ConfigFileElements;

namespace Legislator.Configuration.Controllers
{
    /// <summary>
    /// Hands the loaded administrative settings to VELVENEX.Configuration's DbLog, which writes
    /// only when database logging is enabled.
    /// </summary>
    public class DbLogControllerSingleton : IDbLogControllerSingleton
    {
        public DbLogControllerSingleton(IConfigFileControllerSingleton configFileController)
        {
            this.ConfigFileController = configFileController;
        }

        public IConfigFileControllerSingleton ConfigFileController { get; private set; }

        public void ApplicationStarts()
        {
            DbLog.ApplicationStarts(ConfigFileController.ConfigFile.Administrative.Data);
        }

        public void ApplicationStops()
        {
            DbLog.ApplicationStops(ConfigFileController.ConfigFile.Administrative.Data);
        }
    }
}
