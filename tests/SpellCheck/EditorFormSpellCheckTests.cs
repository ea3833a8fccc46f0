using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.CSharp;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit;
using VELVENEX.Editor.UI.Forms;
using Tests.EditorWindow;
using Xunit;

namespace Tests.SpellCheck
{
    /// <summary>
    /// The spell checker makes its engine once in a domain, first writing NHunspell's native libraries beside the entry
    /// assembly; the test domain has none, so an editor window opened in it would stop on the checker's failure notice.
    /// With the controllers' registration (ConfigurationControllersTests.registered), the test domain's engine is made
    /// from the test dictionary.
    /// </summary>
    internal static class TestDomainSpellCheckEngine
    {
        internal static void Run()
        {
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SpellCheck", "TestData");
            typeof(VELVENEX.Editor.SpellCheck.HunspellChecker).GetField("hunspell", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new NHunspell.Hunspell(Path.Combine(data, "pl_PL.aff"), Path.Combine(data, "pl_PL.dic")));
        }
    }

    /// <summary>
    /// Spell checking in the editor window as the main program opens a package. The checker writes NHunspell's native
    /// libraries beside the entry assembly, which the test domain has not (and WinForms is not at home in a second domain
    /// under Mono), so the window opens in a process of its own whose program is a small host exe.
    /// </summary>
    public class EditorFormSpellCheckTests
    {
        static readonly string BinDir = AppDomain.CurrentDomain.BaseDirectory;

        [Fact]
        public void AMisspeltWordOfTheOpenedActIsCorrectedFromTheContextMenusSuggestion()
        {
            string root = Path.Combine(Path.GetTempPath(), "velvenex-editor-spellcheck-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            try
            {
                string host = Path.Combine(root, "EditorSpellCheckHost.exe");
                using (var compiler = new CSharpCodeProvider())
                {
                    var compiled = compiler.CompileAssemblyFromSource(new CompilerParameters(new[] { "System.dll", typeof(EditorFormRunner).Assembly.Location }, host) { GenerateExecutable = true },
                        "static class EditorSpellCheckHost { [System.STAThread] static void Main(string[] args) { Tests.SpellCheck.EditorFormRunner.Main(args); } }");
                    Assert.False(compiled.Errors.HasErrors);
                }
                File.Copy(Path.Combine(BinDir, "Tests.dll.config"), host + ".config");
                var start = new ProcessStartInfo("mono", "\"" + host + "\" \"" + root + "\"") { UseShellExecute = false };
                start.EnvironmentVariables["MONO_PATH"] = BinDir;
                using (var process = Process.Start(start))
                {
                    Assert.True(process.WaitForExit(120000));
                }

                string[] result = File.ReadAllLines(Path.Combine(root, "result.txt"), Encoding.UTF8);

                Assert.Equal("Uchwala", result[0]);
                Assert.Contains("§ 1. Uchwala się budżet gminy.", result[1]);
            }
            finally
            {
                try { Directory.Delete(root, true); } catch { }
            }
        }
    }

    /// <summary>The host's work: opens a package in the editor window and right-clicks a misspelt word of its text.</summary>
    public static class EditorFormRunner
    {
        /// <summary>Writes to result.txt in the folder given the first item of the word's context menu and the text after the correction is chosen.</summary>
        public static void Main(string[] args)
        {
            string dir = args[0], text = "§ 1. Uhwala się budżet gminy.", word = "Uhwala", suggestion = "Uchwala";
            Legislator.UI.Program.RegisterControllers();
            EditorWindowSandbox.UseConfiguration(dir);

            var form = EditorWindowSandbox.Open(EditorWindowSandbox.CreatePackage(Path.Combine(dir, "akt.zipx"), text));
            try
            {
                var editor = form.MainEditor;
                PopupMenu menu = null;
                editor.BeforeShowPopupMenu += (s, e) => menu = e.Entity;
                // the caret in the word, where a right click puts it
                editor.Document.CaretPosition = editor.Document.CreatePosition(editor.Text.IndexOf(word) + 2);
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(editor, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
                menu.HidePopup();

                BarItem first = menu.ItemLinks[0].Item;
                menu.ItemLinks.Cast<BarItemLink>().First(l => l.Item.Caption == suggestion).Item.PerformClick();
                File.WriteAllLines(Path.Combine(dir, "result.txt"), new[] { first.Caption, editor.Text.Replace("\r", "").Replace("\n", " ") }, Encoding.UTF8);
            }
            finally
            {
                EditorWindowSandbox.Close(form);
            }
        }
    }
}
