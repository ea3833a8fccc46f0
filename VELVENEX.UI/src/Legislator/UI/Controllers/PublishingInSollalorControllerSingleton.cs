/*
 * Both public entry points go through Open. Open refuses re-entry while IsBusy is set, shows a
 * wait form, requires a successful login and only then creates the module window, passing null
 * when there is no package to publish. The window opens modally or as an MDI child. The finally
 * block always hides the wait form and clears the busy flag, including when the method returns
 * null because it was busy or the login failed.
 */
using System.Windows.Forms;
using Legislator.Configuration.Controllers;
using VELVENEX.Editor.Sollalor.Validators;
using SollalorMainForm = VELVENEX.Editor.Sollalor.Forms.MainForm;

namespace Legislator.UI.Controllers
{
    /// <summary>
    /// Opens the Sollalor module's window (Baza Aktów Własnych, VELVENEX.Editor.Sollalor's MainForm) once the user has signed
    /// in: as an MDI child of the main window, or modal where asked; with a package to publish, the window
    /// opens the publishing wizard on it.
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

        /// <summary>
        /// Any window that was opened is not returned to the caller.
        /// </summary>
        public void PublishInSollalor(string zipxFilePath, IRibbonMainForm mdiParent, bool modal = false)
        {
            Open(zipxFilePath, mdiParent, modal);
        }

        public Form ShowSollalorMainForm(IRibbonMainForm mdiParent, bool modal = false)
        {
            return Open(null, mdiParent, modal);
        }

        private Form Open(string fileToPublish, IRibbonMainForm mdiParent, bool modal)
        {
            // A second call while one is running, for example a double click during login, returns
            // null at once.
            if (IsBusy) return null;
            IsBusy = true;
            try
            {
                ShowWaitForm("Łączenie z Bazą Aktów Własnych.\r\nProszę czekać...");
                // A failed login returns null; finally still hides the wait form and clears
                // IsBusy.
                if (!SollalorLoginValidatorController.LogIn())
                    return null;
                var form = new SollalorMainForm(fileToPublish);
                if (modal)
                {
                    // ShowDialog blocks until the window closes, so the wait form is hidden first.
                    // The form returned afterwards is already closed.
                    HideWaitForm();
                    form.ShowDialog(mdiParent as Form);
                }
                else
                {
                    // When mdiParent is not a Form, the cast gives null and the window opens as an
                    // ordinary top-level window.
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
