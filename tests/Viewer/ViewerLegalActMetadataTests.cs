/*
 * Builds legal-act packages in a per-test temporary folder and checks what the viewer reads from
 * them: the metadata of a .zipx created from a package mark, and the HTML page that SetForm
 * renders from an .xsp zip. xUnit creates a new instance for every test, so each test gets its own
 * folder, which Dispose deletes.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using VELVENEX.UI.Viewer.LegalDocuments;
using VELVENEX.UI.Viewer.LegalDocuments.LapxDocument;
using Xunit;

namespace Tests.Viewer
{
    public class ViewerLegalActMetadataTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "viewer-tests-" + Guid.NewGuid().ToString("N"));

        public ViewerLegalActMetadataTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Clean-up errors are ignored so that they never turn a finished test into a failure.
            try { Directory.Delete(dir, true); } catch { }
        }

        [Fact]
        public void PackageMarkGivesMetadataWithTheFirstBodyAsDefaultAuthor()
        {
            // The nominative and genitive body names passed here are expected back as the
            // package's single default author.
            var mark = LegalActController.CreateLegalActMark(LegalActType.uchwala, LegalActStatus.Project, new DateTime(2024, 3, 5),
                "XII/45/2024", "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie regulaminu", true);
            using (var zipx = ZipxController.Create(mark, Path.Combine(dir, "akt.zipx")))
            {
                var metadata = new JaltavelLegalActMetadataEx(zipx);

                Assert.Equal("XII/45/2024", metadata.Number);
                Assert.Equal("w sprawie regulaminu", metadata.Title);
                Assert.Equal("uchwala", metadata.Type);
                // Only the day is compared, so any time part stored in the package does not
                // matter.
                Assert.Equal(new DateTime(2024, 3, 5), metadata.Date.Date);
                var author = metadata.Authors.Single();
                Assert.Equal("Rada Gminy Testowo", author.NameNominative);
                Assert.Equal("Rady Gminy Testowo", author.NameGenetive);
                Assert.True(author.IsDefault);
            }
        }

        [Fact]
        public void XspPackageOpensOnThePageOfItsAct()
        {
            string xsp = Path.Combine(dir, "akt.xsp");
            // The .xsp is a plain zip with a single act XML entry, written with
            // System.IO.Compression.
            using (var zip = ZipFile.Open(xsp, ZipArchiveMode.Create))
            using (var w = new StreamWriter(zip.CreateEntry("akt.xml").Open()))
                w.Write("<uchwala xmlns=\"http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02\">" +
                    "<metryka opis-typu=\"Uchwała\" numer=\"XII/45/2024\" organ-wydajacy=\"Rady Gminy Testowo\"><tytul>w sprawie regulaminu</tytul></metryka>" +
                    "<rozdzial nr=\"1\"><artykul nr=\"1\"><ustep nr=\"2\">Regulamin obejmuje:<punkt nr=\"3\">zasady <kursywa>segregacji</kursywa>;</punkt></ustep></artykul></rozdzial></uchwala>");

            // SetForm loads in its constructor; AbortLoad false and HasHTML true mean the page was
            // written to TempDir.
            using (var form = new SetForm(xsp))
            {
                Assert.False(form.AbortLoad);
                Assert.True(form.HasHTML);
                string page = File.ReadAllText(Path.Combine(form.TempDir, "akt.html"));
                // The heading joins the type description, "nr", the number and the genitive body
                // name, all taken from metryka.
                Assert.Contains("<h2>Uchwała nr XII/45/2024 Rady Gminy Testowo</h2>", page);
                Assert.Contains("<h1>w sprawie regulaminu</h1>", page);
                // Worked trace: rozdzial nr=1 gives h3 "Rozdział 1", artykul nr=1 gives bold "Art.
                // 1. ", ustep nr=2 gives bold "2. ", punkt nr=3 gives bold "3) ", and kursywa
                // becomes i.
                Assert.Contains("<h3>Rozdział 1</h3>", page);
                Assert.Contains("<b>Art. 1. </b>", page);
                Assert.Contains("<b>2. </b>Regulamin obejmuje:", page);
                Assert.Contains("<b>3) </b>zasady <i>segregacji</i>;", page);
            }
        }
    }
}
