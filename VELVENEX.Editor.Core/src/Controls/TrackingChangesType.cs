/*
 * Enumerates edit kinds; None is the zero value and so the default.
 */
namespace VELVENEX.Editor.Core.Controls
{
    public enum TrackingChangesType
    {
        None,
        Backspace,
        Delete,
        Append,
    }
}
