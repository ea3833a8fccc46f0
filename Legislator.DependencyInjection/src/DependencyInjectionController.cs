using SimpleInjector;
using System;
using System.Linq;
using System.Reflection;

namespace Legislator.DependencyInjection
{
    /// <summary>
    /// The program's one container. Each part's Program.Main hands its assembly to
    /// InitializeAssemblyControllers, the main program calls Verify once every part is in, and
    /// from then on callers take their controllers through GetInstance.
    /// </summary>
    public class DependencyInjectionController
    {
        #region Singleton

        private static DependencyInjectionController instance;

        public static DependencyInjectionController Instance
        {
            get
            {
                if (instance == null) instance = new DependencyInjectionController();

                return instance;
            }
        }

        #endregion

        private readonly Container container;

        public DependencyInjectionController()
        {
            container = new Container();
            // Forms and other concrete classes are asked for by their own type without being
            // registered; their interface parameters are filled from the registrations.
            container.Options.ResolveUnregisteredConcreteTypes = true;
            // The program calls Verify itself once every part has registered its controllers.
            container.Options.EnableAutoVerification = false;
        }

        /// <summary>
        /// Registers each class of the assembly whose name ends as a rule asks under its own
        /// interface I&lt;class name&gt;, which may come from another assembly. Classes without
        /// that interface, static and abstract classes and classes with no public constructor
        /// (those keep their own instance) are left out.
        /// </summary>
        public void InitializeAssemblyControllers(Assembly assembly, params AppendToContainerClassWhoseNameEndsWith[] appendToContainer)
        {
            var types = assembly.GetTypes();

            foreach (var append in appendToContainer)
            {
                var lifestyle = append.Singleton ? Lifestyle.Singleton : Lifestyle.Transient;

                foreach (var type in types.Where(x => x.IsClass && !x.IsAbstract && !x.IsGenericTypeDefinition
                                                      && x.Name.EndsWith(append.NameEndsWith, StringComparison.Ordinal)
                                                      && x.GetConstructors().Any()))
                {
                    var serviceType = type.GetInterfaces().FirstOrDefault(x => x.Name == "I" + type.Name);
                    if (serviceType != null)
                        container.Register(serviceType, type, lifestyle);
                }
            }
        }

        public T GetInstance<T>() where T : class
        {
            return container.GetInstance<T>();
        }

        /// <summary>
        /// Builds every registration once, so a controller that cannot be made is reported at
        /// start rather than on first use. Transient controllers may be disposable: their callers
        /// dispose them, so that is not reported.
        /// </summary>
        public void Verify()
        {
            container.Verify(VerificationOption.VerifyOnly);
        }
    }
}
