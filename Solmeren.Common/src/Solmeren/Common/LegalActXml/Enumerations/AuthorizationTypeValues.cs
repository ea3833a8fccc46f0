using System.ComponentModel;

namespace Solmeren.Common.LegalActXml.Enumerations {
    /// <summary>
    /// Wartości dla atrybutu: Z-UPOWAZNIENIA.
    /// </summary>
    public enum AuthorizationTypeValues {
        /// <summary>
        /// Zastępstwo.
        /// </summary>
        [Description("zastepstwo")]
        Replacement,
        /// <summary>
        /// Upoważnienie.
        /// </summary>
        [Description("upowaznienie")]
        Authorization
    }
}
