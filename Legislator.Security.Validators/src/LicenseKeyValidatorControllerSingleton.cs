using Legislator.Security.Controllers;
using Legislator.Security.Models;
using System;
using VELVENEX.Security;
using LicenseType = Legislator.Security.Models.LicenseType;

namespace Legislator.Security.Validators
{
    /// <summary>
    /// Checks licence keys by the rules of VELVENEX.Security.Licensing: the key must pass its
    /// checksum, carry the institution's tax number, not be expired and be of the type asked for.
    /// Only a key that passes all of them is handed to the OnBlackList handlers, which may still
    /// refuse it.
    /// </summary>
    public class LicenseKeyValidatorControllerSingleton : ILicenseKeyValidatorControllerSingleton
    {
        public event BlackListEventHandler OnBlackList;

        public LicenseKeyInfo KeyInfo { get; private set; }

        public LicenseKeyValidatorControllerSingleton()
        {
        }

        public bool IsValid(string key, string taxId, LicenseType licenseType)
        {
            string taxNumber;
            return IsValid(key, taxId, licenseType, out taxNumber, false);
        }

        public bool IsValid(string key, string taxId, LicenseType licenseType, out string taxNumber, bool isPlugin)
        {
            taxNumber = string.Empty;
            KeyInfo = GetLicenseKeyInfo(key, isPlugin);

            if (KeyInfo == null)
                return false;

            taxNumber = KeyInfo.TaxNumber;

            // Plain ordinal comparison, as in the editor's own key check; the key stays valid up to
            // the end of its expiry day (Licensing moves it to 23:59:59).
            bool isValid = KeyInfo.TaxNumber == taxId &&
                           DateTime.Now <= KeyInfo.ExpirationDate &&
                           KeyInfo.Type == licenseType;

            if (isValid && OnBlackList != null)
            {
                string message = string.Empty;
                OnBlackList(key, ref message, ref isValid);
            }

            return isValid;
        }

        public LicenseType GetLicenseType(string key)
        {
            var info = GetLicenseKeyInfo(key, false);
            return info == null ? LicenseType.Unknown : info.Type;
        }

        /// <summary>
        /// Reads the key (a plugin key holds a two-digit type); null when the key is empty, cannot
        /// be read or fails its checksum.
        /// </summary>
        public LicenseKeyInfo GetLicenseKeyInfo(string key, bool isPlugin)
        {
            if (string.IsNullOrEmpty(key))
                return null;

            try
            {
                Licensing licensing = new Licensing(key, isPlugin);

                if (!licensing.IsValid())
                    return null;

                return new LicenseKeyInfo()
                {
                    Key = licensing.Key,
                    Type = (LicenseType)(int)licensing.LicenceType,
                    TaxNumber = licensing.TaxNumber,
                    ExpirationDate = licensing.ExpirationDate,
                    UserLimit = licensing.UserLimit,
                    Version = licensing.Version
                };
            }
            catch
            {
                return null;
            }
        }
    }
}
