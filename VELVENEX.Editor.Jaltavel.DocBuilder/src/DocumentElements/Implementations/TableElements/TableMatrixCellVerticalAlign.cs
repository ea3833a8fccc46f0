/*
 * Vertical cell alignment for the table matrix; Top is 0 and the default value.
 */
namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.TableElements
{
    internal enum TableMatrixCellVerticalAlign
    {
        Top,
        Middle,
        Bottom
    }
}
