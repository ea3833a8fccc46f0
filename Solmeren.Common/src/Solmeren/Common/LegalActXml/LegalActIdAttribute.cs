/*
 * Holds the XML attribute name carrying a legal act's identifier.
 */
namespace Solmeren.Common.LegalActXml {
    public static class LegalActIdAttribute {
        public const string Name = "id-aktu";
    }
}
