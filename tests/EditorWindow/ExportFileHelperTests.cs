/*
 * Exports the open act with the editor window's ExportFileHelper and checks that its paragraph
 * text reached the output file. Export opens a formatted package, writes into the "eksport"
 * subfolder, always closes the form and returns the expected path. The PDF is read back with the
 * external pdftotext tool and the DOCX with the Open XML SDK.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using VELVENEX.Editor.UI.Forms;
using Xunit;

namespace Tests.EditorWindow
{
    /// <summary>
    /// The main program's export of the open act (LegislatorApiController.ExportCurrentDocument):
    /// the editor window's ExportFileHelper writes "akt.&lt;format&gt;" into the folder.
    /// </summary>
    [Collection("ConfigFile")]
    public class ExportFileHelperTests : EditorWindowSandbox
    {
        private const string Text = "§ 1. Uchwala się budżet gminy Testowo na rok 2024.";

        private string Export(string formatExtension)
        {
            // the formatting a package made with the program holds
            var form = Open(CreatePackage(Path.Combine(dir, "uchwala.zipx"), "w sprawie budżetu gminy\r\n" + Text, SaveFormatting));
            try
            {
                string exportDir = Path.Combine(dir, "eksport");
                form.ExportFileHelper.Export(formatExtension, exportDir);
                return Path.Combine(exportDir, "akt." + formatExtension);
            }
            finally
            {
                // In finally, so the window closes even when Export throws.
                Close(form);
            }
        }

        [Fact]
        public void TheOpenActIsExportedToPdf()
        {
            string pdf = Export("pdf");

            // pdftotext must be on the PATH. The "-" argument sends the text to standard output,
            // read as UTF-8 so the Polish letters compare.
            var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "-enc UTF-8 \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = System.Text.Encoding.UTF8 });
            string text = pdftotext.StandardOutput.ReadToEnd();
            // The output is read to its end before waiting, so a full pipe buffer cannot block the
            // child process.
            pdftotext.WaitForExit();
            // Non-breaking spaces in the extracted text become plain spaces, so the match does not
            // depend on how spacing was exported.
            Assert.Contains("Uchwala się budżet gminy Testowo na rok 2024.", text.Replace('\u00A0', ' '));
        }

        [Fact]
        public void TheOpenActIsExportedToDocx()
        {
            string docx = Export("docx");

            using (var document = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(docx, false))
                Assert.Contains("Uchwala się budżet gminy Testowo na rok 2024.", document.MainDocumentPart.Document.Body.InnerText.Replace('\u00A0', ' '));
        }
    }
}
