/*
 * Holds the XML attribute name for a table cell's font size.
 */
namespace Solmeren.Common.LegalActXml {
    public static class TableCellFontSizeAttribute {
        public const string Name = "rozmiar-czcionki";
    }
}
