using System;

namespace Legislator.Security.Models
{
    /// <summary>
    /// What a readable licence key holds. Whether the key is valid for a given institution and
    /// type is decided by the licence key validator, not here.
    /// </summary>
    public class LicenseKeyInfo
    {
        public string Key { get; set; }

        public LicenseType Type { get; set; }

        public string TaxNumber { get; set; }

        public DateTime ExpirationDate { get; set; }

        public int UserLimit { get; set; }

        public int Version { get; set; }
    }
}
