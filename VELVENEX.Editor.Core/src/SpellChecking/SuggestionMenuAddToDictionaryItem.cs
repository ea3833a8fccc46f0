/*
 * Context-menu button that adds a fixed word to a spell checker's custom dictionary; the word and
 * checker are set at construction, where the click handler is also wired.
 */
using DevExpress.XtraBars;
using DevExpress.XtraSpellChecker;

namespace VELVENEX.Editor.Core.SpellChecking
{
    internal class SuggestionMenuAddToDictionaryItem : BarButtonItem
    {
        public ISpellChecker SpellChecker { get; private set; }
        public string Word { get; private set; }

        public SuggestionMenuAddToDictionaryItem(BarManager manager, string word, ISpellChecker spellChecker) : base(manager, "&Dodaj do słownika")
        {
            SpellChecker = spellChecker;
            Word = word;
            ItemClick += new ItemClickEventHandler(SuggestionMenuAddToDictionaryItem_ItemClick);
        }

        private void SuggestionMenuAddToDictionaryItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // When the checker cannot add words, the click does nothing.
            if (SpellChecker.CanAddToDictionary())
            {
                SpellChecker.AddToDictionary(Word);
            }
        }
    }
}
