/*
 * Tests InternalFileCreator, which turns the act XML inside a package into internal attachment
 * files and relations, and also tests the Word document import. Each test instance gets a
 * GUID-named temp folder that is set as the config file's custom directory on construction, then
 * cleared and deleted on Dispose. The Collection attribute stops tests that share that static from
 * running at the same time. CreateInternalFiles loads a fresh config, builds a package with the
 * XML and a placeholder main edit file, runs the creator, and saves everything so tests can reopen
 * the file and read its relations.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Legislator.Configuration.Controllers;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Editor.Import.Xml;
using Xunit;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace Tests.Import
{
    /// <summary>
    /// The import job: the act XML of a package is turned into the package's internal files and
    /// relations. VELVENEX.Configuration's ConfigFile keeps its folder in statics, hence the collection.
    /// </summary>
    [Collection("ConfigFile")]
    public class InternalFileCreatorTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for every test, so each test gets its own folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid().ToString("N"));

        public InternalFileCreatorTests()
        {
            Directory.CreateDirectory(dir);
            VelvenexConfigFile.CustomDirectory = dir;
        }

        public void Dispose()
        {
            // The static is reset before the folder is deleted so later users don't point at a
            // removed directory. Deletion errors are swallowed so cleanup cannot fail a test.
            VelvenexConfigFile.CustomDirectory = null;
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// A package holding the act's XML, whose main content is there already (so only its parts
        /// are worked on), after the creator made its internal files.
        /// </summary>
        private string CreateInternalFiles(XElement xml)
        {
            var configFile = new ConfigFileControllerSingleton();
            // The config is loaded from the test folder, so it matches the custom directory set in
            // the constructor.
            configFile.LoadConfigFile(Path.Combine(dir, "Legislator.Data.conf"), true);
            string path = Path.Combine(dir, "akt.zipx");
            using (var zipx = ZipxFileController.Create(path))
            {
                zipx.Save(ZipxFiles.XML, xml, false);
                zipx.Save(ZipxFiles.MAIN_EDIT, new byte[] { 1 }, false);
                using (var creator = new InternalFileCreator(new ZipxConfigurationControllerSingleton(configFile)))
                {
                    // The creator is disposed before SaveAll, so all its changes must already be
                    // on the zipx controller by then.
                    creator.CreateInternalFiles(zipx, false);
                }
                // SaveAll writes the entries and config to disk before the controller closes,
                // which is why the reopened package shows them.
                zipx.SaveAll();
            }
            return path;
        }

        [Fact]
        public void BinaryAttachmentOfTheActBecomesANumberedInternalRelation()
        {
            string path = CreateInternalFiles(new XElement("akt", new XAttribute("id", "a1"),
                new XElement("tytul", "w sprawie budżetu"),
                new XElement("zalacznik_bin", new XAttribute("id", "z2"), new XAttribute("nazwa", "zalacznik_2.pdf"))));

            using (var zipx = ZipxFileController.Open(path))
            {
                // Single requires exactly one relation for the one binary attachment. The element
                // has no nr, so the expected number 2 can only come from its id or its file name.
                InternalRelation relation = zipx.GetConfigFile<InternalRelations>().Single();
                Assert.Equal("zalacznik_2.pdf", relation.FileName);
                Assert.Equal("2", relation.Number);
                Assert.Equal(InternalRelationType.AttachmentBinary, relation.RelationType);
                Assert.Equal("z2", relation.Id);
                // Parent must be the id of the act's root element.
                Assert.Equal("a1", relation.Parent);
            }
        }

        [Fact]
        public void TextAttachmentOfTheActGetsItsContentAndAnAttachmentRelation()
        {
            string path = CreateInternalFiles(new XElement("obwieszczenie", new XAttribute("id", "o1"),
                new XElement("zalaczniki", new XElement("zalacznik", new XAttribute("id", "z1"), new XAttribute("nr", "1"),
                    new XElement("paragraf", new XAttribute("nr", "1"), "Uchwała wchodzi w życie z dniem podjęcia.")))));

            using (var zipx = ZipxFileController.Open(path))
            {
                // the unified-text notice marks this relation (Attachment "1") as its consolidated text
                InternalRelation relation = zipx.GetConfigFile<InternalRelations>().Single();
                Assert.Equal(InternalRelationType.Attachment, relation.RelationType);
                Assert.Equal("1", relation.Number);
                Assert.Equal("z1", relation.Id);
                Assert.Equal("o1", relation.Parent);
                // The attachment's text must be stored as a content file under the relation's file
                // name.
                Assert.True(zipx.FileExists(ZipxFiles.GetContentFilePath(relation.FileName)));
            }
        }

        [Fact]
        public void ImportedZipKeepsTheAttachmentsInNumberOrder()
        {
            string zip = Path.Combine(dir, "akt.zip");
            // Builds a zip whose only entry is akt.xml with metadata and eleven binary
            // attachments. Eleven is enough that sorting numbers as text would put 10 and 11
            // before 2.
            using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(archive.CreateEntry("akt.xml").Open()))
                writer.Write(new XElement("uchwala", new XAttribute("id", "a1"),
                    new XElement("metryka", new XAttribute("numer", "XII/45/2024"), new XAttribute("data", "2024-03-05T00:00:00Z"), new XAttribute("nazwa", "uchwala"),
                        new XElement("tytul", "w sprawie budżetu")),
                    Enumerable.Range(1, 11).Select(n => new XElement("zalacznik_bin", new XAttribute("id", "z" + n), new XAttribute("nazwa", "zalacznik_" + n + ".pdf")))));
            var configFile = new ConfigFileControllerSingleton();
            configFile.LoadConfigFile(Path.Combine(dir, "Legislator.Data.conf"), true);
            using (var creator = new InternalFileCreator(new ZipxConfigurationControllerSingleton(configFile)))
            using (var zipx = creator.ImportNordariaZip(zip, Path.Combine(dir, "akt.zipx")))
            {
                // The relations must be numbered 1 through 11 in numeric order.
                Assert.Equal(Enumerable.Range(1, 11).Select(n => n.ToString()), zipx.GetConfigFile<InternalRelations>().Select(r => r.Number));
            }
        }

        [Fact]
        public void ImportedWordDocumentHasItsJustificationSplitOut()
        {
            var doc = new Aspose.Words.Document();
            var builder = new Aspose.Words.DocumentBuilder(doc);
            builder.Writeln("§ 1. Uchwala się budżet gminy.");
            builder.Writeln("Uzasadnienie");
            builder.Writeln("Budżet jest potrzebny.");
            string docx = Path.Combine(dir, "uchwala.docx"), path = Path.Combine(dir, "uchwala.zipx");
            doc.Save(docx, Aspose.Words.SaveFormat.Docx);

            // The document contains an Uzasadnienie line, and the text after it must become a
            // separate Justification relation, the only relation in the package.
            VELVENEX.Export.WordImport.Instance.CreateZipxFromWordDocument(docx, path);

            using (var zipx = ZipxFileController.Open(path))
                Assert.Equal(InternalRelationType.Justification, zipx.GetConfigFile<InternalRelations>().Single().RelationType);
        }
    }
}
