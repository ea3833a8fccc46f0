/*
 * Builds a LegislatorBackstageView on real configuration, recently-used-file, template and licence
 * controllers, taken from or created beside the shared dependency-injection container. It then
 * drives the view as a user would: select a tab, find a control by name, click it and count the
 * event that reaches the controller. Each test instance gets its own temporary folder, and the
 * constructor points the static VelvenexConfigFile paths at it before the configuration loads, so
 * templates, temporary and recently-used files land there. Dispose puts the statics back and
 * deletes the folder. A button's Name is the same string as the event it raises, so one string
 * picks both.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Legislator.BackstageViewControls;
using Legislator.BackstageViewControls.ContentControls;
using Legislator.BackstageViewControls.Controllers;
using Legislator.BackstageViewControls.Models;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using Legislator.Security.Network.Controllers;
using Xunit;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace Tests.LegislatorBackstageViewControls
{
    /// <summary>
    /// The backstage view built as the main program's LegislatorBackstageViewCreateController
    /// builds it, on the configuration controllers of the shared container; each item is clicked
    /// and the event the main window listens to must come.
    /// </summary>
    [Collection("ConfigFile")]
    public class BackstageViewTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID per instance keeps configuration and sample files of different tests apart;
        /// Dispose removes the whole tree.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lbv-" + Guid.NewGuid().ToString("N"));
        private readonly IConfigFileControllerSingleton config;
        private readonly RecentlyUsedFilesController recentlyUsedFiles;
        private readonly LegislatorBackstageView view;

        public BackstageViewTests()
        {
            // The shared container must already hold the configuration controllers before
            // GetInstance is called below, so the flag from the configuration tests has to be true
            // first.
            Assert.True(Tests.LegislatorConfiguration.ConfigurationControllersTests.registered.Value);
            // These statics must be set before LoadConfigFile, so the Legislator configuration and
            // log file are created in the temporary folder and not under the user's real profile.
            VelvenexConfigFile.CustomDirectory = dir;
            VelvenexConfigFile.DEFAULT_FILE_NAME = ChooseConfigurationItem.Legislator.FileName;
            VelvenexConfigFile.DEFAULT_LOG_FILE_NAME = ChooseConfigurationItem.Legislator.LogFileName;
            config = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            config.LoadConfigFile(null, true);
            var messageBox = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            // The test keeps this instance, which is the same one handed to
            // RecentlyUsedContentControlController below, so files appended in a test show up in
            // the view's list.
            recentlyUsedFiles = new RecentlyUsedFilesController(config, DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>(), messageBox);
            view = new LegislatorBackstageView(new ShareContentControlController(), new ExportContentControlController(),
                new PrintContentControlController(new PrintController()), new OptionsContentControlController(config),
                new GetWindowsUserProfileController(), new NetworkUsersContentControlController(new LicFileControllerSingleton(config)),
                new RecentlyUsedContentControlController(recentlyUsedFiles), new TemplatesContentControlController(new TemplatesController(config)),
                new StartupContentControlController(), new LegislatorProductsKeysControllerSingleton(), messageBox, new LicFileControllerSingleton(config));
            // Tabs and their content controls exist only after this call, and every test reads
            // view.SelectedTab.
            view.InitializeBackstageView();
        }

        public void Dispose()
        {
            // The view is disposed first, while the configuration it was built on still points at
            // the folder; then the statics go back to the VELVENEX defaults, and only then is the
            // folder deleted.
            view.Dispose();
            VelvenexConfigFile.CustomDirectory = null;
            VelvenexConfigFile.DEFAULT_FILE_NAME = "VELVENEX.Data.conf";
            VelvenexConfigFile.DEFAULT_LOG_FILE_NAME = "VELVENEX.UI.log";
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        /// <summary>
        /// Subscribes by reflection to the event of that name, runs the click and returns how many
        /// times the event fired, so a click that raises twice gives 2 and fails the
        /// Assert.Equal(1, …) checks. A misspelt name makes GetEvent return null and the call
        /// throw; an event whose delegate is not EventHandler makes AddEventHandler throw
        /// ArgumentException.
        /// </summary>
        private int CountEvent(object controller, string eventName, Action click)
        {
            int raised = 0;
            controller.GetType().GetEvent(eventName).AddEventHandler(controller, new EventHandler((s, e) => raised++));
            click();
            return raised;
        }

        /// <summary>
        /// The item of that name in the selected tab.
        /// </summary>
        private T Find<T>(string name) where T : Control
        {
            // Searches all nested children by Name. First throws when nothing matches, so a
            // control missing from the current tab fails the test here and not at the click.
            return view.SelectedTab.ContentControl.Controls.Find(name, true).OfType<T>().First();
        }

        [Theory]
        [InlineData("NewEmptyItemClick")]
        [InlineData("BrowseItemClick")]
        [InlineData("SollalorItemClick")]
        [InlineData("SipItemClick")]
        [InlineData("UpeItemClick")]
        public void StartTabItemRaisesItsEvent(string name)
        {
            // After InitializeBackstageView the start tab is the selected one; the test relies on
            // that and selects nothing itself.
            Assert.Equal("startTabItem", view.SelectedTab.Name);
            Assert.Equal(1, CountEvent(view.StartupControlController, name, () => Find<SimpleButton>(name).PerformClick()));
        }

        [Theory]
        [InlineData("NewEmptyItemClick")]
        [InlineData("NewAmendmentItemClick")]
        [InlineData("NewConsolidationItemClick")]
        [InlineData("NewFromExistingItemClick")]
        [InlineData("NewTrackingChangesAmendmentItemClick")]
        [InlineData("NewTechnicalAmendmentItemClick")]
        [InlineData("NewAttachmentModeDocumentItemClick")]
        [InlineData("NewBasedXmlFileItemClick")]
        [InlineData("NewMagicFileItemClick")]
        [InlineData("NewBasedNordariaFileItemClick")]
        [InlineData("NewBasedLapxFileItemClick")]
        [InlineData("NewBasedWordFileItemClick")]
        public void NewDocsTabItemRaisesItsTemplatesEvent(string name)
        {
            view.SelectNewDocsTab();
            // The new-document events are raised on the inner TemplatesController, not on the
            // content-control controller that holds it.
            Assert.Equal(1, CountEvent(view.TemplatesControlController.TemplatesController, name, () => Find<SimpleButton>(name).PerformClick()));
        }

        [Theory]
        [InlineData("MergeCommentsItemClick")]
        [InlineData("MergeMultiWayProcessingItemClick")]
        public void NewDocsTabMergeItemRaisesItsEvent(string name)
        {
            view.SelectNewDocsTab();
            // The merge events, unlike the new-document events above, belong to the
            // content-control controller itself.
            Assert.Equal(1, CountEvent(view.TemplatesControlController, name, () => Find<SimpleButton>(name).PerformClick()));
        }

        [Fact]
        public void NewBasedOnTemplateAndEditTemplateHandOverTheChosenTemplate()
        {
            // An empty file is enough: the list is filled from the file names in the templates
            // folder, as the next assertions show.
            string template = Path.Combine(config.TemplatesDirectory, "Uchwała budżetowa.zipx");
            File.WriteAllText(template, string.Empty);
            string newBasedOn = null, edited = null;
            view.TemplatesControlController.TemplatesController.NewBasedOnTemplate += (s, fileName) => newBasedOn = fileName;
            view.TemplatesControlController.TemplatesController.EditTemplate += (s, fileName) => edited = fileName;
            view.SelectNewDocsTab();

            var list = Find<ListBox>(TemplatesContentControlController.TEMPLATES_LIST_NAME);
            // The entry is shown without its .zipx extension, but both events below must hand over
            // the full path.
            Assert.Equal("Uchwała budżetowa", list.Items.Cast<object>().Single().ToString());
            // A template must be selected before the buttons are clicked, or there is no file name
            // to hand over.
            list.SelectedIndex = 0;
            Find<SimpleButton>("NewBasedOnTemplate").PerformClick();
            Find<SimpleButton>("EditTemplate").PerformClick();

            Assert.Equal(template, newBasedOn);
            Assert.Equal(template, edited);
        }

        [Fact]
        public void BrowseOnOpenTabRaisesBrowseItemClick()
        {
            // The browse button on this tab raises its event on RecentlyUsedFilesController, not
            // on StartupControlController as on the start tab.
            view.SelectOpenDocsTab(false);
            Assert.Equal(1, CountEvent(view.RecentlyUsedFilesController, "BrowseItemClick", () => Find<SimpleButton>("BrowseItemClick").PerformClick()));
        }

        [Fact]
        public void RecentlyUsedFileClickHandsOverItsPath()
        {
            string file = Path.Combine(dir, "akt.zipx");
            // The file is created on disk before it is appended to the list.
            File.WriteAllText(file, string.Empty);
            view.SelectOpenDocsTab(false);
            // as the main window records an opened file and refreshes the list
            recentlyUsedFiles.Append(new RecentlyUsedFileInfo() { FilePath = file, ModifyDate = DateTime.Now });
            // Without this refresh the tab would still show the list as it was before the Append,
            // and no RecentlyUsedClick button would exist.
            view.RefreshRecentlyUsed();
            FileNameEventArgs args = null;
            view.RecentlyUsedFilesController.RecentlyUsedClick += (s, e) => args = e;

            Find<SimpleButton>("RecentlyUsedClick").PerformClick();

            Assert.Equal(file, args.FilePath);
        }

        [Fact]
        public void PinnedFileStaysWhenTheListIsCleared()
        {
            string pinned = Path.Combine(dir, "przypięty.zipx"), other = Path.Combine(dir, "inny.zipx");
            // The pinned file is the older of the two, so it is kept because it is pinned and not
            // because it is newer.
            recentlyUsedFiles.Append(new RecentlyUsedFileInfo() { FilePath = pinned, ModifyDate = DateTime.Now.AddMinutes(-1) });
            recentlyUsedFiles.Append(new RecentlyUsedFileInfo() { FilePath = other, ModifyDate = DateTime.Now });
            view.SelectOpenDocsTab(false);
            PinedEventArgs args = null;
            view.RecentlyUsedFilesController.RecentlyUsedPinButtonCheckedChanged += (s, e) => args = e;

            // Every row's pin box has the same Name, so the row is told apart by the
            // RecentlyUsedFileInfo in its Tag.
            view.SelectedTab.ContentControl.Controls.Find("RecentlyUsedPinButtonCheckedChanged", true).OfType<CheckBox>().Single(x => ((RecentlyUsedFileInfo)x.Tag).FilePath == pinned).Checked = true;
            Find<SimpleButton>(RecentlyUsedContentControlController.CLEAR_ITEM_NAME).PerformClick();

            Assert.True(args.Pinned);
            Assert.Equal(pinned, args.FilePath);
            // After Clear, both the controller's stored list and the rebuilt tab must hold the
            // pinned file alone: one path and one RecentlyUsedClick button.
            Assert.Equal(new[] { pinned }, recentlyUsedFiles.GetFiles().Select(x => x.FilePath));
            Assert.Single(view.SelectedTab.ContentControl.Controls.Find("RecentlyUsedClick", true));
        }

        [Fact]
        public void RecentlyUsedListKeepsTheNewestFilesOnce()
        {
            var start = new DateTime(2024, 1, 1);
            // Files 0 to 11 are dated one day apart, so 11.zipx is the newest of them.
            for (int i = 0; i < 12; i++)
                recentlyUsedFiles.Append(new RecentlyUsedFileInfo() { FilePath = Path.Combine(dir, i + ".zipx"), ModifyDate = start.AddDays(i) });
            // The same path in capitals, dated day 20, must replace the earlier 5.zipx entry and
            // not add a second one, so paths are compared without regard to case. Sorted newest
            // first, the list is then 5, 11, 10, 9, 8, 7, 6, 4, 3, 2, 1, 0.
            recentlyUsedFiles.Append(new RecentlyUsedFileInfo() { FilePath = Path.Combine(dir, "5.zipx").ToUpper(), ModifyDate = start.AddDays(20) });
            // a new document still in the temporary folder is not listed
            recentlyUsedFiles.Append(new RecentlyUsedFileInfo() { FilePath = Path.Combine(config.TempDirectory, "nowy.zipx"), ModifyDate = start.AddDays(30) });

            var files = recentlyUsedFiles.GetFiles();

            // Twelve distinct listable paths remain, so this count holds only while MAX_COUNT is
            // at most 12. The 1.zipx entry sits eleventh, so the DoesNotContain check below needs
            // MAX_COUNT of 10 or less.
            Assert.Equal(RecentlyUsedFilesController.MAX_COUNT, files.Count);
            Assert.Equal(Path.Combine(dir, "5.zipx").ToUpper(), files[0].FilePath);
            Assert.Equal(Path.Combine(dir, "11.zipx"), files[1].FilePath);
            Assert.DoesNotContain(files, x => x.FilePath == Path.Combine(dir, "1.zipx"));
        }

        [Fact]
        public void OptionsOpenOnTheNamedTab()
        {
            view.SelectOptionsTab("activationOptionsTabItem");

            Assert.Equal("optionsTabItem", view.SelectedTab.Name);
            // The options tab holds its own nested BackstageViewControl, whose selected tab must
            // be the one named in SelectOptionsTab.
            Assert.Equal("activationOptionsTabItem", Find<BackstageViewControl>("optionsContentControl").SelectedTab.Name);
        }

        [Fact]
        public void DisableRemovingOrphansAndWidowsIsWrittenAndRaised()
        {
            // The setting is forced to false first, so checking the box is a real change that must
            // both raise the event and write true back to the configuration.
            config.ConfigFile.EditorSettings.DisableRemovingOrphansAndWidows = false;
            view.SelectOptionsTab("commonOptionsTabItem");

            int raised = CountEvent(view.OptionsControlController, "DisableRemovingOrphansAndWidowsChanged", () => Find<CheckEdit>("disableRemovingOrphansAndWidowsEdit").Checked = true);

            Assert.Equal(1, raised);
            Assert.True(config.ConfigFile.EditorSettings.DisableRemovingOrphansAndWidows);
        }

        [Fact]
        public void SignaturesItemRaisesShowSignaturesForm()
        {
            view.SelectOptionsTab("digitalSignatureOptionsTabItem");
            Assert.Equal(1, CountEvent(view.OptionsControlController, "ShowSignaturesForm", () => Find<SimpleButton>("ShowSignaturesForm").PerformClick()));
        }

        [Fact]
        public void BackButtonRaisesBackButtonClickOnlyWhenEnabled()
        {
            // The back button is found by its arrow caption among the view's grandchild controls,
            // since no name is used for it here.
            var back = view.Controls.Cast<Control>().SelectMany(x => x.Controls.Cast<Control>()).OfType<Button>().Single(x => x.Text == "\u2190");
            int raised = 0;
            view.BackButtonClick += (s, e) => raised++;

            // While BackButtonEnabled is false, a click must not reach BackButtonClick; after it
            // is set to true, the same click must fire the event once.
            view.BackButtonEnabled = false;
            back.PerformClick();
            Assert.Equal(0, raised);
            view.BackButtonEnabled = true;
            back.PerformClick();
            Assert.Equal(1, raised);
        }
    }
}
