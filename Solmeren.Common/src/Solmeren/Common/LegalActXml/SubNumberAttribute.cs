/*
 * XML attribute name for a unit's sub-number, as a constant.
 */
namespace Solmeren.Common.LegalActXml {
    public static class SubNumberAttribute {
        public const string Name = "nr-indeks-gorny";
    }
}
