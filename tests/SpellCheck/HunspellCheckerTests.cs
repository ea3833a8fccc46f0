/*
 * Sets up a temporary SpellCheck folder holding the test dictionary and a one-word custom list. It
 * compiles an empty host exe, executes it in a new application domain and creates a CheckerRunner
 * there, which tests reach through a cross-domain proxy. IClassFixture shares one fixture, so
 * every HunspellCheckerTests test uses the same checker, including words added by earlier tests.
 * AutoCorrectControllerTests stands apart: it writes an XML file, loads it through the controller
 * and reads back what the controller saves.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using VELVENEX.Editor.SpellCheck;
using Xunit;

namespace Tests.SpellCheck
{
    /// <summary>
    /// The checker in an application domain of its own whose program is a small host exe: the checker writes the
    /// native Hunspell libraries beside the entry assembly (the test domain has none), and keeps its engine in a
    /// static field, so one domain with one dictionary folder (a few Polish words from TestData) serves all tests.
    /// </summary>
    public sealed class HunspellCheckerFixture : IDisposable
    {
        static readonly string BinDir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// The folder is named by process id, so the copies below overwrite any leftovers from an
        /// earlier run with the same id.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "velvenex-spellcheck-" + System.Diagnostics.Process.GetCurrentProcess().Id);
        readonly AppDomain domain;

        public HunspellCheckerFixture()
        {
            string dictionaries = Path.Combine(root, "SpellCheck");
            Directory.CreateDirectory(dictionaries);
            File.Copy(Path.Combine(BinDir, "SpellCheck", "TestData", "pl_PL.aff"), Path.Combine(dictionaries, "pl_PL.aff"), true);
            File.Copy(Path.Combine(BinDir, "SpellCheck", "TestData", "pl_PL.dic"), Path.Combine(dictionaries, "pl_PL.dic"), true);
            // This single word is what CustomListCoversItsWordsAndTheirParts relies on.
            File.WriteAllText(Path.Combine(dictionaries, "CustomPolish.dic"), "Legislator\n");
            string host = Path.Combine(root, "SpellCheckHost.exe");
            using (var compiler = new CSharpCodeProvider())
            {
                var result = compiler.CompileAssemblyFromSource(new CompilerParameters(new[] { "System.dll" }, host) { GenerateExecutable = true },
                    "static class SpellCheckHost { static void Main() { } }");
                // Compiler errors are joined into the message so a failing fixture shows why.
                if (result.Errors.HasErrors) throw new InvalidOperationException(string.Join(Environment.NewLine, result.Errors.Cast<CompilerError>()));
            }
            // ApplicationBase is the test bin folder, so the new domain resolves the checker and
            // test assemblies from there.
            domain = AppDomain.CreateDomain("spellcheck", null, new AppDomainSetup { ApplicationBase = BinDir });
            // Executing the host makes it the domain's entry assembly before any checker code
            // runs; its Main returns at once.
            domain.ExecuteAssembly(host);
            // CodeBase is a URI; LocalPath turns it into the file path CreateInstanceFromAndUnwrap
            // needs, and the result is a proxy to the instance in the other domain.
            Checker = (CheckerRunner)domain.CreateInstanceFromAndUnwrap(new Uri(typeof(CheckerRunner).Assembly.CodeBase).LocalPath, typeof(CheckerRunner).FullName);
            Checker.Init(dictionaries);
        }

        public CheckerRunner Checker { get; }

        public void Dispose()
        {
            // The domain is unloaded first, and the delete swallows errors so cleanup never fails
            // the run.
            AppDomain.Unload(domain);
            try { Directory.Delete(root, true); } catch { }
        }
    }

    /// <summary>Calls HunspellChecker in the checker's domain; results come back as plain values.</summary>
    public sealed class CheckerRunner : MarshalByRefObject
    {
        HunspellChecker checker;
        /// <summary>
        /// Collects words reported by WordAdded; AddToDictionary clears it before each call, so the
        /// returned array holds only that call's events.
        /// </summary>
        readonly System.Collections.Generic.List<string> added = new System.Collections.Generic.List<string>();

        public void Init(string folder)
        {
            checker = new HunspellChecker(folder, null);
            checker.WordAdded += (s, e) => added.Add(e.Word);
        }

        /// <summary>"Result index length" of CheckText.</summary>
        public string CheckText(string text, int index)
        {
            var r = checker.CheckText(null, text, index, CultureInfo.CurrentCulture);
            // One string crosses the domain boundary as a plain value, e.g. "Wrong 17 5".
            return r.Result + " " + r.Index + " " + r.Length;
        }

        public string CurrentWord => checker.CurrentWord;
        public string[] GetSuggestions(string word) => checker.GetSuggestions(word).ToStringArray();
        public string GetFirstSuggesion(string word) => checker.GetFirstSuggesion(word);
        public bool IsMisspelledWord(string word) => checker.IsMisspelledWord(word);
        public string[] AddToDictionary(string word) { added.Clear(); checker.AddToDictionary(word); return added.ToArray(); }
    }

    public class HunspellCheckerTests : IClassFixture<HunspellCheckerFixture>
    {
        readonly CheckerRunner checker;

        public HunspellCheckerTests(HunspellCheckerFixture fixture) { checker = fixture.Checker; }

        [Fact]
        public void MisspelledWordIsFoundAtItsPlaceInTheText()
        {
            // "Ustawa wchodzi w " is 17 characters, so "żyćie" starts at 17 and is 5 letters long.
            Assert.Equal("Wrong 17 5", checker.CheckText("Ustawa wchodzi w żyćie z dniem ogłoszenia.", 0));
            Assert.Equal("żyćie", checker.CurrentWord);
        }

        [Fact]
        public void SuggestionsGiveTheDictionaryWord()
        {
            Assert.Contains("życie", checker.GetSuggestions("żyćie"));
            Assert.Equal("życie", checker.GetFirstSuggesion("żyćie"));
        }

        [Fact]
        public void CorrectTextPassesAsAWhole()
        {
            string text = "Ustawa wchodzi w życie z dniem ogłoszenia.";

            // Correct text reports index 0 and the length of the whole text.
            Assert.Equal("Correct 0 " + text.Length, checker.CheckText(text, 0));
        }

        [Fact]
        public void LoneDashBetweenSpacesIsNotFlagged()
        {
            // Asked directly, the dash counts as misspelt, so the Correct result below shows that
            // text checking skips it between spaces; the hyphen also passes.
            Assert.True(checker.IsMisspelledWord("–"));

            Assert.StartsWith("Correct", checker.CheckText("ustawa – ustawa - roku", 0));
        }

        [Fact]
        public void CheckingStartsAtTheIndexAndReportsOffsetsInTheWholeText()
        {
            // Starting at 6 skips "żyćie" (5 letters and a space); "minisetr" begins at 13 and is
            // 8 letters long, so offsets count from the start of the whole text.
            Assert.Equal("Wrong 13 8", checker.CheckText("żyćie w roku minisetr", 6));
        }

        [Fact]
        public void CustomListCoversItsWordsAndTheirParts()
        {
            Assert.False(checker.IsMisspelledWord("Legislator"));
            Assert.False(checker.IsMisspelledWord("legis"));
            Assert.True(checker.IsMisspelledWord("Legislatorka"));
        }

        [Fact]
        public void AddingAMisspelledWordRaisesWordAddedOnceAndTheWordPasses()
        {
            // Because the fixture is shared, adding this word changes the checker for every later
            // test in the class.
            Assert.True(checker.IsMisspelledWord("projektu"));

            // The word with a trailing space is reported as given; adding the trimmed form then
            // raises no WordAdded, so both count as the same word.
            Assert.Equal(new[] { "projektu " }, checker.AddToDictionary("projektu "));
            Assert.Empty(checker.AddToDictionary("projektu"));
            Assert.False(checker.IsMisspelledWord("projektu"));
        }
    }

    public class AutoCorrectControllerTests
    {
        [Fact]
        public void FileIsReadFoundByExactTextAndSavedBack()
        {
            string file = Path.Combine(Path.GetTempPath(), "velvenex-autocorrect-" + Guid.NewGuid() + ".xml");
            // No attribute sets the use of spell-checker suggestions, so the assert that follows
            // shows it defaults to true when absent.
            new XElement("autocorrect", new XAttribute("enabled", false),
                new XElement("item", new XAttribute("is-bold", true), new XElement("text", "wg"), new XElement("replace-with", "według"))).Save(file);

            var controller = AutoCorrectController.Create(file);

            Assert.False(controller.Enabled);
            Assert.True(controller.UseSpellCheckerSuggestions);
            Assert.Equal("według", controller.Find("wg").ReplaceWith);
            Assert.True(controller.Find("wg").IsBold);
            // Find matches the text exactly, case included.
            Assert.Null(controller.Find("WG"));

            // Adding "wg" again replaces its item, so the saved file holds two items in the order
            // they were added.
            controller.AddItem("wg", "wedle");
            controller.AddItem("np", "na przykład");
            controller.Save();

            var items = XElement.Load(file).Elements("item").ToList();
            Assert.Equal(2, items.Count);
            Assert.Equal("wedle", items[0].Element("replace-with").Value);
            Assert.Equal("na przykład", items[1].Element("replace-with").Value);
        }
    }
}
