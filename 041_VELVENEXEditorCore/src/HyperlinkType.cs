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
        InlineAttachment
    }
}
