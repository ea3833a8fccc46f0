/*
 * Span state of a table matrix cell with explicit values; default is SpanStart, not None.
 */
namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.TableElements
{
    internal enum TableMatrixCellSpan
    {
        SpanStart = 0,
        Spaned = 1,
        None = 2
    }
}
