/*
 * Delegate for events that report a table's row and column counts.
 */
namespace VELVENEX.Editor.Core.Controls
{
    public delegate void TableRowAndColSizeChangedEventHandler(object sender, int rowCount, int colCount);
}
