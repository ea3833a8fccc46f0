/*
 * Contract for handling a window message or a command-line string against a ribbon main form. It
 * exposes log, open-file and command-line controllers.
 */
using System.Windows.Forms;

using Solmeren.Core.UI.Views;

using Legislator.Configuration.Controllers;

namespace Legislator.UI.Controllers
{
    public interface IWndProcControllerSingleton
    {
        ILogFileControllerSingleton LogFileController { get; }

        IOpenFileControllerSingleton OpenFileController { get; }

        ICommandLineControllerSingleton CommandLineController { get; }

        /// <summary>
        /// Message is a struct passed by value, so any change made while handling reaches the
        /// caller only through the returned copy.
        /// </summary>
        Message Execute(IRibbonMainForm mdiParent, Message msg);

        void Execute(IRibbonMainForm mdiParent, string strCmdLine);
    }
}
