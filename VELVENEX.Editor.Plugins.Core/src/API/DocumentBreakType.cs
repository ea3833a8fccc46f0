/*
 * Lists the two kinds of break a document break can insert.
 */
namespace VELVENEX.Editor.Plugins.Core.API
{
    public enum DocumentBreakType
    {
        PageBreak,
        SectionBreak
    }
}
