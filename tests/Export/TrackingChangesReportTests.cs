using System;
using System.IO;
using System.Linq;
using Legislator.Configuration;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.NotesElements;
using VELVENEX.Export.Reports;
using Xunit;
using OpenXml = DocumentFormat.OpenXml;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace Tests.Export
{
    /// <summary>
    /// The "Historia zmian" report of a document edited by two users in tracking-changes mode, one change accepted
    /// and the other rejected. TrackingChangesReportController stops at the Aspose licence, which is not in this
    /// build, so the report's parts are rendered behind it, in the controller's order, and the DOCX is read back.
    /// </summary>
    [Collection("ConfigFile")]
    public class TrackingChangesReportTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "trackreport-" + Guid.NewGuid().ToString("N"));
        private readonly ConfigFile config;

        public TrackingChangesReportTests()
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

        [Fact]
        public void TheChangeHistoryListsBothUsersChangesWithTheirDecisions()
        {
            ZipxConfiguration conf;
            using (var editor = Tests.Core.TrackingChangesTests.OpenTrackedAct(Path.Combine(dir, "akt.zipx"), out conf))
            {
                Tests.Core.TrackingChangesTests.TwoUsersEdit(config, editor, conf);
            }
            var changes = conf.UnitTrackingChanges.SelectMany(x => x.Changes).ToList();
            Decide(changes.Single(x => x.Added), UnitTrackingChangeStatus.Accepted, "Bogdan Nowak", "Akceptacja", null);
            Decide(changes.Single(x => x.Deleted), UnitTrackingChangeStatus.Rejected, "Anna Kowalska", "Odrzucenie", "Termin zostaje.");
            conf.Settings.TemporaryDirectory = dir;

            using (var controller = new TrackingChangesReportController())
            {
                Assert.ThrowsAny<Exception>(() => controller.BuildReport(conf, TrackingChangesReportShowOption.DontShow));
            }

            var document = new Aspose.Words.Document();
            var builder = new Aspose.Words.DocumentBuilder(document);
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
                var users = body.Elements<OpenXml.Wordprocessing.Table>().First().Elements<OpenXml.Wordprocessing.TableRow>()
                    .Select(r => r.Elements<OpenXml.Wordprocessing.TableCell>().Select(c => c.InnerText).ToArray()).ToList();
                // both users with their change count and the accepted ones
                Assert.Contains(users, r => r[0].StartsWith("Anna Kowalska") && r[0].Contains("radca prawny") && r[3] == "1" && r[4] == "1");
                Assert.Contains(users, r => r[0].StartsWith("Bogdan Nowak") && r[0].Contains("sekretarz") && r[3] == "1" && r[4] == "0");

                string text = body.InnerText;
                Assert.Contains("Jednostka:§ 1", text);
                Assert.Contains("Rada gminy ustala stawki i opłaty.", text);
                Assert.Contains("Anna Kowalska (radca prawny, ) zaproponował dodanie treści.", text);
                Assert.Contains("Bogdan Nowak (sekretarz, ) zaakceptował(a) poprawkę dnia", text);
                Assert.Contains("Jednostka:§ 2", text);
                Assert.Contains("Bogdan Nowak (sekretarz, ) zaproponował usunięcie treści.", text);
                Assert.Contains("Anna Kowalska (radca prawny, ) odrzucił(a) poprawkę dnia", text);
                Assert.Contains("Uzasadnienie: Termin zostaje.", text);
            }
        }

        /// <summary>
        /// A decision as the editor window records it on a change.
        /// </summary>
        private static void Decide(UnitTrackingChangeItem change, UnitTrackingChangeStatus status, string user, string acceptanceType, string cause)
        {
            change.Status = status;
            change.StatusAuthor = user;
            change.StatusDate = DateTime.Now;
            change.AcceptanceType = acceptanceType;
            change.StatusDescription = cause;
        }
    }
}
