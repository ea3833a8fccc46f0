/*
 * Holds the XML attribute name for the legal basis of an act.
 */
namespace Solmeren.Common.LegalActXml {
    public static class LegalBaseAttribute {
        public const string Name = "podstawa-prawna";
    }
}
