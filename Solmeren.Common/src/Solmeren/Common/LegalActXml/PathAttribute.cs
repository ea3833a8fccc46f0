/*
 * Holds the XML attribute name carrying a path, as a constant.
 */
namespace Solmeren.Common.LegalActXml {
    public static class PathAttribute {
        public const string Name = "sciezka";
    }
}
