using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.Security.Controllers;
using Legislator.Security.Models;

namespace Legislator.Startup
{
    /// <summary>
    /// Runs the licence key validator over the keys of the configuration. A key that is empty or
    /// that the validator refuses is recorded as not valid; nothing here passes a key on its own.
    /// </summary>
    public class StartupControllerSingleton : IStartupControllerSingleton
    {
        // The Magic and Proces editions keep the numbers VELVENEX.Security.LicenseType gives them.
        private const LicenseType MagicLicenseType = (LicenseType)(int)VELVENEX.Security.LicenseType.MAGIC;
        private const LicenseType ProcessLicenseType = (LicenseType)(int)VELVENEX.Security.LicenseType.PROCES;

        public IConfigFileControllerSingleton ConfigFileController { get; }

        public ILicenseKeyValidatorControllerSingleton LicenseKeyValidatorController { get; }

        public StartupControllerSingleton(IConfigFileControllerSingleton configFileController, ILicenseKeyValidatorControllerSingleton licenseKeyValidatorController)
        {
            ConfigFileController = configFileController;
            LicenseKeyValidatorController = licenseKeyValidatorController;
        }

        public void GetLicenseInfo()
        {
            var configFile = ConfigFileController.ConfigFile;
            var institution = configFile.Institutions == null ? null : configFile.Institutions.GetDefault();
            string taxId = institution == null ? null : institution.TaxId;

            // The standard key is checked against the type it holds, which is kept for the
            // network seat rules.
            LicenseType standardType = LicenseKeyValidatorController.GetLicenseType(configFile.StandardKey.Key);
            configFile.StandardKey.LicenseType = (int)standardType;
            configFile.StandardKey.IsValid = standardType != LicenseType.Unknown && Check(configFile.StandardKey, taxId, standardType);

            configFile.PremiumKey.IsValid = Check(configFile.PremiumKey, taxId, LicenseType.Premium);
            configFile.MagicKey.IsValid = Check(configFile.MagicKey, taxId, MagicLicenseType);

            // The Proces edition has no key of its own in the file: it is the premium key when that
            // key is of the Proces type.
            configFile.ProcessKey.Key = configFile.PremiumKey.Key;
            configFile.ProcessKey.IsValid = Check(configFile.ProcessKey, taxId, ProcessLicenseType);
        }

        private bool Check(KeyData key, string taxId, LicenseType licenseType)
        {
            if (string.IsNullOrEmpty(key.Key) || string.IsNullOrEmpty(taxId))
                return false;

            return LicenseKeyValidatorController.IsValid(key.Key, taxId, licenseType);
        }
    }
}
