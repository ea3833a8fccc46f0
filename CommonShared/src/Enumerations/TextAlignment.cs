using System.ComponentModel;
using System.Xml.Serialization;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Wyrównanie tekstu elementu aktu. The spellings below are the ones the export and editor
    /// code name; each is its own value so they can stand side by side in one switch. XmlEnum
    /// holds the value of the act XML's "wyrownanie" attribute.
    /// </summary>
    public enum TextAlignment
    {
        /// <summary>Brak ustalonego wyrównania: the paragraph keeps what it has.</summary>
        [Description("Brak")]
        None = 0,
        [Description("Domyślne")]
        Default,
        [Description("Do lewej")]
        [XmlEnum("do-lewej")]
        Left,
        [Description("Do środka")]
        [XmlEnum("wysrodkowane")]
        Center,
        [Description("Do prawej")]
        [XmlEnum("do-prawej")]
        Right,
        [Description("Wyjustowane")]
        [XmlEnum("wyjustowane")]
        Justify,
        [Description("Wyjustowane")]
        Justified,
        [Description("Wyjustowane obustronnie")]
        JustifyBothSides,
        [Description("Wyjustowane obustronnie")]
        Justyfied_Both,
        [Description("Normalne")]
        Normal,
        [Description("Nieokreślone")]
        Undefined,
        [Description("Nieokreślone")]
        UNDEF
    }
}
