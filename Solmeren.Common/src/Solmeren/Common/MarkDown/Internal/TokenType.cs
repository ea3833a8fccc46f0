/*
 * Markdown inline token kinds: text, HTML, paired em and strong open and close markers, and inline
 * elements.
 */
namespace Solmeren.Common.MarkDown.Internal {
    internal enum TokenType {
        Text,
        HtmlTag,
        Html,
        open_em,
        close_em,
        open_strong,
        close_strong,
        code_span,
        br,
        link,
        img,
        footnote,
        abbreviation,
        opening_mark,
        closing_mark,
        internal_mark
    }
}
