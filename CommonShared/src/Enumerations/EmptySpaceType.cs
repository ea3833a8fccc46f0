/*
 * Lists the ways a blank left for an act's number or date can be filled. Each member's Description
 * holds the display text. Several members share the same fill: a dot, an ordinary space, U+00A0
 * no-break space or the digit zero.
 */
using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Wypełnienie pustego miejsca na numer albo datę aktu. Category holds the fill character.
    /// </summary>
    public enum EmptySpaceType
    {
        /// <summary>
        /// Only Dot has an explicit value (0) and the rest count up from it, so ZeroFilled is 8 and
        /// NonBreakingFill is 9.
        /// </summary>
        [Description("Wykropkowanie")]
        [Category(".")]
        Dot = 0,
        [Description("Wykropkowanie")]
        [Category(".")]
        Dots,
        [Description("Spacje")]
        [Category(" ")]
        Space,
        [Description("Twarde spacje")]
        [Category("\u00A0")]
        HardSpaces,
        [Description("Zwykłe spacje")]
        [Category(" ")]
        ASCII,
        [Description("Twarde spacje")]
        [Category("\u00A0")]
        NonBreaking,
        [Description("Normalne spacje")]
        [Category(" ")]
        NormalneSpacje,
        [Description("Niepodzielne spacje")]
        [Category("\u00A0")]
        NiepodzielneSpacje,
        [Description("Zera")]
        [Category("0")]
        ZeroFilled,
        [Description("Wypełnienie twardymi spacjami")]
        [Category("\u00A0")]
        NonBreakingFill
    }
}
