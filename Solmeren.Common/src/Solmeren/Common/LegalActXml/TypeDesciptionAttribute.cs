/*
 * Holds the XML attribute name for a type description, as a constant.
 */
namespace Solmeren.Common.LegalActXml {
    public static class TypeDesciptionAttribute {

        public const string Name = "opis-typu";
    }
}
