/*
 * Kinds of content inside a paragraph: text, footnote or hyperlink.
 */
namespace VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl
{
    public enum ParagraphElementType
    {
        Text = 0,
        Footnote,
        Hyperlink
    }
}
