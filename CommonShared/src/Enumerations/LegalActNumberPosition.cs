/*
 * Lists where an act's number is placed relative to its header and title, or marks that the header
 * has no number field at all. Description holds each display name, and BeforeHeader, the first
 * value, is 0.
 */
using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Położenie numeru aktu w metryce.
    /// </summary>
    public enum LegalActNumberPosition
    {
        [Description("Przed metryką")]
        BeforeHeader = 0,
        [Description("Po metryce")]
        AfterHeader,
        [Description("Po tytule")]
        AfterTitle,
        [Description("Pod tytułem")]
        BelowTheTitle,
        [Description("Po lewej")]
        Left,
        [Description("Bez pola numeru")]
        BezPoluNumeru
    }
}
