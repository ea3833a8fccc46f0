/*
 * Tests the Controller for NORDARIA, which turns a zip holding an act XML and its files into a
 * zipx package, and uses ZipxController to read the result. NewAct builds an act with a legal act
 * mark and one zalacznik_bin per given name. NewArchive zips that act as akt.xml together with a
 * stub file for each listed name. Entries lists the entry names of a package. Each test works in
 * its own temporary folder, created in the constructor and removed in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Ionic.Zip;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using VELVENEX.Project.NORDARIA;
using Xunit;

namespace Tests.ProjectFormats
{
    public class NordariaPackageTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "nordaria-tests-" + Guid.NewGuid().ToString("N"));

        public NordariaPackageTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// Attachments get ids from Z0 and numbers from 1. For "brak.pdf" and "mapa.pdf" this gives
        /// Z0 with nr 1 and Z1 with nr 2. The nazwa attribute names the file expected in the
        /// archive.
        /// </summary>
        private static XElement NewAct(params string[] attachments)
        {
            var mark = LegalActController.CreateLegalActMark(LegalActType.uchwala, LegalActStatus.Project, new DateTime(2024, 3, 5),
                "XII/45/2024", "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie regulaminu", true);
            var xml = LegalActController.CreateLegalAct(mark).XmlDocument;
            var ns = xml.Name.Namespace;
            xml.Add(new XElement(ns + "zalaczniki", attachments.Select((a, i) =>
                new XElement(ns + "zalacznik_bin", new XAttribute("id", "Z" + i), new XAttribute("nr", i + 1), new XAttribute("nazwa", a)))));
            return xml;
        }

        private string NewArchive(XElement act, params string[] files)
        {
            var zip = Path.Combine(dir, "akt.zip");
            // Every extra file gets the same four fixed bytes. The tests check only entry names,
            // never the contents.
            using (var z = new ZipFile())
            {
                z.AddEntry("akt.xml", act.ToString());
                foreach (var f in files)
                    z.AddEntry(f, new byte[] { 0x25, 0x50, 0x44, 0x46 });
                z.Save(zip);
            }
            return zip;
        }

        private static string[] Entries(string path)
        {
            using (var z = ZipFile.Read(path))
                return z.Entries.Select(e => e.FileName).ToArray();
        }

        [Fact]
        public void ArchiveIsTurnedIntoPackageWithPdfAttachmentsAndMark()
        {
            var zip = NewArchive(NewAct("mapa.pdf"), "akt.pdf", "mapa.pdf");
            var dest = Path.Combine(dir, "pelny.zipx");

            // The full package keeps the listed attachment files and adds Properties/mark.xml. Its
            // main XML has the root uchwala, and the act number appears inside the mark.
            Assert.NotNull(Controller.Execute(zip, dest));

            var entries = Entries(dest);
            Assert.Contains("akt.pdf", entries);
            Assert.Contains("mapa.pdf", entries);
            Assert.Contains("Properties/mark.xml", entries);
            using (var zipx = ZipxController.Open(dest))
            {
                Assert.Equal("uchwala", zipx.GetXml().Name.LocalName);
                Assert.Contains("XII/45/2024", zipx.GetMark().GetXml().ToString());
            }
        }

        [Fact]
        public void XmlOnlyPackageGoesBesideTheSourceWithoutPdfOrAttachments()
        {
            var zip = NewArchive(NewAct("mapa.pdf"), "akt.pdf", "mapa.pdf");
            // An older akt.zipx already sits beside the source. ExecuteXml still returns that path
            // through its out parameter, and the file now holds the new XML-only contents.
            File.WriteAllText(Path.Combine(dir, "akt.zipx"), "stary");

            string dest;
            Assert.NotNull(Controller.ExecuteXml(zip, out dest));

            Assert.Equal(Path.Combine(dir, "akt.zipx"), dest);
            var entries = Entries(dest);
            Assert.Contains("akt.xml", entries);
            Assert.DoesNotContain("akt.pdf", entries);
            Assert.DoesNotContain("mapa.pdf", entries);
        }

        [Fact]
        public void MissingAttachmentDoesNotStopThePackage()
        {
            // brak.pdf is named by the act but is absent from the archive, and the package is
            // still built from the files that do exist.
            var zip = NewArchive(NewAct("brak.pdf", "mapa.pdf"), "mapa.pdf");
            var dest = Path.Combine(dir, "a.zipx");

            Assert.NotNull(Controller.Execute(zip, dest));

            var entries = Entries(dest);
            Assert.Contains("mapa.pdf", entries);
            Assert.DoesNotContain("brak.pdf", entries);
            Assert.Contains("Properties/mark.xml", entries);
        }

        [Fact]
        public void ArchiveWithoutActGivesNoPackage()
        {
            // The archive holds no act XML, only a text entry, so there is nothing to build a
            // package from.
            var zip = Path.Combine(dir, "pusty.zip");
            using (var z = new ZipFile())
            {
                z.AddEntry("opis.txt", "brak aktu");
                z.Save(zip);
            }

            Assert.Null(Controller.Execute(zip, Path.Combine(dir, "b.zipx")));
        }

        [Fact]
        public void ImportedXmlIsReturnedAsPackageBytes()
        {
            var xmlFile = Path.Combine(dir, "akt.xml");
            NewAct().Save(xmlFile);

            // The bytes form a whole zipx, so once they are written to a file, ZipxController can
            // open it.
            var bytes = Controller.ImportXmlToByteArray(xmlFile);

            var copy = Path.Combine(dir, "kopia.zipx");
            File.WriteAllBytes(copy, bytes);
            using (var zipx = ZipxController.Open(copy))
                Assert.Equal("uchwala", zipx.GetXml().Name.LocalName);
        }
    }
}
