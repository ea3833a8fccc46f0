using System;
using VELVENEX.Configuration;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace Legislator.Configuration.Controllers
{
    /// <summary>
    /// Writes to the log of VELVENEX.Configuration's ConfigFile (through AppLogFile), whose path
    /// follows the chosen configuration.
    /// </summary>
    public class LogFileControllerSingleton : ILogFileControllerSingleton
    {
        public LogFileControllerSingleton(IConfigFileControllerSingleton configFileController, IDbLogControllerSingleton dbLogController)
        {
            this.ConfigFileController = configFileController;
            this.DbLogController = dbLogController;
        }

        public IConfigFileControllerSingleton ConfigFileController { get; private set; }

        public IDbLogControllerSingleton DbLogController { get; private set; }

        public string FilePath
        {
            get { return VelvenexConfigFile.DEFAULT_LOG_FILE_PATH; }
        }

        public void InitLogFile(string message)
        {
            // Written as it is, without the time stamp of the entries below it.
            AppLogFile.Trace(message, FilePath);
        }

        public void Log(string message)
        {
            VelvenexConfigFile.Log(message);
        }

        /// <summary>
        /// Without a message the error also goes to the database log, when the administrative
        /// settings ask for it.
        /// </summary>
        public void LogException(Exception ex, string message = null)
        {
            if (message.IsNullOrEmpty())
                VelvenexConfigFile.LogException(ex);
            else
                VelvenexConfigFile.LogException(ex, message);
        }
    }
}
