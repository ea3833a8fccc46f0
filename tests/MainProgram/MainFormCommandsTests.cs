/*
 * Drives the main window as the program builds it. Each test points the static configuration at a
 * fresh folder and saves a default configuration there, with one default legislative body and a
 * user name, and then creates MainForm. Commands are fired by clicking named buttons in the
 * backstage view or named ribbon items. CloseDialogOf starts a timer before each command, so any
 * modal window the command opens is read and cancelled from a tick and the command can return. The
 * tests then check dialog texts, which of backstage, ribbon and status bar are visible, the
 * exceptions thrown, or the package files written. The class shares the "ConfigFile" collection
 * because it changes the same statics as the configuration tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Legislator.BackstageViewControls.ContentControls;
using Legislator.BackstageViewControls.Models;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.UI;
using VELVENEX.Export;
using Xunit;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;
using LegislativeBodyElement = VELVENEX.Configuration.ConfigFileElements.LegislativeBodyData;

namespace Tests.MainProgram
{
    /// <summary>
    /// The main window as the program builds it (new MainForm() on the shared container) and its
    /// commands clicked in its backstage view; a dialog a command opens is closed from a timer and
    /// its caption and texts are what the test sees.
    /// </summary>
    [Collection("ConfigFile")]
    public class MainFormCommandsTests : IDisposable
    {
        /// <summary>
        /// A separate folder per test, deleted in Dispose.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "mfc-" + Guid.NewGuid().ToString("N"));
        private readonly IConfigFileControllerSingleton config;
        private readonly MainForm form;

        public MainFormCommandsTests()
        {
            // Reuses the one-time registration so the container is filled before MainForm is
            // built.
            Assert.True(Tests.LegislatorConfiguration.ConfigurationControllersTests.registered.Value);
            VelvenexConfigFile.CustomDirectory = dir;
            VelvenexConfigFile.DEFAULT_FILE_NAME = ChooseConfigurationItem.Legislator.FileName;
            VelvenexConfigFile.DEFAULT_LOG_FILE_NAME = ChooseConfigurationItem.Legislator.LogFileName;
            config = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            config.LoadConfigFile(null, true);
            // Saving first creates the file the next line appends to.
            config.SaveAs(config.GetDefaultFilePath());
            // The default legislative body is written into the saved file, and the reload that
            // follows lets the form see it.
            new LegislativeBodyElement() { NameNominative = "Rada Gminy Testowo", NameGenitive = "Rady Gminy Testowo", IsDefault = true }.Save(config.GetDefaultFilePath());
            config.LoadConfigFile();
            // Set only in memory; the status bar is expected to show this name.
            config.ConfigFile.EditorSettings.UserName = "Jan Kowalski";
            form = new MainForm();
            // no start request left in the shared controller by another test
            form.CommandLineController.CurrentCommandLineFile = null;
            // Showing the form must open no modal window; DoEvents handles pending messages while
            // the timer is still watching.
            Assert.Null(CloseDialogOf(() => { form.Show(); Application.DoEvents(); }));
        }

        public void Dispose()
        {
            // The form is disposed before the statics are reset, while it still sees the test
            // folder.
            form.Dispose();
            VelvenexConfigFile.CustomDirectory = null;
            VelvenexConfigFile.DEFAULT_FILE_NAME = "VELVENEX.Data.conf";
            VelvenexConfigFile.DEFAULT_LOG_FILE_NAME = "VELVENEX.UI.log";
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        /// <summary>
        /// Runs the command; a modal window it opens is read (caption and every text in it) and
        /// cancelled. Null when none opened.
        /// </summary>
        private static string CloseDialogOf(Action command)
        {
            string seen = null;
            // A Windows Forms timer ticks on the UI thread; while the command blocks in a modal
            // loop, that loop still dispatches the ticks.
            using (var timer = new Timer() { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    // The last modal form open is taken as the dialog on top.
                    var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                    if (dialog == null)
                        return;
                    // Only the first dialog's caption and texts are kept; any later dialog is
                    // still cancelled.
                    seen = seen ?? dialog.Text + "|" + Texts(dialog);
                    dialog.DialogResult = DialogResult.Cancel;
                    // Setting Cancel and closing ends the dialog as a user's cancel would, so the
                    // command goes on and returns.
                    dialog.Close();
                };
                timer.Start();
                // The timer is started before the command because the command does not return
                // while its dialog is open; leaving using disposes the timer.
                command();
            }
            return seen;
        }

        private static string Texts(Control control)
        {
            // Recursively joins each control's text, a combo box's items and its children's texts
            // with "|", so the choices a combo box offers can be matched too.
            return string.Join("|", control.Controls.Cast<Control>().Select(x => x.Text + (x is ComboBox ? string.Join("|", ((ComboBox)x).Items.Cast<object>()) : "") + "|" + Texts(x)));
        }

        private void Click(string name)
        {
            // Clicks the first button control with that name anywhere in the selected tab's
            // content, so the right tab must be selected first.
            form.BackstageView.SelectedTab.ContentControl.Controls.Find(name, true).OfType<IButtonControl>().First().PerformClick();
        }

        private BarItem Item(string name)
        {
            // Single fails if a ribbon item name is missing or used twice.
            return form.Ribbon.Items.Cast<BarItem>().Single(x => x.Name == name);
        }

        [Fact]
        public void BrowseOnTheStartTabShowsTheOpenFileDialog()
        {
            Assert.Contains("Dokumenty programu Legislator (*.zipx)", CloseDialogOf(() => Click("BrowseItemClick")));
        }

        [Fact]
        public void BrowseOnTheOpenTabShowsTheOpenFileDialog()
        {
            // Switches to the open-documents tab, which has its own Browse button under the same
            // name.
            form.BackstageView.SelectOpenDocsTab(false);
            Assert.Contains("Dokumenty programu Legislator (*.zipx)", CloseDialogOf(() => Click("BrowseItemClick")));
        }

        [Fact]
        public void ARecentlyUsedFileIsOpenedAgain()
        {
            // an empty file is opened as a new act of the default legislative body
            string file = Path.Combine(dir, "akt.zipx");
            File.WriteAllText(file, string.Empty);
            // The file is added to the recent list so the open tab shows an entry to click.
            form.RecentlyUsedFilesController.Append(new RecentlyUsedFileInfo() { FilePath = file, ModifyDate = DateTime.Now });
            form.BackstageView.SelectOpenDocsTab(false);

            // No dialog is expected when reopening a listed file.
            Assert.Null(CloseDialogOf(() => Click("RecentlyUsedClick")));

            // Opening the empty file writes content into it, so it is no longer empty.
            Assert.True(new FileInfo(file).Length > 1);
        }

        [Theory]
        [InlineData("NewEmptyItemClick", "Metryka aktu prawnego")]
        [InlineData("NewFromExistingItemClick", "Dokumenty programu Legislator (*.zipx)")]
        [InlineData("NewBasedXmlFileItemClick", "Plik XML zgodny ze schematem dla aktów prawnych (*.xml)")]
        [InlineData("NewBasedNordariaFileItemClick", "Plik ZIP NORDARIA (*.zip)")]
        [InlineData("NewBasedLapxFileItemClick", "Plik VELVENEX XML  (*.lapx)")]
        [InlineData("NewBasedWordFileItemClick", "Dokument programu Word (*.docx)")]
        public void NewDocsItemAsksForItsSource(string name, string expected)
        {
            form.ShowNewDocsTab();
            Assert.Contains(expected, CloseDialogOf(() => Click(name)));
        }

        /// <summary>
        /// In the viewer edition the creating method refuses at once, so its name is seen on top
        /// of the refusal.
        /// </summary>
        [Theory]
        [InlineData("NewAmendmentItemClick", "CreateNewAmendment")]
        [InlineData("NewConsolidationItemClick", "CreateNewConsolidation")]
        [InlineData("NewTrackingChangesAmendmentItemClick", "CreateNewTrackingChangesAmendment")]
        [InlineData("NewTechnicalAmendmentItemClick", "CreateNewTechnicalAmendment")]
        [InlineData("NewAttachmentModeDocumentItemClick", "CreateNewAttachmentModeDocument")]
        [InlineData("NewMagicFileItemClick", "ShowMagicMainForm")]
        [InlineData("NewBasedOnTemplate", "CreateNewBasedOnTemplate")]
        public void NewDocsItemGoesToItsCreateMethod(string name, string method)
        {
            // A template file gives the template list an entry; IsFreeVersion true puts the
            // program in the viewer edition that the message names.
            File.WriteAllText(Path.Combine(config.TemplatesDirectory, "Uchwała.zipx"), "x");
            config.ConfigFile.Register.IsFreeVersion = true;
            form.ShowNewDocsTab();
            // Selecting the first template lets the template-based command get past its own check
            // for a chosen template.
            form.BackstageView.SelectedTab.ContentControl.Controls.Find(TemplatesContentControlController.TEMPLATES_LIST_NAME, true).OfType<ListBox>().Single().SelectedIndex = 0;

            // The click is wrapped in CloseDialogOf, so a dialog the command opens is closed and
            // the exception from the click is the one checked.
            var ex = Assert.ThrowsAny<Exception>(() => CloseDialogOf(() => Click(name)));

            Assert.StartsWith("Legislator pracuje w trybie Przeglądarki Aktów Prawnych", ex.Message);
            // The trailing space after the method name keeps a longer method name with the same
            // start from matching.
            Assert.Contains("CreateFileControllerSingleton." + method + " ", ex.StackTrace);
        }

        [Fact]
        public void NewBasedOnTemplateNeedsAChosenTemplate()
        {
            form.ShowNewDocsTab();
            // No template file exists and none is selected, so the command refuses before opening
            // anything.
            var ex = Assert.ThrowsAny<Exception>(() => Click("NewBasedOnTemplate"));
            Assert.Equal("Nie wybrano żadnego szablonu lub wskazany plik nie istnieje!", ex.Message);
        }

        [Fact]
        public void EditTemplateOpensTheTemplate()
        {
            // an empty template is opened as a new act
            string template = Path.Combine(config.TemplatesDirectory, "Uchwała.zipx");
            // The empty template is opened as a new act, which is expected to write content into
            // it.
            File.WriteAllText(template, string.Empty);
            form.ShowNewDocsTab();
            form.BackstageView.SelectedTab.ContentControl.Controls.Find(TemplatesContentControlController.TEMPLATES_LIST_NAME, true).OfType<ListBox>().Single().SelectedIndex = 0;

            Assert.Null(CloseDialogOf(() => Click("EditTemplate")));

            Assert.True(new FileInfo(template).Length > 1);
        }

        [Theory]
        [InlineData("MergeCommentsItemClick")]
        [InlineData("MergeMultiWayProcessingItemClick")]
        public void MergeItemsNeedTheProcessKey(string name)
        {
            form.ShowNewDocsTab();
            var ex = Assert.ThrowsAny<Exception>(() => Click(name));
            // Without the process key the merge commands refuse, and no document window is left
            // open.
            Assert.Equal("Funkcjonalność dostępna w wersji 'Premium Proces'", ex.Message);
            Assert.Empty(form.MdiChildren);
        }

        [Theory]
        [InlineData("btnOptions", OptionsContentControlController.COMMON_TAB_NAME)]
        [InlineData("lblUserInfo", OptionsContentControlController.COMMON_TAB_NAME)]
        [InlineData("lblDemo", OptionsContentControlController.ACTIVATION_TAB_NAME)]
        public void OptionsOpenTheOptionsTab(string item, string optionsTab)
        {
            Item(item).PerformClick();

            Assert.True(form.BackstageView.Visible);
            Assert.Equal("optionsTabItem", form.BackstageView.SelectedTab.Name);
            // The inner options view's selected tab shows which page of the options the command
            // opened.
            Assert.Equal(optionsTab, form.BackstageView.SelectedTab.ContentControl.Controls.Find("optionsContentControl", true).OfType<BackstageViewControl>().Single().SelectedTab.Name);
        }

        [Fact]
        public void DisableRemovingOrphansAndWidowsReachesTheEditor()
        {
            // The flag is static and outlives the test, so it is reset before and after.
            ControllerLegislator.DisableRemovingOrphansAndWidows = false;
            form.ShowOptionsTab(OptionsContentControlController.COMMON_TAB_NAME);

            // Checking the box changes the editor's static flag at once, with no save in between.
            form.BackstageView.SelectedTab.ContentControl.Controls.Find("disableRemovingOrphansAndWidowsEdit", true).OfType<CheckEdit>().Single().Checked = true;

            Assert.True(ControllerLegislator.DisableRemovingOrphansAndWidows);
            ControllerLegislator.DisableRemovingOrphansAndWidows = false;
        }

        [Fact]
        public void SignaturesItemShowsTheSignatureForm()
        {
            form.ShowOptionsTab(OptionsContentControlController.DIGITAL_SIGNATURE_TAB_NAME);
            Assert.StartsWith("Podpis", CloseDialogOf(() => Click("ShowSignaturesForm")));
        }

        [Fact]
        public void ClosingTheLastTabShowsTheBackstageAgain()
        {
            // Plain forms as MDI children stand in for open documents; while any is open the
            // backstage view is hidden.
            var first = new Form() { MdiParent = form, Text = "akt 1" };
            var second = new Form() { MdiParent = form, Text = "akt 2" };
            first.Show();
            second.Show();
            Assert.False(form.BackstageView.Visible);

            second.Close();
            Assert.False(form.BackstageView.Visible);
            first.Close();
            // Only closing the last child brings the backstage back, and the ribbon is hidden with
            // it.
            Assert.True(form.BackstageView.Visible);
            Assert.False(form.Ribbon.Visible);
        }

        /// <summary>
        /// Back from the backstage to an open document: ribbon and status bar with the user's
        /// name; no demo label without a trial key.
        /// </summary>
        [Fact]
        public void BackButtonShowsTheDocumentAndTheStatusBar()
        {
            new Form() { MdiParent = form, Text = "akt" }.Show();
            form.ShowBackstageView();
            Assert.False(form.Ribbon.Visible);

            // The back button is found by its arrow text among the controls one level inside the
            // backstage view.
            form.BackstageView.Controls.Cast<Control>().SelectMany(x => x.Controls.Cast<Control>()).OfType<Button>().Single(x => x.Text == "\u2190").PerformClick();

            Assert.False(form.BackstageView.Visible);
            Assert.True(form.Ribbon.Visible);
            Assert.True(form.StatusBar.Visible);
            Assert.Equal("Jan Kowalski", Item("lblUserInfo").Caption);
            // Without a trial key the demo label is never shown.
            Assert.Equal(BarItemVisibility.Never, Item("lblDemo").Visibility);
        }

        [Fact]
        public void DemoLabelStaysHiddenForAKeyThatIsNoTrialKeyOfTheInstitution()
        {
            // A main institution with a tax number, and a standard key that is not a trial key for
            // it, must not count as a demo version.
            config.ConfigFile.Institutions.Add(new Legislator.Configuration.Models.InstitutionData() { InstitutionName = "Gmina Testowo", TaxId = "1234563218", IsMain = true });
            config.ConfigFile.StandardKey.Key = "ABCD-EFGH-IJKL-MNOP";

            new Form() { MdiParent = form, Text = "akt" }.Show();

            Assert.False(form.IsDemoVersion());
            Assert.Equal(BarItemVisibility.Never, Item("lblDemo").Visibility);
        }

        [Theory]
        [InlineData("btnRecent", "openDocsTabItem")]
        [InlineData("btnShowTemplatesTab", "newDocsTabItem")]
        [InlineData("btnShowExportTab", "exportTabItem")]
        public void RibbonItemShowsItsBackstageTab(string item, string tab)
        {
            // A document window is opened first, so the ribbon is showing when the item is
            // clicked.
            new Form() { MdiParent = form, Text = "akt" }.Show();
            Item(item).PerformClick();
            Assert.True(form.BackstageView.Visible);
            Assert.Equal(tab, form.BackstageView.SelectedTab.Name);
        }

        [Theory]
        [InlineData("btnOpenLegalAct", "Dokumenty programu Legislator (*.zipx)")]
        [InlineData("btnNewLegalAct", "Metryka aktu prawnego")]
        public void RibbonItemAsksLikeItsBackstageItem(string item, string expected)
        {
            // The ribbon items open the same dialogs as their backstage counterparts.
            Assert.Contains(expected, CloseDialogOf(() => Item(item).PerformClick()));
        }

        [Fact]
        public void ANewActRequestsNumberGoesIntoTheDefaultSettings()
        {
            // As the -n start request's branch of CommandLineControllerSingleton does before it creates the file.
            var configuration = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>().GetDefaultSettings();
            // The number is stored as the default number type, which is how it is read back.
            configuration.Mark.FullTitle.SetDefaultNumber("12");
            Assert.Equal("12", configuration.Mark.FullTitle.Numbers.GetNumberText(Solmeren.Zipx.Package.Properties.MarkElements.MarkNumberType.Default));
        }

        [Fact]
        public void ANewActFromTheDefaultSettingsGetsTheTextTheEditorLoads()
        {
            // "Nowy akt prawny" with the metrics form answered by the default settings.
            var configuration = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>().GetDefaultSettings();
            configuration.Mark.FullTitle.Title = "w sprawie budżetu gminy";
            string path = Path.Combine(dir, "nowy.zipx");

            // The default settings stand in for an answered metrics form; Succeed reports whether
            // the package was created.
            var created = form.CreateFileController.CreateFile(path, configuration, false);

            Assert.True(created.Succeed);
            using (var zipx = Solmeren.Zipx.ZipxFileController.Open(path))
            using (var server = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                // The main edited document is stored as Open XML and loaded from the package bytes
                // for its plain text.
                server.LoadDocument(new MemoryStream(zipx.GetFileData(Solmeren.Zipx.ZipxFiles.MAIN_EDIT)), DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
                // The body name in the genitive comes from the default settings, which hold the
                // body set up in the constructor.
                Assert.Contains(configuration.Mark.FullTitle.GetLegislativeBodyNameGenetive(), server.Text);
                Assert.Contains("w sprawie budżetu gminy", server.Text);
            }
        }

        [Fact]
        public void ADraftExportedToDocxIsImportedWithItsTitleTheConfiguredBodyAndItsUnits()
        {
            // The program's own export of a draft with no legal basis, then "Nowy na podstawie pliku Word".
            string xml = Path.Combine(dir, "akt.xml"), docx = Path.Combine(dir, "akt.docx"), path = Path.Combine(dir, "akt.zipx");
            // A draft resolution in the schema namespace, with two paragraphs and no legal basis.
            File.WriteAllText(xml, "<uchwala xmlns=\"http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02\" id=\"a1\" status=\"projekt\" widoczny=\"tak\">"
                + "<metryka id=\"m1\" status-aktu=\"projekt\" nazwa=\"uchwala\" numer=\"XVI/90/2024\" opis-typu=\"Uchwała\" data=\"2024-11-07T00:00:00Z\" widoczny=\"tak\" organ-wydajacy=\"Rady Gminy Testowo\">"
                + "<organ-wydajacy id=\"o1\" glowny=\"tak\">Rady Gminy Testowo</organ-wydajacy><tytul id=\"t1\">w sprawie zmiany budżetu</tytul></metryka>"
                + "<paragraf id=\"p1\" nr=\"1\"><fragment>Zmienia się budżet gminy.</fragment></paragraf>"
                + "<paragraf id=\"p2\" nr=\"2\"><fragment>Uchwała wchodzi w życie z dniem podjęcia.</fragment></paragraf></uchwala>");
            // Only the document options are set for the export, to their defaults.
            var conf = new Solmeren.Zipx.Package.Properties.ZipxConfiguration { DocumentOptions = Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData.Default };
            using (var controller = new ControllerLegislator())
                controller.Export(System.IO.ExportSaveFormat.Docx, xml, conf, docx);

            // Imports the exported .docx into a new package at path.
            Assert.True(form.CreateFileController.CreateNewBasedWordFile(docx, path).Succeed);

            using (var zipx = Solmeren.Zipx.ZipxFileController.Open(path))
            {
                var title = zipx.GetMark().FullTitle;
                Assert.Equal(Solmeren.Common.Enumerations.LegalAct.LegalActType.uchwala, title.Type);
                Assert.Equal("Rada Gminy Testowo", title.GetLegislativeBodyNameNominative());
                Assert.Equal(new DateTime(2024, 11, 7), title.Date.Date);
                Assert.Equal("w sprawie zmiany budżetu", title.Title);
                // Non-breaking spaces are turned into plain spaces so the checks do not depend on
                // which space the import put after "§ 1.".
                var text = new Aspose.Words.Document(new MemoryStream(zipx.GetFileData(Solmeren.Zipx.ZipxFiles.MAIN_EDIT))).GetText().Replace('\u00A0', ' ');
                Assert.Contains("§ 1. Zmienia się budżet gminy.", text);
                Assert.Contains("§ 2. Uchwała wchodzi w życie z dniem podjęcia.", text);
            }
        }

        [Fact]
        public void ACommandFileAskingOnlyToBlockBlocksTheDocument()
        {
            string path = Tests.EditorWindow.EditorWindowSandbox.CreatePackage(Path.Combine(dir, "akt.zipx"), "w sprawie budżetu gminy\r\n§ 1. Uchwala się budżet gminy Testowo.", Tests.EditorWindow.EditorWindowSandbox.SaveFormatting);
            string command = Path.Combine(dir, "polecenie.xml");
            // Writes a command file asking only to block the existing package.
            using (var controller = new VELVENEX.UI.CommandLine.CommandLineFileController(null))
                controller.SaveCommandLineFile(new VELVENEX.UI.CommandLine.Model.CommandLineFile { BlockDocument = true, ExistingFilePath = path }, command);

            // Any dialog the command opens is closed, and what it showed is not checked.
            CloseDialogOf(() => form.CommandLineController.ExecuteCommandLineFile(command, form, out _));
            // The request is cleared from the shared controller so no later test's form picks it
            // up.
            form.CommandLineController.CurrentCommandLineFile = null;

            using (var zipx = Solmeren.Zipx.ZipxFileController.Open(path))
            {
                // Blocking freezes the package without signing it.
                Assert.True(zipx.IsFrozen);
                Assert.False(zipx.IsSigned);
            }
        }

        [Fact]
        public void CloseAllClosesEveryDocument()
        {
            new Form() { MdiParent = form, Text = "akt 1" }.Show();
            new Form() { MdiParent = form, Text = "akt 2" }.Show();

            Item("btnCloseAllMdiChildren").PerformClick();

            // Every document window is closed, and with none left the backstage view is shown.
            Assert.Empty(form.MdiChildren);
            Assert.True(form.BackstageView.Visible);
        }
    }
}
