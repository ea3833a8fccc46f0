/*
 * Tests SyncPackage against temporary zip files. Marks appended per legal-act id become one
 * "<id>/Mark.xml" entry each when Close(true) writes the archive. Close(false) leaves no file, and
 * Extract reports a failure result for a non-zip file. xUnit builds a new instance per test, so
 * each test gets its own temp directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DALDADOR.Common;
using Ionic.Zip;
using Xunit;

namespace Tests.DALDADOR
{
    public class SyncPackageTests : IDisposable
    {
        /// <summary>
        /// The GUID "N" format gives 32 hex digits without dashes, so test instances never share a
        /// directory.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sync-tests-" + Guid.NewGuid().ToString("N"));

        public SyncPackageTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Cleanup errors are swallowed, so a failed delete cannot turn into a test failure.
            try { Directory.Delete(dir, true); } catch { }
        }

        [Fact]
        public void MarksAreSavedPerLegalActAndExtractedBack()
        {
            var package = Path.Combine(dir, "sync.zip");
            var sync = new SyncPackage(package);
            sync.AppendLegalActMark(7, new XElement("mark", new XAttribute("id", "7"), "pierwsza"));
            // The same act again overwrites its Mark.xml.
            sync.AppendLegalActMark(7, new XElement("mark", new XAttribute("id", "7"), "druga"));
            sync.AppendLegalActMark(8, new XElement("mark", new XAttribute("id", "8")));
            sync.Close(true);

            // Directory entries are skipped and names are sorted, so only the two files are
            // compared, whatever their order in the archive.
            using (var zip = ZipFile.Read(package))
                Assert.Equal(new[] { "7/Mark.xml", "8/Mark.xml" }, zip.Entries.Where(e => !e.IsDirectory).Select(e => e.FileName).OrderBy(x => x).ToArray());

            var target = Path.Combine(dir, "out");
            // Extract returns a result object; the last test checks its failure form on bad input.
            Assert.True(SyncPackage.Extract(package, target).Success);
            // "druga" shows the second append for act 7 replaced the first.
            Assert.Equal("druga", XElement.Load(Path.Combine(target, "7", "Mark.xml")).Value);
        }

        [Fact]
        public void ClosingWithoutSaveWritesNothing()
        {
            var package = Path.Combine(dir, "none.zip");
            var sync = new SyncPackage(package);
            sync.AppendLegalActMark(1, new XElement("mark"));
            sync.Close(false);

            Assert.False(File.Exists(package));
        }

        [Fact]
        public void ExtractingAFileThatIsNoArchiveGivesAnError()
        {
            var notZip = Path.Combine(dir, "tekst.zip");
            File.WriteAllText(notZip, "to nie jest archiwum");

            var result = SyncPackage.Extract(notZip, Path.Combine(dir, "out"));

            Assert.False(result.Success);
            Assert.NotNull(result.Exception);
        }
    }
}
