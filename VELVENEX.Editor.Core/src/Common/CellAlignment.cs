/*
 * Nine table-cell alignments, each a vertical and horizontal position pair, plus None as zero.
 */
namespace VELVENEX.Editor.Core.Common
{
    public enum CellAlignment
    {
        None = 0,
        TopLeft,
        MiddleLeft,
        BottomLeft,
        TopCenter,
        MiddleCenter,
        BottomCenter,
        TopRight,
        MiddleRight,
        BottomRight
    }
}
