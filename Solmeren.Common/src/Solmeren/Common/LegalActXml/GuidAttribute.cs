/*
 * XML attribute names for an element's guid and its parent's guid.
 */
namespace Solmeren.Common.LegalActXml {
    public static class GuidAttribute {
        public const string Name = "guid";
        public const string ParentName = "parent-guid";
    }
}
