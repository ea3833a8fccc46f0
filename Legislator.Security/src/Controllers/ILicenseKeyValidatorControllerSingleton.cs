using Legislator.Security.Models;

namespace Legislator.Security.Controllers
{
    /// <summary>
    /// Raised for a key that has passed the key's own checks; a handler may refuse it by setting
    /// isValid to false and giving the reason in message.
    /// </summary>
    public delegate void BlackListEventHandler(string key, ref string message, ref bool isValid);

    public interface ILicenseKeyValidatorControllerSingleton
    {
        event BlackListEventHandler OnBlackList;

        /// <summary>
        /// The key read by the last IsValid call; null when that key could not be read.
        /// </summary>
        LicenseKeyInfo KeyInfo { get; }

        bool IsValid(string key, string taxId, LicenseType licenseType);

        bool IsValid(string key, string taxId, LicenseType licenseType, out string taxNumber, bool isPlugin);

        LicenseType GetLicenseType(string key);

        LicenseKeyInfo GetLicenseKeyInfo(string key, bool isPlugin);
    }
}
