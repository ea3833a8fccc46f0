/*
 * Internal set of three vertical alignments for a table matrix cell: top, middle, bottom.
 */
namespace VELVENEX.Export.DocumentElements.OtherElements.TableElements
{
    internal enum TableMatrixCellVerticalAlign
    {
        Top,
        Middle,
        Bottom
    }
}
