using System;
using System.IO;
using System.Linq;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using VELVENEX.UI.Viewer.LegalDocuments.LapxDocument;
using Xunit;

namespace Tests.Project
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
            try { Directory.Delete(dir, true); } catch { }
        }

        [Fact]
        public void PackageMarkGivesMetadataWithTheFirstBodyAsDefaultAuthor()
        {
            var mark = LegalActController.CreateLegalActMark(LegalActType.uchwala, LegalActStatus.Project, new DateTime(2024, 3, 5),
                "XII/45/2024", "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie regulaminu", true);
            using (var zipx = ZipxController.Create(mark, Path.Combine(dir, "akt.zipx")))
            {
                var metadata = new JaltavelLegalActMetadataEx(zipx);

                Assert.Equal("XII/45/2024", metadata.Number);
                Assert.Equal("w sprawie regulaminu", metadata.Title);
                Assert.Equal("uchwala", metadata.Type);
                Assert.Equal(new DateTime(2024, 3, 5), metadata.Date.Date);
                var author = metadata.Authors.Single();
                Assert.Equal("Rada Gminy Testowo", author.NameNominative);
                Assert.Equal("Rady Gminy Testowo", author.NameGenetive);
                Assert.True(author.IsDefault);
            }
        }
    }
}
