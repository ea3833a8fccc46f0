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

namespace Tests.MainProgram
{
    /// <summary>
    /// Opening a legal-act package as the main program does it: the editor controller from the
    /// container builds the editor window, which loads the act's text once shown.
    /// </summary>
    [Collection("ConfigFile")]
    public class OpenPackageTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "open-" + Guid.NewGuid().ToString("N"));

        public OpenPackageTests()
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

        [Fact]
        public void APackageOpensInTheEditorWithTheActsText()
        {
            string path = Path.Combine(dir, "akt.zipx");
            var mark = LegalActController.CreateLegalActMark(LegalActType.uchwala, LegalActStatus.Project, new DateTime(2024, 3, 5),
                "XII/45/2024", "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie budżetu gminy", true);
            using (var server = new RichEditDocumentServer())
            using (var content = new MemoryStream())
            using (var zipx = ZipxFileController.Create(mark, path, null))
            {
                // the main content as the editor saves it
                server.Text = "w sprawie budżetu gminy\r\n§ 1. Uchwala się budżet gminy Testowo na rok 2024.";
                server.SaveDocument(content, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
                zipx.Save(ZipxFiles.MAIN_EDIT, content.ToArray(), false);
                zipx.SaveAll();
            }

            var controller = DependencyInjectionController.Instance.GetInstance<IEditorControllerSingleton>();
            string fileName = path;
            var form = Assert.IsType<EditorForm>(controller.OpenLegalActFromFile(ref fileName));
            try
            {
                form.OpenFile(fileName);
                form.Show();
                var watch = Stopwatch.StartNew();
                while (!form.IsZipxLoadedCompleted && watch.ElapsedMilliseconds < 10000)
                {
                    Application.DoEvents();
                }

                Assert.True(form.IsZipxLoadedCompleted);
                Assert.Equal("akt", form.Text);
                Assert.Contains("§ 1. Uchwala się budżet gminy Testowo na rok 2024.", form.MainEditor.Text);
            }
            finally
            {
                WaitForm.Hide();
                form.AbortNow = true;
                form.Close();
                form.Dispose();
            }
        }
    }
}
