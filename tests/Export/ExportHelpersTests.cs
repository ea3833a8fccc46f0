/*
 * Exports a two-part act to PDF with the journal header turned on, then checks the page numbers
 * printed in that header. The act body and its attachment each repeat forty paragraphs, and the
 * redaction settings give the starting page number. The PDF is turned back into text with the
 * external pdftotext tool, which must be on the path.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Solmeren.ProjectsCommon.Sute;
using VELVENEX.Export;
using Xunit;

namespace Tests.Export
{
    public class ExportHelpersTests
    {
        [Fact]
        public void TheJournalHeaderNumbersTheAttachmentPagesOnFromTheAct()
        {
            var dir = Path.Combine(Path.GetTempPath(), "Tests.Export", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string xml = Path.Combine(dir, "akt.xml"), pdf = Path.Combine(dir, "akt.pdf");
            // the act and its attachment take two pages each, each part in a section of its own
            string units = string.Concat(Enumerable.Range(1, 40).Select(n => "<paragraf nr=\"" + n + "\"><akapit>Uchwala się budżet gminy.</akapit></paragraf>"));
            File.WriteAllText(xml, "<uchwala id=\"a1\">" + units + "<zalacznik id=\"z1\" nr=\"1\"><tytul>Wykaz</tytul>" + units + "</zalacznik></uchwala>");
            var conf = new Solmeren.Zipx.Package.Properties.ZipxConfiguration { DocumentOptions = Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData.Default };
            conf.DocumentOptions.LegalActHeader.ShowJournalHeader = true;
            var journal = XElement.Parse("<RedactionSettings PrimaryIdentifier=\"WDU_D\" StartPageNumber=\"5\"><LegalAct Year=\"2024\" Position=\"12\"/></RedactionSettings>");

            using (var controller = new ControllerLegislator())
                controller.Export(System.IO.ExportSaveFormat.Pdf, xml, conf, pdf, true, SuteViewType.Editing, false, journal);

            var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "-enc UTF-8 \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = System.Text.Encoding.UTF8 });
            string text = pdftotext.StandardOutput.ReadToEnd();
            // The output is read to the end before waiting, so the child process cannot stall on a
            // full output pipe.
            pdftotext.WaitForExit();
            // pages 5 to 8; a section's first page has no header
            Assert.Contains("–6–", text);
            // Finding –8– shows that numbering carries on into the attachment's section instead of
            // restarting there.
            Assert.Contains("–8–", text);
        }
    }
}
