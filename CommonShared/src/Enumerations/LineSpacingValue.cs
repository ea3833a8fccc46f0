/*
 * Lists line spacing choices, many of them alternative names for the same spacing. The Category
 * text uses a dot as the decimal separator, as in 1.5, while Description writes 1,5. None, Auto,
 * Exact, Normal and the single-line members all map to a multiplier of 1, so the Category value
 * alone cannot tell them apart.
 */
using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Interlinia. Category holds the line spacing multiplier that the editor reads with
    /// GetCategory().ToFloat().
    /// </summary>
    public enum LineSpacingValue
    {
        [Description("Brak")]
        [Category("1")]
        None = 0,
        [Description("Pojedyncza")]
        [Category("1")]
        Single,
        [Description("1,5 wiersza")]
        [Category("1.5")]
        OneAndHalf,
        [Description("1,5 wiersza")]
        [Category("1.5")]
        OnAndHalf,
        [Description("1,5 wiersza")]
        [Category("1.5")]
        OneAndHalfLine,
        [Description("Podwójna")]
        [Category("2")]
        Double,
        [Description("Dwa wiersze")]
        [Category("2")]
        Two,
        [Description("Dwa wiersze")]
        [Category("2")]
        TwoLines,
        [Description("Trzy wiersze")]
        [Category("3")]
        Three,
        [Description("Jeden wiersz")]
        [Category("1")]
        OnLine,
        [Description("Jeden wiersz")]
        [Category("1")]
        Line1,
        [Description("Pełny wiersz")]
        [Category("1")]
        FullLine,
        [Description("Normalna")]
        [Category("1")]
        Normal,
        [Description("Automatyczna")]
        [Category("1")]
        Auto,
        [Description("Dokładnie")]
        [Category("1")]
        Exact
    }
}
