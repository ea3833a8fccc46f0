/*
 * XML attribute name marking a table cell merged horizontally with neighbours.
 */
namespace Solmeren.Common.LegalActXml {
    public static class MergeHorizontalAttribute {
        public const string Name = "scal-poziomo";
    }
}
