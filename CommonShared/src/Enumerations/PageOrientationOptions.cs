/*
 * Names a page's orientation. Landscape, Poziomo and Poziomy are three members, 1 to 3, that all
 * describe landscape, and Unknown is 4.
 */
using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Orientacja strony.
    /// </summary>
    public enum PageOrientationOptions
    {
        [Description("Pionowa")]
        Portrait = 0,
        [Description("Pozioma")]
        Landscape = 1,
        [Description("Pozioma")]
        Poziomo = 2,
        [Description("Pozioma")]
        Poziomy = 3,
        [Description("Nieznana")]
        Unknown = 4
    }
}
