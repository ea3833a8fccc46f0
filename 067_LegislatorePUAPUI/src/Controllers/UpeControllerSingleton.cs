using System.IO;
using System.Linq;
using System.Windows.Forms;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;

namespace Legislator.ePUAP.UI.Controllers
{
    /// <summary>
    /// Plain stand-in for the ePUAP sending wizard: the ePUAP service and its sign-in are not
    /// reachable from this build, so after the files and the UPE login are checked the user is told
    /// that nothing was sent.
    /// </summary>
    public class UpeControllerSingleton : IUpeControllerSingleton
    {
        private const string NotAvailable = "Usługa ePUAP jest niedostępna. Nie wysłano dokumentów.";

        public IConfigFileControllerSingleton ConfigFileController { get; }

        public IMessageBoxControllerSingleton MessageBoxController { get; }

        public UpeControllerSingleton(IConfigFileControllerSingleton configFileController, IMessageBoxControllerSingleton messageBoxController)
        {
            ConfigFileController = configFileController;
            MessageBoxController = messageBoxController;
        }

        public void ShowUpeWizard(IWin32Window owner, params string[] zipxFiles)
        {
            var missing = (zipxFiles ?? new string[0]).FirstOrDefault(x => !File.Exists(x));
            if (missing != null)
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!", missing);

            ShowNotAvailable();
        }

        public void OpenRequestWizard(IWin32Window owner, string requestFileName)
        {
            if (!File.Exists(requestFileName))
                throw new FileNotFoundException("Wskazany plik wniosku nie istnieje!", requestFileName);

            ShowNotAvailable();
        }

        private void ShowNotAvailable()
        {
            var upeLogin = ConfigFileController.ConfigFile.UpeLogin;
            if (upeLogin == null || string.IsNullOrEmpty(upeLogin.Login))
                MessageBoxController.ShowWarning("Nie podano loginu UPE w ustawieniach programu.");
            else
                MessageBoxController.ShowWarning(NotAvailable);
        }
    }
}
