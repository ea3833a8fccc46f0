/*
 * Drives the signer's metadata and locking jobs on a package file that is closed between steps:
 * updating the date and number, blocking and unblocking, rebuilding a missing mark when blocking,
 * and removing signatures. After each job the test opens the package again. It checks the mark
 * loaded through the configuration controller resolved from dependency injection.
 */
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
    /// The signer's metadata and locking jobs as the main program's API calls them (ChangeDateAndNumber, BlockZipxAPI, UnBlockZipx).
    /// </summary>
    [Collection("ConfigFile")]
    public class MetadataUpdaterTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "zipx-signer-" + Guid.NewGuid().ToString("N"));

        public MetadataUpdaterTests()
        {
            // Requires the shared registration from the configuration tests to have happened,
            // since the tests resolve the configuration controller from the container.
            Assert.True(Tests.LegislatorConfiguration.ConfigurationControllersTests.registered.Value);
            Directory.CreateDirectory(dir);
            // The message event is static, so a no-op handler is attached per instance and removed
            // in Dispose, which keeps handlers from piling up across tests.
            SignZipxController.SignZipxAPIMessageNotifyEvent += Ignore;
        }

        public void Dispose()
        {
            SignZipxController.SignZipxAPIMessageNotifyEvent -= Ignore;
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>A new act's package in the test folder.</summary>
        private string NewPackage()
        {
            // A fixed name is enough because each instance has its own folder.
            string path = Path.Combine(dir, "akt.zipx");
            var mark = LegalActController.CreateLegalActMark(LegalActType.uchwala, LegalActStatus.Project, new DateTime(2024, 3, 5),
                "XII/45/2024", "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie budżetu", true);
            // The package is created and closed at once, so the signer jobs act on a closed file.
            using (ZipxFileController.Create(mark, path, null)) { }
            return path;
        }

        private static void Ignore(VELVENEX.ZipxSigner.MessageType messageType, string message, Exception ex) { }

        [Fact]
        public void UpdateDateAndNumber_WritesNewDateAndNumberIntoThePackage()
        {
            string path = NewPackage();
            var zipxConfController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();
            using (var zipx = ZipxFileController.Open(path))
            {
                // The configuration, with the title made not visible, is written into the package
                // and saved before the update runs on the closed file.
                var conf = zipxConfController.LoadZipxConf(zipx);
                conf.Mark.FullTitle.Visible = false;
                conf.AddToZipx(zipx, true);
                zipx.SaveAll();
            }

            // The new values are passed as an anonymous object carrying DocumentDate and
            // DocumentNumber.
            MetadataUpdater.UpdateDateAndNumber(path, new { DocumentDate = (DateTime?)new DateTime(2025, 6, 2), DocumentNumber = "XVII/120/2025" });

            using (var zipx = ZipxFileController.Open(path))
            {
                var conf = zipxConfController.LoadZipxConf(zipx);
                // Only the day part of the date is compared.
                Assert.Equal(new DateTime(2025, 6, 2), conf.Mark.FullTitle.Date.Date);
                Assert.Equal("XVII/120/2025", conf.Mark.FullTitle.Numbers.Default.Number);
            }
        }

        [Fact]
        public void BlockThenUnBlock_FreezesAndReleasesTheProject()
        {
            // Locking and unlocking as the main program's API calls them (BlockZipxAPI, UnBlockZipx).
            string path = NewPackage();

            // The first block succeeds and freezes both the package and its mark.
            Assert.True(SignZipxController.BlockZipxAPI(path, false), "block");

            var zipxConfController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();
            using (var zipx = ZipxFileController.Open(path))
            {
                Assert.True(zipx.IsFrozen, "frozen package");
                Assert.True(zipxConfController.LoadZipxConf(zipx).Mark.IsFrozen, "frozen");
            }
            // An already locked package is left as it is.
            Assert.False(SignZipxController.BlockZipxAPI(path, false));

            // Unblocking returns true, and the package is no longer frozen.
            Assert.True(SignZipxController.UnBlockZipx(path), "unblock");
            using (var zipx = ZipxFileController.Open(path))
                Assert.False(zipx.IsFrozen, "frozen after unblock");
        }

        [Fact]
        public void BlockZipxAPI_RebuildsAMissingMarkFromTheAct()
        {
            string path = NewPackage();
            var zipxConfController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();
            using (var zipx = ZipxFileController.Open(path))
            {
                // The configuration is saved first and the mark part is then deleted, so blocking
                // has only the act to rebuild the mark from.
                zipxConfController.LoadZipxConf(zipx).AddToZipx(zipx, true);
                zipx.FileDelete(ZipxFiles.MARK, true);
                zipx.SaveAll();
            }

            Assert.True(SignZipxController.BlockZipxAPI(path, false), "block");

            using (var zipx = ZipxFileController.Open(path))
                Assert.Equal("XII/45/2024", zipxConfController.LoadZipxConf(zipx).Mark.FullTitle.Numbers.Default.Number);
        }

        [Fact]
        public void RemoveSignatures_TheMarkNoLongerSaysSigned()
        {
            // The signer's -delete command on a package whose mark says it is signed.
            string path = NewPackage();
            var zipxConfController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();
            using (var zipx = ZipxFileController.Open(path))
            {
                var xml = zipx.GetXml();
                // An empty XML-DSig Signature element marks the act as signed, and the mark's
                // IsSigned is then copied from the package and saved.
                xml.Add(new System.Xml.Linq.XElement(System.Xml.Linq.XName.Get("Signature", "http://www.w3.org/2000/09/xmldsig#")));
                zipx.AppendXml(xml);
                var conf = zipxConfController.LoadZipxConf(zipx);
                conf.Mark.IsSigned = zipx.IsSigned;
                conf.AddToZipx(zipx, false);
                zipx.SaveAll();
                Assert.True(zipxConfController.LoadZipxConf(zipx).Mark.IsSigned, "signed before");
            }

            // Removing signatures must clear both the signature in the act and the signed flag in
            // the mark.
            Assert.True(SignZipxController.RemoveSignatures(path));

            using (var zipx = ZipxFileController.Open(path))
            {
                Assert.False(zipx.IsSigned, "signature in the act");
                Assert.False(zipxConfController.LoadZipxConf(zipx).Mark.IsSigned, "mark");
            }
        }
    }
}
