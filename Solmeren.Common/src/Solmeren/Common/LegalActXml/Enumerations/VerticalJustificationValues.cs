using System.ComponentModel;

namespace Solmeren.Common.LegalActXml.Enumerations {
    /// <summary>
    /// Wartości dla atrybutu: PODPORZADKOWANIE-STOPNIA-WERTYKALNE
    /// </summary>
    public enum VerticalJustificationValues {
        /// <summary>
        /// GÓRA
        /// </summary>
        [Description("do-gory")]
        [Category("top")]
        Top,
        /// <summary>
        /// DÓŁ
        /// </summary>
        [Description("do-dolu")]
        [Category("bottom")]
        Bottom,
        /// <summary>
        /// ŚRODEK
        /// </summary>
        [Category("middle")]
        [Description("wysrodkowane")]
        Center,
        /// <summary>
        /// BRAK
        /// </summary>
        [Category("")]
        [Description("")]
        None,
    }
}
