/*
 * Defines the license record and the helpers that issue and check license codes in two formats. A
 * code whose length matches the ApxLicensing template is treated as a structured key and handled
 * by ApxLicensing. Any other code is Base64 of the ApxLicense record serialized as UTF-8 XML, as
 * produced by CreateLicenseCode. Validation decodes the code, then requires at least one license
 * and a reference time within the start and end dates, preferring network time when online.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Solmeren.CommonClasses.Networking;


namespace Solmeren.ProjectsCommon.VELVENEX
{



    [Serializable]
    [XmlRoot(ElementName = "ApxLicense", IsNullable = false)]
    public class ApxLicense
    {
        public string CustomerID { get; set; }
        public int LicenseCount { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public APXType Type { get; set; }

        /// <summary>
        /// These defaults fail validation, because the license count is zero.
        /// </summary>
        public ApxLicense()
        {
            LicenseCount = 0;
            StartDate = DateTime.MinValue;
            EndDate = DateTime.MinValue;
            CustomerID = string.Empty;
            Type = APXType.None;
        }
    }

    public static class ApxLicenseHelper
    {
        /// <summary>
        /// Builds a one-seat license starting now with a random customer id; valid sets the end
        /// date one day ahead or one day behind, so date validation passes or fails accordingly.
        /// </summary>
        public static ApxLicense GetEmptyLicense(APXType type, bool valid)
        {
            return new ApxLicense()
            {
                CustomerID = GetGuidString(),
                EndDate = valid ? DateTime.Now.AddDays(1) : DateTime.Now.AddDays(-1),
                StartDate = DateTime.Now,
                LicenseCount = 1,
                Type = type
            };
        }

        public static string GetGuidString()
        {
            return Guid.NewGuid().ToString().Replace("{", string.Empty).Replace("}", string.Empty).Trim();
        }

        /// <summary>
        /// Returns null instead of throwing if serialization fails; the stream is closed either
        /// way.
        /// </summary>
        public static string CreateLicenseCode(ApxLicense lic)
        {
            MemoryStream w = new MemoryStream();
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(ApxLicense));
                XmlTextWriter tw = new XmlTextWriter(w, Encoding.UTF8);
                ser.Serialize(tw, lic);
                return Convert.ToBase64String(w.ToArray());
            }
            catch { }
            finally
            {
                if (w != null)
                {
                    w.Close();
                    w = null;
                }
            }
            return null;
        }

        public static string CreateLicenseCode(string customerID, DateTime startDate, DateTime endDate, APXType type, int licenseCount)
        {
            return CreateLicenseCode(new ApxLicense()
            {
                LicenseCount = licenseCount,
                StartDate = startDate,
                EndDate = endDate,
                CustomerID = customerID,
                Type = type
            });
        }

        public static ApxLicense GetApxLicense(string code, bool useTimeServer)
        {
            string dummy = string.Empty;
            return GetApxLicense(code, useTimeServer, out dummy);
        }

        /// <summary>
        /// Returns null on any failure, with errorMessage holding the full exception text including
        /// the stack trace. An empty code, invalid Base64 or unreadable XML all end this way rather
        /// than throwing.
        /// </summary>
        public static ApxLicense GetApxLicense(string code, bool useTimeServer, out string errorMessage)
        {
            errorMessage = string.Empty;
            MemoryStream r = null;
            try
            {
                if (string.IsNullOrEmpty(code))
                {
                    throw new Exception(
                        "Do metody GetApxLicense(...) nie przekazano klucza licencyjnego.\r\n" +
                        "Prawdopodobnie metoda GetAPXLicenseCode() nie zwróciła klucza licencyjnego lub nie został on prtawidłowo zapisany w pliku konfiguracyjnym VELVENEX.Data.conf.");
                }
                // Length alone decides the format, so a Base64 code that happens to have the
                // template's length is routed to ApxLicensing.
                if (ApxLicensing.IsKey(code))
                {
                    return ApxLicensing.GetApxLicense(code);
                }
                else
                {
                    XmlSerializer ser = new XmlSerializer(typeof(ApxLicense));
                    r = new MemoryStream(Convert.FromBase64String(code));
                    XmlTextWriter tw = new XmlTextWriter(r, Encoding.UTF8);
                    object o = ser.Deserialize(r);
                    if (o != null)
                        return o as ApxLicense;
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.ToString();
            }
            finally
            {
                if (r != null)
                {
                    r.Close();
                    r = null;
                }
            }
            return null;
        }

        /// <summary>
        /// Structured keys are checked by ApxLicensing.IsValid, and an exception there becomes
        /// false plus its message. Other codes are decoded first; a code that fails to decode
        /// reaches the record check as null and gives false with an empty message.
        /// </summary>
        public static bool ValidateLicenseCode(string code, bool useTimeServer, out string errMessage)
        {
            errMessage = string.Empty;
            if (ApxLicensing.IsKey(code))
            {
                try
                {
                    return ApxLicensing.IsValid(code);
                }
                catch (Exception c)
                {
                    errMessage = c.Message;
                    return false;
                }
            }
            else
                return ValidateLicenseCode(GetApxLicense(code, useTimeServer), out errMessage);
        }

        public static bool ValidateLicenseCode(ApxLicense lic, out string errMessage)
        {
            errMessage = string.Empty;
            // Local time is the fallback. When a connection through the system proxy is detected
            // it is replaced by NTP time, and any failure in that step is ignored.
            DateTime dateLimit = DateTime.Now;
            try
            {
                if (InternetHelper.IsConnected(WebRequest.GetSystemWebProxy()))
                {
                    dateLimit = NTPClientHelper.Get();
                }
            }
            catch { }
            if (lic != null)
            {
                if (lic.LicenseCount > 0)
                {
                    // Both bounds are inclusive: StartDate yesterday and EndDate tomorrow pass,
                    // while an EndDate one second before the reference time fails with the expired
                    // message.
                    if (lic.EndDate >= dateLimit && lic.StartDate <= dateLimit)
                        return true;
                    else
                        errMessage = string.Format("Licencja od {0} do {1} wygasła.", lic.StartDate.ToShortDateStringPL(), lic.EndDate.ToShortDateStringPL());
                }
                else errMessage = "Ilość licencji jest równa zero.";
            }
            return false;
        }

    }

}
