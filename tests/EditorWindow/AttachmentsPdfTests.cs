using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Solmeren.Common.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.ZipxSigner;
using Xunit;

namespace Tests.EditorWindow
{
    /// <summary>
    /// The PDF of an act saved in the editor window with a text and a binary attachment, made as the signer's
    /// "-pdf" makes it from the package's akt.xml (VELVENEX.ZipxSigner SignZipxController.CreatePdfAPI,
    /// VELVENEX.Export ExportToPdf).
    /// </summary>
    [Collection("ConfigFile")]
    public class AttachmentsPdfTests : EditorWindowSandbox
    {
        [Fact]
        public void ThePdfOfAPackageSavedInTheEditorHoldsTheActItsTextAttachmentOnceAndTheBinaryAttachmentsPage()
        {
            // the binary attachment: a one-page PDF made by the export itself
            string map = Path.Combine(dir, "mapa.xml"), pdf = Path.Combine(dir, "uchwala.pdf");
            File.WriteAllText(map, "<rozporzadzenie id=\"a1\"><paragraf nr=\"1\" id=\"p1\"><akapit>Mapa gminy Testowo.</akapit></paragraf></rozporzadzenie>");
            var conf = new Solmeren.Zipx.Package.Properties.ZipxConfiguration { DocumentOptions = Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData.Default };
            using (var controller = new VELVENEX.Export.ControllerLegislator())
                controller.Export(System.IO.ExportSaveFormat.Pdf, map, conf, Path.ChangeExtension(map, ".pdf"));
            string path = CreatePackage(Path.Combine(dir, "uchwala.zipx"), "w sprawie budżetu gminy\r\n§ 1. Uchwala się budżet gminy.", zipx =>
            {
                SaveFormatting(zipx);
                var relations = new InternalRelations
                {
                    new InternalRelation { Type = SuperiorityType.Master, RelationType = InternalRelationType.AttachmentBinary, Id = "z1", FileName = "Zalacznik1.pdf", Number = "1", Title = "Mapa gminy" },
                };
                zipx.Save(relations[0].FileName, File.ReadAllBytes(Path.ChangeExtension(map, ".pdf")), false);
                zipx.SaveConfig(relations);
            });

            // the text attachment is added in the editor, which opens its text with the attachment's header
            InEditor(path, form =>
            {
                AddAttachment(form);
                var tab = form.EditorTabs.TabPages.Single(x => (x.Tag as InternalRelation)?.RelationType == InternalRelationType.Attachment);
                form.getEditor(tab).Document.AppendText("Wykaz sołectw gminy.");
                Assert.True(form.Save(false, true));
            });
            Assert.True(SignZipxController.CreatePdfAPI(path, pdf));

            var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "-enc UTF-8 \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = System.Text.Encoding.UTF8 });
            string text = pdftotext.StandardOutput.ReadToEnd().Replace('\u00A0', ' ');
            pdftotext.WaitForExit();
            Assert.Contains("Uchwala się budżet gminy.", text);
            // the main part is rendered without the attachments, each of which follows it once, the text attachment under its header once
            Assert.Equal(2, text.Split(new[] { "Wykaz sołectw gminy." }, StringSplitOptions.None).Length);
            Assert.Equal(2, text.Split(new[] { "Załącznik Nr 2 do uchwały" }, StringSplitOptions.None).Length);
            Assert.Contains("Mapa gminy Testowo.", text);
        }
    }
}
