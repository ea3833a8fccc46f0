/*
 * Builds a zip shaped like one issue of an official journal and reads it through JournalPackage.
 * The zip holds journal metadata, a journal PDF and one folder per position, each with
 * metadane.xml and the act. The package parses Metadata.xml into the journal mark, issuer and
 * files, and each position folder into a position with its mark, dictionary, institution and
 * files. File objects take the package path and read their bytes from the zip by path. Further
 * tests exercise single XML parsers, file flags, title and address building, and the helpers that
 * map journal identifiers, database names and journal titles.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Ionic.Zip;
using Solmeren.Common.Enumerations;
using Solmeren.ProjectsCommon;
using Solmeren.ProjectsCommon.GaldavelPackageExport;
using Solmeren.ProjectsCommon.Journal;
using Solmeren.ProjectsCommon.JournalPackages.Journal;
using Solmeren.ProjectsCommon.JournalPackages.Position;
using Xunit;

namespace Tests.ProjectsCommon
{
    /// <summary>
    /// The journal package (an issue of an official journal with its positions) and the position
    /// metadata read from it.
    /// </summary>
    public class JournalPackageTests : IDisposable
    {
        /// <summary>
        /// The GUID keeps each test instance in its own folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "journal-" + Guid.NewGuid().ToString("N"));

        public JournalPackageTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// Filled by string.Format with the position number. The padded act type, the repeated
        /// keyword, the upper-case HTML name and the TAK flag let the tests check trimming, removal
        /// of duplicates and case rules.
        /// </summary>
        private const string POSITION =
            "<pozycja><metryka data=\"2024-03-01\" numer=\"{0}/2024\" typ=\" Uchwała \" id=\"UCH-{0}\">" +
            "<organ-wydajacy w-mianowniku=\"Rada Gminy Lipno\">Rady Gminy Lipno</organ-wydajacy><title>w sprawie budżetu</title></metryka>" +
            "<slowniki srodtytul=\"Finanse\" kategoria=\"budżet\"><haslo-skorowidza>budżet</haslo-skorowidza><haslo-skorowidza>podatki</haslo-skorowidza><haslo-skorowidza>budżet</haslo-skorowidza></slowniki>" +
            "<Instytucja Name=\"Gmina Lipno\" miejscowosc=\"Lipno\" nip=\"1234567890\"/>" +
            "<pliki><plik nazwa-pliku=\"akt.xml\" typ-pliku=\"xml\" glowny-xml=\"tak\"/><plik nazwa-pliku=\"Printable.HTML\" pochodzenie=\"oryginal\" glowny-pdf=\"TAK\"/></pliki></pozycja>";

        private string CreatePackage()
        {
            string path = Path.Combine(dir, "dziennik.zip");
            using (var zip = new ZipFile())
            {
                // AddEntry with an encoding writes its byte order mark first, as files saved by the
                // journal system do.
                zip.AddEntry("Metadata.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?><dziennik>" +
                    "<metryka data-ogloszenia=\"2024-03-07\" numer=\"15\" rok=\"2024\" id=\"WDU-15\"><pozycje od=\"101\" do=\"102\"/></metryka>" +
                    "<pliki><plik typ-pliku=\"pdf\" rodzaj=\"dziennik\" nazwa-pliku=\"dziennik.pdf\"/></pliki>" +
                    "<organ-wydajacy>Wojewoda Wielkopolski</organ-wydajacy><nazwa-dziennika>Dziennik Urzędowy Województwa Wielkopolskiego</nazwa-dziennika></dziennik>", Encoding.UTF8);
                // Four bytes, which the length assert on the journal file checks.
                zip.AddEntry("dziennik.pdf", Encoding.ASCII.GetBytes("%PDF"));
                // Positions are added in descending order so the test can show that the package
                // sorts them by number.
                foreach (int position in new[] { 102, 101 })
                {
                    // The folder name is the position number, and it becomes the position's Path.
                    zip.AddEntry(position + "/metadane.xml", string.Format(POSITION, position), Encoding.UTF8);
                    // The act is written as raw bytes with no byte order mark, so its text
                    // compares exactly after decoding.
                    zip.AddEntry(position + "/akt.xml", Encoding.UTF8.GetBytes("<akt nr=\"" + position + "\"/>"));
                }
                zip.Save(path);
            }
            return path;
        }

        [Fact]
        public void JournalPackageIsReadWithItsPositions()
        {
            string path = CreatePackage();
            using (var package = new JournalPackage(path))
            {
                var journal = package.Metadata;
                Assert.Equal(15, journal.Mark.Number);
                Assert.Equal(2024, journal.Mark.Year);
                Assert.Equal(new DateTime(2024, 3, 7), journal.Mark.PublishDate);
                Assert.Equal(101, journal.Mark.StartPositionNumber);
                Assert.Equal(102, journal.Mark.LastPositionNumber);
                Assert.Equal("Wojewoda Wielkopolski", journal.LegislativeBody);
                Assert.Equal(OfficialJournal.WIELKOPOLSKI, journal.Journal);
                // GetFile takes the package path and returns the entry's bytes, four for the PDF
                // written above.
                Assert.Equal(4, journal.Files.Files.Single().GetFile(path).Length);

                Assert.Equal(new[] { 101, 102 }, package.Positions.Select(p => p.Position));
                var first = package.Positions.First();
                Assert.Equal("101", first.Path);
                Assert.Equal("Uchwała", first.Mark.LegalActTypeName);
                Assert.Equal("Rada Gminy Lipno", first.Mark.LegisativeBodies.Single().NameInNominative);
                // The repeated budżet is dropped while first-seen order is kept.
                Assert.Equal(new[] { "budżet", "podatki" }, first.Dictionary.Keywords);
                Assert.Equal("Lipno", first.Institution.City);
                var act = first.Files.Files.First();
                Assert.Equal("101/akt.xml", act.FilePath);
                Assert.True(act.IsMainXmlFile);
                Assert.Equal("<akt nr=\"101\"/>", Encoding.UTF8.GetString(act.GetFile(path)));
                Assert.NotNull(package.GetFile("102/akt.xml"));
                // Entry lookup is case-sensitive, so AKT.xml is not found.
                Assert.Null(package.GetFile("102/AKT.xml"));
            }
        }

        [Fact]
        public void FileWithPolishLettersIsReadFromThePackage()
        {
            string path = Path.Combine(dir, "dziennik.zip");
            // Entry names are stored in code page 852, so lookups have to match Polish letters
            // that are not encoded as UTF-8.
            using (var zip = new ZipFile(Encoding.GetEncoding(852)))
            {
                zip.AddEntry("101/załącznik.pdf", "%PDF");
                zip.AddEntry("dziennik-śląski.pdf", "%PDF");
                zip.Save(path);
            }
            // PositionFile prefixes its name with the position number, so the entry is looked up
            // as 101/załącznik.pdf.
            Assert.NotNull(new PositionFile(XElement.Parse("<plik nazwa-pliku=\"załącznik.pdf\"/>"), 101).GetFile(path));
            Assert.NotNull(new JournalFile(XElement.Parse("<plik nazwa-pliku=\"dziennik-śląski.pdf\"/>")).GetFile(path));
        }

        [Fact]
        public void MissingPackageLeavesEverythingEmpty()
        {
            // A missing zip does not throw; the package keeps null metadata and an empty position
            // list, and disposing it still works.
            using (var package = new JournalPackage(Path.Combine(dir, "brak.zip")))
            {
                Assert.Null(package.Metadata);
                Assert.Empty(package.Positions);
            }
        }

        [Fact]
        public void FileFlagsTakeOnlyAnExactTakAndTheHtmlNameWithoutCase()
        {
            // Flags take only an exact lower-case tak, so TAK on glowny-pdf leaves IsMainPdfFile
            // false; the HTML flag comes from the file name regardless of case.
            var file = new PositionFile(XElement.Parse("<plik nazwa-pliku=\"Printable.HTML\" pochodzenie=\"oryginal\" glowny-pdf=\"TAK\" do-wersji-papierowej=\"tak\"/>"), 7);
            Assert.True(file.IsMainHtmlFile);
            Assert.False(file.IsMainPdfFile);
            Assert.True(file.IsToUseInPaperVersion);
            Assert.Equal(PositionFileType.oryginal, file.FileSource);
            Assert.Equal("7/Printable.HTML", file.FilePath);

            // With no pochodzenie attribute the source defaults to dolaczony, and the LAPX
            // extension is recognised in upper case.
            var attached = new PositionFile(XElement.Parse("<plik nazwa-pliku=\"akt.LAPX\"/>"), 7);
            Assert.Equal(PositionFileType.dolaczony, attached.FileSource);
            Assert.True(attached.IsLapxFile);
        }

        [Fact]
        public void FullTitleNamesTheFirstBodyInTheGenitive()
        {
            // Only the first organ-wydajacy is used, in its genitive text. The type is trimmed and
            // lowered, the double space in tutul is collapsed, and Date stays null because there
            // is no data attribute.
            var mark = new PositionMark(XElement.Parse(
                "<pozycja><metryka numer=\"5/2024\" typ=\"Zarządzenie \">" +
                "<organ-wydajacy w-mianowniku=\"Wójt Gminy\">Wójta Gminy</organ-wydajacy><organ-wydajacy w-mianowniku=\"Rada\">Rady</organ-wydajacy>" +
                "<tutul>w sprawie  regulaminu</tutul></metryka></pozycja>"));
            Assert.Null(mark.Date);
            Assert.Equal("zarządzenie nr 5/2024 Wójta Gminy w sprawie regulaminu", mark.GetFullTitle());
        }

        [Fact]
        public void PositionRangeIsReadOnlyWhenItIsTheFirstNodeOfTheMark()
        {
            // METRYKA is still found in upper case, but the range is read only from the first
            // child node, so the comment in front of pozycje leaves both numbers at 0.
            var withComment = new JournalMark(XElement.Parse("<dziennik><METRYKA data-ogloszenia=\"2024-01-02\" numer=\"1\" rok=\"2024\"><!-- zakres --><pozycje od=\"1\" do=\"9\"/></METRYKA></dziennik>"));
            Assert.Equal(1, withComment.Number);
            Assert.Equal(0, withComment.StartPositionNumber);
            Assert.Equal(0, withComment.LastPositionNumber);
        }

        [Fact]
        public void PublicationAddressLeavesOutAMissingJournalNumber()
        {
            // The parts are joined with slashes; a journal number of 0 is left out, giving
            // srv/WDU_P/2024/101.
            var mark = new LegalActMark { ServerPath = "srv", Symbol = "WDU_P", PublishYear = 2024, JournalNumber = 15, PositionNumber = 101 };
            Assert.Equal("srv/WDU_P/2024/15/101", mark.GetPublicationAddres());
            mark.JournalNumber = 0;
            Assert.Equal("srv/WDU_P/2024/101", mark.GetPublicationAddres());
        }

        [Fact]
        public void DatabaseNamesAndVoivodeshipJournalsMapBothWays()
        {
            // Every voivodeship identifier has to survive a round trip through its database name.
            foreach (var info in PrimalIdentifierHelper.GetVoivodeships())
            {
                string dbName = PrimalIdentifierHelper.GetDbNameByPrimalIdentifier(info.Id);
                Assert.Equal(info.Id, PrimalIdentifierHelper.GetPrimalIdentifierByDbName(dbName));
            }
            // An unknown journal name falls back to the demo identifier instead of throwing.
            Assert.Equal(PrimalIdentifier.SOLMEREN_DEMO, PrimalIdentifierHelper.GetPrimalIdentifierByJournalName("Dziennik nieznany"));
            Assert.Equal(PrimalIdentifier.MONITOR_POLSKI, PrimalIdentifierHelper.GetPrimalIdentifierByJournalName("Monitor Polski"));
        }

        [Fact]
        public void JournalTableLeavesOutNoneAndTheDemoJournal()
        {
            var table = PrimalIdentifierHelper.GetEnumTable();
            // The Oid column holds the enum values themselves, so each row casts straight back to
            // PrimalIdentifier.
            var ids = table.Rows.Cast<System.Data.DataRow>().Select(r => (PrimalIdentifier)r["Oid"]).ToList();
            Assert.DoesNotContain(PrimalIdentifier.None, ids);
            Assert.DoesNotContain(PrimalIdentifier.SOLMEREN_DEMO, ids);
            Assert.Contains(PrimalIdentifier.DZIENNIK_USTAW, ids);
        }
    }
}
