using System.Diagnostics;
using System.Windows.Forms;
using Legislator.Configuration.Controllers;
using VELVENEX.Editor.Sollalor;
using VELVENEX.Editor.Sollalor.Validators;

namespace Legislator.UI.Controllers
{
    /// <summary>
    /// Opens the Sollalor module (Baza Aktów Własnych) once the user has signed in: its pages in the
    /// browser through the redirect of 035's SollalorUrlRedirectManager (the publishing wizard when a
    /// package is to be published). The module's own window (035's MainForm) is not in this build.
    /// </summary>
    public class PublishingInSollalorControllerSingleton : LegislatorUIControllerBase, IPublishingInSollalorControllerSingleton
    {
        public IConfigFileControllerSingleton ConfigFileController { get; }

        public ISollalorLoginValidatorControllerSingleton SollalorLoginValidatorController { get; }

        public bool IsBusy { get; private set; }

        public PublishingInSollalorControllerSingleton(IConfigFileControllerSingleton configFileController,
                                                       ISollalorLoginValidatorControllerSingleton sollalorLoginValidatorController)
        {
            ConfigFileController = configFileController;
            SollalorLoginValidatorController = sollalorLoginValidatorController;
        }

        public void PublishInSollalor(string zipxFilePath, IRibbonMainForm mdiParent, bool modal = false)
        {
            Open(PageRedirectType.PublishWizard);
        }

        public Form ShowSollalorMainForm(IRibbonMainForm mdiParent, bool modal = false)
        {
            Open(PageRedirectType.tabBrowser);
            return null;
        }

        private void Open(PageRedirectType redirectType)
        {
            if (IsBusy) return;
            IsBusy = true;
            try
            {
                ShowWaitForm("Łączenie z Bazą Aktów Własnych.\r\nProszę czekać...");
                if (SollalorLoginValidatorController.LogIn())
                    Process.Start(new SollalorUrlRedirectManager().GetUrlToNewSollalor(redirectType));
            }
            finally
            {
                HideWaitForm();
                IsBusy = false;
            }
        }
    }
}
