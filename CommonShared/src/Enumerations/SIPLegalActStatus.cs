using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// State of a legal act in the legal information system (SIP).
    /// </summary>
    public enum SIPLegalActStatus
    {
        [Description("Nie znaleziono aktu")]
        NotFound = 0,
        [Description("Akt obowiązujący")]
        Current,
        [Description("Wersja oczekująca")]
        InProgress,
        [Description("Akt uchylony")]
        Repealed
    }
}
