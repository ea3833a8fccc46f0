using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit;
using Legislator.Configuration;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Microsoft.CSharp;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.WindowsForms.Splash;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using VELVENEX.Editor.UI;
using VELVENEX.Editor.UI.Forms;
using Xunit;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Tests.SpellCheck
{
    /// <summary>
    /// The program the test domain stands for: the parts read the program's folder from the entry assembly (the spell
    /// checker writes NHunspell's native libraries beside it), which a test domain has not. Before any test, the domain
    /// runs a small host exe of a folder of its own, which becomes its entry assembly.
    /// </summary>
    internal static class TestProgramHost
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Run()
        {
            if (Assembly.GetEntryAssembly() != null) return;
            string folder = Path.Combine(Path.GetTempPath(), "velvenex-tests-program-" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(folder);
            string host = Path.Combine(folder, "TestProgramHost.exe");
            using (var compiler = new CSharpCodeProvider())
            {
                var result = compiler.CompileAssemblyFromSource(new CompilerParameters(new[] { "System.dll" }, host) { GenerateExecutable = true },
                    "static class TestProgramHost { static void Main() { } }");
                if (result.Errors.HasErrors) throw new InvalidOperationException(string.Join(Environment.NewLine, result.Errors.Cast<CompilerError>()));
            }
            // on a thread of its own, as running a program sets its thread's apartment
            var thread = new Thread(() => AppDomain.CurrentDomain.ExecuteAssembly(host));
            thread.Start();
            thread.Join();
            AppDomain.CurrentDomain.DomainUnload += (s, e) => { try { Directory.Delete(folder, true); } catch { } };
        }
    }

    /// <summary>Spell checking in the editor window as the main program opens a package.</summary>
    [Collection("ConfigFile")]
    public class EditorFormSpellCheckTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "spellcheck-" + Guid.NewGuid().ToString("N"));

        public EditorFormSpellCheckTests()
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
        public void AMisspeltWordOfTheOpenedActIsCorrectedFromTheContextMenusSuggestion()
        {
            string path = Path.Combine(dir, "akt.zipx");
            var mark = LegalActController.CreateLegalActMark(LegalActType.uchwala, LegalActStatus.Project, new DateTime(2024, 3, 5),
                "XII/45/2024", "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie budżetu gminy", true);
            using (var server = new RichEditDocumentServer())
            using (var content = new MemoryStream())
            using (var zipx = ZipxFileController.Create(mark, path, null))
            {
                server.Text = "§ 1. Uhwala się budżet gminy.";
                server.SaveDocument(content, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
                zipx.Save(ZipxFiles.MAIN_EDIT, content.ToArray(), false);
                zipx.SaveAll();
            }

            var form = (EditorForm)DependencyInjectionController.Instance.GetInstance<IEditorControllerSingleton>().OpenLegalActFromFile(ref path);
            try
            {
                form.OpenFile(path);
                form.Show();
                var watch = Stopwatch.StartNew();
                while (!form.IsZipxLoadedCompleted && watch.ElapsedMilliseconds < 30000)
                {
                    Application.DoEvents();
                }
                var editor = form.MainEditor;
                PopupMenu menu = null;
                editor.BeforeShowPopupMenu += (s, e) => menu = e.Entity;

                // a right click in the word, where it puts the caret
                editor.Document.CaretPosition = editor.Document.CreatePosition(editor.Text.IndexOf("Uhwala") + 2);
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(editor, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
                menu.HidePopup();

                Assert.Equal("Uchwala", menu.ItemLinks[0].Item.Caption);
                menu.ItemLinks[0].Item.PerformClick();
                Assert.Contains("§ 1. Uchwala się budżet gminy.", editor.Text);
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
