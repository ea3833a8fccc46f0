using System;
using System.IO;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using VELVENEX.ZipxSigner;
using Xunit;

namespace Tests.ZipxSigner
{
    /// <summary>
    /// The signer's metadata job as the main program's API calls it (ChangeDateAndNumber).
    /// </summary>
    [Collection("ConfigFile")]
    public class MetadataUpdaterTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "zipx-signer-" + Guid.NewGuid().ToString("N"));

        public MetadataUpdaterTests()
        {
            Assert.True(Tests.LegislatorConfiguration.ConfigurationControllersTests.registered.Value);
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch { }
        }

        [Fact]
        public void UpdateDateAndNumber_WritesNewDateAndNumberIntoThePackage()
        {
            string path = Path.Combine(dir, "akt.zipx");
            var mark = LegalActController.CreateLegalActMark(LegalActType.uchwala, LegalActStatus.Project, new DateTime(2024, 3, 5),
                "XII/45/2024", "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie budżetu", true);
            using (ZipxFileController.Create(mark, path, null)) { }
            var zipxConfController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();
            using (var zipx = ZipxFileController.Open(path))
            {
                var conf = zipxConfController.LoadZipxConf(zipx);
                conf.Mark.FullTitle.Visible = false;
                conf.AddToZipx(zipx, true);
                zipx.SaveAll();
            }

            MetadataUpdater.UpdateDateAndNumber(path, new { DocumentDate = (DateTime?)new DateTime(2025, 6, 2), DocumentNumber = "XVII/120/2025" });

            using (var zipx = ZipxFileController.Open(path))
            {
                var conf = zipxConfController.LoadZipxConf(zipx);
                Assert.Equal(new DateTime(2025, 6, 2), conf.Mark.FullTitle.Date.Date);
                Assert.Equal("XVII/120/2025", conf.Mark.FullTitle.Numbers.Default.Number);
            }
        }
    }
}
