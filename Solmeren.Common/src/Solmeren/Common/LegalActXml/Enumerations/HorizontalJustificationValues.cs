using System.ComponentModel;

namespace Solmeren.Common.LegalActXml.Enumerations {
    /// <summary>
    /// Wartości dla atrybutu: PODPORZADKOWANIE-STOPNIA-HORYZONTALNE
    /// </summary>
    public enum HorizontalJustificationValues {
        /// <summary>
        /// LEWO
        /// </summary>
        [Category("left")]
        [Description("do-lewej")]
        Left,
        /// <summary>
        /// PRAWO
        /// </summary>
        [Category("right")]
        [Description("do-prawej")]
        Right,
        /// <summary>
        /// JUSTOWANY
        /// </summary>
        [Category("justify")]
        [Description("wyjustowane")]
        Justify,
        /// <summary>
        /// CENTRALNY
        /// </summary>
        [Category("center")]
        [Description("wysrodkowane")]
        Center,
        /// <summary>
        /// BRAK
        /// </summary>
        [Category("")]
        [Description("")]
        None
    }
}
