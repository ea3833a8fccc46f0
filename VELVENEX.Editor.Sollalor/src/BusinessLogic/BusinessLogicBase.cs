/*
 * Base for business-logic classes that hands subclasses the message box, log file and config file
 * controllers, set once when constructed.
 */
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;

namespace VELVENEX.Editor.Sollalor.BusinessLogic
{
    public abstract class BusinessLogicBase
    {
        protected ILogFileControllerSingleton LogFileController { get; private set; }

        protected IConfigFileControllerSingleton ConfigFileController { get; private set; }

        protected IMessageBoxControllerSingleton MessageBoxController { get; private set; }

        public BusinessLogicBase()
        {
            this.MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            // Each controller is read off the previous one, so these steps must run in this order.
            this.LogFileController = this.MessageBoxController.LogFileController;
            this.ConfigFileController = this.LogFileController.ConfigFileController;
        }
    }
}
