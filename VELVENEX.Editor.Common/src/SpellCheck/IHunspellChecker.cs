namespace VELVENEX.Editor.Common.SpellCheck
{
    using System.Collections.Generic;
    using DevExpress.XtraSpellChecker;

    /// <summary>
    /// Extends the DevExpress ISpellChecker contract with checks that can run on a given word
    /// without touching CurrentWord.
    /// </summary>
    public interface IHunspellChecker : ISpellChecker
    {
        /// <summary>
        /// Sprawdza czy dany wyraz jest błędny, nie wymaga ustawienia CurrentWord
        /// </summary>
        bool IsMisspelledWord(string word);

        /// <summary>
        /// Pobiera najlepiej dopasowane wyrazy, wymaga ustawienia property CurrentWord
        /// </summary>
        Suggestions GetSuggestions();

        /// <summary>
        /// Takes the word directly, so it does not depend on CurrentWord being set first, unlike
        /// the parameterless overload.
        /// </summary>
        Suggestions GetSuggestions(string word);

        /// <summary>
        /// Zwraca pierwszą z propozycji, zwraca null jeżeli word jest nieprawidłowy
        /// </summary>
        string GetFirstSuggesion(string word);

        /// <summary>
        /// Wyraz aktualnie oznaczony podkreśleniem
        /// </summary>
        string CurrentWord { get; set; }

        /// <summary>
        /// Zawiera wszystkie podpowiedzi wyświetlane w kolejności 0, 1, 2 ...
        /// </summary>
        Suggestions CurrentSuggestions { get; }

        /// <summary>
        /// Znaki rozdzielające wyrazy, word(s)
        /// </summary>
        List<char> Separators { get; }
    }
}
