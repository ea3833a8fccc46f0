/*
 * Table column alignment; NA is zero, so an unset value reads NA.
 */
namespace Solmeren.Common.MarkDown.Internal {
    internal enum ColumnAlignment {
        NA,
        Left,
        Right,
        Center
    }
}
