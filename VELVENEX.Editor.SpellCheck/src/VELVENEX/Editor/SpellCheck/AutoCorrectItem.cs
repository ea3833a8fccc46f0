/*
 * Holds one autocorrect entry: the text to match, its replacement, and whether it is bold.
 */
using VELVENEX.Editor.Common.SpellCheck;

namespace VELVENEX.Editor.SpellCheck
{
    public sealed class AutoCorrectItem : IAutoCorrectItem
    {
        public string Text { get; set; }

        public string ReplaceWith { get; set; }

        public bool IsBold { get; set; }

    }
}
