/*
 * Checks that ExportCurrentDocument raises the ExportDocument command through LegislatorEvents and
 * returns the path of the file that the subscribed handler writes into the target folder, renamed
 * when a name is given. Each test subscribes through OnExport before calling the API. Dispose
 * detaches that same handler and deletes the temporary folder, so no handler stays attached to the
 * static event for later tests.
 */
using System;
using System.IO;
using Solmeren.CommonClasses;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Plugins.API;
using Xunit;

namespace Tests.Plugins
{
    public class PluginLegislatorApiTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "export-test-" + Guid.NewGuid().ToString("N"));
        EventHandler<EventArgs<DocumentCommandId, object[]>> handler;

        /// <summary>
        /// The handler is kept in a field so that Dispose can detach exactly this delegate. The
        /// command arguments are unpacked with the format at index 0 and the target folder at index
        /// 1.
        /// </summary>
        void OnExport(Action<ExportSaveFormat, string> export)
        {
            handler = (s, e) =>
            {
                Assert.Equal(DocumentCommandId.ExportDocument, e.Entity);
                export((ExportSaveFormat)e.Entity2[0], (string)e.Entity2[1]);
            };
            LegislatorEvents.DocumentCommandExecute += handler;
        }

        [Fact]
        public void ExportedFileIsRenamedToTheGivenName()
        {
            OnExport((format, folder) => File.WriteAllText(Path.Combine(folder, "akt.pdf"), "%PDF"));

            var path = PluginLegislatorAPI.ExportCurrentDocument(ExportSaveFormat.PDF, dir, "uchwala");

            Assert.Equal(Path.Combine(dir, "uchwala.pdf"), path);
            Assert.True(File.Exists(path));
            Assert.False(File.Exists(Path.Combine(dir, "akt.pdf")));
        }

        [Fact]
        public void WithoutNameTheFileKeepsTheDefaultName()
        {
            OnExport((format, folder) => File.WriteAllText(Path.Combine(folder, "akt.docx"), "x"));

            Assert.Equal(Path.Combine(dir, "akt.docx"), PluginLegislatorAPI.ExportCurrentDocument(ExportSaveFormat.DOCX, dir));
        }

        [Fact]
        public void NothingWrittenGivesNullAndTheFolderIsStillCreated()
        {
            // The handler writes nothing, so there is no file to return. The folder check below
            // shows the folder is created before the command is raised.
            OnExport((format, folder) => { });

            Assert.Null(PluginLegislatorAPI.ExportCurrentDocument(ExportSaveFormat.PDF, dir, "uchwala"));
            Assert.True(Directory.Exists(dir));
        }

        public void Dispose()
        {
            LegislatorEvents.DocumentCommandExecute -= handler;
            try { Directory.Delete(dir, true); } catch { }
        }
    }
}
