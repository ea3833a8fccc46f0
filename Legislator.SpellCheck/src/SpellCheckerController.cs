using DevExpress.XtraSpellChecker;
using VELVENEX.Editor.SpellCheck;

namespace Legislator.SpellCheck
{
    /// <summary>
    /// The spell checker that every editor of the program shares: VELVENEX.Editor.SpellCheck's Hunspell
    /// checker over the Polish dictionary, made when it is first asked for.
    /// </summary>
    public class SpellCheckerController
    {
        private static SpellCheckerController singleton;

        public static SpellCheckerController Singleton
        {
            get
            {
                if (singleton == null)
                {
                    singleton = new SpellCheckerController();
                }
                return singleton;
            }
        }

        public ISpellChecker SpellChecker { get; private set; }

        private SpellCheckerController()
        {
            // The checker is not bound to one editor, so it is made without a control.
            this.SpellChecker = HunspellController.GetSpellChecker(null).SpellChecker;
        }
    }
}
