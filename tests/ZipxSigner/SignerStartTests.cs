/*
 * Builds a package holding one paragraph, runs the signer's entry point with a -pdf command to
 * turn it into a PDF, then extracts the PDF's text with pdftotext and checks that the paragraph
 * survived. The constructor points XDG_DATA_HOME at an empty folder inside a unique temporary
 * directory, and Dispose restores the earlier value and deletes that directory. The ConfigFile
 * collection keeps these tests from running alongside others in that collection, because
 * environment variables are shared across the whole process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using Xunit;

namespace Tests.ZipxSigner
{
    /// <summary>
    /// The signer program (VELVENEX.ZipxSigner.UI) started with a command on a home folder where the main program
    /// never ran: its Main in an application domain of its own, the configuration folder a new one.
    /// </summary>
    [Collection("ConfigFile")]
    public class SignerStartTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each run gets its own folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "zipx-signer-start-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read before the constructor body changes the variable; if it was unset this is null, and
        /// Dispose then clears the variable again.
        /// </summary>
        private readonly string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        public SignerStartTests()
        {
            Directory.CreateDirectory(dir);
            // Mono's LocalApplicationData, where the program keeps its configuration
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(dir, "share"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            // Cleanup errors are swallowed so that a leftover locked file cannot fail the test.
            try { Directory.Delete(dir, true); } catch { }
        }

        [Fact]
        public void PdfOfAPackageWithoutFormatting_IsWrittenOnANewHome()
        {
            string path = Path.Combine(dir, "p.zipx"), pdf = Path.Combine(dir, "p.pdf");
            var mark = LegalActController.CreateLegalActMark(LegalActType.uchwala, LegalActStatus.Project, new DateTime(2024, 3, 5),
                "XII/45/2024", "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie budżetu gminy", true);
            // Disposing the package after SaveAll closes the file before the signer opens it.
            using (var zipx = ZipxFileController.Create(mark, path, null))
            {
                var xml = zipx.GetXml();
                xml.Add(new XElement(xml.Name.Namespace + "paragraf", new XAttribute("id", Guid.NewGuid().ToString().ToUpper()), new XAttribute("nr", "1"), new XAttribute("par", "1"),
                    " Uchwala się budżet gminy Testowo na rok 2024."));
                zipx.Save(ZipxFiles.XML, xml);
                zipx.SaveAll();
            }

            Tests.Updaters.UpdaterRun.RunMain(typeof(VELVENEX.ZipxSigner.UI.MainForm), new[] { "-pdf", path, pdf }, true);

            // The "-" argument sends the text to standard output, and UTF-8 on both ends keeps the
            // Polish letters comparable.
            var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "-enc UTF-8 \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = System.Text.Encoding.UTF8 });
            // Output is read before WaitForExit, because a full pipe buffer would otherwise block
            // the child process forever.
            string text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
            // Non-breaking spaces are replaced, since the extracted text may contain them between
            // words.
            Assert.Contains("Uchwala się budżet gminy Testowo na rok 2024.", text.Replace('\u00A0', ' '));
        }
    }
}
