/*
 * Lists Word releases, each with a version number kept as text in its Description attribute.
 */
namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common.Enums {
    enum WinWordVersion {
        [System.ComponentModel.Description("9")]
        Word2000,

        [System.ComponentModel.Description("10")]
        WordXP,

        [System.ComponentModel.Description("11")]
        Word2003,

        [System.ComponentModel.Description("12")]
        Word2007,


        [System.ComponentModel.Description("14")]
        Word2010,

        [System.ComponentModel.Description("15")]
        Word2013,

        /// <summary>
        /// None has an empty description. The numbers jump from 12 to 14, so no member carries 13.
        /// </summary>
        [System.ComponentModel.Description("")]
        None
    }
}
