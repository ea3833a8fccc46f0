namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
    /// <summary>
    /// Reprezentuje atrybut określający rozmiar czcionki w komórce tabeli
    /// </summary>
    public static class TableCellFontSizeAttribute
    {
        /// <summary>
        /// The XML attribute name read for a table cell's font size.
        /// </summary>
        public const string Name = "rozmiar-czcionki";
    }
}
