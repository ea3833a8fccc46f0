using System.ComponentModel;

namespace Legislator.Security.Models
{
    /// <summary>
    /// Type of a licence key, as the number the key holds (VELVENEX.Security.LicenseType is its
    /// older form). Types that VELVENEX.Security.LicenseType names keep its numbers, so a key reads
    /// the same under both; Trial, ClientAndNetwork and Multi have no number there and take the
    /// first ones after its list.
    /// </summary>
    public enum LicenseType : int
    {
        [Description("Nieznana")]
        Unknown = 0,
        [Description("Licencja otwarta")]
        NoLimit = 1,
        [Description("Licencja sieciowa")]
        Network = 2,
        [Description("Licencja stanowiskowa")]
        Standard = 3,
        [Description("Wersja Premium")]
        Premium = 5,
        [Description("Legislator Demo")]
        StandardTrial = 8,
        Trial = 11,
        ClientAndNetwork = 12,
        Multi = 13,
    }
}
