using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// State of a unit (article, paragraph, point) of a legal act in the legal information system.
    /// </summary>
    public enum LegalActUnitStatus
    {
        [Description("Nie znaleziono jednostki")]
        NotFound = 0,
        [Description("Jednostka obowiązująca")]
        Current,
        [Description("Jednostka uchylona")]
        Repealed
    }
}
