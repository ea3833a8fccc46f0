/*
 * Runs sign-in, act search, mark reading, download, publishing and act selection against a local
 * HTTP server on a free loopback port, seeded with one institution, two legislative bodies and a
 * collection for each. The constructor starts that server in a fresh temporary folder, points the
 * loaded configuration file and the process-wide HTTP client at it, and leaves the services signed
 * out. Dispose disconnects, stops the server and deletes the folder. Tests that open modal windows
 * run through Answered, which hands each visible modal form to a callback from a timer ticking on
 * the test thread. SignIn fills the login form, and Package builds the blocked act packages that
 * tests seed on the server or publish.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.DependencyInjection;
using Legislator.UI.Controllers;
using Solmeren.Common.Cryptography;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.DALDADOR.LegalActCollections;
using VELVENEX.Editor.Services.DALDADOR.LegalActsService;
using VELVENEX.Editor.Sollalor.Controls;
using VELVENEX.Editor.Sollalor.Forms;
using VELVENEX.Editor.Sollalor.Forms.PublishWizard;
using VELVENEX.ZipxSigner;
using Xunit;
using LegalActMark = DALDADOR.Common.LegalActs.LegalActMark;
using LegalActStatus = Solmeren.Common.LegalActXml.Enumerations.LegalActStatus;

namespace Tests.EditorServices
{
    /// <summary>
    /// Sign-in to Sollalor, and the calls after it, against the stand-in server (stubs/SollalorServer) on 127.0.0.1, reached
    /// through the configuration file's Sollalor service address; the server holds institution 55 with two legislative bodies,
    /// each with its act collection: the amendment wizard's calls through ServicesProvider.Connect, publishing a package
    /// through VELVENEX.UI's controller (sign-in, the Baza Aktów Własnych window, its publishing wizard), and choosing an
    /// act in SelectLegalActForm by its collection.
    /// </summary>
    [Collection("ConfigFile")]
    public class SollalorSignInTests : IDisposable
    {
        /// <summary>
        /// xunit makes a new instance for each test, so each test gets its own folder, its own
        /// server data and its own configuration file.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sollalor-signin-" + Guid.NewGuid().ToString("N"));
        private readonly SollalorServer.SollalorServer server;

        public SollalorSignInTests()
        {
            Assert.True(Tests.LegislatorConfiguration.ConfigurationControllersTests.registered.Value);
            Directory.CreateDirectory(dir);
            // Listening on port 0 makes the system pick a free port. The port is read and the
            // listener stopped so the server can bind the same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The server's prefix ends with a slash, while the configuration below gets the
            // address without it.
            server = new SollalorServer.SollalorServer(address + "/", Path.Combine(dir, "data"));
            // The user belongs to institution 55 and has the Editor role but not the admin role,
            // which is what the first test checks after signing in.
            server.Users.AddUser("jan.kowalski", "Tajne#2026", 55, false, "Editor");
            server.Start();
            // Institution 55 matches the user's institution and the UpeId of the main institution
            // added below.
            File.WriteAllText(Path.Combine(dir, "data", "institutions.json"), "[{\"Id\":55,\"Name\":\"Urząd Miasta Testowo\",\"Type\":\"Municipality\",\"City\":\"Testowo\",\"Voivodeship\":\"Mazowieckie\"}]");
            File.WriteAllText(Path.Combine(dir, "data", "legislativebodies.json"), "[{\"Id\":1,\"InstitutionId\":55,\"Name\":\"Rada Miasta Testowo\"},{\"Id\":2,\"InstitutionId\":55,\"Name\":\"Prezydent Miasta Testowo\"}]");
            // Collection 10 belongs to body 1 and collection 11 to body 2. The collection test
            // picks "Zarządzenia" and expects only body 2's act.
            File.WriteAllText(Path.Combine(dir, "data", "collections.json"), "[{\"Id\":10,\"InstitutionId\":55,\"DisplayName\":\"Uchwały\",\"LegislativeBodyId\":1},{\"Id\":11,\"InstitutionId\":55,\"DisplayName\":\"Zarządzenia\",\"LegislativeBodyId\":2}]");

            // The configuration file is loaded from the test's own folder, so the service address
            // and institution set here touch no shared file.
            var config = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            config.LoadConfigFile(Path.Combine(dir, "Legislator.Data.conf"), true);
            config.ConfigFile.SollalorSettings.SollalorServiceUrl = address;
            // Local institution 1 is the main one and is tied to the server's institution 55
            // through UpeId.
            config.ConfigFile.Institutions.Add(new InstitutionData { InstitutionId = 1, InstitutionName = "Urząd Miasta", IsMain = true, UpeId = 55 });
            // HttpClientProvider keeps one client for the process; point it at this server.
            new HttpClientProvider(address).CreateNewClientWithToken(null);
            // ServicesProvider is static, so a connection left by an earlier test is dropped and
            // each test signs in for itself.
            ServicesProvider.Disconnect();
        }

        /// <summary>
        /// Disconnecting comes before the server stops. The folder is deleted last, after the
        /// server has let go of its data files.
        /// </summary>
        public void Dispose()
        {
            ServicesProvider.Disconnect();
            server.Dispose();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SignInLoadsTheUserAndRolesAndAWrongPasswordIsRefused()
        {
            // A wrong password must throw and leave no services instance behind.
            Assert.ThrowsAny<Exception>(() => ServicesProvider.Connect("jan.kowalski", CryptographyProvider.Encrypt("zle"), false));
            Assert.False(ServicesProvider.IsInstanceInicialized);

            // Connect takes the password encrypted through CryptographyProvider, not in plain
            // text.
            ServicesProvider.Connect("jan.kowalski", CryptographyProvider.Encrypt("Tajne#2026"), false);

            var services = ServicesProvider.Instance;
            Assert.True(services.IsConnected);
            Assert.Equal("jan.kowalski", services.LoggedUser.Login);
            Assert.Equal(55, services.LoggedUser.InstitutionId);
            // Both role checks depend on the "Editor" role given to the user in the constructor.
            Assert.True(services.IsUerInEditorRole());
            Assert.False(services.IsUerInAdminRole());
        }

        [Fact]
        public void TheAmendmentWizardFindsThePublishedActReadsItsMarkAndDownloadsIt()
        {
            // The start page's "Nowy akt zmieniający": after the sign-in, the amendment wizard lists the institution's
            // acts (SelectLegalActForm's search), reads the chosen act's mark and downloads the act into the working folder.
            // One act published in institution 55, as the publishing path leaves it on the server.
            var act = Path.Combine(dir, "akt.zipx");
            // A minimal package holding one XML entry with the act's number, date and title, which
            // the server reads as the act's metric.
            using (var zip = ZipFile.Open(act, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("akt.xml").Open(), Encoding.UTF8))
                writer.Write("<uchwala><metryka numer=\"XII/45/2024\" data=\"2024-03-05T00:00:00Z\" nazwa=\"uchwala\"><tytul>w sprawie budżetu gminy</tytul></metryka></uchwala>");
            // The upload goes in two steps: part 1 is saved under an identifier, then Merge joins
            // the parts into the named file.
            server.Store.SavePart("seed", 1, File.ReadAllBytes(act));
            server.Store.Merge("seed", "akt.zipx");
            // ReadTitle returns the metric taken from the stored package, and that metric becomes
            // the document's DocumentMetric.
            var metric = server.Store.ReadTitle("seed", "akt.zipx");
            // SaveDocument returns the new document's id, and 0 would mean nothing was stored. The
            // "FileIdentiefier" key is spelled as the server reads it.
            Assert.NotEqual(0, server.Store.SaveDocument(new System.Collections.Generic.Dictionary<string, object> {
                { "InstitutionId", 55 }, { "DocumentMetric", metric },
                { "FileModels", new System.Collections.ArrayList { new System.Collections.Generic.Dictionary<string, object> {
                    { "Name", "akt.zipx" }, { "FileIdentiefier", "seed" }, { "IsZipxAttachment", true } } } } }));

            ServicesProvider.Connect("jan.kowalski", CryptographyProvider.Encrypt("Tajne#2026"), false);
            var service = ServicesProvider.Instance.LegalActsService;

            // Single makes the test fail unless the search returns exactly the one seeded act.
            var found = service.Search(new LegalActSearchFilter(), LegalActRole.Metric, true).Single();
            Assert.Equal("XII/45/2024", found.Number);
            // Only the date part is compared, so the time and zone carried by the stored date do
            // not matter.
            Assert.Equal(new DateTime(2024, 3, 5), found.Date.Value.Date);
            Assert.Equal("w sprawie budżetu gminy", found.Title);

            var mark = LegalActMark.Load(service.GetMark(found.Id).Result);
            Assert.Equal("XII/45/2024", mark.Mark.Number);
            Assert.Equal(55, mark.InstitutionId);

            var local = Path.Combine(dir, found.Id + ".zipx");
            // The download must succeed and be byte-for-byte the package that was uploaded.
            Assert.True(service.GetUnifiedLegalActLapx(found.Id, local).Success);
            Assert.Equal(File.ReadAllBytes(act), File.ReadAllBytes(local));
        }

        /// <summary>A blocked package of the act, as the plug-in API's BlockDocument leaves it.</summary>
        private string Package(string name, LegalActType type, string number, string body, string bodyGenitive, string title)
        {
            // The act's mark has project status. The last argument of CreateLegalActMark is passed
            // as true.
            string path = Path.Combine(dir, name);
            var mark = LegalActController.CreateLegalActMark(type, LegalActStatus.Project, new DateTime(2024, 3, 5), number, body, bodyGenitive, title, true);
            using (var document = new RichEditDocumentServer())
            using (var content = new MemoryStream())
            using (var zipx = ZipxFileController.Create(mark, path, null))
            {
                // A title line followed by one paragraph, saved as OpenXml into memory and stored
                // in the package as its main editable part.
                document.Text = title + "\r\n§ 1. Treść.";
                document.SaveDocument(content, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
                zipx.Save(ZipxFiles.MAIN_EDIT, content.ToArray(), false);
                // SaveAll runs before the package is disposed, so the file is complete before it
                // is blocked.
                zipx.SaveAll();
            }
            // Blocking opens a modal window, and every such window is closed as soon as it
            // appears.
            Answered(() => SignZipxController.BlockZipxAPI(path, false), form => { form.Close(); return true; });
            return path;
        }

        /// <summary>Runs the call; each modal window it opens is handed to the answer until it takes it.</summary>
        private static void Answered(Action call, Func<Form, bool> answer)
        {
            // Mono's WindowsFormsSynchronizationContext posts to one control made on the first thread that used it, and
            // xunit runs tests on changing threads: the awaits of the code under test come back to this thread, which
            // pumps below, as they come back to the program's one UI thread.
            var marshal = new Control();
            // CreateControl gives the marshalling control its handle on the current test thread.
            marshal.CreateControl();
            // The private static field is replaced so that posts to the synchronization context
            // reach the control just created on this thread.
            typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, marshal);
            // A form is added only when the answer returns true. A form answered false is offered
            // again on the next tick.
            var answered = new HashSet<Form>();
            // This is a WinForms timer, so it ticks only while this thread pumps messages. That
            // happens inside the modal loops the call opens, even though the call blocks.
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    // The matches are copied before the loop, because the answer may close forms
                    // and change OpenForms while it runs.
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !answered.Contains(f)).ToArray())
                    {
                        if (answer(form))
                            answered.Add(form);
                    }
                };
                timer.Start();
                // The call runs synchronously, and the timer is disposed only once it returns.
                call();
            }
        }

        private static void SignIn(Form form)
        {
            // The text boxes are ordered by tab order: the first takes the login and the second
            // the password.
            var texts = form.Controls.OfType<TextEdit>().OrderBy(t => t.TabIndex).ToArray();
            texts[0].Text = "jan.kowalski";
            texts[1].Text = "Tajne#2026";
            form.Controls.OfType<SimpleButton>().Single(b => b.Text == "OK").PerformClick();
        }

        [Fact]
        public void APackagePublishedThroughTheWizardIsStoredAndFoundByItsTitle()
        {
            string path = Package("budzet.zipx", LegalActType.uchwala, "XII/45/2024", "Rada Miasta Testowo", "Rady Miasta Testowo", "w sprawie budżetu miasta");
            var controller = DependencyInjectionController.Instance.GetInstance<IPublishingInSollalorControllerSingleton>();
            // finished stays null until the last message window is read, and the module window
            // waits for it.
            string finished = null;

            // The callback sorts windows by kind. The sign-in form is recognised by the program
            // caption plus a text box.
            Answered(() => controller.PublishInSollalor(path, null, true), form =>
            {
                if (form.Text == VELVENEX.Editor.Sollalor.Program.CAPTION && form.Controls.OfType<TextEdit>().Any())
                    SignIn(form);
                else if (form is PublishActForm)
                {
                    // the act's page, the journal page (not announced), then Finish, once this tick is over
                    form.BeginInvoke(new Action(() =>
                    {
                        // Three clicks cover the act's page, the journal page and Finish.
                        for (int page = 0; page < 3; page++)
                            Tests.SystemPart.Ui.Find<Button>(form, b => b.Text == "Dalej >" || b.Text == "Zakończ").PerformClick();
                    }));
                }
                else if (form is MainForm)
                {
                    // the module window, once the wizard it opened is done
                    if (finished == null)
                        return false;
                    form.Close();
                }
                else
                {
                    // Any other window is taken as the result message. Its text is the text of a
                    // control containing "opublikowany", or the window's caption if there is none.
                    finished = Tests.SystemPart.Ui.Find<Control>(form, c => c.Text.Contains("opublikowany"))?.Text ?? form.Text;
                    form.Close();
                }
                return true;
            });

            Assert.Contains("w sprawie budżetu miasta", finished);
            // After publishing, the act must be found by a title fragment with its number and
            // legislative body taken from the package.
            var found = ServicesProvider.Instance.LegalActsService.Search(new LegalActSearchFilter { Title = "budżetu" }, LegalActRole.Metric, true).Single();
            Assert.Equal("XII/45/2024", found.Number);
            Assert.Equal("Rada Miasta Testowo", found.LegislativeBodyName);
            // The first stored attachment must hold the package bytes unchanged.
            Assert.Equal(File.ReadAllBytes(path), File.ReadAllBytes(server.Store.AttachmentPath(1)));
        }

        [Fact]
        public void TheTrackingChangesTileMakesAPackageOfTheChosenActInTrackingChangesMode()
        {
            // "Nowy w trybie śledzenia zmian": after the sign-in, VELVENEX.Editor.ZALNOLIO's wizard downloads the act
            // chosen on the server into a package that opens in tracking-changes mode.
            string act = Package("akt.zipx", LegalActType.uchwala, "XII/45/2024", "Rada Miasta Testowo", "Rady Miasta Testowo", "w sprawie budżetu miasta");
            // The blocked package is seeded on the server the same way as in the amendment wizard
            // test.
            server.Store.SavePart("seed", 1, File.ReadAllBytes(act));
            server.Store.Merge("seed", "akt.zipx");
            server.Store.SaveDocument(new Dictionary<string, object> { { "InstitutionId", 55 }, { "DocumentMetric", server.Store.ReadTitle("seed", "akt.zipx") },
                { "FileModels", new System.Collections.ArrayList { new Dictionary<string, object> { { "Name", "akt.zipx" }, { "FileIdentiefier", "seed" }, { "IsZipxAttachment", true } } } } });
            // A default legislative body with the act's body names is added to the local
            // configuration.
            DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>().ConfigFile.LegislativeBodies.Add(new LegislativeBodyData(null) { NameNominative = "Rada Miasta Testowo", NameGenitive = "Rady Miasta Testowo", IsDefault = true });
            Legislator.IOpenedFile created = null;

            // created is assigned inside the call, so it is read only after Answered returns.
            Answered(() => created = DependencyInjectionController.Instance.GetInstance<ICreateFileControllerSingleton>().CreateNewTrackingChangesAmendment(), form =>
            {
                if (form.Text == VELVENEX.Editor.Sollalor.Program.CAPTION && form.Controls.OfType<TextEdit>().Any())
                    SignIn(form);
                else if (form is SelectLegalActForm)
                    form.BeginInvoke(new Action(() =>
                    {
                        // Searching by a title fragment and pressing the choose button selects the
                        // one seeded act.
                        var menu = Tests.SystemPart.Ui.Find<SelectLegalActAdvanceMenuControl>(form);
                        Tests.SystemPart.Ui.Find<TextEdit>(menu, t => t.Name == "txtTitle").Text = "budżetu";
                        Tests.SystemPart.Ui.Find<SimpleButton>(menu, b => b.Text == "Wyszukaj").PerformClick();
                        Tests.SystemPart.Ui.Find<SimpleButton>(form, b => b.Text == "Wybierz").PerformClick();
                    }));
                else if (form.GetType().Name != "TrackingChangesAmendmentLegalActWizardForm")
                    // the wait windows of the act search and the download close on their own
                    return false;
                else
                    // the wizard: Next chooses the act, then Next downloads it and Finish ends; each as soon as the
                    // wizard allows it (the act's mark and its download end on their own time)
                    form.BeginInvoke(new Action(() =>
                    {
                        var next = Tests.SystemPart.Ui.Find<Button>(form, b => b.Text.Contains("Next"));
                        // Polls for up to 60000 ms. Next is clicked whenever it is enabled, and
                        // polling stops once the wizard is disposed or has a dialog result.
                        Tests.SystemPart.Ui.Pump(60000, () =>
                        {
                            if (form.IsDisposed || form.DialogResult != DialogResult.None) return true;
                            if (next.Enabled) next.PerformClick();
                            return false;
                        });
                    }));
                return true;
            });

            // The created package must open in tracking-changes mode, carry the act's title in its
            // mark and contain a main editable part.
            Assert.True(created.Succeed);
            using (var zipx = ZipxFileController.Open(created.FilePath))
            {
                var configuration = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>().LoadZipxConf(zipx);
                Assert.True(configuration.UnitTrackingChanges.TrackingChangesMode);
                Assert.Equal("w sprawie budżetu miasta", configuration.Mark.FullTitle.Title);
                Assert.True(zipx.FileExists(ZipxFiles.MAIN_EDIT));
            }
        }

        [Fact]
        public void TheActSelectionListsTheActsOfTheChosenCollection()
        {
            // an act of each legislative body, hence of each collection
            foreach (var act in new[] { new { Id = "a", Body = 1, Title = "w sprawie budżetu" }, new { Id = "b", Body = 2, Title = "w sprawie regulaminu" } })
            {
                // A one-byte part is enough here: only the metric stored by SaveDocument is
                // searched.
                server.Store.SavePart(act.Id, 1, new byte[] { 1 });
                server.Store.Merge(act.Id, act.Id + ".zipx");
                server.Store.SaveDocument(new Dictionary<string, object> { { "InstitutionId", 55 },
                    { "DocumentMetric", new Dictionary<string, object> { { "Subject", act.Title }, { "Number", "1/2024" },
                        { "LegislativeBodies", new System.Collections.ArrayList { new Dictionary<string, object> { { "Id", act.Body }, { "Name", "organ " + act.Body } } } } } },
                    { "FileModels", new System.Collections.ArrayList { new Dictionary<string, object> { { "Name", act.Id + ".zipx" }, { "FileIdentiefier", act.Id }, { "IsZipxAttachment", false } } } } });
            }
            ServicesProvider.Connect("jan.kowalski", CryptographyProvider.Encrypt("Tajne#2026"), false);

            // The form is shown, so its controls get handles, and then pending messages are
            // processed before the collections lookup is read.
            using (var form = new SelectLegalActForm(LegalActsSearchMode.EnableOnly, false))
            {
                form.Show();
                var menu = Tests.SystemPart.Ui.Find<SelectLegalActAdvanceMenuControl>(form);
                menu.Focus();
                Application.DoEvents();
                var collections = Tests.SystemPart.Ui.Find<LookUpEdit>(menu, l => l.Name == "cbxCollections");
                // The lookup's value is set to the collection object from its own data source,
                // picked by display name.
                collections.EditValue = ((IEnumerable<LegalActCollection>)collections.Properties.DataSource).Single(c => c.DisplayName == "Zarządzenia");
                Tests.SystemPart.Ui.Find<SimpleButton>(menu, b => b.Text == "Wyszukaj").PerformClick();

                var listed = (IEnumerable<LegalActPreview>)Tests.SystemPart.Ui.Find<DevExpress.XtraGrid.GridControl>(form).DataSource;
                // Only body 2's act may be listed, and its body name comes from the seeded metric.
                Assert.Equal(new[] { "w sprawie regulaminu" }, listed.Select(a => a.Title));
                Assert.Equal("organ 2", listed.Single().LegislativeBodyName);
            }
        }

        [Fact]
        public void TheProjectsOnlySearchListsOnlyProjectsAfterTheFieldsAreCleared()
        {
            // a project and an adopted act with the same words in the title
            foreach (var act in new[] { new { Id = "p", IsProject = true, Title = "projekt w sprawie budżetu" }, new { Id = "v", IsProject = false, Title = "uchwała w sprawie budżetu" } })
            {
                server.Store.SavePart(act.Id, 1, new byte[] { 1 });
                server.Store.Merge(act.Id, act.Id + ".zipx");
                server.Store.SaveDocument(new Dictionary<string, object> { { "InstitutionId", 55 },
                    { "DocumentMetric", new Dictionary<string, object> { { "Subject", act.Title }, { "Number", "1/2024" }, { "IsProject", act.IsProject } } },
                    { "FileModels", new System.Collections.ArrayList { new Dictionary<string, object> { { "Name", act.Id + ".zipx" }, { "FileIdentiefier", act.Id }, { "IsZipxAttachment", false } } } } });
            }
            ServicesProvider.Connect("jan.kowalski", CryptographyProvider.Encrypt("Tajne#2026"), false);

            using (var form = new Form())
            {
                // The selection control is hosted in a plain form in Advanced mode with
                // LegalActRole.Metric.
                form.Controls.Add(new SelectLegalActControl(LegalActsSearchMode.Advanced, false, false, LegalActRole.Metric, true) { Dock = DockStyle.Fill });
                form.Show();
                var menu = Tests.SystemPart.Ui.Find<SelectLegalActAdvanceMenuControl>(form);
                menu.Focus();
                Application.DoEvents();
                // The fields are cleared first, and then only the title fragment is filled in
                // before searching.
                Tests.SystemPart.Ui.Find<SimpleButton>(menu, b => b.Text == "Wyczyść").PerformClick();
                Tests.SystemPart.Ui.Find<TextEdit>(menu, t => t.Name == "txtTitle").Text = "budżetu";
                Tests.SystemPart.Ui.Find<SimpleButton>(menu, b => b.Text == "Wyszukaj").PerformClick();

                var listed = (IEnumerable<LegalActPreview>)Tests.SystemPart.Ui.Find<DevExpress.XtraGrid.GridControl>(form).DataSource;
                // Both seeded acts match the title fragment, but only the one stored with
                // IsProject true may be listed.
                Assert.Equal(new[] { "projekt w sprawie budżetu" }, listed.Select(a => a.Title));
            }
        }
    }
}
