using System.Windows.Forms;

namespace Legislator.ePUAP.UI.Controllers
{
    public interface IUpeControllerSingleton
    {
        /// <summary>
        /// Sends the zipx packages to the office mailbox (UPE) through ePUAP.
        /// </summary>
        void ShowUpeWizard(IWin32Window owner, params string[] zipxFiles);

        /// <summary>
        /// Opens a saved request file in the sending wizard.
        /// </summary>
        void OpenRequestWizard(IWin32Window owner, string requestFileName);
    }
}
