using VELVENEX.Editor.UI.Forms.EditFormFunctionality;

namespace VELVENEX.Editor.UI.Forms
{
    public partial class EditorForm
    {
        private SpellCheckerHelper spellCheckerHelper;

        /// <summary>
        /// Gives the editors of the tabs the shared spell checker; made when first asked for.
        /// </summary>
        internal SpellCheckerHelper SpellCheckerHelper
        {
            get
            {
                if (this.spellCheckerHelper == null)
                {
                    this.spellCheckerHelper = new SpellCheckerHelper(this);
                }
                return this.spellCheckerHelper;
            }
        }
    }
}
