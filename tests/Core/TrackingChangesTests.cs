/*
 * Exercises tracked changes from marking through recording, saving, deciding and reporting. Each
 * test instance points the static configuration at its own temporary folder and loads the program
 * configuration through the dependency-injection controller. That configuration object is shared,
 * and the helpers change its user name to sign changes as different users. Lower-level tests open
 * an editor control on a new package, mark text as added or deleted and pass GetXml to
 * UnitTrackingChanges.AddChanges, which keeps the changes by unit and user. Window tests open the
 * real editor window, send keys through the keyboard service, use menus reached by reflection,
 * save, and read the package back. Report tests render report parts with Aspose.Words and inspect
 * the saved .docx with the Open XML SDK.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.Services;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.API.Native;
using Legislator.Configuration;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.WindowsForms.Splash;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.UI;
using VELVENEX.Editor.UI.Forms;
using VELVENEX.Export.Reports;
using Xunit;
using OpenXml = DocumentFormat.OpenXml;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace Tests.Core
{
    /// <summary>
    /// The tracked changes of a document in tracking-changes mode: what two users mark in the editor (each in the
    /// colour the editor gives their user name in the options) is taken from the act's XML into the changes by
    /// unit and user, saved with the package and read back; accepted and rejected changes leave the open ones; a
    /// binary attachment's tab offers acceptance as the configuration sets it; the "Historia zmian" report lists
    /// the changes with their decisions.
    /// </summary>
    [Collection("ConfigFile")]
    public class TrackingChangesTests : IDisposable
    {
        /// <summary>
        /// A separate folder per test instance, named with a GUID in "N" format; packages, reports
        /// and the configuration file are written here.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "track-" + Guid.NewGuid().ToString("N"));
        private readonly IConfigFileControllerSingleton configController;
        /// <summary>
        /// Not readonly: the acceptance-type test saves, reloads the file and replaces this object.
        /// </summary>
        private ConfigFile config;

        public TrackingChangesTests()
        {
            // The registration flag in another test class must read true before the controllers
            // are resolved.
            Assert.True(Tests.LegislatorConfiguration.ConfigurationControllersTests.registered.Value);
            Directory.CreateDirectory(dir);
            VelvenexConfigFile.CustomDirectory = dir;
            // The static configuration path now leads into this folder, under the file name that
            // the configuration choice gives this program.
            VelvenexConfigFile.DEFAULT_FILE_NAME = ChooseConfigurationItem.Legislator.FileName;
            configController = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            // Loads with no path; the helpers below read and change the resulting ConfigFile
            // object.
            configController.LoadConfigFile(null, true);
            config = configController.ConfigFile;
        }

        public void Dispose()
        {
            // The configuration comes from a controller shared between tests, so a test's changes
            // are undone here: no user name, no acceptance types, and acceptance types disabled.
            config.EditorSettings.UserName = null;
            config.EditorSettings.AcceptanceTypes.Clear();
            config.EditorSettings.AcceptanceTypes.Disabled = true;
            VelvenexConfigFile.CustomDirectory = null;
            VelvenexConfigFile.DEFAULT_FILE_NAME = "VELVENEX.Data.conf";
            // Any failure to delete is ignored, so Dispose itself does not fail the test.
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// A package in tracking-changes mode with an act of two articles, opened in the editor.
        /// </summary>
        private static EditorControl OpenTrackedAct(string path, out ZipxConfiguration conf)
        {
            // A resolution mark in project status; the text appended below gives it a title and
            // two § units.
            var mark = LegalActController.CreateLegalActMark(LegalActType.uchwala, LegalActStatus.Project, new DateTime(2024, 3, 5),
                "XII/45/2024", "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie opłat", true);
            // The package is created and saved, and the using block disposes it before it is
            // loaded again.
            using (var zipx = ZipxFileController.Create(mark, path, null))
            {
                zipx.SaveAll();
            }
            // The configuration is read back from the package, and tracking mode is switched on in
            // memory only.
            conf = new ZipxConfiguration().LoadFromZipx(path);
            conf.UnitTrackingChanges.TrackingChangesMode = true;
            var editor = new EditorControl(conf);
            // The line "2." makes § 1 hold a numbered sub-paragraph, which a later test marks a
            // change in.
            editor.Document.AppendText(string.Join("\r\n",
                "w sprawie opłat",
                "§ 1. Rada gminy ustala opłaty.",
                "2. Uchwała podlega ogłoszeniu.",
                "§ 2. Uchwała wchodzi w życie z dniem ogłoszenia."));
            return editor;
        }

        /// <summary>
        /// The user of the options as the changes are signed: the name and, for the report, the function and unit,
        /// in the colour the editor marks the user's changes with.
        /// </summary>
        private static UserTrackingChange User(ConfigFile config, EditorControl editor)
        {
            // Key and UserName come from the same call with false and true. The tests expect the
            // Key to equal the plain user name. The colour is taken from the editor, so the record
            // carries the colour the text is marked in.
            return new UserTrackingChange
            {
                Key = config.EditorSettings.GetTrackingChangesUserName(false),
                UserName = config.EditorSettings.GetTrackingChangesUserName(true),
                AuthorName = config.EditorSettings.UserName,
                AuthorFunction = config.EditorSettings.UserFunction,
                AuthorOrganizationalUnit = config.EditorSettings.UserOrganizationalUnit,
                ChangeColor = editor.GetUserColor()
            };
        }

        /// <summary>
        /// Anna adds "stawki i " in § 1 and saves; with the user name changed to Bogdan's in the options,
        /// Bogdan strikes out "z dniem ogłoszenia" in § 2 and saves.
        /// </summary>
        private static void TwoUsersEdit(ConfigFile config, EditorControl editor, ZipxConfiguration conf)
        {
            // Setting the user name in the shared configuration is what makes the following
            // changes belong to this user.
            config.EditorSettings.UserName = "Anna Kowalska";
            config.EditorSettings.UserFunction = "radca prawny";
            // Text is inserted before "opłaty." and then the inserted run is explicitly marked as
            // added.
            DocumentRange opłaty = editor.Document.FindAll("opłaty.", SearchOptions.None)[0];
            editor.Document.InsertText(opłaty.Start, "stawki i ");
            editor.MarkAsAdded(editor.Document.FindAll("stawki i ", SearchOptions.None)[0]);
            // Records the first user's changes, as a save would.
            conf.UnitTrackingChanges.AddChanges(editor.GetXml(false), null, User(config, editor));

            config.EditorSettings.UserName = "Bogdan Nowak";
            config.EditorSettings.UserFunction = "sekretarz";
            // The earlier addition is still marked, so the second AddChanges call sees both marks
            // in the XML.
            editor.MarkAsDeleted(editor.Document.FindAll("z dniem ogłoszenia", SearchOptions.None)[0]);
            conf.UnitTrackingChanges.AddChanges(editor.GetXml(false), null, User(config, editor));
        }

        [Fact]
        public void TwoUsersMarkedChangesAreListedByUnitAndUserAndKeptWithThePackage()
        {
            string path = Path.Combine(dir, "akt.zipx");
            ZipxConfiguration conf;
            using (var editor = OpenTrackedAct(path, out conf))
            {
                TwoUsersEdit(config, editor, conf);
                var changes = conf.UnitTrackingChanges;

                // the panel's legend: both users in the colours their changes are marked in
                Assert.Equal(new[] { "Anna Kowalska", "Bogdan Nowak" }, changes.UserColors().Select(x => x.Author));
                Assert.NotEqual(changes.UserColors()[0].GetColor().ToArgb(), changes.UserColors()[1].GetColor().ToArgb());

                // The test expects exactly one item at each of the first two levels of the report
                // data; inside them is the list of units with changes.
                var units = changes.GetReportData().Single().Single();
                // Only § 1 and § 2 hold changes, and they come in document order.
                Assert.Equal(new[] { "§ 1", "§ 2" }, units.Select(x => x.GetFullNumber()));
                // The unit's last record holds the change recorded for it, and the addition is its
                // single change.
                var added = units[0].Changes.Last().Changes.Single();
                Assert.True(added.Added);
                Assert.Equal("stawki i ", added.Text);
                Assert.Equal("Anna Kowalska", added.AuthorKey);
                // The added text carries the colour name of its author's user entry.
                Assert.Equal(changes.UsersChanges[0].ChangeColorName, added.TextColor);

                var paragraph2 = units[1];
                var deleted = paragraph2.Changes.Last().Changes.Single();
                Assert.True(deleted.Deleted);
                Assert.Equal("z dniem ogłoszenia", deleted.Text);
                Assert.Equal("Bogdan Nowak", deleted.AuthorKey);
                // The function stored with the record's user is the one set when the change was
                // recorded.
                Assert.Equal("sekretarz", paragraph2.Changes.Last().Users.Single().AuthorFunction);

                // saving again with nothing new marked records nothing new
                int records = changes.Count();
                // Both marks are already recorded, so comparing the XML again adds no record.
                changes.AddChanges(editor.GetXml(false), null, User(config, editor));
                Assert.Equal(records, changes.Count());

                // Writes the tracking data into the package so that the fresh load below can read
                // it.
                conf.AddToZipx(path);
            }

            // A new configuration loaded from the file, so this checks what was saved rather than
            // the in-memory object.
            var read = new ZipxConfiguration().LoadFromZipx(path).UnitTrackingChanges;
            Assert.True(read.TrackingChangesMode);
            Assert.Equal(new[] { "Anna Kowalska", "Bogdan Nowak" }, read.UsersChanges.Select(x => x.Key));
            Assert.Equal(new[] { "stawki i ", "z dniem ogłoszenia" }, read.SelectMany(x => x.Changes).Select(x => x.Text));
            // The first record's unit is a § unit.
            Assert.Equal(RedactionalUnit.Paragraf, read.First().Unit.Unit);
        }

        [Fact]
        public void AcceptedAndRejectedChangesStayDecidedWhenTheDocumentIsRecordedAgain()
        {
            ZipxConfiguration conf;
            using (var editor = OpenTrackedAct(Path.Combine(dir, "akt.zipx"), out conf))
            {
                TwoUsersEdit(config, editor, conf);
                var changes = conf.UnitTrackingChanges;
                var added = changes.SelectMany(x => x.Changes).Single(x => x.Added);
                var deleted = changes.SelectMany(x => x.Changes).Single(x => x.Deleted);

                // Anna's addition accepted: the text stays, unmarked; Bogdan's deletion rejected: the text stays, unmarked
                added.Status = UnitTrackingChangeStatus.Accepted;
                added.StatusAuthor = "Bogdan Nowak";
                added.StatusDate = DateTime.Now;
                deleted.Status = UnitTrackingChangeStatus.Rejected;
                deleted.StatusAuthor = "Bogdan Nowak";
                deleted.StatusDate = DateTime.Now;
                // Removes the editor's marks over the whole document (colour, underline,
                // strikeout), leaving the text as both decisions leave it.
                CharacterProperties plain = editor.Document.BeginUpdateCharacters(editor.Document.Range);
                plain.ForeColor = System.Drawing.Color.Black;
                plain.Underline = UnderlineType.None;
                plain.Strikeout = StrikeoutType.None;
                editor.Document.EndUpdateCharacters(plain);
                int records = changes.Count();
                // Recording again after the decisions must neither add records nor reopen the
                // decided changes.
                changes.AddChanges(editor.GetXml(false), null, User(config, editor));

                Assert.Equal(records, changes.Count());
                Assert.Equal(new[] { UnitTrackingChangeStatus.Accepted, UnitTrackingChangeStatus.Rejected }, changes.SelectMany(x => x.Changes).Select(x => x.Status).ToArray());
                // Each user still counts one change.
                Assert.Equal(new[] { 1, 1 }, changes.UsersChanges.Select(x => x.ChangesCount));

                // a change marked afterwards is open in a new record of its unit, beside the decided one
                editor.MarkAsDeleted(editor.Document.FindAll("podlega", SearchOptions.None)[0]);
                changes.AddChanges(editor.GetXml(false), null, User(config, editor));
                var open = changes.Last();
                // The report numbers the new change's unit as sub-paragraph 2 of § 1.
                Assert.Equal("§ 1 ust. 2", changes.GetReportData().Single().Single()[0].Single().GetFullNumber());
                Assert.Equal(RedactionalUnit.Ustep, open.Unit.Unit);
                Assert.Equal("podlega", open.Changes.Single(x => x.Status == UnitTrackingChangeStatus.None).Text);
                // The second user's count rises from 1 to 2 with the new deletion.
                Assert.Equal(2, changes.UsersChanges.Single(x => x.Key == "Bogdan Nowak").ChangesCount);
            }
        }

        /// <summary>
        /// Reads a private instance field by reflection, used to reach buttons and menus the
        /// controls keep private.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Builds an attachment control for a PDF attachment added in tracking mode by a user. The
        /// control gets the given decision strategy and author, fills the form, and is created when
        /// the form is shown.
        /// </summary>
        private static BinaryAttachmentControl Open(Form form, UnitTrackingChangesStrategy strategy, string author)
        {
            var conf = new ZipxConfiguration { Mark = new Solmeren.Zipx.Package.Properties.MarkElements.Mark { TrackingChangesMode = true } };
            conf.UnitTrackingChanges.Strategy = strategy;
            conf.UnitTrackingChanges.Author = author;
            var relation = new InternalRelation { Id = "z1", Number = "1", FileName = "Zalacznik1.pdf", RelationType = InternalRelationType.AttachmentBinary, AddedInTrackingChangesMode = true, UserWhoAddAnAttachment = "Bogdan Nowak" };
            var control = new BinaryAttachmentControl(Path.Combine(Path.GetTempPath(), "akt.zipx"), relation,
                DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>(), conf) { Dock = DockStyle.Fill };
            form.Controls.Add(control);
            return control;
        }

        [Fact]
        public void AnAttachmentAddedInTrackingModeIsAcceptedOrRejectedAsTheConfigurationSets()
        {
            // The current user the decision buttons are offered to.
            config.EditorSettings.UserName = "Anna Kowalska";
            using (var form = new Form())
            {
                // acceptance types disabled (the default): one click accepts, rejecting asks for a cause
                var control = Open(form, UnitTrackingChangesStrategy.AllUsers, null);
                form.Show();
                AcceptanceTypeData accepted = null, rejected = null;
                control.AcceptChanges += (s, e) => accepted = e;
                control.RejectChanges += (s, e) => rejected = e;
                // Clicking each button raises its event with the acceptance data it uses, which
                // the handlers above capture.
                Field<DropDownButton>(control, "btnAcceptChanges").PerformClick();
                Field<DropDownButton>(control, "btnRejectChanges").PerformClick();
                Assert.Equal(UnitTrackingChangeStatus.Accepted, accepted.Kind);
                Assert.False(accepted.CauseRequired);
                Assert.Equal(UnitTrackingChangeStatus.Rejected, rejected.Kind);
                Assert.True(rejected.CauseRequired);

                // only the author may decide: the other users get no buttons
                var notAuthor = Open(form, UnitTrackingChangesStrategy.AuthorOnly, "Bogdan Nowak");
                Assert.False(Field<DropDownButton>(notAuthor, "btnAcceptChanges").Visible);
                // The first control, under the AllUsers strategy, still shows its buttons.
                Assert.True(Field<DropDownButton>(control, "btnAcceptChanges").Visible);
            }

            // acceptance types set in the configuration file: one menu item each, handing on its type
            var types = config.EditorSettings.AcceptanceTypes;
            // The types are saved and the file is reloaded, so they come from the file rather than
            // from memory; the field then holds the reloaded object, which Dispose resets.
            types.Disabled = false;
            types.Add(new AcceptanceTypeData { Name = "Akceptacja z uwagami", Kind = UnitTrackingChangeStatus.Accepted });
            types.Add(new AcceptanceTypeData { Name = "Odrzucenie merytoryczne", Kind = UnitTrackingChangeStatus.Rejected, CauseRequired = true });
            configController.Save();
            configController.LoadConfigFile(config.FilePath);
            config = configController.ConfigFile;
            using (var form = new Form())
            {
                // The author is the current user's tracking name, so under AuthorOnly this user
                // may decide.
                var control = Open(form, UnitTrackingChangesStrategy.AuthorOnly, config.EditorSettings.GetTrackingChangesUserName(true));
                form.Show();
                AcceptanceTypeData rejected = null;
                control.RejectChanges += (s, e) => rejected = e;
                var menu = Field<PopupMenu>(control, "rejectPopupMenu");
                // The reject menu lists only the type whose kind is Rejected.
                Assert.Equal(new[] { "Odrzucenie merytoryczne" }, menu.ItemLinks.Cast<BarItemLink>().Select(x => x.Item.Caption));
                menu.ItemLinks[0].Item.PerformClick();
                // The clicked item hands on its own type, including the CauseRequired flag set in
                // the configuration.
                Assert.Equal("Odrzucenie merytoryczne", rejected.Name);
                Assert.True(rejected.CauseRequired);
            }
        }

        [Fact]
        public void TheChangeHistoryListsBothUsersChangesWithTheirDecisions()
        {
            ZipxConfiguration conf;
            using (var editor = OpenTrackedAct(Path.Combine(dir, "akt.zipx"), out conf))
            {
                TwoUsersEdit(config, editor, conf);
            }
            // Read after the editor is disposed: the changes live in the configuration, not in the
            // control.
            var changes = conf.UnitTrackingChanges.SelectMany(x => x.Changes).ToList();
            // The addition is accepted by the second user, and the deletion is rejected by the
            // first user with a cause.
            Decide(changes.Single(x => x.Added), UnitTrackingChangeStatus.Accepted, "Bogdan Nowak", "Akceptacja", null);
            Decide(changes.Single(x => x.Deleted), UnitTrackingChangeStatus.Rejected, "Anna Kowalska", "Odrzucenie", "Termin zostaje.");
            // The report's temporary files go into this test's folder.
            conf.Settings.TemporaryDirectory = dir;

            using (var controller = new TrackingChangesReportController())
            {
                // BuildReport is asserted to throw with these inputs, and the test then renders
                // the report's parts directly.
                Assert.ThrowsAny<Exception>(() => controller.BuildReport(conf, TrackingChangesReportShowOption.DontShow));
            }

            var document = new Aspose.Words.Document();
            var builder = new Aspose.Words.DocumentBuilder(document);
            // The part builders are looked up by full type name in the report assembly and created
            // by reflection. They render in this order into one builder: header, users list, time
            // range, unit changes.
            foreach (var part in new[] { "HeaderReportPartBuilder", "UsersChangesListReportPartBuilder", "TrackingChangesTimeRangeReportPartBuilder", "UnitChangesReportPartBuilder" })
            {
                var type = typeof(TrackingChangesReportController).Assembly.GetType("VELVENEX.Export.Reports." + part);
                ((IReportPartBuilder)Activator.CreateInstance(type)).Render(builder, conf);
            }
            string path = Path.Combine(dir, "historia.docx");
            document.Save(path);

            using (var docx = OpenXml.Packaging.WordprocessingDocument.Open(path, false))
            {
                var body = docx.MainDocumentPart.Document.Body;
                // The first table is the users list, and each row is turned into an array of cell
                // texts.
                var users = body.Elements<OpenXml.Wordprocessing.Table>().First().Elements<OpenXml.Wordprocessing.TableRow>()
                    .Select(r => r.Elements<OpenXml.Wordprocessing.TableCell>().Select(c => c.InnerText).ToArray()).ToList();
                // both users with their change count and the accepted ones
                Assert.Contains(users, r => r[0].StartsWith("Anna Kowalska") && r[0].Contains("radca prawny") && r[3] == "1" && r[4] == "1");
                Assert.Contains(users, r => r[0].StartsWith("Bogdan Nowak") && r[0].Contains("sekretarz") && r[3] == "1" && r[4] == "0");

                string text = body.InnerText;
                // InnerText joins the text runs without separators, so the caption runs straight
                // into the unit number.
                Assert.Contains("Jednostka:§ 1", text);
                // The unit's wording is shown with the added text included.
                Assert.Contains("Rada gminy ustala stawki i opłaty.", text);
                // The empty place after the comma is the user's organizational unit, which the
                // tests never set.
                Assert.Contains("Anna Kowalska (radca prawny, ) zaproponował dodanie treści.", text);
                Assert.Contains("Bogdan Nowak (sekretarz, ) zaakceptował(a) poprawkę dnia", text);
                Assert.Contains("Jednostka:§ 2", text);
                Assert.Contains("Bogdan Nowak (sekretarz, ) zaproponował usunięcie treści.", text);
                Assert.Contains("Anna Kowalska (radca prawny, ) odrzucił(a) poprawkę dnia", text);
                // The rejection's cause is printed with the decision.
                Assert.Contains("Uzasadnienie: Termin zostaje.", text);
            }
        }

        /// <summary>
        /// The text of the report's part "Historia procedowania wg jednostek redakcyjnych".
        /// </summary>
        private static string UnitChangesReport(ZipxConfiguration conf)
        {
            // Renders only the unit-changes part into a new document and returns its plain text.
            var builder = new Aspose.Words.DocumentBuilder(new Aspose.Words.Document());
            var type = typeof(TrackingChangesReportController).Assembly.GetType("VELVENEX.Export.Reports.UnitChangesReportPartBuilder");
            ((IReportPartBuilder)Activator.CreateInstance(type)).Render(builder, conf);
            return builder.Document.GetText();
        }

        [Fact]
        public void TheChangeHistoryListsADecidedChangeWhoseProposerIsNotAmongTheRecordedUsers()
        {
            ZipxConfiguration conf;
            using (var editor = OpenTrackedAct(Path.Combine(dir, "akt.zipx"), out conf))
            {
                TwoUsersEdit(config, editor, conf);
            }
            Decide(conf.UnitTrackingChanges.SelectMany(x => x.Changes).Single(x => x.Added), UnitTrackingChangeStatus.Accepted, "Bogdan Nowak", null, null);
            // The proposer's user entry is removed after the decision, so the report must describe
            // the proposal without that record.
            conf.UnitTrackingChanges.UsersChanges.RemoveAll(x => x.Key == "Anna Kowalska");

            string text = UnitChangesReport(conf);
            // Only the action phrase is checked here, with no proposer's name before it.
            Assert.Contains("zaproponował dodanie treści.", text);
            Assert.Contains("Bogdan Nowak (sekretarz, ) zaakceptował(a) poprawkę dnia", text);
        }

        [Fact]
        public void TheChangeHistoryShowsAParagraphWhoseOwnWordingIsStruckOutBeforeItsSubsection()
        {
            ZipxConfiguration conf;
            using (var editor = OpenTrackedAct(Path.Combine(dir, "akt.zipx"), out conf))
            {
                config.EditorSettings.UserName = "Bogdan Nowak";
                // Strikes out all of § 1's own wording and a word in its sub-paragraph 2, both in
                // one recording.
                editor.MarkAsDeleted(editor.Document.FindAll("Rada gminy ustala opłaty.", SearchOptions.None)[0]);
                editor.MarkAsDeleted(editor.Document.FindAll("podlega", SearchOptions.None)[0]);
                conf.UnitTrackingChanges.AddChanges(editor.GetXml(false), null, User(config, editor));
            }

            string text = UnitChangesReport(conf);
            Assert.Contains("treść usunięto", text);
            // In Aspose.Words text "\a" is the cell-end character, so the unit caption and its
            // number sit in separate cells.
            Assert.Contains("Jednostka:\a§ 1 ust. 2", text);
        }

        /// <summary>
        /// A decision as the editor window records it on a change.
        /// </summary>
        private static void Decide(UnitTrackingChangeItem change, UnitTrackingChangeStatus status, string user, string acceptanceType, string cause)
        {
            // Sets the same fields the editor window sets for a decision: status, who decided,
            // when, the acceptance type and the cause.
            change.Status = status;
            change.StatusAuthor = user;
            change.StatusDate = DateTime.Now;
            change.AcceptanceType = acceptanceType;
            change.StatusDescription = cause;
        }
        /// <summary>
        /// A package in tracking-changes mode with an act of two paragraphs, opened in the editor window as the main
        /// program opens it.
        /// </summary>
        private static EditorForm OpenTrackedWindow(string path)
        {
            var mark = LegalActController.CreateLegalActMark(LegalActType.uchwala, LegalActStatus.Project, new DateTime(2024, 3, 5),
                "XII/45/2024", "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie opłat", true);
            // The act's text is built in a document server, saved as Open XML and stored as the
            // package's main editable part, so the window opens with this text.
            using (var server = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            using (var content = new MemoryStream())
            using (var zipx = ZipxFileController.Create(mark, path, null))
            {
                server.Text = "w sprawie opłat\r\n§ 1. Rada gminy ustala opłaty.\r\n§ 2. Uchwała wchodzi w życie z dniem ogłoszenia.";
                server.SaveDocument(content, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
                zipx.Save(ZipxFiles.MAIN_EDIT, content.ToArray(), false);
                zipx.SaveAll();
            }
            // Tracking mode, no spell checker and default document options are written back into
            // the package, so the window reads them from disk.
            var conf = new ZipxConfiguration().LoadFromZipx(path);
            conf.UnitTrackingChanges.TrackingChangesMode = true;
            // the spell checker's dictionaries are not beside the tests; the document options a new act gets from the
            // configuration (the tests' configuration has none)
            conf.Settings.UseSpellChecker = false;
            conf.DocumentOptions = Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData.Default;
            conf.AddToZipx(path);

            string fileName = path;
            // The controller returns the window and can change the file name through ref; the
            // returned name is the one opened.
            var form = Assert.IsType<EditorForm>(DependencyInjectionController.Instance.GetInstance<IEditorControllerSingleton>().OpenLegalActFromFile(ref fileName));
            form.OpenFile(fileName);
            form.Show();
            var watch = Stopwatch.StartNew();
            // Loading finishes in the background. The loop pumps Windows messages until the window
            // reports completion or 30 seconds pass, and the assert then fails on timeout.
            while (!form.IsZipxLoadedCompleted && watch.ElapsedMilliseconds < 30000)
            {
                Application.DoEvents();
            }
            Assert.True(form.IsZipxLoadedCompleted);
            return form;
        }

        private static void Close(EditorForm form)
        {
            // Hides the wait form, sets AbortNow before closing, then closes and disposes the
            // window.
            WaitForm.Hide();
            form.AbortNow = true;
            form.Close();
            form.Dispose();
        }

        /// <summary>
        /// Anna (the user of the options when the window opened) types "stawki " before "opłaty" in § 1 and saves;
        /// with the user name changed to Bogdan's in the options, Bogdan strikes out "z dniem ogłoszenia" in § 2 with
        /// Delete. The keys go to the editor's keyboard service as the window's keys do.
        /// </summary>
        private void TwoUsersEditInTheWindow(EditorForm form)
        {
            // In a tracking window the main editor is the tracking control, and keys sent to its
            // keyboard service get its own marking of typed text.
            var editor = Assert.IsType<TrackingChangesEditorControl>(form.MainEditor);
            var keys = editor.GetService<IKeyboardHandlerService>();
            editor.Document.CaretPosition = editor.Document.FindAll("opłaty.", SearchOptions.None)[0].Start;
            foreach (char c in "stawki ")
            {
                // A letter maps to Keys through its upper-case code (Keys.A to Keys.Z equal 65 to
                // 90); the space maps to Keys.Space.
                var key = new KeyEventArgs(c == ' ' ? Keys.Space : (Keys)char.ToUpperInvariant(c));
                keys.OnKeyDown(key);
                keys.OnKeyPress(new KeyPressEventArgs(c));
                keys.OnKeyUp(key);
            }
            // Save(true) records the first user's typing before the user name changes.
            Assert.True(form.Save(true));

            config.EditorSettings.UserName = "Bogdan Nowak";
            config.EditorSettings.UserFunction = "sekretarz";
            editor.Document.Selection = editor.Document.FindAll("z dniem ogłoszenia", SearchOptions.None)[0];
            // Delete is pressed on the selected text, which the tests later find recorded as a
            // deletion.
            keys.OnKeyDown(new KeyEventArgs(Keys.Delete));
            Assert.True(form.Save(true));
        }

        /// <summary>
        /// Accepts the addition and rejects the deletion from the text's menu, each with the item of the acceptance
        /// type the configuration sets.
        /// </summary>
        private void DecideInTheWindow(EditorForm form)
        {
            // Adds one acceptance type of each kind, so the text's menu offers an item per type.
            config.EditorSettings.AcceptanceTypes.Disabled = false;
            config.EditorSettings.AcceptanceTypes.Add(new AcceptanceTypeData { Name = "Akceptacja z uwagami", Kind = UnitTrackingChangeStatus.Accepted });
            config.EditorSettings.AcceptanceTypes.Add(new AcceptanceTypeData { Name = "Odrzucenie merytoryczne", Kind = UnitTrackingChangeStatus.Rejected });
            var editor = form.MainEditor;
            foreach (var decision in new[] { Tuple.Create("stawki", "Zaakceptuj zmianę: Akceptacja z uwagami"), Tuple.Create("dniem", "Odrzuć zmianę: Odrzucenie merytoryczne") })
            {
                // The caret is placed two characters into the marked text, so the menu opens for
                // that change.
                editor.Document.CaretPosition = editor.Document.CreatePosition(editor.Document.FindAll(decision.Item1, SearchOptions.None)[0].Start.ToInt() + 2);
                // The private ShowPopupMenu method and popupMenu field are reached by reflection.
                // The menu is hidden at once and the item whose caption joins the action and the
                // type name is clicked.
                typeof(EditorControl).GetMethod("ShowPopupMenu", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
                var menu = (PopupMenu)typeof(EditorControl).GetField("popupMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                menu.HidePopup();
                menu.ItemLinks.Cast<BarItemLink>().Single(x => x.Item.Caption == decision.Item2).Item.PerformClick();
            }
            // Saving writes the decisions into the package.
            Assert.True(form.Save(true));
        }

        [Fact]
        public void TwoUsersEditsInTheWindowAreSavedByUnitAndUserWithTheirColours()
        {
            string path = Path.Combine(dir, "akt.zipx");
            // Set before opening, so the window starts with this user.
            config.EditorSettings.UserName = "Anna Kowalska";
            var form = OpenTrackedWindow(path);
            try
            {
                TwoUsersEditInTheWindow(form);
            }
            finally
            {
                Close(form);
            }

            // The package is read back from disk after the window has closed.
            var changes = new ZipxConfiguration().LoadFromZipx(path).UnitTrackingChanges;
            var units = changes.GetReportData().Single().Single();
            Assert.Equal(new[] { "§ 1", "§ 2" }, units.Select(x => x.GetFullNumber()));
            var added = units[0].Changes.Last().Changes.Single();
            Assert.True(added.Added);
            Assert.Equal("stawki ", added.Text);
            Assert.Equal("Anna Kowalska", added.AuthorKey);
            Assert.Equal(changes.UsersChanges[0].ChangeColorName, added.TextColor);
            var deleted = units[1].Changes.Last().Changes.Single();
            Assert.True(deleted.Deleted);
            Assert.Equal("z dniem ogłoszenia", deleted.Text);
            Assert.Equal("Bogdan Nowak", deleted.AuthorKey);
            // Each change carries its own author's colour name, in the order the users were
            // recorded.
            Assert.Equal(changes.UsersChanges[1].ChangeColorName, deleted.TextColor);
        }

        [Fact]
        public void AnArrowKeyAfterATypedSymbolLeavesTheOriginalTextUnmarked()
        {
            ZipxConfiguration conf;
            // OpenTrackedAct supplies only the package configuration; a separate tracking control
            // is built on it and receives the keys.
            using (OpenTrackedAct(Path.Combine(dir, "akt.zipx"), out conf))
            using (var editor = new TrackingChangesEditorControl(conf))
            {
                editor.Document.AppendText("§ 1. Rada gminy ustala opłaty.");
                var keys = editor.GetService<IKeyboardHandlerService>();
                editor.Document.CaretPosition = editor.Document.FindAll("ustala", SearchOptions.None)[0].Start;
                // Types a comma before "ustala" and then presses Right.
                var comma = new KeyEventArgs(Keys.Oemcomma);
                keys.OnKeyDown(comma);
                keys.OnKeyPress(new KeyPressEventArgs(','));
                keys.OnKeyUp(comma);
                var right = new KeyEventArgs(Keys.Right);
                keys.OnKeyDown(right);
                keys.OnKeyUp(right);

                int at = editor.Document.FindAll(",ustala", SearchOptions.None)[0].Start.ToInt();
                // The typed comma is underlined as added, while the original character after it is
                // not.
                Assert.Equal(UnderlineType.Single, editor.Document.BeginUpdateCharacters(at, 1).Underline);
                Assert.Equal(UnderlineType.None, editor.Document.BeginUpdateCharacters(at + 1, 1).Underline);
            }
        }

        [Fact]
        public void AChangeAcceptedAndOneRejectedFromTheTextsMenuChangeTheTextAndAreSavedWithThePackage()
        {
            string path = Path.Combine(dir, "akt.zipx");
            config.EditorSettings.UserName = "Anna Kowalska";
            var form = OpenTrackedWindow(path);
            try
            {
                TwoUsersEditInTheWindow(form);
                DecideInTheWindow(form);

                // the addition stays and the struck-out text is back, both unmarked
                Assert.Contains("§ 1. Rada gminy ustala stawki opłaty.", form.MainEditor.Text);
                Assert.Contains("§ 2. Uchwała wchodzi w życie z dniem ogłoszenia.", form.MainEditor.Text);
                // The check runs on the whole XML string, so "tekst-" must be absent from every
                // element and attribute.
                Assert.DoesNotContain("tekst-", form.MainEditor.GetXml(false).ToString());
            }
            finally
            {
                Close(form);
            }

            var read = new ZipxConfiguration().LoadFromZipx(path).UnitTrackingChanges.SelectMany(x => x.Changes).ToList();
            var added = read.Single(x => x.Added);
            Assert.Equal(UnitTrackingChangeStatus.Accepted, added.Status);
            // Each decision keeps the acceptance type chosen from the menu.
            Assert.Equal("Akceptacja z uwagami", added.AcceptanceType);
            Assert.Equal("Bogdan Nowak", added.StatusAuthor);
            var deleted = read.Single(x => x.Deleted);
            Assert.Equal(UnitTrackingChangeStatus.Rejected, deleted.Status);
            Assert.Equal("Odrzucenie merytoryczne", deleted.AcceptanceType);
        }

        [Fact]
        public void TheUnitsChangeReportOfThePanelListsItsChangesAndBothUsers()
        {
            config.EditorSettings.UserName = "Anna Kowalska";
            config.EditorSettings.UserFunction = "radca prawny";
            var form = OpenTrackedWindow(Path.Combine(dir, "akt.zipx"));
            // the report shows in its window, which is closed as soon as it is open
            var closer = new Timer { Interval = 200 };
            closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "WordPreviewDialogForm").ToList().ForEach(x => x.Close());
            try
            {
                TwoUsersEditInTheWindow(form);
                DecideInTheWindow(form);

                // "Raport zmian" of § 2 (the act's third paragraph) in the table of contents
                var toc = form.NavigateControl.TOC;
                // DoNavigate moves to the element of § 2, so the menu's report covers that unit.
                toc.DoNavigate(toc.GetTableOfContentTreeElementByParagraphIndex(2));
                closer.Start();
                Field<ToolStripMenuItem>(toc, "mnuTrackingChangesReport").PerformClick();

                // The report is written in a folder named by the mark's id under the settings'
                // temporary directory, and exactly one .docx is expected there.
                string path = Directory.GetFiles(Path.Combine(form.ZipxConf.Settings.TemporaryDirectory, form.ZipxConf.Mark.Id), "*.docx").Single();
                using (var docx = OpenXml.Packaging.WordprocessingDocument.Open(path, false))
                {
                    var body = docx.MainDocumentPart.Document.Body;
                    var users = body.Elements<OpenXml.Wordprocessing.Table>().First().Elements<OpenXml.Wordprocessing.TableRow>()
                        .Select(r => r.Elements<OpenXml.Wordprocessing.TableCell>().Select(c => c.InnerText).ToArray()).ToList();
                    // The users table still lists both users with their counts, although only § 2
                    // is reported.
                    Assert.Contains(users, r => r[0].StartsWith("Anna Kowalska") && r[3] == "1" && r[4] == "1");
                    Assert.Contains(users, r => r[0].StartsWith("Bogdan Nowak") && r[3] == "1" && r[4] == "0");

                    string text = body.InnerText;
                    Assert.Contains("Jednostka:§ 2", text);
                    // Only the selected unit appears in the report.
                    Assert.DoesNotContain("Jednostka:§ 1", text);
                    Assert.Contains("Bogdan Nowak (sekretarz, ) zaproponował usunięcie treści.", text);
                    Assert.Contains("Bogdan Nowak (sekretarz, ) odrzucił(a) poprawkę dnia", text);
                }
            }
            finally
            {
                closer.Dispose();
                Close(form);
            }
        }

        [Fact]
        public void AParagraphUnitInsertedBetweenTwoParagraphUnitsGetsALetteredNumber()
        {
            ZipxConfiguration conf;
            using (var editor = OpenTrackedAct(Path.Combine(dir, "akt.zipx"), out conf))
            {
                // units are numbered as the options set them
                conf.DocumentOptions = config.Formatting;
                // a new empty line after the last subparagraph of § 1, right before § 2, with the caret in it
                editor.Document.Paragraphs.Insert(editor.Document.FindAll("ogłoszeniu.", SearchOptions.None)[0].End);
                editor.Document.CaretPosition = editor.Document.Paragraphs[3].Range.Start;
                editor.ExecuteCommand(VELVENEX.Editor.Common.Commands.EditorCommandId.AppendParagraphUnitEditorCommandId);

                // Non-breaking spaces are turned into plain spaces before trimming, so the "§ 1a."
                // prefix matches.
                string[] paragraphs = editor.Document.Paragraphs.Select(x => editor.Document.GetText(x.Range).Replace('\u00A0', ' ').Trim()).ToArray();
                Assert.Contains(paragraphs, x => x.StartsWith("§ 1a."));
                // The new unit takes the lettered number "§ 1a." between § 1 and § 2, and § 2 is
                // not renumbered.
                Assert.Single(paragraphs, x => x.StartsWith("§ 2."));
            }
        }
    }
}
