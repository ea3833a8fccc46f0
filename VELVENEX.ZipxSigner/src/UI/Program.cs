using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;

// The signer ships with the main program (Legislator) and reads its configuration.
[assembly: AssemblyProduct("Legislator")]

namespace VELVENEX.ZipxSigner.UI
{
    static class Program
    {
        /// <summary>
        /// Runs one signer command from the arguments (see MainForm) and returns 0 when it
        /// succeeded, 1 otherwise; the main program and SignZipxController read that exit code.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // MainForm takes its message box, log and configuration controllers from the container.
            Legislator.Configuration.Program.Main();
            Legislator.Forms.Program.Main();

            // An error of a command's window is shown, as the main program and the viewer show theirs;
            // unhandled, Mono closes every window and the process is left running.
            Application.ThreadException += (sender, e) => DependencyInjectionController.Instance.GetInstance<Legislator.Forms.Controllers.IMessageBoxControllerSingleton>().ShowException(e.Exception);

            // The configuration of the main program that starts the signer, chosen as the main program
            // chooses it; where none is written yet (a new home folder) the default configuration, written
            // as the main program writes it: the formatting of a package without one is read from that file.
            try
            {
                DependencyInjectionController.Instance.GetInstance<IChooseConfigurationControllerSingleton>().ChooseConfiguration();
            }
            catch (FileNotFoundException)
            {
                var configFileController = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
                configFileController.LoadConfigFile(null, true);
                configFileController.SaveAs(configFileController.GetDefaultFilePath());
            }

            // The x86 build of the front end runs under its own file name.
            string appTitle = Process.GetCurrentProcess().ProcessName.EndsWith("x86", StringComparison.OrdinalIgnoreCase)
                ? "Legislator (x86)" : "Legislator";

            using (var form = new MainForm(args, appTitle))
            {
                Application.Run(form);
                return form.Result ? 0 : 1;
            }
        }
    }
}
