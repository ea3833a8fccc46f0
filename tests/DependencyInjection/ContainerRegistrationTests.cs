/*
 * Tests how DependencyInjectionController registers an assembly's classes by name suffix, using
 * the sample types declared here. CreateController scans this test assembly with two rules.
 * Classes ending in "Controller" get a new instance per lookup, and those ending in
 * "ControllerSingleton" share one instance, each resolved through its interface. The tests check
 * lookup, sharing and constructor injection. They also check that unregistered concrete types are
 * built, that a class with a private constructor is skipped, and that Verify creates nothing
 * without an interface.
 */
using System;
using System.Reflection;
using Legislator.DependencyInjection;
using SimpleInjector;
using Xunit;

namespace Tests.DependencyInjection
{
    // Test data: classes of this assembly named the way the program's parts name their controllers.

    public interface IGreetingControllerSingleton
    {
        string Greet();
    }

    /// <summary>
    /// The name ends in "ControllerSingleton" but not in "Controller", so only the singleton rule
    /// applies.
    /// </summary>
    public class GreetingControllerSingleton : IGreetingControllerSingleton
    {
        public string Greet() { return "Dzień dobry"; }
    }

    public interface IGreetingController
    {
        IGreetingControllerSingleton GreetingControllerSingleton { get; }
    }

    public class GreetingController : IGreetingController
    {
        public IGreetingControllerSingleton GreetingControllerSingleton { get; private set; }

        /// <summary>
        /// The container fills this interface parameter from the singleton registration.
        /// </summary>
        public GreetingController(IGreetingControllerSingleton greetingController)
        {
            GreetingControllerSingleton = greetingController;
        }
    }

    // Disposable per-lookup controller, disposed by its caller as the main program does with its
    // "using (var x = ...GetInstance<I...Controller>())".
    public interface IIconSampleController : IDisposable
    {
    }

    /// <summary>
    /// Dispose does nothing; the last test expects Verify to pass with this disposable per-lookup
    /// registration present.
    /// </summary>
    public class IconSampleController : IIconSampleController
    {
        public void Dispose() { }
    }

    // Keeps its own instance: not for the container.
    public interface IOwnInstanceSampleController
    {
    }

    public class OwnInstanceSampleController : IOwnInstanceSampleController
    {
        /// <summary>
        /// The class keeps its own instance in this static property. With a private constructor it
        /// stays unregistered, and looking it up throws ActivationException.
        /// </summary>
        public static OwnInstanceSampleController Singleton { get; } = new OwnInstanceSampleController();

        private OwnInstanceSampleController() { }
    }

    /// <summary>
    /// A static class whose name matches the "Controller" suffix; the last test expects Verify to
    /// pass with it in the scanned assembly.
    /// </summary>
    public static class StaticSampleController
    {
        public static int Calls;
    }

    // No I<Name> interface; its constructor has side effects, like the program's error handler.
    public class NoInterfaceSampleController
    {
        /// <summary>
        /// Counts constructor runs; the last test compares it before and after Verify to show the
        /// container never built this class.
        /// </summary>
        public static int Created;

        public NoInterfaceSampleController() { Created++; }
    }

    // Concrete form asked for by its own type, never registered.
    public class SampleDialogForm
    {
        public IGreetingControllerSingleton GreetingControllerSingleton { get; private set; }

        public SampleDialogForm(IGreetingControllerSingleton greetingController)
        {
            GreetingControllerSingleton = greetingController;
        }
    }

    /// <summary>
    /// The container's registration rules, set up the way each part's Program.Main does it. Each
    /// test builds its own controller so the program's shared Instance is left alone.
    /// </summary>
    public class ContainerRegistrationTests
    {
        /// <summary>
        /// Each call returns a freshly scanned controller, so singletons are never shared between
        /// tests.
        /// </summary>
        private static DependencyInjectionController CreateController()
        {
            var controller = new DependencyInjectionController();
            controller.InitializeAssemblyControllers(Assembly.GetExecutingAssembly(),
                new AppendToContainerClassWhoseNameEndsWith { NameEndsWith = "Controller", Singleton = false },
                new AppendToContainerClassWhoseNameEndsWith { NameEndsWith = "ControllerSingleton", Singleton = true });
            return controller;
        }

        [Fact]
        public void ClassesAreRegisteredByNameSuffixUnderTheirInterface()
        {
            var controller = CreateController();

            Assert.IsType<GreetingController>(controller.GetInstance<IGreetingController>());
            Assert.Equal("Dzień dobry", controller.GetInstance<IGreetingControllerSingleton>().Greet());
        }

        [Fact]
        public void ControllerSingletonIsSharedWhileControllerIsNewOnEachLookup()
        {
            var controller = CreateController();

            // One controller returns the same singleton twice, but a new per-lookup instance each
            // time.
            Assert.Same(controller.GetInstance<IGreetingControllerSingleton>(), controller.GetInstance<IGreetingControllerSingleton>());
            Assert.NotSame(controller.GetInstance<IGreetingController>(), controller.GetInstance<IGreetingController>());
        }

        [Fact]
        public void ConstructorInterfaceParameterGetsTheRegisteredSingleton()
        {
            var controller = CreateController();

            var greeting = controller.GetInstance<IGreetingController>();

            Assert.Same(controller.GetInstance<IGreetingControllerSingleton>(), greeting.GreetingControllerSingleton);
        }

        [Fact]
        public void UnregisteredConcreteFormIsBuiltWithItsInterfaceParameters()
        {
            var controller = CreateController();

            // SampleDialogForm matches no suffix and is never registered, yet the container builds
            // it and injects the shared singleton.
            var form = controller.GetInstance<SampleDialogForm>();

            Assert.Same(controller.GetInstance<IGreetingControllerSingleton>(), form.GreetingControllerSingleton);
        }

        [Fact]
        public void PrivateConstructorControllerIsNotRegistered()
        {
            var controller = CreateController();

            // ActivationException is what SimpleInjector throws for a type it cannot resolve.
            Assert.Throws<ActivationException>(() => controller.GetInstance<IOwnInstanceSampleController>());
        }

        [Fact]
        public void VerifyPassesWithStaticPrivateConstructorAndDisposableControllersAndBuildsNoClassWithoutInterface()
        {
            var controller = CreateController();
            // The static counter is read first because other code in the same run may already have
            // created instances.
            var created = NoInterfaceSampleController.Created;

            controller.Verify();

            Assert.Equal(created, NoInterfaceSampleController.Created);
            using (var icon = controller.GetInstance<IIconSampleController>())
                Assert.IsType<IconSampleController>(icon);
        }
    }
}
