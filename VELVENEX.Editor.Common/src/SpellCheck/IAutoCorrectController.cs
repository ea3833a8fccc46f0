/*
 * Contracts for autocorrect: a controller that holds replacement items, finds one by text, and
 * adds and saves items, with on/off flags. Each item maps text to replacement text plus a bold
 * flag.
 */
namespace VELVENEX.Editor.Common.SpellCheck
{
    public interface IAutoCorrectController
    {
        string AutoCorrectFilePath { get;}
        IAutoCorrectItem[] Items { get; }
        bool Enabled { get; set; }
        bool UseSpellCheckerSuggestions { get; set; }

        void AddItem(string text, string replaceWith);
        void Save();
        IAutoCorrectItem Find(string text);
    }

    public interface IAutoCorrectItem
    {
        string Text { get; }
        string ReplaceWith { get; }
        bool IsBold { get; }
    }

}
