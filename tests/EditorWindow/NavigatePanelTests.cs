using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Legislator.Configuration;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using SBX509;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Security.Forms;
using Solmeren.Security.SBXML.Signing;
using Solmeren.WindowsForms.Splash;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.Data;
using VELVENEX.Editor.UI;
using VELVENEX.Editor.UI.Forms;
using Xunit;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace Tests.EditorWindow
{
    /// <summary>
    /// The editor window's side panel as the main program opens a package: its table of
    /// contents, the document search and the signatures tab.
    /// </summary>
    [Collection("ConfigFile")]
    public class NavigatePanelTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "panel-" + Guid.NewGuid().ToString("N"));

        public NavigatePanelTests()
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

        private const string Text = "§ 1. Uchwala się budżet gminy Testowo na rok 2024.\r\n§ 2. Wykonanie uchwały powierza się Wójtowi Gminy.";

        private string CreatePackage(string text)
        {
            string path = Path.Combine(dir, "akt.zipx");
            var mark = LegalActController.CreateLegalActMark(LegalActType.uchwala, LegalActStatus.Project, new DateTime(2024, 3, 5),
                "XII/45/2024", "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie budżetu gminy", true);
            using (var server = new RichEditDocumentServer())
            using (var content = new MemoryStream())
            using (var zipx = ZipxFileController.Create(mark, path, null))
            {
                server.Text = text;
                server.SaveDocument(content, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
                zipx.Save(ZipxFiles.MAIN_EDIT, content.ToArray(), false);
                zipx.SaveAll();
            }
            return path;
        }

        private static EditorForm Open(string path)
        {
            var controller = DependencyInjectionController.Instance.GetInstance<IEditorControllerSingleton>();
            string fileName = path;
            var form = Assert.IsType<EditorForm>(controller.OpenLegalActFromFile(ref fileName));
            // 018's checker writes its files beside the entry assembly, which the test host lacks
            form.ZipxConf.Settings.UseSpellChecker = false;
            form.OpenFile(fileName);
            form.Show();
            var watch = Stopwatch.StartNew();
            while (!form.IsZipxLoadedCompleted && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
            }
            Assert.True(form.IsZipxLoadedCompleted);
            return form;
        }

        private static void Close(EditorForm form)
        {
            WaitForm.Hide();
            form.AbortNow = true;
            form.Close();
            form.Dispose();
        }

        private static IEnumerable<Control> All(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (var inner in All(child))
                    yield return inner;
            }
        }

        [Fact]
        public void TheTableOfContentsListsTheActsUnitsAndGoesToTheOneClicked()
        {
            string path = CreatePackage(Text);
            var form = Open(path);
            try
            {
                // saving writes the act's XML into the package
                Assert.True(form.Save(true, true));
            }
            finally
            {
                Close(form);
            }

            form = Open(path);
            try
            {
                var panel = form.NavigateControl;
                Assert.Same(form.StructurePanel, panel.Parent);
                var units = panel.TOC.Entities.OfType<TableOfContentTreeElement>().Where(x => x.Unit == RedactionalUnit.Paragraph).ToList();
                Assert.Equal(new[] { "1", "2" }, units.Select(x => x.UnitNumber));

                panel.TOC.DoNavigate(units[1]);
                var document = form.MainEditor.Document;
                Assert.StartsWith("§ 2. Wykonanie", document.GetText(document.Paragraphs.Get(document.CaretPosition).Range));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void SearchListsEveryPlaceOfTheWordAndAClickSelectsIt()
        {
            var form = Open(CreatePackage(Text));
            try
            {
                var panel = form.NavigateControl;
                var search = All(panel).OfType<ButtonEdit>().Single();
                search.Text = "gminy";
                search.PerformClick(search.Properties.Buttons[0]);

                // the search ignores case: "gminy" of § 1 and "Gminy" of § 2
                var results = All(All(panel).OfType<XtraTabControl>().First().SelectedTabPage).OfType<LabelControl>().ToList();
                Assert.Equal(2, results.Count);
                Assert.Contains("<b>gminy</b>", results[0].Text);

                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(results[1], new object[] { EventArgs.Empty });
                var selection = form.MainEditor.Document.Selection;
                Assert.Equal("Gminy", form.MainEditor.Document.GetText(selection));
                Assert.True(selection.Start.ToInt() > Text.IndexOf("§ 2"));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void TheSignaturesTabListsTheSignatureOfASignedPackage()
        {
            string path = CreatePackage(Text);
            var form = Open(path);
            try
            {
                Assert.True(form.Save(true, true));
            }
            finally
            {
                Close(form);
            }

            // the act's XML signed as the signer signs it
            string actPath = Path.Combine(dir, "akt.xml");
            using (var zipx = ZipxFileController.Open(path))
            {
                zipx.GetXml().Save(actPath);
            }
            var settings = new SignSettings(new DateTime(2024, 5, 6, 10, 0, 0))
            {
                FileName = actPath,
                Certificate = new TElX509Certificate(Tests.Security.TestCertificate.Load()),
                XAdESType = XadesType.BES,
                SignerRole = "Wójt",
                City = "Testowo",
                CountryName = "PL",
            };
            SigningFormController.Sign(new SigningWorkEventArgs { SourceFilePath = actPath, DestFilePath = actPath, Settings = settings });
            using (var zipx = ZipxFileController.Open(path))
            {
                zipx.Save(ZipxFiles.XML, XElement.Load(actPath));
            }

            form = Open(path);
            try
            {
                var panel = form.NavigateControl;
                var signatures = All(panel).OfType<SignaturesControl>().Single();
                Assert.True(signatures.Parent is XtraTabPage page && page.PageVisible);
                var tree = All(signatures).OfType<TreeList>().Single();
                var root = tree.Nodes.Cast<TreeListNode>().Single();
                var signature = root.Nodes.Cast<TreeListNode>().Single();
                Assert.Contains("Jan Testowy", signature.GetValue(0).ToString());
                Assert.Contains("Podpis całego dokumentu", signature.GetValue(0).ToString());
            }
            finally
            {
                Close(form);
            }
        }
    }
}
