/*
 * Contract for opening the Upe wizard with no files, with zipx files, or with a form and zipx
 * files, and for opening a request wizard from a file name. It exposes config, message box and Upe
 * controllers.
 */
using System.Windows.Forms;

using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;
using Legislator.ePUAP.UI.Controllers;

namespace Legislator.UI.Controllers
{
    public interface IUpeWizardControllerSingleton : ILegislatorUIControllerBase
    {
        IConfigFileControllerSingleton ConfigFileController { get; }

        IMessageBoxControllerSingleton MessageBoxController { get; }

        IUpeControllerSingleton UpeController { get; }

        void ShowUpeWizard();

        /// <summary>
        /// Because of params, callers may pass zipx paths as separate arguments or as one array.
        /// </summary>
        void ShowUpeWizard(Form form, params string[] zipxFiles);

        void ShowUpeWizard(string[] zipxFiles);

        void OpenRequestWizard(string requestFileName);
    }
}
