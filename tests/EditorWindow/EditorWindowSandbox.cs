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
    /// What the editor-window tests share: the registered controllers' configuration in a folder of the test, a
    /// resolution's package made there and opened in EditorForm as the main program opens it.
    /// </summary>
    public abstract class EditorWindowSandbox : IDisposable
    {
        protected readonly string dir = Path.Combine(Path.GetTempPath(), "editor-" + Guid.NewGuid().ToString("N"));

        protected EditorWindowSandbox()
        {
            Assert.True(Tests.LegislatorConfiguration.ConfigurationControllersTests.registered.Value);
            UseConfiguration(dir);
        }

        public void Dispose()
        {
            VelvenexConfigFile.CustomDirectory = null;
            VelvenexConfigFile.DEFAULT_FILE_NAME = "VELVENEX.Data.conf";
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>Loads the Legislator configuration file of the folder given.</summary>
        internal static void UseConfiguration(string directory)
        {
            Directory.CreateDirectory(directory);
            VelvenexConfigFile.CustomDirectory = directory;
            VelvenexConfigFile.DEFAULT_FILE_NAME = ChooseConfigurationItem.Legislator.FileName;
            DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>().LoadConfigFile(null, true);
        }

        /// <summary>The text as the editor saves a document.</summary>
        internal static byte[] Document(string text)
        {
            using (var server = new RichEditDocumentServer())
            using (var content = new MemoryStream())
            {
                server.Text = text;
                server.SaveDocument(content, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
                return content.ToArray();
            }
        }

        /// <summary>Makes the package of a resolution with the given main text; <paramref name="more"/> writes more into it before it is saved.</summary>
        internal static string CreatePackage(string path, string text, Action<IZipxFileController> more = null)
        {
            var mark = LegalActController.CreateLegalActMark(LegalActType.uchwala, LegalActStatus.Project, new DateTime(2024, 3, 5),
                "XII/45/2024", "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie budżetu gminy", true);
            using (var zipx = ZipxFileController.Create(mark, path, null))
            {
                zipx.Save(ZipxFiles.MAIN_EDIT, Document(text), false);
                more?.Invoke(zipx);
                zipx.SaveAll();
            }
            return path;
        }

        /// <summary>The formatting a package made with the program holds.</summary>
        internal static void SaveFormatting(IZipxFileController zipx)
        {
            zipx.SaveConfig(Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData.Default);
        }

        /// <summary>Opens the package in the editor window through the editor controller and waits until its text is loaded.</summary>
        internal static EditorForm Open(string path, bool useSpellChecker = true)
        {
            string fileName = path;
            var form = Assert.IsType<EditorForm>(DependencyInjectionController.Instance.GetInstance<IEditorControllerSingleton>().OpenLegalActFromFile(ref fileName));
            // VELVENEX.Editor.SpellCheck's checker writes its files beside the entry assembly, which the test host lacks
            if (!useSpellChecker)
                form.ZipxConf.Settings.UseSpellChecker = false;
            form.OpenFile(fileName);
            form.Show();
            var watch = Stopwatch.StartNew();
            while (!form.IsZipxLoadedCompleted && watch.ElapsedMilliseconds < 30000)
                Application.DoEvents();
            Assert.True(form.IsZipxLoadedCompleted);
            return form;
        }

        /// <summary>Opens the package in the editor window, runs the action on it and closes the window.</summary>
        internal static void InEditor(string path, Action<EditorForm> action, bool useSpellChecker = true)
        {
            var form = Open(path, useSpellChecker);
            try
            {
                action(form);
            }
            finally
            {
                Close(form);
            }
        }

        /// <summary>Adds a text attachment as the ribbon's "Załącznik" does, the attachment dialog (AddAttachmentForm) accepted as it comes up.</summary>
        internal static void AddAttachment(EditorForm form)
        {
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    var dialog = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<AddAttachmentForm>(Application.OpenForms));
                    if (dialog != null)
                        dialog.DialogResult = DialogResult.OK;
                };
                timer.Start();
                form.DocumentTabsHelper.AddAttachmentTab();
            }
        }

        internal static void Close(EditorForm form)
        {
            WaitForm.Hide();
            form.AbortNow = true;
            form.Close();
            form.Dispose();
        }
    }
}
