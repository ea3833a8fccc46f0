/*
 * Contract for running Legalis, with access to config and log controllers.
 */
using Legislator.Configuration.Controllers;

namespace Legislator.UI.Controllers
{
    public interface IRunLegalisControllerSingleton
    {
        IConfigFileControllerSingleton ConfigFileController { get; }

        ILogFileControllerSingleton LogFileController { get; }

        /// <summary>
        /// Both arguments are optional: url defaults to null and withDocument to false.
        /// </summary>
        bool RunLegalis(string url = null, bool withDocument = false);
    }
}
