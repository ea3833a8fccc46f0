/*
 * Lists the three text orientations a table cell can take, each paired through a Description
 * attribute with its text form.
 */
using System.ComponentModel;

namespace Solmeren.Common.LegalActXml.Enumerations {
    /// <summary>
    /// Wartości atrybutu "orientacja-tekstu" komórki tabeli.
    /// </summary>
    public enum TextOrientationValues {
        [Description("poziomo")]
        Poziomo,
        [Description("pionowo-z-dolu-do-gory")]
        PionowoZDoluDoGoryDy,
        [Description("pionowo-z-gory-do-dolu")]
        PionowoZGoryDoDolu
    }
}
