/*
 * Holds one certificate together with descriptive fields whose DisplayName attributes give the
 * Polish labels shown by component-model consumers. AddCertificate returns the same instance, so
 * it can be chained after setting the properties. GetX509Certificate converts the stored
 * certificate and looks it up by serial number in the current user's personal store, then in the
 * AddressBook store. It returns the store copy if one is found, the converted certificate if not,
 * and null when no certificate is held.
 */
using System;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;
using System.Drawing;

namespace Solmeren.Security.SBXML.Signing
{
    public sealed class WinCertStorageItem
    {
        private SBX509.TElX509Certificate m_Certificate;

        [DisplayName("Wydany dla")]
        public String IssuerTo { get; set; }
        [DisplayName("Wydany przez")]
        public String IssuerBy { get; set; }
        [DisplayName("Numer seryjny")]
        public String SerialNumber { get; set; }
        [DisplayName("Ważny do")]
        public DateTime ValidTo { get; set; }
        [DisplayName("Kwalifikowany")]
        public bool Qualified { get; set; }
        [DisplayName("Pokaż")]
        public Image ShowCertificate { get { return Solmeren.Security.Properties.Resources.Lupka; } set { } }

        /// <summary>
        /// Dodanie certyfikatu do przechowywania, działa jak Builder zwraca siebie samego.
        /// </summary>
        /// <param name="cert">Obiekt certyfikatu</param>
        /// <returns></returns>
        public WinCertStorageItem AddCertificate(SBX509.TElX509Certificate cert)
        {
            m_Certificate = cert;
            return this;
        }

        /// <summary>
        /// Zwraca certyfikat, który przechowuje klasa.
        /// </summary>
        /// <returns></returns>
        public SBX509.TElX509Certificate GetCertificate()
        {
            return m_Certificate;
        }

        /// <summary>
        /// Zwraca obiekt certyfikatu klasy X509Certificate2.
        /// </summary>
        /// <returns></returns>
        public X509Certificate2 GetX509Certificate()
        {
            if (m_Certificate != null)
            {
                X509Certificate2 cert = m_Certificate.ToX509Certificate2(false);
                X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadOnly);
                // validOnly is false, so expired or otherwise invalid certificates with this
                // serial number are still found; the first match is returned.
                X509Certificate2Collection certCol = store.Certificates.Find(X509FindType.FindBySerialNumber, cert.SerialNumber, false);
                if (certCol != null && certCol.Count > 0)
                {
                    return certCol[0];
                }
                else
                {
                    X509Store store1 = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser);
                    store1.Open(OpenFlags.ReadOnly);
                    certCol = store1.Certificates.Find(X509FindType.FindBySerialNumber, cert.SerialNumber, false);
                    if (certCol != null && certCol.Count > 0)
                    {
                        return certCol[0];
                    }
                    else
                    {
                        // When neither store has the serial number, the certificate converted from
                        // m_Certificate is returned.
                        return cert;
                    }
                }
            }

            return null;
        }
    }
}
