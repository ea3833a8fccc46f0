/*
 * Registers this assembly's controller classes with the dependency injection container, only when
 * the code runs as a program and not inside the Windows Forms designer.
 */
using Legislator.DependencyInjection;
using System.ComponentModel;
using System.Reflection;

namespace Legislator.ePUAP.UI
{
    public static class Program
    {
        public static void Main()
        {
            // LicenseManager reports Designtime while the designer hosts the code, so registration
            // is skipped there.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                var containerAssembly = Assembly.GetExecutingAssembly();
                // Two rules: names ending in "Controller" are passed with Singleton false, names
                // ending in "ControllerSingleton" with Singleton true.
                DependencyInjectionController.Instance.InitializeAssemblyControllers(containerAssembly,
                    new AppendToContainerClassWhoseNameEndsWith() { NameEndsWith = "Controller", Singleton = false },
                    new AppendToContainerClassWhoseNameEndsWith() { NameEndsWith = "ControllerSingleton", Singleton = true });
            }
        }
    }
}
