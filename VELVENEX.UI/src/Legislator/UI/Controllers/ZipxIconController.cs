/*
 * Registers the program as the icon source and open handler for .zipx and .lapx files. It writes
 * only to the current user's part of the registry, so no machine-wide keys are touched. Each
 * extension gets three keys: the extension itself, its icon and its open command.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace Legislator.UI.Controllers
{
    /// <summary>
    /// Gives the program's document files (.zipx, .lapx) the program's icon and opens them with
    /// it, for the current user.
    /// </summary>
    public class ZipxIconController : IZipxIconController
    {
        public Legislator.Configuration.Controllers.ILogFileControllerSingleton LogFileController { get; }

        public ZipxIconController(Legislator.Configuration.Controllers.ILogFileControllerSingleton logFileController)
        {
            LogFileController = logFileController;
        }

        public void Execute()
        {
            try
            {
                string exePath = Assembly.GetEntryAssembly().Location;

                foreach (var extension in new[] { ".zipx", ".lapx" })
                {
                    // For .zipx this sets the extension's default value to the class name
                    // Legislator.zipx, which the next two keys describe.
                    using (var key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Classes\" + extension))
                        key.SetValue("", "Legislator" + extension);

                    // The ,0 suffix selects the first icon resource in the executable.
                    using (var key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Classes\Legislator" + extension + @"\DefaultIcon"))
                        key.SetValue("", exePath + ",0");

                    // The quotes keep paths with spaces whole, and the shell replaces %1 with the
                    // opened file's path. The command names Legislator.exe in the entry assembly's
                    // folder.
                    using (var key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Classes\Legislator" + extension + @"\shell\open\command"))
                        key.SetValue("", "\"" + Path.Combine(Path.GetDirectoryName(exePath), "Legislator.exe") + "\" \"%1\"");
                }
            }
            catch (Exception e)
            {
                // A failure stops the loop and is only logged, so an extension later in the list
                // may be left unregistered.
                LogFileController.LogException(e, null);
            }
        }

        public void Dispose() { }
    }
}
