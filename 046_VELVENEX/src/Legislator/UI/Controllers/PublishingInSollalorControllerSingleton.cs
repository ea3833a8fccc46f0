using System.Linq;
using System.Windows.Forms;
using Legislator.Configuration.Controllers;
using VELVENEX.Editor.Sollalor.Validators;

namespace Legislator.UI.Controllers
{
    /// <summary>
    /// Opens the Sollalor module (Baza Aktów Własnych, 035) in the main window once the user has
    /// signed in, with a package to publish when one is given.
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
            ShowSollalorMainForm(mdiParent, modal, zipxFilePath);
        }

        public Form ShowSollalorMainForm(IRibbonMainForm mdiParent, bool modal = false)
        {
            return ShowSollalorMainForm(mdiParent, modal, null);
        }

        private Form ShowSollalorMainForm(IRibbonMainForm mdiParent, bool modal, string fileToPublish)
        {
            // An open module is brought to the front instead of opening a second one.
            var form = mdiParent?.MdiChildren.OfType<VELVENEX.Editor.Sollalor.Forms.MainForm>().FirstOrDefault();
            if (form != null)
            {
                form.Activate();
                form.LoadFileToPublishNewApi(fileToPublish, true);
                return form;
            }

            if (IsBusy) return null;
            IsBusy = true;
            try
            {
                ShowWaitForm("Łączenie z Bazą Aktów Własnych.\r\nProszę czekać...");
                if (!SollalorLoginValidatorController.LogIn())
                    return null;

                form = new VELVENEX.Editor.Sollalor.Forms.MainForm(fileToPublish);
                if (modal)
                {
                    HideWaitForm();
                    form.ShowDialog();
                }
                else
                {
                    form.MdiParent = mdiParent as Form;
                    form.Show();
                }
                return form;
            }
            finally
            {
                HideWaitForm();
                IsBusy = false;
            }
        }
    }
}
