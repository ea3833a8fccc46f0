/*
 * Declares two enums: severity levels ordered by numeric weight, and Windows versions numbered
 * partly by position.
 */
namespace Solmeren.Common
{
    public enum ErrorLevels
    {
        None = -1,
        Info = 0,
        Debug = 10,
        Log = 20,
        Saved = 30,
        Warning = 50,
        Error = 100,
        /// <summary>
        /// Alias sharing the value 100 with Error, so comparisons and casts treat both names as the
        /// same level.
        /// </summary>
        ERROR = Error,
        Critical = 150,
        CRITICAL_ERROR = Critical,
        Fatal = 200
    }

    /// <summary>
    /// Win311 through Win8 take 0 to 8, clear of the explicit values.
    /// </summary>
    public enum WindowsVersion
    {
        Win311,
        Win95,
        Win98,
        WinME,
        Win2000,
        WinXP,
        WinVista,
        Win7,
        Win8,
        /// <summary>
        /// Takes 9 implicitly, still below WinNT31's explicit 31.
        /// </summary>
        Windows10,
        WinNT31 = 31,
        WInNT40 = 40,
        WinCE = 200,
        Unknown = -1,
    }
}
