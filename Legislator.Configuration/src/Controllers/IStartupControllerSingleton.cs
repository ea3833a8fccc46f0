namespace Legislator.Configuration.Controllers
{
    public interface IStartupControllerSingleton
    {
        /// <summary>
        /// Checks the licence keys of the loaded configuration and records the result on each key
        /// (IsValid, and the standard key's LicenseType).
        /// </summary>
        void GetLicenseInfo();
    }
}
