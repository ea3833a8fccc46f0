using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// How the title of an amending act opens; the editor settings keep it as an int
    /// (EditorSettings.AmendmentTitleStartWith) and the wizards cast it back.
    /// </summary>
    public enum AmendmentTitleStartTextType
    {
        /// <summary>"zmieniająca uchwałę ..."</summary>
        [Description("zmieniający/a")]
        Changing = 0,
        /// <summary>"w sprawie zmiany uchwały ..."</summary>
        [Description("w sprawie zmiany")]
        InTheMatterOfChange = 1,
        /// <summary>"o zmianie uchwały ..."</summary>
        [Description("o zmianie")]
        AboutChange = 2
    }
}
