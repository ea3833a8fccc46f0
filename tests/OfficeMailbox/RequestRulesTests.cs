/*
 * Builds office-mailbox requests in memory from act descriptions and checks what they attach and
 * how they come back. Info supplies a request id, user, two institutions, a custom number and a
 * date. NonXmlAct supplies a resolution mark plus a list of files. SaveAndReadBack saves the
 * request document into a work folder, packs the request into an archive package and extracts it
 * again. This yields a request object of whatever kind the package records. Tests compare the
 * read-back kind, id, number, attachment names and formats, preview, signature flag, repeatable
 * saving, and the refusal of a zip that has no act XML. Each instance has its own temporary
 * directory, deleted on dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Ionic.Zip;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.OfficeMailbox.Package;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Request.Content;
using Address = Solmeren.OfficeMailbox.Services.OfficeMailboxService.Address;
using Institution = Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution;
using StreetSymbol = Solmeren.OfficeMailbox.Services.OfficeMailboxService.StreetSymbol;
using User = Solmeren.OfficeMailbox.Services.OfficeMailboxService.User;
using Solmeren.ProjectsCommon.ArchivePackages;
using Xunit;

namespace Tests.OfficeMailbox
{
    /// <summary>
    /// The request kinds of Solmeren.OfficeMailbox: what they attach, how a saved request is read back from its package.
    /// </summary>
    public class RequestRulesTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "request-tests-" + Guid.NewGuid().ToString("N"));

        public RequestRulesTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch { }
        }

        private static RequestInfo Info(int id)
        {
            // The id passed in comes back as the request's Id, and Number comes back as
            // CustomNumber.
            return new RequestInfo(id, new User { Id = 7, FirstName = "Jan", LastName = "Kowalski" },
                new Institution { Id = 1, Name = "Urząd Gminy Testowo" }, new Institution { Id = 2, Name = "Urząd Wojewódzki" })
            { Number = "WN/3/2024", Date = new DateTime(2024, 5, 6) };
        }

        /// <summary>
        /// This helper's name hides System.IO.File inside the class, which is why other calls here
        /// spell out System.IO.File.
        /// </summary>
        private string File(string name, string text)
        {
            string path = Path.Combine(dir, name);
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        private NonLapxLegalActInfo NonXmlAct(params string[] files)
        {
            var act = new NonLapxLegalActInfo();
            act.SetMark(LegalActType.uchwala, new LegislativeBody("Rada Gminy Testowo", "Rady Gminy Testowo"), new DateTime(2024, 3, 5), "XII/45/2024", "w sprawie budżetu");
            // Each file becomes an ILegalActFileInfo in the order given; the expected attachments
            // treat the first as the main file and the rest as attachments.
            act.SetFiles(files.Select(f => (ILegalActFileInfo)new LegalActFileInfo(f)));
            return act;
        }

        private IBaseRequest SaveAndReadBack(IBaseRequest request)
        {
            string work = Path.Combine(dir, "work");
            Directory.CreateDirectory(work);
            // The request document is saved under the work folder before the package is created
            // from the request.
            request.Save(Path.Combine(work, ArchivePackageHelper.REQUEST_DOCUMENT_FILENAME));
            string package = Path.Combine(dir, ArchivePackageHelper.ARCHIVE_PACKAGE_FILENAME);
            ArchivePackageHelper.Create(request, package);
            // The extracted archive is disposed when the using block ends, after GetRequest has
            // returned the request object.
            using (var archive = ArchivePackage.ExtractPackage(package))
            {
                return archive.GetRequest();
            }
        }

        [Fact]
        public void RequestIsReadBackFromItsPackageAsItsKindWithItsNumbers()
        {
            var request = new NonXmlRequest();
            request.Create(Info(41), true, new ILegalActInfo[] { NonXmlAct(File("uchwala.pdf", "%PDF"), File("mapa.pdf", "%PDF")) });

            IBaseRequest back = SaveAndReadBack(request);

            Assert.IsType<NonXmlRequest>(back);
            Assert.Equal(RequestTypes.NonLapx, back.Type);
            Assert.Equal(41, back.Id);
            Assert.Equal("WN/3/2024", back.CustomNumber);
            Assert.False(back.IsSigned);
            // Attachment names follow the mark and position: type upper-cased, act number without
            // slashes, 1-based index, then the original name, as in
            // "UCHWALA_XII452024_2_mapa.pdf".
            Assert.Equal(new[] { "UCHWALA_XII452024_1_uchwala.pdf NonXmlMain", "UCHWALA_XII452024_2_mapa.pdf NonXmlAttachment" },
                back.GetAttachments().Cast<XAttachment>().Select(a => a.FileName + " " + a.Format));
            var preview = back.GetPreview().Single();
            Assert.Equal("w sprawie budżetu", preview.Title);
            // IsMain matches the attachment formats: only the first file is the main one.
            Assert.Equal(new[] { true, false }, preview.Files.Select(f => f.IsMain));
        }

        [Fact]
        public void ARequestSavedTwiceOrReadBackAndSavedAgainIsWrittenTheSame()
        {
            RequestInfo info = Info(45);
            // Adding a sender address puts address data into the XML compared below, so it must
            // also survive save and load.
            info.Sender.Addresses = new[] { new Address { City = "Testowo", StreetSymbol = StreetSymbol.ul, StreetName = "Polna" } };
            var request = new NonXmlRequest();
            request.Create(info, true, new ILegalActInfo[] { NonXmlAct(File("uchwala.pdf", "%PDF")) });
            string first = Path.Combine(dir, "first.xml"), again = Path.Combine(dir, "again.xml"), back = Path.Combine(dir, "back.xml");

            request.Save(first);
            request.Save(again);
            // Loading the first file and saving it again must give exactly the same text as the
            // two direct saves.
            new NonXmlRequest().Load(first).Save(back);

            Assert.Equal(System.IO.File.ReadAllText(first), System.IO.File.ReadAllText(again));
            Assert.Equal(System.IO.File.ReadAllText(first), System.IO.File.ReadAllText(back));
        }

        [Fact]
        public void WithdrawalIsReadBackAsWithdrawalAndSignatureMarksTheRequestSigned()
        {
            var act = new LegalActToWithdrawInfo();
            act.SetMark("A-1", LegalActType.uchwala, new LegislativeBody("Rada Gminy Testowo", "Rady Gminy Testowo"), new DateTime(2024, 3, 5), "XII/45/2024", "w sprawie budżetu");
            act.SetMainFile("uchwala.zipx");
            var request = new WithdrawalRequest();
            request.Create(Info(42), false, new ILegalActInfo[] { act });

            IBaseRequest back = SaveAndReadBack(request);
            Assert.IsType<WithdrawalRequest>(back);
            Assert.Equal(RequestTypes.Withdraw, back.Type);
            // A withdrawal attaches the main file under its given name with format Other, and its
            // description id is the mark id "A-1".
            Assert.Equal("uchwala.zipx Other A-1", back.GetAttachments().Cast<XAttachment>().Select(a => a.FileName + " " + a.Format + " " + a.Description.Id).Single());

            XElement xml = XElement.Load(request.FilePath);
            // Appends an XML Signature element in the W3C xmldsig namespace to the saved request;
            // loading the file afterwards must report it as signed.
            xml.Add(new XElement(XName.Get("Signature", "http://www.w3.org/2000/09/xmldsig#")));
            xml.Save(request.FilePath, SaveOptions.DisableFormatting);
            Assert.True(new WithdrawalRequest().Load(request.FilePath).IsSigned);
        }

        [Fact]
        public void XmlRequestAttachesZipxAndZipOnlyAndRefusesZipWithoutActXml()
        {
            string noAct = Path.Combine(dir, "pusty.zip");
            // The archive holds only inny.xml, so it lacks the akt.xml that an XML request needs.
            using (var zip = new ZipFile())
            {
                zip.AddEntry("inny.xml", "<a/>");
                zip.Save(noAct);
            }

            var request = new XmlRequest();
            request.Create(Info(43), true, new ILegalActInfo[] { NonXmlAct(File("uchwala.pdf", "%PDF")) });
            // An XML request takes only zipx and zip act files, so a PDF act gives no attachments.
            Assert.Empty(request.GetAttachments());

            // Assert.Throws requires the exact Exception type, not a subclass, and the message
            // must name the archive path.
            var ex = Assert.Throws<Exception>(() => new XmlRequest().Create(Info(44), true, new ILegalActInfo[] { NonXmlAct(noAct) }));
            Assert.Equal("W archiwum " + noAct + " nie znaleziono pliku akt.xml", ex.Message);
        }
    }
}
