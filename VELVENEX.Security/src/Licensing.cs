/*
 * Wraps a license key string in a LicenseKey decoder and exposes its fields as read-only
 * properties. Each getter runs IsValid before reading a field, so validation repeats on every
 * access, and an invalid key yields defaults: version 0, DateTime.MinValue, an empty tax number,
 * UNKNOWN type and a user limit of 0.
 */
using Solmeren.CommonClasses.Licensing;
using System;

namespace VELVENEX.Security
{

    [Obsolete("Instade of VELVENEX.Security.Licensing use Legislator.Security.Models.LicenseKeyInfo")]
    public class Licensing
    {
        private string licKey = string.Empty;
        private readonly LicenseKey licenseKey;

        public string Key
        {
            get { return licKey; }
        }

        public int Version
        {
            get { return GetVersion(); }
        }

        public bool IndefiniteKey
        {
            // Version 2 marks a key with no end date; an invalid key reads as version 0 and is
            // never indefinite.
            get { return (Version == 2 ? true : false); }
        }

        public bool ExpiredKey
        {
            // For an invalid key ExpirationDate is DateTime.MinValue, so this reports the key as
            // expired.
            get { return (DateTime.Now > ExpirationDate ? true : false); }
        }

        public DateTime ExpirationDate
        {
            get { return GetExpirationDate(); }
        }

        public string TaxNumber
        {
            get { return GetTaxNumber(); }
        }

        public LicenseType LicenceType
        {
            get
            {
                return GetLicenceType();
            }
        }

        public int UserLimit
        {
            get
            {
                return GetUserLimit();
            }
        }

        public Licensing(string key)
            : this(key, false)
        {

        }

        public Licensing(string key, bool isPlugin)
        {
            // Null or empty keys are rejected here, so licKey is never empty once construction
            // succeeds.
            if (string.IsNullOrEmpty(key))
                throw new Exception("Nie podano klucza!");

            this.licKey = key;

            licenseKey = new LicenseKey(isPlugin, ChecksumTypes.CHECKSUM, key);
        }

        public bool IsValid()
        {
            bool valid = licenseKey.IsValid(licKey);

            if (valid)
            {
                // A valid checksum is not enough: a tax number element beginning with "0" makes
                // the key invalid, and every getter then falls back to its default.
                string strtax = licenseKey.GetStringElement(LicenseKey.TAXNUMBER_INDEX);
                if (strtax.StartsWith("0"))
                {
                    return false;
                }
            }

            return valid;

        }

        private int GetVersion()
        {

            if (this.IsValid())
            {
                return licenseKey.GetNumberElement(LicenseKey.VERSION_INDEX);
            }

            return 0;
        }

        private DateTime GetExpirationDate()
        {

            if (this.IsValid())
            {
                DateTime date = licenseKey.GetDateElement(LicenseKey.DATE_INDEX);
                // The time is moved to 23:59:59 so that ExpiredKey stays false through the whole
                // final day.
                return new DateTime(date.Year, date.Month, date.Day, 23, 59, 59);
            }

            return DateTime.MinValue;
        }

        private string GetTaxNumber()
        {

            if (this.IsValid())
            {
                return licenseKey.GetStringElement(LicenseKey.TAXNUMBER_INDEX);
            }

            return string.Empty;
        }

        private LicenseType GetLicenceType()
        {

            if (this.IsValid())
            {
                // The number is cast without a range check, so a value with no named member still
                // becomes a LicenseType.
                return (LicenseType)licenseKey.GetNumberElement(LicenseKey.LICENSETYPE_INDEX);
            }

            return LicenseType.UNKNOWN;
        }

        private int GetUserLimit()
        {

            if (this.IsValid())
            {
                return licenseKey.GetNumberElement(LicenseKey.USERLIMIT_INDEX);
            }

            return 0;
        }


    }
}
