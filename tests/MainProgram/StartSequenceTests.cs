using System.IO;
using Legislator.DependencyInjection;
using Legislator.UI.Controllers;
using VELVENEX.UI.CommandLine;
using Xunit;

namespace Tests.MainProgram
{
    /// <summary>
    /// The main program's start rules through its own classes: every part's controllers in the
    /// container (Legislator.UI.Program.RegisterControllers, as the shared registration runs it),
    /// the launcher's switch and a start request written as a command file.
    /// </summary>
    [Collection("ConfigFile")]
    public class StartSequenceTests
    {
        private static ICommandLineControllerSingleton CommandLineController()
        {
            Assert.True(Tests.LegislatorConfiguration.ConfigurationControllersTests.registered.Value);
            return DependencyInjectionController.Instance.GetInstance<ICommandLineControllerSingleton>();
        }

        [Fact]
        public void ControllersAreRegisteredByNameAsSingletonsOrPerLookup()
        {
            Assert.Same(CommandLineController(), CommandLineController());
            Assert.IsType<DirectoryAccountController>(DependencyInjectionController.Instance.GetInstance<IDirectoryAccountController>());
            Assert.NotSame(DependencyInjectionController.Instance.GetInstance<IDirectoryAccountController>(),
                           DependencyInjectionController.Instance.GetInstance<IDirectoryAccountController>());
        }

        [Fact]
        public void TheLaunchersUpdaterSwitchIsDroppedAndTheStartGoesOn()
        {
            // Without the switch the start hands over to the launcher beside the entry assembly,
            // which a test host does not have.
            bool exit = false;
            var args = CommandLineController().GetCommandLineArgsWithoutStartupArg(new[] { "-updater", "akt.zipx" }, ref exit);
            Assert.False(exit);
            Assert.Equal(new[] { "akt.zipx" }, args);
        }

        [Fact]
        public void ANewAmendmentRequestIsWrittenAsACommandFile()
        {
            var controller = CommandLineController();
            controller.RemoveAllCommandLineFiles();
            string document = Path.Combine(Path.GetTempPath(), "nowelizacja.zipx");

            Assert.True(controller.CreateCommandLineFile("-na", document, "-nr", "12", "-data", "2026-01-02"));

            var written = new CommandLineFileController(null).GetCommandLineFile(controller.CurrentCommandLineFilePath);
            Assert.True(written.CreateNewAmendmentFile);
            Assert.Equal("12", written.DocumentNumber);
            Assert.Equal(document, written.PrefferedFilePath);
            controller.RemoveAllCommandLineFiles();
        }
    }
}
