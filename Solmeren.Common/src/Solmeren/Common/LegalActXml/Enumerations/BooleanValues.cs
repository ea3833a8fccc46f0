using System.ComponentModel;

namespace Solmeren.Common.LegalActXml.Enumerations {
    /// <summary>
    /// Wartości dla atrybutu: W-UPOWAZNIENIA.
    /// </summary>
    public enum BooleanValues {
        /// <summary>
        /// TRUE
        /// </summary>
        [Description("tak")]
        True,
        /// <summary>
        /// FALSE
        /// </summary>
        [Description("nie")]
        False,
        /// <summary>
        /// None carries no Description; only True and False have attribute text ("tak", "nie").
        /// </summary>
        None,
        // The names VELVENEX.Editor.ZALNOLIO's ConsolidationController writes table borders and bold/italic with.
        [Description("tak")]
        Yes,
        [Description("nie")]
        No
    }
}
