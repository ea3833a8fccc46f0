namespace Legislator.Configuration.Models
{
    /// <summary>
    /// A licence key of the configuration. Whether it is valid is decided only by the program's
    /// licence check, which sets IsValid; until then it is unknown (null) and the key counts as
    /// not valid.
    /// </summary>
    public class KeyData
    {
        public KeyData()
        {
            this.Key = string.Empty;
        }

        public string Key { get; set; }

        /// <summary>
        /// Legislator.Security's LicenseType of the key, as a number.
        /// </summary>
        public int LicenseType { get; set; }

        public bool? IsValid { get; set; }

        public bool Valid()
        {
            return IsValid == true;
        }
    }
}
