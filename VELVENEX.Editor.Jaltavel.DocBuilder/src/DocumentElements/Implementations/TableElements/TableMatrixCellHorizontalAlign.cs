namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.TableElements
{
    /// <summary>
    /// Wyliczenie określający wyrównanie tekstu w poziomie.
    /// </summary>
    internal enum TableMatrixCellHorizontalAlign
    {
        /// <summary>
        /// Horizontal alignment of the text in a table cell.
        /// </summary>
        Left,
        Center,
        Justify,
        Right
    }
}
