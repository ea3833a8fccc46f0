/*
 * Fills the dependency injection container from the executing assembly's own classes, but only at
 * run time, not in design mode.
 */
using Legislator.DependencyInjection;
using System.ComponentModel;
using System.Reflection;

namespace VELVENEX.Editor.Import
{
    public static class Program
    {
        public static void Main()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                var containerAssembly = Assembly.GetExecutingAssembly();
                // A name ending in "ControllerSingleton" does not end in "Controller", so each
                // class matches at most one rule, and only the second rule sets Singleton.
                DependencyInjectionController.Instance.InitializeAssemblyControllers(containerAssembly,
                    new AppendToContainerClassWhoseNameEndsWith() { NameEndsWith = "Controller", Singleton = false },
                    new AppendToContainerClassWhoseNameEndsWith() { NameEndsWith = "ControllerSingleton", Singleton = true });
            }
        }
    }
}
