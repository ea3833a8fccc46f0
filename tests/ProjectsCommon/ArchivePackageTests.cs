/*
 * Exercises the archive package round trip. Documents made of files, metadata XML files and an
 * optional case file are added to an ArchivePackage, written as a zip with Dokumenty, Metadane and
 * Sprawy folders, and read back through ExtractPackage. Each test instance works in its own
 * GUID-named temp folder, which the constructor creates and Dispose removes, and Write puts input
 * files there. Further tests check the rules ArchivePackageDocument enforces on names and files,
 * the errors metadata elements throw when required parts are missing or conflict, and how
 * dictionary values are parsed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Ionic.Zip;
using Solmeren.ProjectsCommon.ArchivePackages;
using Solmeren.ProjectsCommon.ArchivePackages.Metadata;
using Xunit;

namespace Tests.ProjectsCommon
{
    /// <summary>
    /// The NDAP archive package: documents, their metadata ("dokument" records) and the case file,
    /// written to a zip and read back.
    /// </summary>
    public class ArchivePackageTests : IDisposable
    {
        /// <summary>
        /// GUID-named so separate test instances do not share a folder. Both the writer and
        /// ExtractPackage are given this folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ndap-" + Guid.NewGuid().ToString("N"));

        public ArchivePackageTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Any delete error is swallowed, so cleanup cannot turn a finished test into a
            // failure.
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// Returns the full path so it can go straight into a document's file or metadata list.
        /// </summary>
        private string Write(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Builds metadata with a title, type, access, format, one identity, one creator with an
        /// institution id and one creation date. The round-trip test reads some of these back, and
        /// the validation test removes the title to get its error.
        /// </summary>
        private static Metadata CreateMetadata()
        {
            var md = new Metadata();
            md.Title = new TitleElement().AddOrginalTitle(new OrginalTitleElement("Uchwała Nr 12/2024") { Language = new LanguageAttribute { Value = "pol" } });
            md.Type = new TypeElement { Category = new CategoryOfTypeElement { Category = CategoryOfTypeElement.Categories.Text }, Kind = new KindOfTypeElement("uchwała") };
            md.Access = new AccessElement { Accessibility = new AccessibilityElement { Type = AccessibilityElement.Types.Metadata } };
            md.Format = new FormatElement { Type = new TypeSubElement { Value = "text/xml" } };
            md.AddIdentity(new IdentityElement { Type = new TypeSubElement { Value = "znak sprawy" }, ValueElement = new ValueElement { Value = "RG.0007.12.2024" } });
            var institution = new InstitutionElement { NameElement = new NameElement("Rada Gminy") };
            institution.AddId(new IdElement("123456789") { Type = new IdTypeAttribute { Value = "REGON" } });
            md.AddCreator(new CreatorElement { Function = new FunctionElement { Function = FunctionElement.Functions.Approved }, Entity = new EntityElement { Institution = institution } });
            md.AddDate(new DateElement { Type = new TypeOfDateElement { Type = TypeOfDateElement.Types.Created }, Time = new TimeElement { Date = new DateTime(2024, 3, 5) } });
            return md;
        }

        [Fact]
        public void PackageIsWrittenAndReopenedWithItsMetadata()
        {
            // The metadata file is named after the document file plus .xml, and the zip entry
            // Metadane/Uchwala.xml.xml is expected to keep that name.
            string metadata = Path.Combine(dir, "Uchwala.xml.xml");
            CreateMetadata().GetXml().Save(metadata);
            string document = Write("Uchwala.xml", "<akt/>");
            // On disk the case file is sprawa.xml, but in the zip it is expected as
            // Sprawy/Uchwala.xml, named after the document.
            string action = Write("sprawa.xml", "<sprawa znak=\"RG.0007.12.2024\"/>");
            string package = Path.Combine(dir, "paczka.zip");

            using (var writer = new ArchivePackage(package, dir))
            {
                writer.AddDocument(new ArchivePackageDocument("Uchwala", new List<string> { metadata }, action, new List<string> { document }));
                writer.CreatePackage();
            }
            using (var zip = ZipFile.Read(package))
            {
                Assert.NotNull(zip["Dokumenty/Uchwala.xml"]);
                Assert.NotNull(zip["Metadane/Uchwala.xml.xml"]);
                Assert.NotNull(zip["Sprawy/Uchwala.xml"]);
            }

            // The zip is reopened with dir as its folder and documents are looked up by name. The
            // metadata is then parsed again from the extracted file.
            using (var reader = ArchivePackage.ExtractPackage(package, dir))
            {
                var doc = reader.GetDocument("Uchwala");
                // The case file comes back under the document's file name, Uchwala.xml, not its
                // original name.
                Assert.Equal("Uchwala.xml", doc.Files.Single().Name);
                Assert.Equal("Uchwala.xml", doc.Action.Name);
                var md = new Metadata(XElement.Load(doc.Metadata.Single().FullName));
                var identity = md.GetIdentities().Single();
                Assert.Equal("znak sprawy", identity.Type.Value);
                Assert.Equal("RG.0007.12.2024", identity.ValueElement.Value);
                Assert.Equal(AccessibilityElement.Types.Metadata, md.Access.Accessibility.Type);
                var creator = md.GetCreators().Single();
                Assert.Equal(FunctionElement.Functions.Approved, creator.Function.Function);
                Assert.Equal("REGON", creator.Entity.Institution.GetIds().Single().Type.Value);
                // An unknown document name gives null rather than an exception.
                Assert.Null(reader.GetDocument("Brak"));
            }
        }

        [Fact]
        public void DocumentOfSeveralFilesGoesIntoItsOwnFolders()
        {
            string a = Write("mapa.png", "png"), b = Write("tabela.pdf", "pdf");
            string ma = Write("mapa.png.xml", "<m/>"), mb = Write("tabela.xml", "<m/>");
            string package = Path.Combine(dir, "paczka.zip");

            using (var writer = new ArchivePackage(package, dir))
            {
                // Two files and two metadata files under one document, with null for the case
                // file.
                writer.AddDocument(new ArchivePackageDocument("Zalacznik", new List<string> { ma, mb }, null, new List<string> { a, b }));
                writer.CreatePackage();
            }

            using (var reader = ArchivePackage.ExtractPackage(package, dir))
            {
                var doc = reader.GetDocument("Zalacznik");
                // OrderBy keeps the comparison independent of the order in which files come back.
                Assert.Equal(new[] { "mapa.png", "tabela.pdf" }, doc.Files.Select(f => f.Name).OrderBy(n => n));
                // A metadata name without a second extension gets ".xml" added.
                Assert.Equal(new[] { "mapa.png.xml", "tabela.xml.xml" }, doc.Metadata.Select(f => f.Name).OrderBy(n => n));
                // A document added without a case file reads back with a null Action.
                Assert.Null(doc.Action);
            }
        }

        [Fact]
        public void ExtractedPackageIsWrittenAgainWithItsDocuments()
        {
            string document = Write("Uchwala.xml", "<akt/>"), metadata = Write("Uchwala.xml.xml", "<m/>");
            string package = Path.Combine(dir, "paczka.zip");
            using (var writer = new ArchivePackage(package, dir))
            {
                writer.AddDocument(new ArchivePackageDocument("Uchwala", new List<string> { metadata }, null, new List<string> { document }));
                writer.CreatePackage();
            }

            // CreatePackage on the extracted reader writes the documents out again, and the test
            // then reads the same package path.
            using (var reader = ArchivePackage.ExtractPackage(package, dir))
                reader.CreatePackage();

            using (var zip = ZipFile.Read(package))
            {
                Assert.NotNull(zip["Dokumenty/Uchwala.xml"]);
                Assert.NotNull(zip["Metadane/Uchwala.xml.xml"]);
            }
        }

        [Fact]
        public void FileWithoutAnExtensionIsReadAsADocument()
        {
            string package = Path.Combine(dir, "paczka.zip");
            using (var zip = new ZipFile())
            {
                // The zip is built directly so that the document entry has no extension, while its
                // metadata is Pismo.xml.
                zip.AddEntry("Dokumenty/Pismo", "a");
                zip.AddEntry("Metadane/Pismo.xml", "<m/>");
                zip.AddEntry("Sprawy/sprawa.xml", "<sprawa/>");
                zip.Save(package);
            }

            // The extensionless entry is still found as document Pismo with a single file.
            using (var reader = ArchivePackage.ExtractPackage(package, dir))
                Assert.Equal("Pismo", reader.GetDocument("Pismo").Files.Single().Name);
        }

        [Fact]
        public void DocumentWithATakenNameIsNumbered()
        {
            string file = Write("a.txt", "a");
            string package = Path.Combine(dir, "paczka.zip");
            using (var writer = new ArchivePackage(package, dir))
            {
                // The same name is added three times, and the later two are expected as Pismo1 and
                // Pismo2.
                writer.AddDocument(new ArchivePackageDocument("Pismo", null, null, new List<string> { file }));
                writer.AddDocument(new ArchivePackageDocument("Pismo", null, null, new List<string> { file }));
                writer.AddDocument(new ArchivePackageDocument("Pismo", null, null, new List<string> { file }));
                Assert.NotNull(writer.GetDocument("Pismo1"));
                Assert.NotNull(writer.GetDocument("Pismo2"));
            }
        }

        [Fact]
        public void DocumentIsRefusedForAReservedNameAnEmptyFileListOrAMissingFile()
        {
            string file = Write("a.txt", "a");
            // Metadane is one of the package's folder names and is refused as a document name.
            // Each refusal is a plain Exception identified by its message.
            Assert.Equal("Niedozwolona nazwa pliku!", Assert.Throws<Exception>(() => new ArchivePackageDocument("Metadane", null, null, new List<string> { file })).Message);
            Assert.Equal("Dokument musi posiadać przynajmniej jeden plik", Assert.Throws<Exception>(() => new ArchivePackageDocument("a", null, null, new List<string>())).Message);
            // A missing file is caught when the document is constructed, before anything is
            // written.
            Assert.Contains("nie istnieje", Assert.Throws<Exception>(() => new ArchivePackageDocument("a", null, null, new List<string> { Path.Combine(dir, "brak.txt") })).Message);
            string bad = Write("sprawa.xml", "<sprawa>");
            // The case file must parse as XML, so an unclosed element makes construction throw.
            Assert.Contains("nieprawidłowo sformatowany", Assert.Throws<Exception>(() => new ArchivePackageDocument("a", null, bad, new List<string> { file })).Message);
        }

        [Fact]
        public void NameIsCleanedOfPathCharacters()
        {
            string file = Write("a.txt", "a");
            // Slash, colon and asterisk are removed rather than replaced: "a/b:*" becomes "ab".
            Assert.Equal("ab", new ArchivePackageDocument("a/b:*", null, null, new List<string> { file }).Name);
        }

        [Fact]
        public void MetadataWithoutRequiredPartsIsNotWritten()
        {
            var md = CreateMetadata();
            // Without a title, GetXml throws instead of writing the metadata.
            md.Title = null;
            Assert.Equal("Wymagane jest podnie tytułu!", Assert.Throws<Exception>(() => md.GetXml()).Message);

            // A date given both a time and a time-range start is refused.
            var date = new DateElement { Type = new TypeOfDateElement { Type = TypeOfDateElement.Types.Sent }, Time = new TimeElement { Date = DateTime.Today }, TimeRangeFrom = new TimeRangeFromElement() };
            Assert.Equal("Data musi posiadać albo czas albo przedział czasu!", Assert.Throws<Exception>(() => date.GetXml()).Message);

            // Likewise, an entity with both a person and an institution is refused.
            var entity = new EntityElement { Person = new PersonElement(), Institution = new InstitutionElement() };
            Assert.Equal("Podmiot nie może posiadać zarówno elementu osoba jak i instytucja!", Assert.Throws<Exception>(() => entity.GetXml()).Message);
        }

        /// <summary>
        /// An unreadable time value makes GetXml throw FormatException rather than write an empty
        /// time. "45.13.2024" has no valid day or month.
        /// </summary>
        [Fact]
        public void DateWhoseTimeCannotBeReadIsNotWrittenWithAnEmptyTime()
        {
            // As the office mailbox gives an attachment's description date to its metadata.
            Assert.Throws<FormatException>(() => new DateElement { Type = new TypeOfDateElement { Type = TypeOfDateElement.Types.Sent }, Time = new TimeElement { Value = "45.13.2024" } }.GetXml());
        }

        [Fact]
        public void DictionaryValuesAreReadWithoutRegardToCaseAndUnknownOnesAreRefused()
        {
            // Dictionary matching ignores case, so WSZYSTKO maps to Types.All.
            var access = new AccessElement(XElement.Parse("<dostep><dostepnosc>WSZYSTKO</dostepnosc></dostep>"));
            Assert.Equal(AccessibilityElement.Types.All, access.Accessibility.Type);

            var unknown = new AccessElement(XElement.Parse("<dostep><dostepnosc>czasami</dostepnosc></dostep>"));
            // An unknown value is read as a null type without error. The error comes only when
            // writing.
            Assert.Null(unknown.Accessibility.Type);
            Assert.Equal("Nie została podana wartość dostępności!", Assert.Throws<Exception>(() => unknown.GetXml()).Message);

            // Multi-word values match as well, here with mixed capitals.
            Assert.Equal(TypeOfDateElement.Types.Between, new TypeOfDateElement(XElement.Parse("<typ>Daty Skrajne</typ>")).Type);
        }
    }
}
