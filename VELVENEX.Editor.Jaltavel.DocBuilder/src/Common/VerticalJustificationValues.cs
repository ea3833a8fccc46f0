using System.ComponentModel;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
    /// <summary>
    /// Enum określający wyrównanie tekstu w pionie w komórkach tabel
    /// </summary>
    public enum VerticalJustificationValues
    {
        /// <summary>
        /// Category holds the English keyword and Description the Polish attribute value, so both
        /// must stay in step for each member.
        /// </summary>
        [Category("top")]
        [Description("do-gory")]
        Top,
        [Category("bottom")]
        [Description("do-dolu")]
        Bottom,
        [Category("middle")]
        [Description("wysrodkowane")]
        Center,
        /// <summary>
        /// Both texts are empty, so None cannot be told apart from an attribute that is missing.
        /// </summary>
        [Category("")]
        [Description("")]
        None,
    }
}
