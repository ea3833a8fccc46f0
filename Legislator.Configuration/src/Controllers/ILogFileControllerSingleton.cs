using System;

namespace Legislator.Configuration.Controllers
{
    /// <summary>
    /// The program's log file (Legislator.UI.log in the configuration folder).
    /// </summary>
    public interface ILogFileControllerSingleton
    {
        IConfigFileControllerSingleton ConfigFileController { get; }

        IDbLogControllerSingleton DbLogController { get; }

        string FilePath { get; }

        /// <summary>
        /// Opens the session's entries with the given banner.
        /// </summary>
        void InitLogFile(string message);

        void Log(string message);

        void LogException(Exception ex, string message = null);
    }
}
