/*
 * Holds the XML attribute name for an edge width, as a constant.
 */
namespace Solmeren.Common.LegalActXml {
    public static class EdgeWidthAttribute {
        public const string Name = "szerokosc-krawedzi";
    }
}
