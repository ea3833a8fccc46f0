using System;
using System.IO;
using System.Linq;
using DevExpress.XtraRichEdit.API.Native;
using Legislator.Configuration;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using VELVENEX.Editor.Core.Controls;
using Xunit;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace Tests.Core
{
    /// <summary>
    /// The tracked changes of a document in tracking-changes mode: what two users mark in the editor (each in the
    /// colour the editor gives their user name in the options) is taken from the act's XML into the changes by
    /// unit and user, saved with the package and read back; accepted and rejected changes leave the open ones.
    /// </summary>
    [Collection("ConfigFile")]
    public class TrackingChangesTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "track-" + Guid.NewGuid().ToString("N"));
        private readonly ConfigFile config;

        public TrackingChangesTests()
        {
            Assert.True(Tests.LegislatorConfiguration.ConfigurationControllersTests.registered.Value);
            Directory.CreateDirectory(dir);
            VelvenexConfigFile.CustomDirectory = dir;
            VelvenexConfigFile.DEFAULT_FILE_NAME = ChooseConfigurationItem.Legislator.FileName;
            var controller = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            controller.LoadConfigFile(null, true);
            config = controller.ConfigFile;
        }

        public void Dispose()
        {
            config.EditorSettings.UserName = null;
            VelvenexConfigFile.CustomDirectory = null;
            VelvenexConfigFile.DEFAULT_FILE_NAME = "VELVENEX.Data.conf";
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// A package in tracking-changes mode with an act of two articles, opened in the editor.
        /// </summary>
        internal static EditorControl OpenTrackedAct(string path, out ZipxConfiguration conf)
        {
            var mark = LegalActController.CreateLegalActMark(LegalActType.uchwala, LegalActStatus.Project, new DateTime(2024, 3, 5),
                "XII/45/2024", "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie opłat", true);
            using (var zipx = ZipxFileController.Create(mark, path, null))
            {
                zipx.SaveAll();
            }
            conf = new ZipxConfiguration().LoadFromZipx(path);
            conf.UnitTrackingChanges.TrackingChangesMode = true;
            var editor = new EditorControl(conf);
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
        internal static UserTrackingChange User(ConfigFile config, EditorControl editor)
        {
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
        internal static void TwoUsersEdit(ConfigFile config, EditorControl editor, ZipxConfiguration conf)
        {
            config.EditorSettings.UserName = "Anna Kowalska";
            config.EditorSettings.UserFunction = "radca prawny";
            DocumentRange opłaty = editor.Document.FindAll("opłaty.", SearchOptions.None)[0];
            editor.Document.InsertText(opłaty.Start, "stawki i ");
            editor.MarkAsAdded(editor.Document.FindAll("stawki i ", SearchOptions.None)[0]);
            conf.UnitTrackingChanges.AddChanges(editor.GetXml(false), null, User(config, editor));

            config.EditorSettings.UserName = "Bogdan Nowak";
            config.EditorSettings.UserFunction = "sekretarz";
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
                Assert.Equal(new[] { "Anna Kowalska", "Bogdan Nowak" }, changes.UserColors().Select(x => x.UserName));
                Assert.NotEqual(changes.UserColors()[0].GetColor().ToArgb(), changes.UserColors()[1].GetColor().ToArgb());

                var units = changes.GetReportData().Single().Single();
                Assert.Equal(new[] { "§ 1", "§ 2" }, units.Select(x => x.GetFullNumber()));
                var added = units[0].Changes.Last().Changes.Single();
                Assert.True(added.Added);
                Assert.Equal("stawki i ", added.Text);
                Assert.Equal("Anna Kowalska", added.AuthorKey);
                Assert.Equal(changes.UsersChanges[0].ChangeColorName, added.TextColor);

                var paragraph2 = units[1];
                var deleted = paragraph2.Changes.Last().Changes.Single();
                Assert.True(deleted.Deleted);
                Assert.Equal("z dniem ogłoszenia", deleted.Text);
                Assert.Equal("Bogdan Nowak", deleted.AuthorKey);
                Assert.Equal("sekretarz", paragraph2.Changes.Last().Users.Single().AuthorFunction);

                // saving again with nothing new marked records nothing new
                int records = changes.Count();
                changes.AddChanges(editor.GetXml(false), null, User(config, editor));
                Assert.Equal(records, changes.Count());

                conf.AddToZipx(path);
            }

            var read = new ZipxConfiguration().LoadFromZipx(path).UnitTrackingChanges;
            Assert.True(read.TrackingChangesMode);
            Assert.Equal(new[] { "Anna Kowalska", "Bogdan Nowak" }, read.UsersChanges.Select(x => x.Key));
            Assert.Equal(new[] { "stawki i ", "z dniem ogłoszenia" }, read.SelectMany(x => x.Changes).Select(x => x.Text));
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
                CharacterProperties plain = editor.Document.BeginUpdateCharacters(editor.Document.Range);
                plain.ForeColor = System.Drawing.Color.Black;
                plain.Underline = UnderlineType.None;
                plain.Strikeout = StrikeoutType.None;
                editor.Document.EndUpdateCharacters(plain);
                int records = changes.Count();
                changes.AddChanges(editor.GetXml(false), null, User(config, editor));

                Assert.Equal(records, changes.Count());
                Assert.Equal(new[] { UnitTrackingChangeStatus.Accepted, UnitTrackingChangeStatus.Rejected }, changes.SelectMany(x => x.Changes).Select(x => x.Status).ToArray());
                Assert.Equal(new[] { 1, 1 }, changes.UsersChanges.Select(x => x.ChangesCount));

                // a change marked afterwards is open in a new record of its unit, beside the decided one
                editor.MarkAsDeleted(editor.Document.FindAll("podlega", SearchOptions.None)[0]);
                changes.AddChanges(editor.GetXml(false), null, User(config, editor));
                var open = changes.Last();
                Assert.Equal("§ 1 ust. 2", changes.GetReportData().Single().Single()[0].Single().GetFullNumber());
                Assert.Equal(RedactionalUnit.Ustep, open.Unit.Unit);
                Assert.Equal("podlega", open.Changes.Single(x => x.Status == UnitTrackingChangeStatus.None).Text);
                Assert.Equal(2, changes.UsersChanges.Single(x => x.Key == "Bogdan Nowak").ChangesCount);
            }
        }
    }
}
