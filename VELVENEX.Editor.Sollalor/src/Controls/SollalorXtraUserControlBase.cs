using DevExpress.XtraEditors;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;

namespace VELVENEX.Editor.Sollalor.Controls
{
    /// <summary>
    /// Common base of the Sollalor manager's DevExpress user controls (in no file of the first
    /// commit): gives them the message box and log controllers of the container.
    /// </summary>
    public class SollalorXtraUserControlBase : XtraUserControl
    {
        protected IMessageBoxControllerSingleton MessageBoxController { get; private set; }
        protected ILogFileControllerSingleton LogFileController { get; private set; }

        public SollalorXtraUserControlBase()
        {
            MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            LogFileController = MessageBoxController.LogFileController;
        }
    }
}
