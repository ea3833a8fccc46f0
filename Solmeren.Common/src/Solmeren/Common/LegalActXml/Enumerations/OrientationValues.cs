using System.ComponentModel;

namespace Solmeren.Common.LegalActXml.Enumerations {
    /// <summary>
    /// Wartości dla atrybutu: ORIENTACJA
    /// </summary>
    public enum OrientationValues {
        /// <summary>
        /// Pionowa
        /// </summary>
        [Description("pionowa")]
        Portait,
        /// <summary>
        /// Pozioma
        /// </summary>
        [Description("pozioma")]
        Landscape
    }
}
