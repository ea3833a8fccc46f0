/*
 * Chooses between normal and expanded (spaced-out) letter spacing, with Polish display names in
 * Description.
 */
using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Odstępy między literami.
    /// </summary>
    public enum LetterSpacingType
    {
        [Description("Normalne")]
        Normal = 0,
        [Description("Rozstrzelone")]
        Expanded = 1
    }
}
