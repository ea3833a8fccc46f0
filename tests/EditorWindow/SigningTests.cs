/*
 * Tests that blocking a package in the editor window reaches the loaded plug-ins and that a
 * blocked package stays blocked when published from the window. The constructor builds a fresh
 * resolution package with the default formatting in the sandbox folder. The local InEditor wraps
 * the sandbox's version with a timer that closes every visible modal form, so the messages shown
 * while blocking cannot stall the test. The plug-in test stages the plug-in assembly, its
 * configuration and the per-user configuration choice, reloads the plug-ins, blocks, then removes
 * all of it and reloads again before checking the saved package.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit;
using DocumentFormat.OpenXml.Packaging;
using Legislator.DependencyInjection;
using Solmeren.Zipx;
using VELVENEX.Editor.Plugins.Managment;
using VELVENEX.Editor.UI.Forms;
using Xunit;

namespace Tests.EditorWindow
{
    /// <summary>
    /// Blocking a package in the editor window as the program opens it: the plug-ins hear of it
    /// (VELVENEX.Editor.Jaltavel.DocBuilder's plug-in, in the Plugins folder beside the plug-in manager, adds its Word
    /// document), and a blocked package published from the window stays blocked.
    /// </summary>
    [Collection("ConfigFile")]
    public class SigningTests : EditorWindowSandbox
    {
        /// <summary>
        /// Package built by the constructor; xUnit creates the class for each test and dir holds a
        /// new Guid, so each test works on its own file.
        /// </summary>
        private readonly string path;

        public SigningTests()
        {
            path = CreatePackage(Path.Combine(dir, "budzet.zipx"), "w sprawie budżetu miasta\r\n§ 1. Uchwala się budżet miasta Testowo na rok 2024.", SaveFormatting);
        }

        /// <summary>Opens the package in the editor window, runs the action on it, closing each message it shows.</summary>
        private static void InEditor(string fileName, Action<EditorForm> action)
        {
            // A Windows Forms timer ticks through the message loop, which keeps running while Open
            // pumps Application.DoEvents and while a modal dialog runs its own loop.
            using (var timer = new Timer { Interval = 200 })
            {
                // ToList takes a snapshot first, because closing a form removes it from
                // Application.OpenForms during the enumeration.
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList().ForEach(f => f.Close());
                timer.Start();
                // The call is qualified because an unqualified InEditor with two arguments would
                // bind to this method and recurse.
                EditorWindowSandbox.InEditor(fileName, action);
            }
        }

        [Fact]
        public void BlockingInTheEditorHandsThePackageToThePluginsAndJaltavelAddsItsDocument()
        {
            // The same singleton is reloaded again in the finally block, so the plug-in it loads
            // here does not outlive this test.
            var plugins = DependencyInjectionController.Instance.GetInstance<IPluginManagerControllerSingleton>();
            var pluginsDir = Path.Combine(Path.GetDirectoryName(typeof(IPluginManagerControllerSingleton).Assembly.Location), "Plugins");
            Directory.CreateDirectory(pluginsDir);
            // Overwrites any copy left in the Plugins folder; the assembly's CodeBase is turned
            // into a local path through Uri.
            File.Copy(Path.Combine(Path.GetDirectoryName(new Uri(typeof(SigningTests).Assembly.CodeBase).LocalPath), "VELVENEX.Editor.Jaltavel.DocBuilder.dll"), Path.Combine(pluginsDir, "VELVENEX.Editor.Jaltavel.DocBuilder.dll"), true);
            // dir is the configuration folder set by UseConfiguration, so the plug-in finds its
            // settings file there with UsePlugin on.
            File.WriteAllText(Path.Combine(dir, "VELVENEX.Editor.Jaltavel.DocBuilder.xml"), "<PluginConfiguration><UsePlugin>true</UsePlugin></PluginConfiguration>");
            // the plug-in's controller finds the program through the configuration file chosen for it, whose
            // ApplicationPath is the program's folder, here the tests' folder
            var host = Path.Combine(dir, "host.conf");
            new System.Xml.Linq.XElement("Register", new System.Xml.Linq.XAttribute("ApplicationPath", Path.GetDirectoryName(new Uri(typeof(SigningTests).Assembly.CodeBase).LocalPath))).Save(host);
            // This file lies outside the sandbox folder, so Dispose would not remove it; the
            // finally block deletes it.
            var choose = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator", "ChooseConfigurationFile.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(choose));
            new System.Xml.Linq.XElement("ConfigurationFile", host).Save(choose);
            try
            {
                plugins.ReloadPlugins();
                InEditor(path, form => form.BlockDocument());
            }
            finally
            {
                // Cleanup runs even when blocking throws, then ReloadPlugins drops the plug-in for
                // later tests in the collection.
                Directory.Delete(pluginsDir, true);
                File.Delete(choose);
                plugins.ReloadPlugins();
            }

            // The package is reopened only after the window has closed, so the flag read is the
            // one saved to disk.
            using (var zipx = ZipxFileController.Open(path))
                Assert.True(zipx.IsFrozen);
            // If the plug-in added no such entry, GetEntry returns null and the extraction throws,
            // failing the test.
            using (var zip = System.IO.Compression.ZipFile.OpenRead(path))
                System.IO.Compression.ZipFileExtensions.ExtractToFile(zip.GetEntry("Akt_JALTAVEL.docx"), Path.Combine(dir, "jaltavel.docx"));
            using (var doc = WordprocessingDocument.Open(Path.Combine(dir, "jaltavel.docx"), false))
                Assert.Contains("Uchwala się budżet miasta Testowo na rok 2024.", doc.MainDocumentPart.Document.Body.InnerText);
        }

        [Fact]
        public void ABlockedPackagePublishedFromTheEditorStaysBlocked()
        {
            InEditor(path, form => form.BlockDocument());
            // Nullable so that, if the event never fires, Assert.True(null) fails instead of
            // passing on a default value.
            bool? blocked = null;
            InEditor(path, form =>
            {
                // e.Entity is opened as a package path, so the handler sees the file as it is
                // handed over for publishing.
                form.SollalorButtonClicked += (s, e) =>
                {
                    using (var zipx = ZipxFileController.Open(e.Entity))
                        blocked = zipx.IsBlocked;
                };
                form.Ribbon.Items.Cast<BarItem>().Single(x => x.Name == "btnSollalor").PerformClick();
            });
            Assert.True(blocked);
        }
    }
}
