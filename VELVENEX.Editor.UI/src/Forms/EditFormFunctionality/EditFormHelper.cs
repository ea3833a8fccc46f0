/*
 * Base for helpers that work on one EditorForm. The public constructor stores the form and
 * resolves the message box, log file and Zipx configuration controllers from the dependency
 * injection container. It then takes the config file controller from the log file controller, so
 * subclasses start with all five ready.
 */
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Editor;
using Legislator.Forms.Controllers;

namespace VELVENEX.Editor.UI.Forms.EditFormFunctionality
{
    /// <summary>
    /// Klasa pomocnicza obsługująca formatkę <see cref="EditorForm"/>
    /// </summary>
    public abstract class EditFormHelper
    {
        public EditorForm Form { get; protected set; }
        protected ILogFileControllerSingleton LogFileController { get; private set; }
        protected IMessageBoxControllerSingleton MessageBoxController { get; private set; }
        protected IZipxConfigurationControllerSingleton ZipxConfigurationController { get; private set; }
        protected IConfigFileControllerSingleton ConfigFileController { get; private set; }

        /// <summary>
        /// Private and empty, so a derived helper can only be built through the public constructor,
        /// which always receives a form.
        /// </summary>
        private EditFormHelper()
        {
        }

        public EditFormHelper(EditorForm form) : this()
        {
            this.Form = form;
            this.MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            this.LogFileController = DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>();
            this.ZipxConfigurationController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();
            // This runs after the log controller is resolved on the line above, because it reads
            // from that instance.
            this.ConfigFileController = LogFileController.ConfigFileController;
        }
    }
}
