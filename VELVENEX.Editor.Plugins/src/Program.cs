/*
 * On a real run, not in the designer, registers this assembly's classes with the DI container by
 * the end of their names: names ending in Controller as non-singletons, and names ending in
 * ControllerSingleton as singletons.
 */
using System.ComponentModel;
using System.Reflection;
using Legislator.DependencyInjection;

namespace VELVENEX.Editor.Plugins
{
    public static class Program
    {
		public static void Main()
		{
            //Test czy uruchomione
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				DependencyInjectionController.Instance.InitializeAssemblyControllers(executingAssembly, new AppendToContainerClassWhoseNameEndsWith[] { new AppendToContainerClassWhoseNameEndsWith { NameEndsWith = "Controller", Singleton = false }, new AppendToContainerClassWhoseNameEndsWith { NameEndsWith = "ControllerSingleton", Singleton = true } });
			}
        }
    }
}
