/*
 * Disabled placeholder menu button that shows there are no suggestions and cannot be clicked.
 */
using DevExpress.XtraBars;

namespace VELVENEX.Editor.Core.SpellChecking
{
    internal class SuggestionMenuEmptyItem : BarButtonItem
    {
        public SuggestionMenuEmptyItem(BarManager manager): base(manager, "Brak podpowiedzi")
        {
            this.Enabled = false;
        }
    }
}
