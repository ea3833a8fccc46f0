/*
 * Holds the XML attribute name for signatures, as a constant.
 */
namespace Solmeren.Common.LegalActXml {
    public static class SignaturesAttribute {
        public const string Name = "podpisy";
    }
}
