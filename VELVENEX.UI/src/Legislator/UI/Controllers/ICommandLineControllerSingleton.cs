/*
 * Defines the controller for command-line files: it keeps the current file and its path, runs such
 * a file against the main window, starts or closes the Legislator executable, and creates or
 * removes these files.
 */
using Solmeren.Core.UI.Views;
using VELVENEX.UI.CommandLine.Model;
using Legislator.Configuration.Controllers;

namespace Legislator.UI.Controllers
{
    public interface ICommandLineControllerSingleton
    {
        VELVENEX.Editor.Word.IWordControllerSingleton WordController { get; }

        ICommandLineFile CurrentCommandLineFile { get; set; }

        string CurrentCommandLineFilePath { get; set; }

        /// <summary>
        /// Reports success as a bool and hands back, through out, the file it opened.
        /// </summary>
        bool ExecuteCommandLineFile(string commandLineFilePath, IRibbonMainForm mdiParent, out IOpenedFile openedFile);

        bool ExecuteCommandLineFile(IRibbonMainForm mdiParent);

        void RunLegislatorExe(params string[] args);

        void CloseLegislatorExe();

        string[] GetCommandLineArgsWithoutStartupArg(string[] args, ref bool applicationExit);

        bool CreateCommandLineFile(params string[] args);

        void RemoveAllCommandLineFiles();
    }
}
