/*
 * Tests ZipxFileController, which opens a package into a working folder and writes changes back.
 * The tests cover creating a package from a mark or a configuration, opening with an explicit
 * folder, saving parts from bytes or from a file on disk, reading and writing configuration parts,
 * deleting parts, SaveAs, read-only mode, path checks and converting a bare act XML. Each test
 * instance creates its own temporary folder and deletes it in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using Xunit;

namespace Tests.ZipxApi
{
    public class ZipxFileControllerTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "zipx-api-tests-" + Guid.NewGuid().ToString("N"));

        public ZipxFileControllerTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch { }
        }

        private string NewPackage()
        {
            // A GUID file name lets a test create several packages without clashes.
            string path = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".zipx");
            // The empty using disposes the new package at once, so the later Open reads a complete
            // file.
            using (ZipxFileController.Create(path)) { }
            return path;
        }

        private static LegalActMark NewMark()
        {
            return LegalActController.CreateLegalActMark(LegalActType.uchwala, LegalActStatus.Project, new DateTime(2024, 3, 5),
                "XII/45/2024", "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie budżetu", true);
        }

        [Fact]
        public void SaveUnderFolder_IsReadBackFromPackageAndWorkingFolder()
        {
            string path = NewPackage();
            var data = new byte[] { 1, 2, 3, 4 };

            // GetContentFilePath places the file under "Content/". The test expects the bytes to
            // reach both the package and the working folder.
            using (var zipx = ZipxFileController.Open(path))
                zipx.Save(ZipxFiles.GetContentFilePath("Wyspa1.docx"), data, true);

            using (var zipx = ZipxFileController.Open(path))
            {
                // The literal path has to match what GetContentFilePath produced for the same file
                // name.
                Assert.Equal(data, zipx.GetFileData("Content/Wyspa1.docx"));
                string onDisk = zipx.GetFilePath(ZipxFiles.GetContentFilePath("Wyspa1.docx"));
                // The path returned on disk lies inside the controller's working Directory.
                Assert.StartsWith(zipx.Directory, onDisk);
                Assert.Equal(data, File.ReadAllBytes(onDisk));
            }
        }

        [Fact]
        public void OpenWithSixArguments_UnpacksIntoTheGivenFolder()
        {
            string path = NewPackage();
            string work = Path.Combine(dir, "work");

            // The sixth argument is the working folder. The package is unpacked there, including
            // Properties/mark.xml, and Directory reports that same path.
            using (var zipx = ZipxFileController.Open(path, null, false, false, true, work))
            {
                Assert.Equal(work, zipx.Directory);
                Assert.True(File.Exists(Path.Combine(work, ZipxFiles.XML.FileName)));
                Assert.True(File.Exists(Path.Combine(work, "Properties", "mark.xml")));
            }
        }

        [Fact]
        public void SavedFileWrittenInWorkingFolder_ReachesThePackageThroughSave()
        {
            string path = NewPackage();
            // With null as the sixth argument, the controller chooses its own working folder.
            using (var zipx = ZipxFileController.Open(path, null, false, false, false, null))
            {
                // The XML is edited directly on disk, and Save with the part and that file path
                // copies the change into the package. Only the reopen below proves it was stored.
                string xmlPath = zipx.GetFilePath(ZipxFiles.XML);
                var xml = XElement.Load(xmlPath);
                xml.SetAttributeValue("test", "1");
                xml.Save(xmlPath);
                zipx.Save(ZipxFiles.XML, xmlPath);
            }

            using (var zipx = ZipxFileController.Open(path))
                Assert.Equal("1", (string)zipx.GetXml().Attribute("test"));
        }

        [Fact]
        public void SaveConfig_IsReadBackByGetConfigFile()
        {
            string path = NewPackage();
            using (var zipx = ZipxFileController.Open(path))
            {
                // The relations part takes the Id of the package's mark.
                var relations = new InternalRelations { Id = zipx.GetMark().Id };
                relations.Add(new InternalRelation { Id = "r1", FileName = "Zalacznik1.pdf", Number = "1" });
                // SaveConfig is called with false as its second argument, and GetConfigFile must
                // then return the saved relation.
                zipx.SaveConfig(relations, false);

                var read = zipx.GetConfigFile<InternalRelations>();
                Assert.Equal("Zalacznik1.pdf", read.Single().FileName);
            }
        }

        [Fact]
        public void GetConfigFile_OfAPartThePackageLacks_IsNull()
        {
            // A new package has no footnotes part, so GetConfigFile returns null rather than an
            // empty list.
            using (var zipx = ZipxFileController.Open(NewPackage()))
                Assert.Null(zipx.GetConfigFile<Footnotes>());
        }

        [Fact]
        public void CreateWithFootnote_WritesFootnoteReferredToByTheMark()
        {
            string path = Path.Combine(dir, "new.zipx");
            // The third argument becomes a single footnote of type LegislativeBody. The mark
            // refers to it by the same Id in LegislativeBodyFootnotes.
            using (var zipx = ZipxFileController.Create(NewMark(), path, "Przypis organu"))
            {
                var mark = zipx.GetMark();
                var footnote = zipx.GetConfigFile<Footnotes>().Single();
                Assert.Equal("Przypis organu", footnote.Text);
                Assert.Equal(FootnoteType.LegislativeBody, footnote.Type);
                Assert.Equal(footnote.Id, mark.FullTitle.LegislativeBodyFootnotes.Single().Id);
            }
        }

        [Fact]
        public void CreateFromPackageMark_WritesTheActAndTheMark()
        {
            string path = Path.Combine(dir, "mark.zipx");
            // The Mark type from the package's properties is used here, not LegalActMark. Its
            // title must reach both the stored mark and the act XML.
            var mark = new Mark(LegalActType.uchwala, LegalActStatus.Project, new DateTime(2024, 3, 5),
                "XII/45/2024", "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie budżetu", true);

            using (var zipx = ZipxFileController.Create(mark, path))
            {
                Assert.Equal(mark.Id, zipx.GetMark().Id);
                Assert.Equal("w sprawie budżetu", zipx.GetMark().FullTitle.Title);
                Assert.Equal("w sprawie budżetu", zipx.LegalAct.Mark.Title);
            }
        }

        [Fact]
        public void CreateFromConfiguration_ReportsAnActThatCannotBeBuilt()
        {
            var mark = new Mark(LegalActType.uchwala, LegalActStatus.Project, new DateTime(2024, 3, 5),
                "XII/45/2024", "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie budżetu", true);
            // Without legislative bodies the act cannot be built. ThrowsAny accepts any exception
            // type derived from Exception.
            mark.FullTitle.LegislativeBodies = null;

            Assert.ThrowsAny<Exception>(() => ZipxFileController.Create(new Solmeren.Zipx.Package.Properties.ZipxConfiguration { Mark = mark }));
        }

        [Fact]
        public void FileDelete_RemovesPartFromPackageAndWorkingFolder()
        {
            string path = NewPackage();
            using (var zipx = ZipxFileController.Open(path))
            {
                string onDisk = zipx.GetFilePath(ZipxFiles.XML);
                // With true as the second argument, the part is removed from the working folder as
                // well as from the package.
                zipx.FileDelete(ZipxFiles.XML, true);
                Assert.False(File.Exists(onDisk));
                Assert.False(zipx.FileExists(ZipxFiles.XML));
            }
        }

        [Fact]
        public void SaveAs_WritesThePart_AndReportsAMissingOne()
        {
            using (var zipx = ZipxFileController.Open(NewPackage()))
            {
                string dest = Path.Combine(dir, "out", "akt.xml");
                // The "out" folder does not exist beforehand, so a true result means SaveAs
                // created it and wrote exactly the part's bytes.
                Assert.True(zipx.SaveAs(ZipxFiles.XML, dest));
                Assert.Equal(zipx.GetFileData(ZipxFiles.XML), File.ReadAllBytes(dest));
                // A new package holds no PDF part, so SaveAs returns false.
                Assert.False(zipx.SaveAs(ZipxFiles.PDF, Path.Combine(dir, "akt.pdf")));
            }
        }

        [Fact]
        public void ReadOnlyPackage_RefusesWrites()
        {
            // readOnly is passed by name, and any Save must then throw InvalidOperationException.
            using (var zipx = ZipxFileController.Open(NewPackage(), null, readOnly: true))
                Assert.Throws<InvalidOperationException>(() => zipx.Save("a.txt", new byte[] { 1 }));
        }

        [Fact]
        public void GetFilePath_OutsideTheWorkingFolder_IsNull()
        {
            using (var zipx = ZipxFileController.Open(NewPackage()))
                Assert.Null(zipx.GetFilePath("../escape.txt"));
        }

        [Fact]
        public void ConvertToZipx_GivesThePathOfTheNewPackage()
        {
            string xmlPath = Path.Combine(dir, "akt.xml");
            LegalActController.CreateLegalAct(NewMark()).XmlDocument.Save(xmlPath);

            // With null as the second argument, the package is written beside the XML under the
            // same name with the .zipx extension, and that path is returned.
            string zipxPath = ZipxFileController.ConvertToZipx(xmlPath, null);

            Assert.Equal(Path.Combine(dir, "akt.zipx"), zipxPath);
            using (var zipx = ZipxFileController.Open(zipxPath))
                Assert.NotNull(zipx.GetMark());
        }
    }
}
