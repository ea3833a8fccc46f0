/*
 * Internal three-state span marker for a table matrix cell: SpanStart, Spaned or None.
 */
namespace VELVENEX.Export.DocumentElements.OtherElements.TableElements
{
    internal enum TableMatrixCellSpan
    {
        SpanStart,
        Spaned,
        None
    }
}
