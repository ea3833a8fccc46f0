/*
 * XML attribute name for a legal act's status, kept as a constant.
 */
namespace Solmeren.Common.LegalActXml {
    public static class LegalActStatusAttribute {
        public const string Name = "status-aktu";
    }
}
