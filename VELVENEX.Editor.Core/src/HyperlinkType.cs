using System.ComponentModel;

namespace VELVENEX.Editor.Core
{
    /// <summary>
    /// Each link kind carries its URI scheme prefix in its Description attribute.
    /// </summary>
    public enum HyperlinkType
    {
        [Description("http://")]
        Default,

        [Description("velvenex://")]
        LegalAct,

        [Description("fnote://")]
        Footnote,

        [Description("island://")]
        InlineAttachment,

        // A link to a draft (fragment of a legal act) and to a package, handled by the main program (VELVENEX.UI).
        [Description("draft://")]
        Draft,

        [Description("zipx://")]
        Zipx
    }
}
