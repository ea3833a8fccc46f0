/*
 * Creates and reads structured license keys through LicenseKey, using a fixed template and one
 * marker character per field: start date, end date, application version, license type, license
 * count and tax id. IsKey only compares the length with the template, so it tells the two formats
 * apart without checking validity. Each reader rebuilds the LicenseKey from the string, and getKey
 * rejects null or empty input with an exception.
 */
using System;
using Solmeren.CommonClasses;
using Solmeren.CommonClasses.Licensing;
using Solmeren.ProjectsCommon;

namespace Solmeren.ProjectsCommon.VELVENEX
{
    public static class ApxLicensing
    {
        private const string TEMPLATE = "xvnwetxw-xdxeewwx-dwxwvxee-xvxwexxd-xwxxdxnx-nxdwxwdx-cccccccc";
        private const char DATE_START_INDEX = 'd';
        private const char DATE_END_INDEX = 'e';
        private const char VERSION_INDEX = 'v';
        private const char TYPE_INDEX = 't';
        private const char NUMBER_INDEX = 'n';
        private const char TAXID_INDEX = 'w';

        private const char MAX_VERSION = 'm';

        public static int GetTemplateLength()
        {
            return TEMPLATE.Length;
        }

        public static bool IsKey(string key)
        {
            return key != null && GetTemplateLength() == key.Length;
        }

        /// <summary>
        /// After LicenseKey's own check passes, a type numerically above Unlimited is rejected.
        /// Only Typical licenses must have the current local time within the start and end dates;
        /// other types ignore the dates. The local clock is used here, not network time.
        /// </summary>
        public static bool IsValid(string key)
        {
            LicenseKey lk = getKey(key);
            bool result = lk.IsValid();
            if (result)
            {
                DateTime start = lk.GetDateElement(DATE_START_INDEX);
                DateTime end = lk.GetDateElement(DATE_END_INDEX);
                APXLicenseType licenseType = (APXLicenseType)lk.GetNumberElement(TYPE_INDEX);
                if (licenseType.ToInt() > (int)APXLicenseType.Unlimited)
                {
                    result = false;
                }
                else if (licenseType == APXLicenseType.Typical && (DateTime.Now < start || DateTime.Now > end))
                {
                    result = false;
                }

            }
            return result;
        }

        public static DateTime GetExpireDate(string key)
        {
            LicenseKey lk = getKey(key);
            return lk.GetDateElement(DATE_END_INDEX);
        }

        public static APXType GetVersion(string key)
        {
            LicenseKey lk = getKey(key);
            int num = lk.GetNumberElement(VERSION_INDEX);
            return (APXType)num;
        }

        /// <summary>
        /// Any exception from getKey, such as for a null or empty key, yields Typical instead of
        /// propagating.
        /// </summary>
        public static APXLicenseType GetLicenseType(string key)
        {
            LicenseKey lk = null;
            try { lk = getKey(key); }
            catch { }
            if (lk != null) return (APXLicenseType)lk.GetNumberElement(TYPE_INDEX);
            return APXLicenseType.Typical;
        }

        public static int GetNumberOfLicense(string key)
        {
            LicenseKey lk = getKey(key);
            return lk.GetNumberElement(NUMBER_INDEX);
        }

        public static string GetTaxId(string key)
        {
            LicenseKey lk = getKey(key);
            return lk.GetStringElement(TAXID_INDEX);
        }

        /// <summary>
        /// Returns an empty string if any step of building the key fails, so callers must check for
        /// it.
        /// </summary>
        public static string CreateKey(DateTime start, DateTime end, APXType appType, APXLicenseType licenseType, int number, string taxId)
        {
            try
            {
                LicenseKey lk = new LicenseKey(true, true, TEMPLATE, ChecksumTypes.Thoroudh);
                lk.AddElement(start, DATE_START_INDEX);
                lk.AddElement(end, DATE_END_INDEX);
                lk.AddElement(appType.ToInt(), VERSION_INDEX);
                lk.AddElement(licenseType.ToInt(), TYPE_INDEX);
                lk.AddElement(number, NUMBER_INDEX);
                lk.AddElement(taxId, TAXID_INDEX);
                lk.CreateKey();
                return lk.Key;
            }
            catch (Exception) { }
            return string.Empty;
        }

        /// <summary>
        /// Maps the tax id to CustomerID and the version element to Type; the license type element
        /// is not copied into the record.
        /// </summary>
        public static ApxLicense GetApxLicense(string key)
        {
            var lk = getKey(key);
            ApxLicense lic = new ApxLicense()
            {
                CustomerID = lk.GetStringElement(TAXID_INDEX),
                EndDate = lk.GetDateElement(DATE_END_INDEX),
                LicenseCount = lk.GetNumberElement(NUMBER_INDEX),
                StartDate = lk.GetDateElement(DATE_START_INDEX),
                Type = (APXType)lk.GetNumberElement(VERSION_INDEX),
            };
            return lic;
        }

        private static LicenseKey getKey(string key)
        {
            if (string.IsNullOrEmpty(key))
                throw new Exception("Nie podano klucza!");
            LicenseKey result = new LicenseKey(true, true, TEMPLATE, ChecksumTypes.Thoroudh, key);
            return result;
        }
    }

}
