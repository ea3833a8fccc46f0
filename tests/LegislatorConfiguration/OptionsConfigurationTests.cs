using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Legislator.BackstageViewControls.ContentControls;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Xunit;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace Tests.LegislatorConfiguration
{
    /// <summary>
    /// The main program's options tab (taken from the container as the backstage view takes it) shows what the
    /// configuration file holds, and what is changed there reaches the file when the main window saves it on closing.
    /// </summary>
    [Collection("ConfigFile")]
    public class OptionsConfigurationTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lopt-" + Guid.NewGuid().ToString("N"));

        public OptionsConfigurationTests()
        {
            Assert.True(ConfigurationControllersTests.registered.Value);
            VelvenexConfigFile.CustomDirectory = dir;
            VelvenexConfigFile.DEFAULT_FILE_NAME = ChooseConfigurationItem.Legislator.FileName;
            VelvenexConfigFile.DEFAULT_LOG_FILE_NAME = ChooseConfigurationItem.Legislator.LogFileName;
        }

        public void Dispose()
        {
            VelvenexConfigFile.CustomDirectory = null;
            VelvenexConfigFile.DEFAULT_FILE_NAME = "VELVENEX.Data.conf";
            VelvenexConfigFile.DEFAULT_LOG_FILE_NAME = "VELVENEX.UI.log";
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        [Fact]
        public void OptionsShowTheFilesValuesAndChangesAreSavedIntoIt()
        {
            var config = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            config.LoadConfigFile(null, true);
            config.ConfigFile.EditorSettings.UserName = "Jan Testowy";
            config.ConfigFile.EditorSettings.Initials = "JT";
            config.ConfigFile.EditorSettings.DisableRemovingOrphansAndWidows = false;
            config.Save();
            config.LoadConfigFile();

            var options = DependencyInjectionController.Instance.GetInstance<IOptionsContentControlController>();
            using (var view = (BackstageViewControl)options.ContentControl)
            {
                options.SelectTab(OptionsContentControlController.COMMON_TAB_NAME);
                Control common = view.SelectedTab.ContentControl;
                T Find<T>(string name) where T : Control => common.Controls.Find(name, true).OfType<T>().Single();

                Assert.Equal("Jan Testowy", Find<TextEdit>("userNameEdit").Text);
                Assert.Equal("JT", Find<TextEdit>("initialsEdit").Text);
                Assert.False(Find<CheckEdit>("disableRemovingOrphansAndWidowsEdit").Checked);

                Find<TextEdit>("initialsEdit").Text = "JTK";
                Find<CheckEdit>("disableRemovingOrphansAndWidowsEdit").Checked = true;
                config.Save(); // what MainForm.OnClosing does
            }

            var saved = XElement.Load(Path.Combine(dir, "Legislator.Data.conf")).Element("EditorSettings");
            Assert.Equal("Jan Testowy", saved.Element("UserName").Value);
            Assert.Equal("JTK", saved.Element("Initials").Value);
            Assert.Equal("True", saved.Element("DisableRemovingOrphansAndWidows").Value);
        }
    }
}
