/*
 * Exercises the configuration controllers as the main program wires them. The dependency container
 * is filled once through Program.RegisterControllers, and each test takes its controller from it.
 * The static ConfigFile keeps its folder and file names in statics. So the constructor points it
 * at a fresh temp folder with the Legislator file names, and Dispose restores the default names
 * and deletes the folder. The shared collection keeps other classes that touch these statics from
 * running at the same time. The tests cover saving and rereading settings, choosing a
 * configuration by program name, logging, default body and institution, tracking-change
 * signatures, key validity, missing packages, global paths and the options tab.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Legislator.BackstageViewControls.ContentControls;
using Legislator.Configuration;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using Xunit;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace Tests.LegislatorConfiguration
{
    /// <summary>
    /// The controllers as the main program joins them: registered by the parts' Program.Main in
    /// the shared container and taken from it. VELVENEX.Configuration's ConfigFile keeps the
    /// folder in statics, so these tests share its collection.
    /// </summary>
    [Collection("ConfigFile")]
    public class ConfigurationControllersTests : IDisposable
    {
        /// <summary>
        /// Lazy runs registration once per test run, even though MainFormCommandsTests reads the
        /// same value; the spell-check engine is run first, then the controllers are registered.
        /// </summary>
        internal static readonly Lazy<bool> registered = new Lazy<bool>(() =>
        {
            Tests.SpellCheck.TestDomainSpellCheckEngine.Run();
            return Legislator.UI.Program.RegisterControllers();
        });

        /// <summary>
        /// A separate folder per test instance, so no test sees another's configuration or log.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lcfg-" + Guid.NewGuid().ToString("N"));

        public ConfigurationControllersTests()
        {
            // Registration has to have succeeded before the statics are redirected and anything is
            // taken from the container.
            Assert.True(registered.Value);
            VelvenexConfigFile.CustomDirectory = dir;
            // With the Legislator names the file becomes Legislator.Data.conf and the log
            // Legislator.UI.log, as the tests assert.
            VelvenexConfigFile.DEFAULT_FILE_NAME = ChooseConfigurationItem.Legislator.FileName;
            VelvenexConfigFile.DEFAULT_LOG_FILE_NAME = ChooseConfigurationItem.Legislator.LogFileName;
        }

        public void Dispose()
        {
            VelvenexConfigFile.CustomDirectory = null;
            // The default names are put back so code run later without this setup sees the default
            // configuration.
            VelvenexConfigFile.DEFAULT_FILE_NAME = "VELVENEX.Data.conf";
            VelvenexConfigFile.DEFAULT_LOG_FILE_NAME = "VELVENEX.UI.log";
            // Tests that never save or log create no folder, hence the existence check.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        private static T Get<T>() where T : class
        {
            return DependencyInjectionController.Instance.GetInstance<T>();
        }

        [Fact]
        public void SettingIsWrittenAndReadBackThroughTheContainer()
        {
            var controller = Get<IConfigFileControllerSingleton>();

            // first start: no file, so the program asks for the defaults and saves them
            Assert.Throws<FileNotFoundException>(() => controller.LoadConfigFile());
            // Passing true loads the defaults without a file; nothing is written until SaveAs.
            controller.LoadConfigFile(null, true);
            controller.ConfigFile.EditorSettings.UserName = "Jan Kowalski";
            controller.ConfigFile.EditorSettings.UserOrganizationalUnit = "Biuro Rady";
            controller.ConfigFile.EditorSettings.DefaultLegalBasisFinishText = DefaultLegalBasisFinishText.Semicolon;
            controller.ConfigFile.Administrative.DefaultDirectory.Value = @"C:\Uchwały";
            controller.ConfigFile.Administrative.UpdateInstitutionOnStartup = false;
            controller.ConfigFile.Register.IsFreeVersion = true;
            // Saving to the default path creates the file inside the redirected folder, under the
            // Legislator file name checked next.
            controller.SaveAs(controller.GetDefaultFilePath());

            Assert.Equal(Path.Combine(dir, "Legislator.Data.conf"), controller.ConfigFile.FilePath);

            // Reloading replaces the in-memory object, so the following checks see what was stored
            // in the file.
            controller.LoadConfigFile();
            var configFile = controller.ConfigFile;
            Assert.Equal("Jan Kowalski", configFile.EditorSettings.UserName);
            Assert.Equal("Biuro Rady", configFile.EditorSettings.UserOrganizationalUnit);
            Assert.Equal(DefaultLegalBasisFinishText.Change, configFile.EditorSettings.DefaultLegalBasisFinishText);
            Assert.Equal(@"C:\Uchwały", configFile.Administrative.DefaultDirectory.Value);
            Assert.False(configFile.Administrative.UpdateInstitutionOnStartup);
            Assert.True(configFile.Register.IsFreeVersion);
            // the older static reader sees the same file
            Assert.Equal("Jan Kowalski", VelvenexConfigFile.GetEditorSettingsData().UserName);
            // The static reader exposes the inverse flag: UpdateInstitutionOnStartup saved as
            // false reads back as DoNotUpdateInstitutionOnStartup true.
            Assert.True(VelvenexConfigFile.GetAdministrativeData().DoNotUpdateInstitutionOnStartup);
        }

        [Fact]
        public void ConfigurationIsChosenByTheProgramsName()
        {
            Assert.Same(ChooseConfigurationItem.Legislator, ChooseConfigurationItem.GetItem("SOLMEREN PRO Legislator"));
            Assert.Same(ChooseConfigurationItem.Velvenex, ChooseConfigurationItem.GetItem("VELVENEX Edytor"));
            Assert.Same(ChooseConfigurationItem.Velvenex, ChooseConfigurationItem.GetItem("Edytor Aktów Prawnych XML"));
            // a name holding both is Legislator, as for the splash screen
            Assert.Same(ChooseConfigurationItem.Legislator, ChooseConfigurationItem.GetItem("Legislator VELVENEX"));
            // A name with neither program in it, or null, yields no configuration rather than a
            // default one.
            Assert.Null(ChooseConfigurationItem.GetItem("Notatnik"));
            Assert.Null(ChooseConfigurationItem.GetItem(null));
            Assert.Equal("Legislator.Data.conf", ChooseConfigurationItem.Legislator.FileName);
            Assert.Equal("VELVENEX.Data.conf", ChooseConfigurationItem.Velvenex.FileName);
        }

        [Fact]
        public void ExceptionGoesToTheLogOfTheChosenConfiguration()
        {
            var logFileController = Get<ILogFileControllerSingleton>();
            // The folder is created here because nothing has saved a configuration into it, and
            // the log is written straight into it.
            Directory.CreateDirectory(dir);

            // InitLogFile writes the given header first, which the StartsWith check relies on.
            logFileController.InitLogFile("=== Legislator ===");
            logFileController.LogException(new InvalidOperationException("Brak organu"), "Tworzenie dokumentu");

            // The log path comes from DEFAULT_LOG_FILE_NAME as set in the constructor.
            Assert.Equal(Path.Combine(dir, "Legislator.UI.log"), logFileController.FilePath);
            string log = File.ReadAllText(logFileController.FilePath);
            Assert.StartsWith("=== Legislator ===", log);
            Assert.Contains("Tworzenie dokumentu", log);
            Assert.Contains("Brak organu", log);
            // The message-box controller holds the same log controller instance the container
            // hands out.
            Assert.Same(Get<IMessageBoxControllerSingleton>().LogFileController, logFileController);
        }

        [Fact]
        public void DefaultBodyAndInstitutionFollowTheFileAndKeepTheUpeId()
        {
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "Legislator.Data.conf");
            // Hand-made file: two bodies with only the second ours, and two institutions with only
            // the second marked main and only it given a UpeId.
            new XElement("Register",
                new XElement("LegislativeBodies",
                    new XElement("LegislativeBody", new XAttribute("Name", "Burmistrz Miasta"), new XAttribute("NameGenetive", "Burmistrza Miasta"), new XAttribute("IsBelongToUs", "False")),
                    new XElement("LegislativeBody", new XAttribute("Name", "Rada Miasta"), new XAttribute("NameGenetive", "Rady Miasta"), new XAttribute("IsBelongToUs", "True"))),
                new XElement("Institutions",
                    new XElement("Institution", new XAttribute("ID", "1"), new XAttribute("Name", "Starostwo"), new XAttribute("TaxId", "111")),
                    new XElement("Institution", new XAttribute("ID", "2"), new XAttribute("Name", "Urząd Miasta"), new XAttribute("TaxId", "222"), new XAttribute("IsMain", "True"), new XAttribute("UpeId", "77")))).Save(path);

            // The file is read directly through ConfigFile, without the controller.
            var configFile = new ConfigFile(path);

            // none marked default: the first of ours with both name forms
            Assert.Equal("Rada Miasta", configFile.LegislativeBodies.GetDefault().NameNominative);
            // Lookup by name ignores case and surrounding spaces.
            Assert.Equal("Rada Miasta", configFile.LegislativeBodies.GetByName(" rada miasta ").NameNominative);
            // the main institution, not the first
            Assert.Equal("222", configFile.Institutions.GetDefault().TaxId);
            Assert.Equal(77, configFile.Institutions.GetDefault().UpeId);
            // An institution without a UpeId attribute reads as 0.
            Assert.Equal(0, configFile.Institutions.First().UpeId);

            // A body explicitly marked IsDefault is expected to win over the implicit rule after a
            // save and reload.
            configFile.LegislativeBodies.Add(new LegislativeBodyData(null) { NameNominative = "Wójt Gminy", NameGenitive = "Wójta Gminy", IsDefault = true });
            configFile.Institutions.First().UpeId = 5;
            configFile.SaveAs(path);

            var reloaded = new ConfigFile(path);
            Assert.Equal("Wójt Gminy", reloaded.LegislativeBodies.GetDefault().NameNominative);
            // Each institution is found again by its ID and keeps its own UpeId through the save.
            Assert.Equal(5, reloaded.Institutions.Single(x => x.InstitutionId == 1).UpeId);
            Assert.Equal(77, reloaded.Institutions.Single(x => x.InstitutionId == 2).UpeId);
        }

        [Fact]
        public void TrackingChangesNeedTheUsersName()
        {
            // A ConfigFile built without a path starts with no user name or initials.
            var editorSettings = new ConfigFile().EditorSettings;

            Assert.Throws<TrackingChangesMissingUserDataException>(() => editorSettings.ValidateTrackingChangesUserName());
            // Getting the name when none is set returns an empty string rather than throwing.
            Assert.Equal(string.Empty, editorSettings.GetTrackingChangesUserName());

            editorSettings.Initials = "JK";
            // initials alone do not sign changes
            Assert.Throws<TrackingChangesMissingUserDataException>(() => editorSettings.ValidateTrackingChangesUserName());

            editorSettings.UserName = " Jan Kowalski ";
            editorSettings.ValidateTrackingChangesUserName();
            // The name comes back trimmed; false leaves out the initials, and the default call
            // adds them in parentheses.
            Assert.Equal("Jan Kowalski", editorSettings.GetTrackingChangesUserName(false));
            Assert.Equal("Jan Kowalski (JK)", editorSettings.GetTrackingChangesUserName());
        }

        [Fact]
        public void StoredKeyIsNotValidUntilTheLicenceCheckSaysSo()
        {
            var controller = Get<IConfigFileControllerSingleton>();
            controller.LoadConfigFile(null, true);
            controller.ConfigFile.StandardKey.Key = "ABC8-1234";
            controller.ConfigFile.StandardKey.LicenseType = 3;
            // IsValid is set to true in memory before saving, to show it does not survive the
            // round trip.
            controller.ConfigFile.StandardKey.IsValid = true;
            controller.Save();

            controller.LoadConfigFile();
            var key = controller.ConfigFile.StandardKey;
            Assert.Equal("ABC8-1234", key.Key);
            Assert.Equal(3, key.LicenseType);
            // validity is never read from the file
            Assert.Null(key.IsValid);
            Assert.False(key.Valid());
            // The process key, never set here, is not valid either.
            Assert.False(controller.ConfigFile.ProcessKey.Valid());
        }

        [Fact]
        public void MissingPackageIsNullOrAnErrorAsAsked()
        {
            var messageBoxController = Get<IMessageBoxControllerSingleton>();
            // The path lies in the test folder and is never created.
            string path = Path.Combine(dir, "brak.zipx");

            // With these arguments a missing package gives null.
            Assert.Null(messageBoxController.OpenZipx(path, false));
            // With the last flag set, the same missing package throws FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => messageBoxController.OpenZipx(path, false, false, true));
        }

        [Fact]
        public void GlobalSettingsLieBesideTheProgramWhenNotStartedFromAShare()
        {
            var controller = Get<IConfigFileControllerSingleton>();

            // Run from a local folder, the global settings go to Application.StartupPath.
            Assert.False(controller.IsRunFromNetworkShare());
            Assert.Equal(System.Windows.Forms.Application.StartupPath, controller.GetGlobalDir());
            Assert.Equal(Path.Combine(System.Windows.Forms.Application.StartupPath, "Legislator.Data.conf"), controller.GetGlobalFilePath());
            // Templates live under the redirected configuration folder, not beside the program.
            Assert.Equal(Path.Combine(dir, "Templates"), controller.TemplatesDirectory);
        }

        [Fact]
        public void OptionsShowTheFilesValuesAndChangesAreSavedIntoIt()
        {
            // The options tab, taken from the container as the backstage view takes it, shows what the file holds;
            // what is changed there reaches the file when the main window saves it on closing.
            var config = Get<IConfigFileControllerSingleton>();
            config.LoadConfigFile(null, true);
            config.ConfigFile.EditorSettings.UserName = "Jan Testowy";
            config.ConfigFile.EditorSettings.Initials = "JT";
            config.ConfigFile.EditorSettings.DisableRemovingOrphansAndWidows = false;
            // Saving and reloading makes the options tab read values that came from the file.
            config.Save();
            config.LoadConfigFile();

            var options = Get<IOptionsContentControlController>();
            // The options content is a BackstageViewControl; using disposes it once the checks are
            // done.
            using (var view = (BackstageViewControl)options.ContentControl)
            {
                options.SelectTab(OptionsContentControlController.COMMON_TAB_NAME);
                Control common = view.SelectedTab.ContentControl;
                // Finds a control by name at any depth and requires exactly one of the given type.
                T Find<T>(string name) where T : Control => common.Controls.Find(name, true).OfType<T>().Single();

                Assert.Equal("Jan Testowy", Find<TextEdit>("userNameEdit").Text);
                Assert.Equal("JT", Find<TextEdit>("initialsEdit").Text);
                Assert.False(Find<CheckEdit>("disableRemovingOrphansAndWidowsEdit").Checked);

                // Only Save follows these edits, so the saved file shows the controls write
                // straight into the loaded configuration.
                Find<TextEdit>("initialsEdit").Text = "JTK";
                Find<CheckEdit>("disableRemovingOrphansAndWidowsEdit").Checked = true;
                config.Save(); // what MainForm.OnClosing does
            }

            // The raw XML is read rather than reloaded; the untouched user name must survive next
            // to the changed values.
            var saved = XElement.Load(Path.Combine(dir, "Legislator.Data.conf")).Element("EditorSettings");
            Assert.Equal("Jan Testowy", saved.Element("UserName").Value);
            Assert.Equal("JTK", saved.Element("Initials").Value);
            Assert.Equal("True", saved.Element("DisableRemovingOrphansAndWidows").Value);
        }
    }
}
