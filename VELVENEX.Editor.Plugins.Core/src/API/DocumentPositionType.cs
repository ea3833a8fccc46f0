/*
 * Where appended content goes: document start, caret position or end.
 */
namespace VELVENEX.Editor.Plugins.Core.API
{
    public enum DocumentPositionType
    {
        DocumentStart,
        CaretPosition,
        DocumentEnd
    }
}
