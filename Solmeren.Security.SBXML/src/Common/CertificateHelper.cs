/*
 * Reads X.509 certificates embedded as base64 X509Certificate elements in signed XML and adds them
 * to the current user's certificate stores. It also downloads a fixed list of certificates over
 * HTTP and installs them into the current user's Root store, and it looks certificates up by
 * serial number across every StoreName in both the current-user and local-machine locations. On
 * the XML path, GetCertificates feeds the private getCertificates scanner, and InstallCertificates
 * then adds each certificate that is not already present. On the web path, InstallRootCertificates
 * goes through InstalCertificateFromWeb, DownloadCertificate and InstallCertificate, gathering
 * error text for each certificate and throwing once at the end. No state is shared between calls,
 * and every method opens its own store.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.Linq;
using Org.BouncyCastle.Math;
using System.Collections.ObjectModel;
using System.Linq;

namespace Solmeren.Security.SBXML.Common
{
    public static class CertificateHelper
    {
        /// <summary>
        /// Prefix for a single failed store add; the certificate subject and the underlying message
        /// follow, separated by a line break.
        /// </summary>
        public const string CANT_INSTALL_CERT = "Nie można zarejestrować certyfikatu ";
        /// <summary>
        /// Prefix for the failure of a whole install run; it already ends with a line break, so the
        /// inner message starts on its own line.
        /// </summary>
        public const string CANT_INSTALL_CERTS = "Nie można zarejestrować certyfikatów.\r\n";

        #region Nazwy wydawców certyfikatów

        /// <summary>
        /// These descriptions are passed to InstalCertificateFromWeb only to label entries in the
        /// error text; they play no part in downloading or installing.
        /// </summary>
        private const string CertificateOfficeUnizeto = "UNIZETO TECHNOLOGIES S.A";
        private const string CertificateOfficeKir = "KIR S.A";
        private const string CertificateOfficeEnigma = "Enigma";
        private const string CertificateOfficeSigillum = "Sigillum";
        private const string CertificateOfficeCentrumMobiCert = "Centrum MobiCert";
        private const string CertificateOfficeSafeTechnologies = "Safe Technologies S.A.";
        private const string CertificateOfficeInternationOfficeCertificate = "Narodowego Centrum Certyfikacji";
        #endregion

        /// <summary>
        /// Metoda instaluje certyfikaty znajdujące się w podpisanym dokumencie xml.
        /// </summary>
        /// <param name="signedDocument">Dokument xml zawierający w sobie jedwne lub więcej certyfikatów.</param>
        public static void InstallCertificates(XmlDocument signedDocument)
        {
            try
            {
                // Certificates taken from documents go to the current user's AddressBook store,
                // not the Root store used for downloaded certificates.
                var store = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadWrite);

                foreach (var cert in GetCertificates(signedDocument))
                {
                    // The Contains check comes first, so a certificate already in the store is
                    // skipped rather than added a second time.
                    if (!store.Certificates.Contains(cert))
                        try
                        {
                            store.Add(cert);
                        }
                        catch (Exception e)
                        {
                            // This exception is caught again by the outer handler below, so the
                            // caller sees both prefixes; the first failure ends the loop and keeps
                            // any certificates added before it.
                            throw new Exception(CANT_INSTALL_CERT + cert.Subject + "\r\n" + e.Message);
                        }
                }

                store.Close();
            }
            catch (Exception e)
            {
                // Any failure is wrapped with the general prefix, whether it comes from opening
                // the store, parsing the document, decoding base64 or adding a certificate; only
                // the inner message text is carried over.
                throw new Exception(CANT_INSTALL_CERTS + e.Message);
            }
        }

        /// <summary>
        /// Metoda instaluje certyfikaty znajdujące się w podpisanym dokumencie xml.
        /// </summary>
        /// <param name="signedFileName">Nazwa pliku xml zawierającego w sobie jedwne lub więcej certyfikatów.</param>
        public static void InstallCertificates(string signedFileName)
        {
            try
            {
                var store = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadWrite);

                // GetCertificates(string) swallows load and parse errors and returns an empty or
                // partial collection, so a missing or malformed file installs nothing and raises
                // no error here.
                foreach (var cert in GetCertificates(signedFileName))
                {
                    if (!store.Certificates.Contains(cert))
                        try
                        {
                            store.Add(cert);
                        }
                        catch (Exception e)
                        {
                            throw new Exception(CANT_INSTALL_CERT + cert.Subject + "\r\n" + e.Message);
                        }
                }
            }
            catch (Exception e)
            {
                throw new Exception(CANT_INSTALL_CERTS + e.Message);
            }
        }

        /// <summary>
        /// Installs one certificate into the named store of the current user. A certificate already
        /// present is left alone, and a failed add is rethrown with the subject in the message.
        /// </summary>
        public static void InstallCertificate(X509Certificate2 c, StoreName storeName)
        {
            var store = new X509Store(storeName, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            if (!store.Certificates.Contains(c))
                try
                {
                    store.Add(c);
                }
                catch (Exception e)
                {
                    throw new Exception(CANT_INSTALL_CERT + c.Subject + "\r\n" + e.Message);
                }
            
            store.Close();
        }

        /// <summary>
        /// Metoda pobiera certyfikat z pod wskazanego linku.
        /// </summary>
        /// <param name="url">Adres, z którego ma pobrany być certyfikat.</param>
        /// <param name="proxy">Proxy wymagane do połączenia z internetem.</param>
        /// <returns>Zwraca certyfikat.</returns>
        public static X509Certificate2 DownloadCertificate(string url, IWebProxy proxy)
        {
            // The request goes through the caller's proxy, and the client is disposed when the
            // block exits, even if the downloaded bytes fail to parse as a certificate.
            using (var wc = new WebClient {Proxy = proxy})
            {
                // Download and parse failures surface as exceptions here; InstalCertificateFromWeb
                // turns them into error text.
                var cert = wc.DownloadData(url);

                if (cert != null)
                    return new X509Certificate2(cert);
                return null;
            }
        }

        /// <summary>
        /// Metoda ma za zadanie pobrać certyfikaty podstawowych centrów certyfikacji
        /// a następnie dodać je do systemu w lokalizacji Trust.
        /// </summary>
        /// <param name="proxy">Proxy wymagane do połączenia z internetem.</param>
        public static void InstallRootCertificates(IWebProxy proxy)
        {
            // Each install call returns either an empty string or a formatted error block, so a
            // failure never stops the remaining downloads. For example, two failing URLs give two
            // blocks in list order and one exception at the end.
            var errors = string.Empty;

            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/CZiC_Centrast_SA.crt", CertificateOfficeInternationOfficeCertificate, proxy, errors);
            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/nccert.crt", CertificateOfficeInternationOfficeCertificate, proxy, errors);

            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/CERTUM_QTSA_2009.cer", CertificateOfficeUnizeto, proxy,
                                              errors);
            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/CERTUM_QCA_2011.crt", CertificateOfficeUnizeto, proxy,
                                              errors);
            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/CERTUM_QOCSP_2011.crt", CertificateOfficeUnizeto, proxy,
                                              errors);
            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/CERTUM_QDVCS_2011.crt", CertificateOfficeUnizeto, proxy,
                                              errors);
            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/CERTUM_QDA_2011.crt", CertificateOfficeUnizeto, proxy, errors);

            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/CENCERT%20QCA.cer", CertificateOfficeSafeTechnologies, proxy,
                                              errors);
            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/CENCERT%20QTSA.cer", CertificateOfficeSafeTechnologies, proxy,
                                              errors);
            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/CENCERT%20OCSP.cer", CertificateOfficeSafeTechnologies, proxy,
                                              errors);
            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/CENCERT%20QTSA1.cer", CertificateOfficeSafeTechnologies, proxy,
                                              errors);
            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/CENCERT%20OCSP2010.cer", CertificateOfficeSafeTechnologies, proxy,
                                              errors);

            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/CenCert_1qca.cer", CertificateOfficeEnigma, proxy, errors);
            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/CenCert_1tsa.cer", CertificateOfficeEnigma, proxy, errors);
            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/CenCert_1ocsp.cer", CertificateOfficeEnigma, proxy, errors);

            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/Sigillum_2012.crt", CertificateOfficeKir, proxy, errors);
            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/SIGILLUM_QTSA_2012.crt", CertificateOfficeKir, proxy, errors);
            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/Sigillum%20PCCE%2003.04.09.cer", CertificateOfficeKir, proxy,
                                              errors);

            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/SZAFIR_KIR_2011.crt", CertificateOfficeKir, proxy, errors);
            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/SZAFIR_TSA1.cer", CertificateOfficeKir, proxy, errors);
            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/SZAFIR_TSA_2012.crt", CertificateOfficeKir, proxy, errors);
            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/COPE_SZAFIR.cer", CertificateOfficeKir, proxy, errors);

            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/Mobicert.cer", CertificateOfficeCentrumMobiCert, proxy,
                                              errors);
            errors += InstalCertificateFromWeb("https://www.nccert.pl/files/MOBICERT_QCA_2013.crt", CertificateOfficeCentrumMobiCert, proxy,
                                              errors);

            // The exception is raised only after every download has been tried; when all succeed
            // the string stays empty and the method returns normally.
            if (errors != String.Empty)
                throw new Exception(errors);
        }

        /// <summary>
        /// Never throws: an exception from the download or the install becomes the returned message
        /// naming the description, the URL and the exception text, and success returns an empty
        /// string.
        /// </summary>
        private static string InstalCertificateFromWeb(string certificatePath, string certDescription, IWebProxy proxy, string errors)
        {
            try
            {
                var certificat = DownloadCertificate(certificatePath, proxy);

                // Downloaded certificates go into the current user's Root store, unlike document
                // certificates, which go into AddressBook.
                if (certificat != null)
                    InstallCertificate(certificat, StoreName.Root);
            }
            catch (Exception e)
            {

                return String.Format("Błąd podczas instalowania certyfikatu '{0}' znajdującego się pod adresem " +
                                     "'{1}'.\r\n{2}\r\n", certDescription, certificatePath, e.Message);
            }
            return String.Empty;
        }

        public static Dictionary<StoreName, X509Certificate2> FindCertificate(Org.BouncyCastle.Math.BigInteger serialNumber)
        {
            // The serial's bytes become a hex string without separators for FindBySerialNumber;
            // for example, bytes 0x01 and 0xAB give "01-AB" and then "01AB".
            return FindCertificate(BitConverter.ToString(serialNumber.ToByteArray()).Replace("-", "").Trim());
        }

        /// <summary>
        /// Returns one entry for each StoreName whose current-user or local-machine store holds the
        /// serial; an empty dictionary means no store did.
        /// </summary>
        public static Dictionary<StoreName, X509Certificate2> FindCertificate(string serialNumber)
        {
            var foundedCertificates = new Dictionary<StoreName, X509Certificate2>();

            // Enum.GetValues yields every defined StoreName, so each store is opened and searched
            // in turn; because each name is visited once, Add never meets a duplicate key.
            var storeNames = Enum.GetValues(typeof(StoreName));

            foreach (StoreName storeName in storeNames)
            {
                var found = FindCertificate(serialNumber, storeName);
                if (found != null) foundedCertificates.Add(storeName, found);
            }

            return foundedCertificates;
        }

        /// <summary>
        /// Walks the stores like FindCertificate(string) but stops at the first store with a match,
        /// so the result depends on the StoreName order; it returns null when no store holds the
        /// serial.
        /// </summary>
        public static X509Certificate2 FindFirstCertificate(string serialNumber)
        {
            var storeNames = Enum.GetValues(typeof(StoreName));

            foreach (StoreName storeName in storeNames)
            {
                var found = FindCertificate(serialNumber, storeName);
                if (found != null) return found;
            }

            return null;
        }

        /// <summary>
        /// Searches the current user's store first and falls back to the local machine only when
        /// that search finds nothing. validOnly is false, so certificates are returned whatever
        /// their validity.
        /// </summary>
        public static X509Certificate2 FindCertificate(string serialNumber, StoreName storeName)
        {
            var store = new X509Store(storeName, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            var found = store.Certificates.Find(X509FindType.FindBySerialNumber, serialNumber, false);
            if (found.Count > 0)
            {
                // When several certificates match, only the first one is returned.
                return found[0];
            }

            var store2 = new X509Store(storeName, StoreLocation.LocalMachine);
            store2.Open(OpenFlags.ReadOnly);
            found = store2.Certificates.Find(X509FindType.FindBySerialNumber, serialNumber, false);
            if (found.Count > 0)
            {
                return found[0];
            }

            return null;
        }
        

        /// <summary>
        /// Metoda służąca do wyszukania certyfikatów używanych w podanyk pliku XML.
        /// </summary>
        /// <param name="signedFileName">Nazwa pliku XML, w którym mają zostać odnalezione certyfikaty.</param>
        /// <returns>Kolekcja certyfikatów.</returns>
        public static Collection<X509Certificate2> GetCertificates(string signedFileName)
        {
            // The collection is created before the try, so the caller always gets one: empty if
            // loading fails, or partly filled if a later element fails to decode.
            var certs = new Collection<X509Certificate2>();
            try
            {
                var doc = new XmlDocument();
                doc.Load(signedFileName);
                getCertificates(ref certs, doc);
            }
            catch
            {
            }
            return certs;
        }

        /// <summary>
        /// Metoda służąca do wyszukania certyfikatów używanych w przekazanym dokumencie XML.
        /// </summary>
        /// <param name="signedDocument">Dokument xml, w którym mają zostać odnalezione certyfikaty.</param>
        /// <returns>Kolekcja certyfikatów.</returns>
        public static Collection<X509Certificate2> GetCertificates(XmlDocument signedDocument)
        {
            var certs = new Collection<X509Certificate2>();
            // Unlike the file overload, this one catches no errors, so parse and decode failures
            // reach the caller.
            getCertificates(ref certs, signedDocument);
            return certs;
        }

        private static void getCertificates(ref Collection<X509Certificate2> certs, XmlDocument doc)
        {
            // The document is serialized and parsed again with LINQ to XML so elements can be
            // matched by local name, ignoring namespaces; X509Certificate elements at any depth,
            // including the root, are taken.
            var xdoc = XElement.Parse(doc.OuterXml);
            var descs = xdoc.DescendantsAndSelf().Where(xe => xe.Name.LocalName == "X509Certificate");
            foreach (var xe in descs)
            {
                // The element text must be base64 certificate bytes; a bad value throws and stops
                // the scan, keeping the certificates already added.
                certs.Add(new X509Certificate2(Convert.FromBase64String(xe.Value)));
            }
        }
    }
}
