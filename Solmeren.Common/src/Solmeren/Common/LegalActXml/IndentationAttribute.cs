/*
 * Holds the XML attribute name for a paragraph's indentation distance.
 */
namespace Solmeren.Common.LegalActXml {
    public static class IndentationAttribute {
        public const string Name = "odleglosc-akapitu";
    }
}
