/*
 * Passes requests to show the UPE wizard on to UpeController, always hiding the wait form first.
 * Overloads that take no form use new object().MainForm<Form>() as the owner. The parameterless
 * overload passes an empty package list.
 */
using System.Windows.Forms;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;
using Legislator.ePUAP.UI.Controllers;

namespace Legislator.UI.Controllers
{
    /// <summary>
    /// Opens the office-mailbox (UPE) request wizard over the main window, with the given packages
    /// or a saved request.
    /// </summary>
    public class UpeWizardControllerSingleton : LegislatorUIControllerBase, IUpeWizardControllerSingleton
    {
        public IConfigFileControllerSingleton ConfigFileController { get; }

        public IMessageBoxControllerSingleton MessageBoxController { get; }

        public IUpeControllerSingleton UpeController { get; }

        public UpeWizardControllerSingleton(IConfigFileControllerSingleton configFileController, IMessageBoxControllerSingleton messageBoxController,
                                            IUpeControllerSingleton upeController)
        {
            ConfigFileController = configFileController;
            MessageBoxController = messageBoxController;
            UpeController = upeController;
        }

        public void ShowUpeWizard()
        {
            // An empty array rather than null, so the controller always receives a list.
            ShowUpeWizard(new string[0]);
        }

        public void ShowUpeWizard(Form form, params string[] zipxFiles)
        {
            HideWaitForm();
            // HideWaitForm runs before the wizard opens, on every path that shows it.
            UpeController.ShowUpeWizard(form, zipxFiles);
        }

        public void ShowUpeWizard(string[] zipxFiles)
        {
            ShowUpeWizard(new object().MainForm<Form>(), zipxFiles);
        }

        public void OpenRequestWizard(string requestFileName)
        {
            HideWaitForm();
            // Opens a saved request file instead of packages, with the same hiding step and owner
            // lookup as ShowUpeWizard(string[]).
            UpeController.OpenRequestWizard(new object().MainForm<Form>(), requestFileName);
        }
    }
}
