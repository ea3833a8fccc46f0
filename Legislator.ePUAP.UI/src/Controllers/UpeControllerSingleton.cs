/*
 * Opens the office mailbox wizard of Solmeren.OfficeMailbox.Forms, either with ZIPX legal acts
 * added or with an existing request file. Each call builds a new OfficeMailboxController from the
 * current configuration: the register's database name, the UPE login and encrypted password, the
 * legislative bodies and the proxy settings. The controller also takes the active DevExpress skin.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using Solmeren.OfficeMailbox.Forms;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using Solmeren.OfficeMailbox.Services;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;

namespace Legislator.ePUAP.UI.Controllers
{
    /// <summary>
    /// Sends legal acts to the office mailbox (UPE) through the request wizard of
    /// Solmeren.OfficeMailbox.Forms, signed in with the UPE login and proxy of the configuration.
    /// </summary>
    public class UpeControllerSingleton : IUpeControllerSingleton
    {
        public IConfigFileControllerSingleton ConfigFileController { get; }

        public IMessageBoxControllerSingleton MessageBoxController { get; }

        public UpeControllerSingleton(IConfigFileControllerSingleton configFileController, IMessageBoxControllerSingleton messageBoxController)
        {
            ConfigFileController = configFileController;
            MessageBoxController = messageBoxController;
        }

        public void ShowUpeWizard(IWin32Window owner, params string[] zipxFiles)
        {
            // A null list counts as empty. The first path that does not exist throws before any
            // controller is built, so the wizard never opens with only part of the files.
            var missing = (zipxFiles ?? new string[0]).FirstOrDefault(x => !File.Exists(x));
            if (missing != null)
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!", missing);

            var controller = CreateOfficeMailboxController();
            if (zipxFiles != null && zipxFiles.Length > 0)
                controller.LapxLegalActsProvider.AddLegalActs(zipxFiles);
            controller.ShowWizard();
        }

        public void OpenRequestWizard(IWin32Window owner, string requestFileName)
        {
            if (!File.Exists(requestFileName))
                throw new FileNotFoundException("Wskazany plik wniosku nie istnieje!", requestFileName);

            // A missing request file throws before any controller is built.
            CreateOfficeMailboxController().ShowWizard(requestFileName);
        }

        private OfficeMailboxController CreateOfficeMailboxController()
        {
            var configFile = ConfigFileController.ConfigFile;
            var authorization = new ServiceAuthorizationData(configFile.Register.Data.DbName, configFile.UpeLogin.Login, configFile.UpeLogin.Data.EncryptedPassword);
            // Bodies missing either the nominative or the genitive name are left out of the list
            // passed to the wizard.
            var legislativeBodies = configFile.LegislativeBodies
                .Where(x => !string.IsNullOrEmpty(x.NameNominative) && !string.IsNullOrEmpty(x.NameGenitive))
                .Select(x => new LegislativeBody(x.NameNominative, x.NameGenitive)).ToList();

            return new OfficeMailboxController(authorization, legislativeBodies, configFile.Proxy.GetProxySettings())
            {
                SkinStyle = UserLookAndFeel.Default.ActiveSkinName
            };
        }
    }
}
