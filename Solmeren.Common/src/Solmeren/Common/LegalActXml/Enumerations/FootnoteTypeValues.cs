using System.ComponentModel;

namespace Solmeren.Common.LegalActXml.Enumerations {
    /// <summary>
    /// Wartości dla atrybutu typ przypisu: PRZYPIS.
    /// </summary>
    public enum FootnoteTypeValues {

        /// <summary>
        /// Przypis na stronie.
        /// </summary>
        [Description("na-stronie")]
        Footnote,
        /// <summary>
        /// Przypis końcowy.
        /// </summary>
        [Description("koncowy")]
        Endnote
    }
}
