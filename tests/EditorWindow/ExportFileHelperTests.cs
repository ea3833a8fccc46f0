using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using Legislator.Configuration;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.WindowsForms.Splash;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using VELVENEX.Editor.UI;
using VELVENEX.Editor.UI.Forms;
using Xunit;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace Tests.EditorWindow
{
    /// <summary>
    /// The main program's export of the open act (LegislatorApiController.ExportCurrentDocument):
    /// the editor window's ExportFileHelper writes "akt.&lt;format&gt;" into the folder.
    /// </summary>
    [Collection("ConfigFile")]
    public class ExportFileHelperTests : IDisposable
    {
        private const string Text = "§ 1. Uchwala się budżet gminy Testowo na rok 2024.";
        private readonly string dir = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"));

        public ExportFileHelperTests()
        {
            Assert.True(Tests.LegislatorConfiguration.ConfigurationControllersTests.registered.Value);
            Directory.CreateDirectory(dir);
            VelvenexConfigFile.CustomDirectory = dir;
            VelvenexConfigFile.DEFAULT_FILE_NAME = ChooseConfigurationItem.Legislator.FileName;
            DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>().LoadConfigFile(null, true);
        }

        public void Dispose()
        {
            VelvenexConfigFile.CustomDirectory = null;
            VelvenexConfigFile.DEFAULT_FILE_NAME = "VELVENEX.Data.conf";
            try { Directory.Delete(dir, true); } catch { }
        }

        private string Export(string formatExtension)
        {
            string path = Path.Combine(dir, "uchwala.zipx");
            var mark = LegalActController.CreateLegalActMark(LegalActType.uchwala, LegalActStatus.Project, new DateTime(2024, 3, 5),
                "XII/45/2024", "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie budżetu gminy", true);
            using (var server = new RichEditDocumentServer())
            using (var content = new MemoryStream())
            using (var zipx = ZipxFileController.Create(mark, path, null))
            {
                server.Text = "w sprawie budżetu gminy\r\n" + Text;
                server.SaveDocument(content, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
                zipx.Save(ZipxFiles.MAIN_EDIT, content.ToArray(), false);
                // the formatting a package made with the program holds
                zipx.SaveConfig(Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData.Default);
                zipx.SaveAll();
            }

            string fileName = path;
            var form = Assert.IsType<EditorForm>(DependencyInjectionController.Instance.GetInstance<IEditorControllerSingleton>().OpenLegalActFromFile(ref fileName));
            try
            {
                form.OpenFile(fileName);
                form.Show();
                var watch = Stopwatch.StartNew();
                while (!form.IsZipxLoadedCompleted && watch.ElapsedMilliseconds < 10000)
                    Application.DoEvents();

                string exportDir = Path.Combine(dir, "eksport");
                form.ExportFileHelper.Export(formatExtension, exportDir);
                return Path.Combine(exportDir, "akt." + formatExtension);
            }
            finally
            {
                WaitForm.Hide();
                form.AbortNow = true;
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void TheOpenActIsExportedToPdf()
        {
            string pdf = Export("pdf");

            var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "-enc UTF-8 \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = System.Text.Encoding.UTF8 });
            string text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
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
