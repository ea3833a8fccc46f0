/*
 * Spell-checks text for a DevExpress rich edit control with an NHunspell engine whose affix and
 * dictionary files, and the native Hunspell libraries, are written from embedded resources on
 * first construction. The engine is held in a static field, so the first instance built creates it
 * and every later instance reuses it, whatever directory it was given. CheckText splits text into
 * words on the base class separators and asks the engine about each, with a plain-text auxiliary
 * word file as a fallback. The first rejected word becomes CurrentWord, which the parameterless
 * GetSuggestions then uses. Words the user adds go to the engine, or to the auxiliary file when
 * the engine returns false.
 */
namespace VELVENEX.Editor.SpellCheck
{
    using DevExpress.Utils;
    using DevExpress.XtraRichEdit;
    using DevExpress.XtraSpellChecker;
    using DevExpress.XtraSpellChecker.Parser;
    using VELVENEX.Editor.Common.SpellCheck;
    using VELVENEX.Editor.SpellCheck.Properties;
    using NHunspell;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Text;

    public class HunspellChecker : HunspellCheckerBase, IHunspellChecker, ISpellChecker
    {
        private CultureInfo _culture;
        private SpellCheckMode _mode;
        /// <summary>
        /// Shared by all instances and assigned once, by the first constructor call that finds it
        /// null.
        /// </summary>
        private static Hunspell hunspell;
        /// <summary>
        /// True only while CheckText runs; read through IsChecking.
        /// </summary>
        private bool isChecking;

        public HunspellChecker(string dir, RichEditControl control)
        {
            // Must be set before extraction, because AffixPath, DictionaryPath and
            // AuxiliaryDictionaryPath are derived from it and return null when it is empty.
            this.DictionaryDirectory = dir;
            if (hunspell == null)
            {
                this.extractDictionary();
                hunspell = new Hunspell(this.AffixPath, this.DictionaryPath);
            }
            this.Control = control;
            this._culture = CultureInfo.CurrentCulture;
        }

        public void AddToDictionary(string word)
        {
            // Words that the engine or the auxiliary file already accept are ignored, and no event
            // fires for them. The trimmed form is checked and stored, but the event carries the
            // word as passed.
            if (this.IsMisspelledWord(word.Trim()))
            {
                if (hunspell.Add(word.Trim()))
                {
                    if (this.WordAdded != null)
                    {
                        this.WordAdded(this, new WordAddedEventArgs(word));
                    }
                }
                else
                {
                    // Taken when the engine's Add returns false: the word is appended as one line
                    // to the auxiliary file, which is created if absent, so
                    // ExistsInAuxiliaryDictionary accepts it on later checks.
                    using (StreamWriter writer = File.AppendText(this.AuxiliaryDictionaryPath))
                    {
                        writer.WriteLine(word);
                        writer.Flush();
                        writer.Close();
                    }
                    if (this.WordAdded != null)
                    {
                        this.WordAdded(this, new WordAddedEventArgs(word));
                    }
                }
            }
        }

        public event AfterCheckWordEventHandler AfterCheckWord;

        public bool CanAddToDictionary()
        {
            return true;
        }

        public void Check(object control)
        {
        }

        public ICheckSpellingResult CheckText(object control, string text, int index, CultureInfo culture)
        {
            ICheckSpellingResult result = null;
            this.isChecking = true;
            try
            {
                // Maps each word's start offset in text to the word. index doubles as the start of
                // the word being built and moves to just after each separator. For "ab cd" from
                // index 0 with space as a separator, this yields {0: "ab", 3: "cd"}.
                Dictionary<int, string> words = new Dictionary<int, string>();
                string word = string.Empty;
                int startPos = index;
                for (int i = startPos; i < text.Length; i++)
                {
                    char ch = text[i];
                    bool isSeparator = false;
                    // The Separators getter calls GetSeparators on each read, here once per
                    // character.
                    foreach (char separator in this.Separators)
                    {
                        if (separator == ch)
                        {
                            isSeparator = true;
                            break;
                        }
                    }
                    if (isSeparator)
                    {
                        if (!string.IsNullOrEmpty(word))
                        {
                            words.Add(index, word);
                            word = string.Empty;
                        }
                        index = i + 1;
                    }
                    else
                    {
                        word = word + ch;
                    }
                }
                // Stores the last word when the text does not end with a separator.
                if (!string.IsNullOrEmpty(word))
                {
                    words.Add(index, word);
                }
                foreach (KeyValuePair<int, string> pair in words)
                {
                    if (!string.IsNullOrEmpty(pair.Value))
                    {
                        string trimmedWord = pair.Value.Trim();
                        // Lone hyphen and dash tokens are skipped rather than sent to the engine.
                        if ((trimmedWord != "-") && (trimmedWord != "–"))
                        {
                            bool isCorrect = hunspell.Spell(pair.Value);
                            if (!isCorrect && !this.ExistsInAuxiliaryDictionary(pair.Value))
                            {
                                this.CurrentWord = pair.Value.Trim();
                                // The result gives the word's offset and length within the whole
                                // text, and the loop stops at the first word rejected by both the
                                // engine and the auxiliary file.
                                result = new CheckSpellingResult(text, pair.Key, pair.Value.Length, CheckSpellingResultType.Wrong);
                                break;
                            }
                        }
                    }
                }
                if (result == null)
                {
                    // With no rejected word, the whole text is reported as correct, from offset 0
                    // over text.Length characters.
                    result = new CheckSpellingResult(text, 0, text.Length, CheckSpellingResultType.Correct);
                }
                this.isChecking = false;
            }
            finally
            {
                // Resets the flag also when the engine or the file access throws.
                this.isChecking = false;
            }
            return result;
        }

        public CultureInfo Culture
        {
            get
            {
                return this._culture;
            }
            set
            {
                this._culture = value;
                if (this.CultureChanged != null)
                {
                    this.CultureChanged(this, new EventArgs());
                }
            }
        }

        public event EventHandler CultureChanged;

        public event EventHandler CustomDictionaryChanged;

        private bool ExistsInAuxiliaryDictionary(string word)
        {
            try
            {
                // The file is read afresh on each call, so words appended by AddToDictionary count
                // at once. A line matches when, after trimming and lowercasing both sides, it
                // contains the word anywhere: a line "kotek" also accepts "kot". A missing or
                // unreadable file yields false through the empty catch.
                string[] lines = File.ReadAllLines(this.AuxiliaryDictionaryPath);
                foreach (string line in lines)
                {
                    if (line.Trim().ToLower().Contains(word.Trim().ToLower()))
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Creates the directory and writes each file only when it is absent, so existing files are
        /// kept. The two native libraries go into the entry assembly's directory, not
        /// DictionaryDirectory.
        /// </summary>
        private void extractDictionary()
        {
            if (!Directory.Exists(this.DictionaryDirectory))
            {
                Directory.CreateDirectory(this.DictionaryDirectory);
            }
            if (!File.Exists(this.AffixPath))
            {
                File.WriteAllBytes(this.AffixPath, Resources.AFF);
            }
            if (!File.Exists(this.DictionaryPath))
            {
                File.WriteAllText(this.DictionaryPath, Resources.Dictionary, Encoding.Default);
            }
            string directoryName = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            if (!File.Exists(Path.Combine(directoryName, "Hunspellx64.dll")))
            {
                File.WriteAllBytes(Path.Combine(directoryName, "Hunspellx64.dll"), Resources.Hunspellx64);
            }
            if (!File.Exists(Path.Combine(directoryName, "Hunspellx86.dll")))
            {
                File.WriteAllBytes(Path.Combine(directoryName, "Hunspellx86.dll"), Resources.Hunspellx86);
            }
        }

        public IOptionsSpellings GetOptions(object control)
        {
            return new OptionsSpelling { CheckFromCursorPos = DefaultBoolean.Default, CheckSelectedTextFirst = DefaultBoolean.Default, IgnoreEmails = DefaultBoolean.Default, IgnoreMixedCaseWords = DefaultBoolean.Default, IgnoreRepeatedWords = DefaultBoolean.Default, IgnoreUpperCaseWords = DefaultBoolean.Default, IgnoreUrls = DefaultBoolean.Default, IgnoreWordsWithNumbers = DefaultBoolean.Default };
        }

        public Suggestions GetSuggestions()
        {
            // Uses CurrentWord from the last CheckText that found a wrong word; a null or stale
            // value goes to the engine as is.
            return this.GetSuggestions(this.CurrentWord);
        }

        public Suggestions GetSuggestions(string word)
        {
            List<string> suggestions = hunspell.Suggest(word);
            if (suggestions != null)
            {
                Suggestions currentSuggestions = new Suggestions();
                // CurrentSuggestions is replaced only when the engine returns a list; otherwise a
                // new empty collection is returned and the previous CurrentSuggestions stays.
                this.CurrentSuggestions = currentSuggestions;
                foreach (string suggestion in suggestions)
                {
                    currentSuggestions.Add(suggestion);
                }
                return this.CurrentSuggestions;
            }
            return new Suggestions();
        }

        public Suggestions GetSuggestions(string word, CultureInfo culture)
        {
            // The culture argument is ignored, since the one shared engine serves every request.
            return this.GetSuggestions(word);
        }

        public string GetFirstSuggesion(string word)
        {
            List<string> items = hunspell.Suggest(word);
            if ((items != null) && (items.Count > 0))
            {
                return items[0];
            }
            // Null when the engine returns no list or an empty one.
            return null;
        }

        public void Ignore(object control, string word, Position start, Position end)
        {
        }

        public void IgnoreAll(object control, string word)
        {
        }

        public bool IsChecking
        {
            get
            {
                return this.isChecking;
            }
        }

        public bool IsMisspelledWord(string word)
        {
            // A word counts as misspelled only when both the engine and the auxiliary file reject
            // it. Unlike AddToDictionary, this passes the word untrimmed.
            return (!hunspell.Spell(word) && !this.ExistsInAuxiliaryDictionary(word));
        }

        public void RegisterIgnoreList(object control, IIgnoreList ignoreList)
        {
        }

        public List<char> Separators
        {
            get
            {
                return GetSeparators(true, true);
            }
        }

        public SpellCheckMode SpellCheckMode
        {
            get
            {
                return this._mode;
            }
            set
            {
                // SpellCheckModeChanged is raised on every assignment, even when the value is
                // unchanged, as Culture does for CultureChanged.
                this._mode = value;
                if (this.SpellCheckModeChanged != null)
                {
                    this.SpellCheckModeChanged(this, new EventArgs());
                }
            }
        }

        public event EventHandler SpellCheckModeChanged;

        public void UnregisterIgnoreList(object control)
        {
        }

        public event WordAddedEventHandler WordAdded;

        public Suggestions CurrentSuggestions { get; private set; }

        public string CurrentWord { get; set; }

        public string DictionaryDirectory { get; private set; }

        public RichEditControl Control { get; private set; }

        /// <summary>
        /// AffixPath, DictionaryPath and AuxiliaryDictionaryPath follow one rule: a fixed file name
        /// inside DictionaryDirectory, or null when no directory is set.
        /// </summary>
        public string AffixPath
        {
            get
            {
                if (!string.IsNullOrEmpty(this.DictionaryDirectory))
                {
                    return Path.Combine(this.DictionaryDirectory, "pl_PL.aff");
                }
                return null;
            }
        }

        public string DictionaryPath
        {
            get
            {
                if (!string.IsNullOrEmpty(this.DictionaryDirectory))
                {
                    return Path.Combine(this.DictionaryDirectory, "pl_PL.dic");
                }
                return null;
            }
        }

        public string AuxiliaryDictionaryPath
        {
            get
            {
                if (!string.IsNullOrEmpty(this.DictionaryDirectory))
                {
                    return Path.Combine(this.DictionaryDirectory, "CustomPolish.dic");
                }
                return null;
            }
        }
    }
}
