/*
 * Tests the zipx package API through ZipxController and ArchiveHelper: creating and reopening a
 * package, extracting it, converting an older lapx archive, copying files between packages,
 * validating on open, locking and signatures, and extracting or removing a folder inside a zip.
 * xUnit creates a new instance for each test, so every test gets its own temporary folder. The
 * constructor creates that folder and Dispose deletes it, so no files are shared between tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Ionic.Zip;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using Xunit;

namespace Tests.Zipx
{
    public class ZipxPackageTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, which keeps the folder name unique
        /// and free of separators.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "zipx-tests-" + Guid.NewGuid().ToString("N"));

        public ZipxPackageTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Errors from the recursive delete are swallowed, so a file still held open cannot
            // fail a test that has already passed.
            try { Directory.Delete(dir, true); } catch { }
        }

        private static LegalActMark NewMark()
        {
            // The title holds a CRLF line break. Several tests check that this break survives
            // writing the package and reading it back.
            return LegalActController.CreateLegalActMark(LegalActType.uchwala, LegalActStatus.Project, new DateTime(2024, 3, 5),
                "XII/45/2024", "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie budżetu\r\nna rok 2024", true);
        }

        /// <summary>An old package: act XML with a binary attachment, no Properties folder.</summary>
        private string NewLapx()
        {
            // Builds a package in the older layout by hand with Ionic ZipFile. It holds the act
            // XML as akt.xml and a binary entry named like the nazwa attribute of the
            // zalacznik-bin element, with no Properties folder.
            var xml = LegalActController.CreateLegalAct(NewMark()).XmlDocument;
            var ns = xml.Name.Namespace;
            xml.Add(new XElement(ns + "zalaczniki",
                new XElement(ns + "zalacznik-bin", new XAttribute("id", "Z1"), new XAttribute("nr", "1"), new XAttribute("nazwa", "Zalacznik1.pdf"),
                    new XElement(ns + "tytul", "Mapa"))));
            var lapx = Path.Combine(dir, "stary.lapx");
            using (var zip = new ZipFile())
            {
                zip.AddEntry("akt.xml", xml.ToString());
                // Only the presence of this entry and its copying are checked, never its content.
                zip.AddEntry("Zalacznik1.pdf", new byte[] { 0x25, 0x50, 0x44, 0x46 });
                zip.Save(lapx);
            }
            return lapx;
        }

        [Fact]
        public void CreatedPackageReopensWithItsActXmlAndMark()
        {
            var path = Path.Combine(dir, "a.zipx");
            // The created package is disposed straight away so that Open below reads a finished
            // file.
            ZipxController.Create(NewMark(), path).Dispose();

            using (var zipx = ZipxController.Open(path))
            {
                Assert.Equal("uchwala", zipx.LegalAct.XmlDocument.Name.LocalName);
                // The == operator on LegalActMark must compare content: NewMark builds a new
                // object on every call, and the test still expects true.
                Assert.True(zipx.LegalAct.Mark == NewMark());

                var mark = zipx.GetMark();
                Assert.Equal("XII/45/2024", mark.FullTitle.Numbers.GetNumberText());
                Assert.Equal("w sprawie budżetu\r\nna rok 2024", mark.FullTitle.Title);
                Assert.Equal("Rada Gminy Testowo", mark.FullTitle.LegislativeBodies.First.Nominative);
                Assert.True(mark.GetLegalActMark() == NewMark());
            }
        }

        [Fact]
        public void UnpackingKeepsAFileInTheFolderThatThePackageDoesNotHold()
        {
            var path = Path.Combine(dir, "a.zipx");
            var target = Directory.CreateDirectory(Path.Combine(dir, "projekt")).FullName;
            ZipxController.Create(NewMark(), path).Dispose();
            // This file is written into the target before extraction. The package does not hold a
            // file of that name, and the test expects Extract to leave it untouched.
            File.WriteAllText(Path.Combine(target, ZipxFiles.PRINTABLE.FileName), "wydruk");

            using (var zipx = ZipxController.Open(path))
                zipx.Extract(target);

            Assert.True(File.Exists(Path.Combine(target, ZipxFiles.XML.FileName)));
            Assert.Equal("wydruk", File.ReadAllText(Path.Combine(target, ZipxFiles.PRINTABLE.FileName)));
        }

        [Fact]
        public void LapxIsConvertedWithMarkAndRelationsFromItsActXml()
        {
            var lapx = NewLapx();
            var target = Path.Combine(dir, "nowy.zipx");

            // Conversion is called with null as its third argument.
            using (var zipx = ZipxController.ConvertToZipx(lapx, target, null))
            {
                Assert.True(zipx.FileExists("Zalacznik1.pdf"));
                // Single requires exactly one internal relation, the one built from the
                // zalacznik-bin element. Its file name and its number come from the nazwa and nr
                // attributes.
                var relation = zipx.GetInternalRelations().Single();
                Assert.Equal(InternalRelationType.AttachmentBinary, relation.RelationType);
                Assert.Equal("Zalacznik1.pdf", relation.FileName);
                Assert.Equal("1", relation.Number);
            }

            // Reopening validates by default, so the converted package must now carry the parts
            // that the lapx lacked, including the mark and the settings.
            using (var zipx = ZipxController.Open(target))
            {
                Assert.True(zipx.Validate().Success);
                Assert.Equal("XII/45/2024", zipx.GetMark().FullTitle.Numbers.GetNumberText());
                Assert.NotNull(zipx.GetFile(ZipxFiles.SETTINGS));
            }
        }

        [Fact]
        public void OsrRelationIsNamedAsTheRegulatoryImpactAssessment()
        {
            // As the editor's "OSR" adds it (DocumentTabsHelper): its tab and messages take the relation's name.
            var relations = new InternalRelations();
            // Only the master role, the relation type, the id and the file name are given; the
            // remaining four texts are empty.
            var osr = relations.Add(Solmeren.Common.Enumerations.SuperiorityType.Master, InternalRelationType.OsrDocument, "osr1", ZipxFiles.OSR.FileName, "", "", "", "");

            Assert.Equal("Ocena skutków regulacji", osr.GetTabName(relations));
            Assert.Equal("oceny skutków regulacji", osr.RelationType.GetCategory());
        }

        [Fact]
        public void FilesAreCopiedBetweenPackagesUnderTheSamePath()
        {
            // Unlike the destination, the source package is not opened in a using block.
            var source = ZipxController.ConvertToZipx(NewLapx(), Path.Combine(dir, "src.zipx"), null);
            using (var destination = ZipxController.Create(Path.Combine(dir, "dst.zipx")))
            {
                // The act XML is in the copied list. The assertion on LegalAct.Mark below depends
                // on the destination reading the new akt.xml rather than an act it had cached.
                ZipxController.CopyFilesBetweenArchives(destination, source, new[] { "Zalacznik1.pdf", ZipxFiles.XML.Path });

                Assert.Equal(source.GetFile("Zalacznik1.pdf"), destination.GetFile("Zalacznik1.pdf"));
                // Replacing akt.xml drops the cached act, so the copied act is read.
                Assert.Equal("w sprawie budżetu\r\nna rok 2024", destination.LegalAct.Mark.Title);
            }
        }

        [Fact]
        public void OpenValidatesUnlessToldNot()
        {
            var lapx = NewLapx();

            // A lapx has no Properties folder, so validation fails, and the exception message
            // names the missing mark.xml. Passing false skips validation, and a missing file
            // yields null rather than an exception.
            var ex = Assert.Throws<Exception>(() => ZipxController.Open(lapx));
            Assert.Contains("mark.xml", ex.Message);
            Assert.NotNull(ZipxController.Open(lapx, false));
            Assert.Null(ZipxController.Open(Path.Combine(dir, "brak.zipx")));
        }

        [Fact]
        public void CreateRefusesAnExistingFileOrAnEmptyName()
        {
            var path = Path.Combine(dir, "b.zipx");
            // The first Create makes the file. The second call on the same path must throw, and so
            // must an empty name.
            ZipxController.Create(path);

            Assert.Throws<Exception>(() => ZipxController.Create(path));
            Assert.Throws<Exception>(() => ZipxController.Create(string.Empty));
        }

        [Fact]
        public void LockingFreezesAndRemovingSignaturesUnfreezes()
        {
            using (var zipx = ZipxController.Create(NewMark(), Path.Combine(dir, "c.zipx")))
            {
                var raised = 0;
                // The handler counts how often the event is raised; exactly one call is expected
                // for one LockDocument.
                zipx.BeforeLockDocument += (s, e) => raised++;
                zipx.LockDocument();
                Assert.Equal(1, raised);
                Assert.True(zipx.IsFrozen);
                Assert.True(zipx.IsBlocked);

                var xml = zipx.GetXml();
                // The empty element uses the XML digital signature namespace. Appending it is
                // enough for the package to report itself signed, both in part and in full.
                xml.Add(new XElement(XName.Get("Signature", "http://www.w3.org/2000/09/xmldsig#")));
                zipx.AppendXml(xml);
                Assert.True(zipx.IsSigned);
                Assert.True(zipx.IsSignedInFull);

                // Removing the signatures also clears the frozen state that LockDocument set.
                zipx.RemoveSignatures();
                Assert.False(zipx.IsSigned);
                Assert.False(zipx.IsFrozen);
            }
        }

        [Fact]
        public void LockEntryIsWrittenAndRemoved()
        {
            using (var zipx = ZipxController.Create(Path.Combine(dir, "d.zipx")))
            {
                // The lock entry is separate from the document lock above: LockFile and UnlockFile
                // toggle what IsLocked reports.
                Assert.False(zipx.IsLocked());
                zipx.LockFile();
                Assert.True(zipx.IsLocked());
                zipx.UnlockFile();
                Assert.False(zipx.IsLocked());
            }
        }

        [Fact]
        public void ExtractingAFolderSkipsItsFolderEntriesAndKeepsItsNameInsideFileNames()
        {
            string zipPath = Path.Combine(dir, "paczka.zip"), target = Path.Combine(dir, "cel");
            using (var zip = new ZipFile())
            {
                // An explicit directory entry is added next to the files. Extraction must skip it
                // rather than try to write it as a file.
                zip.AddDirectoryByName("Zalaczniki/Mapy");
                zip.AddEntry("Zalaczniki/Mapy/mapa.txt", "m");
                // This file name starts with the folder name. Only the leading folder path may be
                // stripped, not the same text inside the file name.
                zip.AddEntry("Zalaczniki/Mapy/Zalaczniki_spis.txt", "s");
                zip.Save(zipPath);
            }

            // Only the contents of "Zalaczniki" are extracted, with paths relative to it, so
            // "Mapy" appears directly under the target.
            ArchiveHelper.ExtractArchive(zipPath, target, "Zalaczniki");

            Assert.Equal("m", File.ReadAllText(Path.Combine(target, "Mapy", "mapa.txt")));
            Assert.Equal("s", File.ReadAllText(Path.Combine(target, "Mapy", "Zalaczniki_spis.txt")));
        }

        [Fact]
        public void RemovingAFolderLeavesAFolderOfTheSameNameElsewhere()
        {
            string zipPath = Path.Combine(dir, "paczka.zip");
            using (var zip = new ZipFile())
            {
                zip.AddEntry("img/a.png", "a");
                zip.AddEntry("Zalaczniki/img/b.png", "b");
                zip.Save(zipPath);
            }

            // Only the top-level "img" folder matches. A nested folder of the same name under
            // another folder stays in the archive.
            ArchiveHelper.RemoveDirectory(zipPath, "img");

            using (var zip = ZipFile.Read(zipPath))
            {
                Assert.Null(zip["img/a.png"]);
                Assert.NotNull(zip["Zalaczniki/img/b.png"]);
            }
        }
    }
}
