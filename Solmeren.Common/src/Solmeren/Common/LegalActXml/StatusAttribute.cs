/*
 * Holds the generic XML status attribute name, separate from status-aktu.
 */
namespace Solmeren.Common.LegalActXml {
    public static class StatusAttribute {
        public const string Name = "status";
    }
}
