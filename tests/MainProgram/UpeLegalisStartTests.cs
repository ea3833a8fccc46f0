/*
 * Writes a configuration file with an office database name and an encrypted autologin, loads it
 * through the container's configuration controller, then asks the container's wizard controller to
 * show the request wizard and checks the wizard's text. The test relies on ShowUpeWizard running a
 * modal loop: a WinForms timer ticking inside that loop finds the visible wizard, collects the
 * text of all its controls and closes it, which lets the call return. The constructor points the
 * configuration file's static directory and name at a fresh temporary folder, and Dispose restores
 * them. The "ConfigFile" collection keeps other tests in that collection from running at the same
 * time and changing these statics.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Legislator.Configuration;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.UI.Controllers;
using Solmeren.Common.Cryptography;
using Solmeren.OfficeMailbox.Forms;
using Xunit;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace Tests.MainProgram
{
    /// <summary>
    /// The Start tile "Wyślij do ogłoszenia": the wizard controller from the container opens the
    /// office-mailbox request wizard for the office (DbName) and login (Autologin) of the
    /// configuration file.
    /// </summary>
    [Collection("ConfigFile")]
    public class UpeLegalisStartTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "upe-" + Guid.NewGuid().ToString("N"));

        public UpeLegalisStartTests()
        {
            // Requires the registered flag of the configuration controllers tests to be true
            // before anything is resolved from the container.
            Assert.True(Tests.LegislatorConfiguration.ConfigurationControllersTests.registered.Value);
            Directory.CreateDirectory(dir);
            VelvenexConfigFile.CustomDirectory = dir;
            // These statics must be set before GetDefaultFilePath is called in the test, or the
            // file is written to the default location.
            VelvenexConfigFile.DEFAULT_FILE_NAME = ChooseConfigurationItem.Legislator.FileName;
        }

        public void Dispose()
        {
            VelvenexConfigFile.CustomDirectory = null;
            VelvenexConfigFile.DEFAULT_FILE_NAME = "VELVENEX.Data.conf";
            try { Directory.Delete(dir, true); } catch { }
        }

        [Fact]
        public void TheUpeTileOpensTheWizardForTheConfiguredOfficeAndLogin()
        {
            var config = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            new XElement("Register", new XAttribute("DbName", "epoczta3_prv"),
                new XElement("Autologin", new XAttribute("Login", "demo"), new XAttribute("Password", CryptographyProvider.Encrypt("demo")))).Save(config.GetDefaultFilePath());
            // Loading must come after the save, or the controller would not see the new DbName and
            // Autologin.
            config.LoadConfigFile();

            string introduction = null;
            // A Forms timer ticks on the UI thread through the message loop, so its Tick runs
            // while ShowUpeWizard is still blocked.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var wizard = Application.OpenForms.OfType<RequestWizardForm>().FirstOrDefault(f => f.Visible);
                if (wizard == null)
                    return;
                // Stopping first keeps a later tick from handling the wizard again while it
                // closes.
                timer.Stop();
                // If the wizard never became visible, introduction stays null and the NotNull
                // assertion fails.
                introduction = string.Join("\n", Controls(wizard).Select(c => c.Text));
                wizard.Close();
            };
            timer.Start();
            DependencyInjectionController.Instance.GetInstance<IUpeWizardControllerSingleton>().ShowUpeWizard();
            timer.Dispose();

            Assert.NotNull(introduction);
            Assert.Contains("'Nortex (wer. dla klientów korporacyjnych)'", introduction);
            Assert.Contains("użytkownika 'demo'", introduction);
        }

        private static System.Collections.Generic.IEnumerable<Control> Controls(Control parent)
        {
            // Walks the control tree depth-first, yielding each control before its descendants, so
            // text in nested panels is included.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }
    }
}
