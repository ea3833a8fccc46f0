using Legislator.DependencyInjection;
using System.ComponentModel;
using System.Reflection;

namespace Legislator.Configuration
{
    public static class Program
    {
        /// <summary>
        /// Called by the main program's RegisterControllers: puts this assembly's controllers in
        /// the container, those ending "ControllerSingleton" as one shared instance, those ending
        /// "Controller" as a new instance per lookup.
        /// </summary>
        public static void Main()
        {
            // Registration runs only at runtime, so the designer loading this assembly does not
            // build the container.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                var containerAssembly = Assembly.GetExecutingAssembly();
                DependencyInjectionController.Instance.InitializeAssemblyControllers(containerAssembly,
                    new AppendToContainerClassWhoseNameEndsWith() { NameEndsWith = "Controller", Singleton = false },
                    new AppendToContainerClassWhoseNameEndsWith() { NameEndsWith = "ControllerSingleton", Singleton = true });
            }
        }
    }
}
