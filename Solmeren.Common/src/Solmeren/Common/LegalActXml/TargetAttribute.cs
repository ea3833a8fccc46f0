/*
 * XML attribute name whose values are the LinkTypeValues descriptions.
 */
namespace Solmeren.Common.LegalActXml {
    public static class TargetAttribute {
        public const string Name = "cel";
    }
}
