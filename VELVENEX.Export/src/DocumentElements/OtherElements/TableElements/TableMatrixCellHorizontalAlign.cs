/*
 * Internal set of four horizontal alignments for a table matrix cell.
 */
namespace VELVENEX.Export.DocumentElements.OtherElements.TableElements
{
    internal enum TableMatrixCellHorizontalAlign
    {
        Left,
        Center,
        Justify,
        Right
    }
}
