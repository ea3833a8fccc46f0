// Stand-in for DevExpress (written for this project): spell-checker contracts of DevExpress.XtraSpellChecker and a word-list checker.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraSpellChecker.Parser;

namespace DevExpress.XtraSpellChecker
{
    public enum SpellCheckMode { OnDemand, AsYouType }
    public enum CheckSpellingResultType { Correct, Wrong, Repeating, Ignore }
    public enum SpellCheckOperation { None, Change, ChangeAll, Ignore, IgnoreAll, AddToDictionary, Delete, Recheck, Cancel, Undo, SilentChange, SilentIgnore }

    public interface ICheckSpellingResult
    {
        string Text { get; }
        int Index { get; }
        int Length { get; }
        CheckSpellingResultType Result { get; }
        bool HasError { get; }
        string Value { get; }
    }

    public class CheckSpellingResult : ICheckSpellingResult
    {
        public CheckSpellingResult(string text, int index, int length, CheckSpellingResultType result) { Text = text; Index = index; Length = length; Result = result; }
        public string Text { get; }
        public int Index { get; }
        public int Length { get; }
        public CheckSpellingResultType Result { get; }
        public bool HasError => Result == CheckSpellingResultType.Wrong || Result == CheckSpellingResultType.Repeating;
        public string Value => Text == null || Index < 0 || Index + Length > Text.Length ? "" : Text.Substring(Index, Length);
    }

    /// <summary>The suggestions for a misspelled word, best first.</summary>
    public class Suggestions : IEnumerable<string>
    {
        readonly List<string> items = new List<string>();
        public Suggestions() { }
        public int Count => items.Count;
        public string this[int index] => items[index];
        public void Add(string suggestion) => items.Add(suggestion);
        public void Clear() => items.Clear();
        public string[] ToStringArray() => items.ToArray();
        public static implicit operator string[](Suggestions s) => s?.ToStringArray();
        public IEnumerator<string> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class WordAddedEventArgs : EventArgs
    {
        public WordAddedEventArgs(string word) { Word = word; }
        public string Word { get; }
    }
    public delegate void WordAddedEventHandler(object sender, WordAddedEventArgs e);

    public class AfterCheckWordEventArgs : EventArgs
    {
        public AfterCheckWordEventArgs(object editControl, string originalWord, string changedWord, SpellCheckOperation result) { EditControl = editControl; OriginalWord = originalWord; ChangedWord = changedWord; Operation = result; }
        public object EditControl { get; }
        public string OriginalWord { get; }
        public string ChangedWord { get; }
        public SpellCheckOperation Operation { get; }
    }
    public delegate void AfterCheckWordEventHandler(object sender, AfterCheckWordEventArgs e);

    public interface IOptionsSpellings
    {
        DefaultBoolean CheckFromCursorPos { get; set; }
        DefaultBoolean CheckSelectedTextFirst { get; set; }
        DefaultBoolean IgnoreEmails { get; set; }
        DefaultBoolean IgnoreMixedCaseWords { get; set; }
        DefaultBoolean IgnoreRepeatedWords { get; set; }
        DefaultBoolean IgnoreUpperCaseWords { get; set; }
        DefaultBoolean IgnoreUrls { get; set; }
        DefaultBoolean IgnoreWordsWithNumbers { get; set; }
    }

    public class OptionsSpelling : IOptionsSpellings
    {
        public DefaultBoolean CheckFromCursorPos { get; set; }
        public DefaultBoolean CheckSelectedTextFirst { get; set; }
        public DefaultBoolean IgnoreEmails { get; set; }
        public DefaultBoolean IgnoreMixedCaseWords { get; set; }
        public DefaultBoolean IgnoreRepeatedWords { get; set; }
        public DefaultBoolean IgnoreUpperCaseWords { get; set; }
        public DefaultBoolean IgnoreUrls { get; set; }
        public DefaultBoolean IgnoreWordsWithNumbers { get; set; }
    }

    public interface IIgnoreList : IEnumerable<string>
    {
        void Add(string word);
        void Remove(string word);
        bool Contains(string word);
    }

    /// <summary>What an editor needs from a spell checker.</summary>
    public interface ISpellChecker
    {
        SpellCheckMode SpellCheckMode { get; set; }
        CultureInfo Culture { get; set; }
        bool IsChecking { get; }
        ICheckSpellingResult CheckText(object control, string text, int index, CultureInfo culture);
        Suggestions GetSuggestions(string word, CultureInfo culture);
        bool CanAddToDictionary();
        void AddToDictionary(string word);
        void Check(object control);
        void Ignore(object control, string word, Position start, Position end);
        void IgnoreAll(object control, string word);
        void RegisterIgnoreList(object control, IIgnoreList ignoreList);
        void UnregisterIgnoreList(object control);
        IOptionsSpellings GetOptions(object control);
        event EventHandler SpellCheckModeChanged;
        event EventHandler CultureChanged;
        event EventHandler CustomDictionaryChanged;
        event WordAddedEventHandler WordAdded;
        event AfterCheckWordEventHandler AfterCheckWord;
    }

    /// <summary>A word list the SpellChecker accepts.</summary>
    public class SpellCheckerDictionary
    {
        public SpellCheckerDictionary() { }
        public SpellCheckerDictionary(IEnumerable<string> words, CultureInfo culture) { foreach (var w in words) Words.Add(w); Culture = culture; }
        public HashSet<string> Words { get; } = new HashSet<string>(StringComparer.CurrentCultureIgnoreCase);
        public CultureInfo Culture { get; set; }
    }

    /// <summary>A spell checker over word lists: words in none of its dictionaries are wrong; suggestions are the closest listed words.</summary>
    public class SpellChecker : Component, ISpellChecker
    {
        readonly HashSet<string> ignored = new HashSet<string>(StringComparer.CurrentCultureIgnoreCase);
        SpellCheckMode mode;
        CultureInfo culture = CultureInfo.CurrentCulture;

        public SpellChecker() { }
        public SpellChecker(IContainer container) : this() { container?.Add(this); }

        public List<SpellCheckerDictionary> Dictionaries { get; } = new List<SpellCheckerDictionary>();
        public OptionsSpelling OptionsSpelling { get; } = new OptionsSpelling();
        public SpellCheckMode SpellCheckMode { get => mode; set { mode = value; SpellCheckModeChanged?.Invoke(this, EventArgs.Empty); } }
        public CultureInfo Culture { get => culture; set { culture = value; CultureChanged?.Invoke(this, EventArgs.Empty); } }
        public bool IsChecking { get; private set; }
        public event EventHandler SpellCheckModeChanged;
        public event EventHandler CultureChanged;
        public event EventHandler CustomDictionaryChanged;
        public event WordAddedEventHandler WordAdded;
        public event AfterCheckWordEventHandler AfterCheckWord;

        /// <summary>
        /// Culture and the OptionsSpelling settings are never consulted in this stub. With no
        /// dictionaries every word passes, and a word containing a digit passes whatever
        /// IgnoreWordsWithNumbers says, whereas the DevExpress SpellChecker applies those options.
        /// </summary>
        bool IsKnown(string word) => Dictionaries.Count == 0 || ignored.Contains(word) || Dictionaries.Any(d => d.Words.Contains(word)) || word.Any(char.IsDigit);

        /// <summary>
        /// The culture argument and each dictionary's Culture are ignored here, and every
        /// dictionary is searched. The DevExpress SpellChecker checks only against dictionaries for
        /// the requested culture.
        /// </summary>
        public ICheckSpellingResult CheckText(object control, string text, int index, CultureInfo culture)
        {
            IsChecking = true;
            try
            {
                text = text ?? "";
                int i = Math.Max(0, index);
                while (i < text.Length)
                {
                    while (i < text.Length && !char.IsLetterOrDigit(text[i])) i++;
                    int start = i;
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '\'')) i++;
                    if (i > start && !IsKnown(text.Substring(start, i - start))) return new CheckSpellingResult(text, start, i - start, CheckSpellingResultType.Wrong);
                }
                return new CheckSpellingResult(text, 0, text.Length, CheckSpellingResultType.Correct);
            }
            finally { IsChecking = false; }
        }

        public Suggestions GetSuggestions(string word, CultureInfo culture)
        {
            var s = new Suggestions();
            foreach (var w in Dictionaries.SelectMany(d => d.Words).Distinct().OrderBy(w => Distance(word, w)).Where(w => Distance(word, w) <= 2).Take(10)) s.Add(w);
            return s;
        }
        public Suggestions GetSuggestions(string word) => GetSuggestions(word, culture);

        static int Distance(string a, string b)
        {
            a = a.ToLowerInvariant(); b = b.ToLowerInvariant();
            var d = new int[a.Length + 1, b.Length + 1];
            for (int i = 0; i <= a.Length; i++) d[i, 0] = i;
            for (int j = 0; j <= b.Length; j++) d[0, j] = j;
            for (int i = 1; i <= a.Length; i++)
                for (int j = 1; j <= b.Length; j++)
                    d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
            return d[a.Length, b.Length];
        }

        public bool CanAddToDictionary() => true;
        public void AddToDictionary(string word)
        {
            if (Dictionaries.Count == 0) Dictionaries.Add(new SpellCheckerDictionary { Culture = culture });
            Dictionaries[0].Words.Add(word);
            WordAdded?.Invoke(this, new WordAddedEventArgs(word));
            CustomDictionaryChanged?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Check has an empty body in this stub, whereas the DevExpress SpellChecker checks the
        /// given control's text and reports its errors.
        /// </summary>
        public void Check(object control) { }
        /// <summary>
        /// The positions are ignored and the word joins the shared ignore set, so every occurrence
        /// is skipped in every control. In DevExpress, Ignore skips only the occurrence between
        /// start and end.
        /// </summary>
        public void Ignore(object control, string word, Position start, Position end) => ignored.Add(word);
        public void IgnoreAll(object control, string word) { ignored.Add(word); AfterCheckWord?.Invoke(this, new AfterCheckWordEventArgs(control, word, word, SpellCheckOperation.IgnoreAll)); }
        public void RegisterIgnoreList(object control, IIgnoreList ignoreList) { if (ignoreList != null) foreach (var w in ignoreList) ignored.Add(w); }
        /// <summary>
        /// Unregistering does nothing in this stub, so words copied in by RegisterIgnoreList stay
        /// ignored. In DevExpress, unregistering drops the control's ignore list.
        /// </summary>
        public void UnregisterIgnoreList(object control) { }
        public IOptionsSpellings GetOptions(object control) => OptionsSpelling;
    }
}

namespace DevExpress.XtraSpellChecker.Parser
{
    /// <summary>A place in the checked text.</summary>
    public class Position : IComparable<Position>
    {
        public Position() { }
        public Position(int value) { ActualPosition = value; }
        public int ActualPosition { get; set; }
        public int CompareTo(Position other) => ActualPosition.CompareTo(other?.ActualPosition ?? 0);
        public static Position operator +(Position p, int d) => new Position(p.ActualPosition + d);
        public static Position operator -(Position p, int d) => new Position(p.ActualPosition - d);
        public override string ToString() => ActualPosition.ToString(CultureInfo.InvariantCulture);
    }
}

namespace DevExpress.XtraSpellChecker.Native
{
    /// <summary>Default options of spell checkers (the namespace is imported by callers).</summary>
    public static class SpellCheckerDefaults
    {
        public static SpellCheckMode SpellCheckMode = SpellCheckMode.AsYouType;
    }
}
