using DevExpress.XtraEditors;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;

namespace VELVENEX.Editor.Sollalor.Forms
{
    /// <summary>
    /// Common base of the Sollalor manager's DevExpress dialogs (in no file of the first commit):
    /// gives them the message box and log controllers of the container, like SollalorXtraUserControlBase.
    /// </summary>
    public class SollalorXtraFormBase : XtraForm
    {
        protected IMessageBoxControllerSingleton MessageBoxController { get; private set; }
        protected ILogFileControllerSingleton LogFileController { get; private set; }

        public SollalorXtraFormBase()
        {
            MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            LogFileController = MessageBoxController.LogFileController;
        }
    }
}
