using System;

namespace Solmeren.Common.MarkDown {
    /// <summary>
    /// Each value is a single bit, so Block | NoClosing = 5, and the next free bit is 16.
    /// </summary>
    [Flags]
    public enum HtmlTagFlags {
        Block = 1,
        Inline = 2,
        NoClosing = 4,
        ContentAsSpan = 8,  // a tag whose start/end should be treated as span instead of div
    }
}
