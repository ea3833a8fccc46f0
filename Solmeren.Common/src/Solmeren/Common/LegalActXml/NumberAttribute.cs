/*
 * XML attribute names for a number, in short and long spelling.
 */
namespace Solmeren.Common.LegalActXml {
    public static class NumberAttribute {
        public const string Name = "nr";
        public const string LongName = "numer";
    }
}
