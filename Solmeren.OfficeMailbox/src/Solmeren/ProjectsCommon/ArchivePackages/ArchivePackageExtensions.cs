/*
 * Adds request handling to ArchivePackage. GetRequestPath finds the request XML file in the
 * package's "Wniosek" document. GetRequest reads a symbol from that XML and loads the matching
 * request class. VerifyRequest passes the same path to signature verification. Both later methods
 * depend on GetRequestPath, and both return null when no request file is found.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Solmeren.OfficeMailbox.Request;
using Solmeren.Security.SBXML.Verification;

namespace Solmeren.ProjectsCommon.ArchivePackages
{
    public static class ArchivePackageExtensions
    {
        /// <summary>
        /// Pobierz ścieżkę do pliku wniosku paczki archiwalnej
        /// </summary>
        /// <param name="package">Paczka archiwalna</param>
        /// <returns>Ścieżka do pliku wniosku</returns>
        public static string GetRequestPath(this ArchivePackage package)
        {
            // pobieramy sekcję dokumentów wniosku
            ArchivePackageDocument requestDocs = package.GetDocument("Wniosek");
            // A missing "Wniosek" document leads to the empty string below.
            if (requestDocs != null)
            {
                // znajdujemy plik z wnioskiem (np. Wniosek.xml)
                foreach (FileInfo file in requestDocs.Files)
                {
                    // Contains matches any name that includes "Wniosek.xml", for example
                    // "Kopia_Wniosek.xml". The first listed file that also exists on disk wins.
                    if (file.Name.Contains("Wniosek.xml") && File.Exists(file.FullName))
                    {
                        return file.FullName;
                    }
                }
            }
            // The empty string, not null, signals that no request file was found; callers test it
            // with IsNullOrEmpty.
            return string.Empty;
        }

        /// <summary>
        /// Pobierz wniosek z paczki archiwalnej
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        public static IBaseRequest GetRequest(this ArchivePackage package)
        {
            // Stays null when there is no request file, no symbol, an empty symbol or an
            // unrecognised symbol.
            IBaseRequest request = null;

            // sczytujemy plik wniosku
            string filePath = GetRequestPath(package);
            if (!string.IsNullOrEmpty(filePath))
            {
                // sprawdzamy jego numer symbolu NOA
                System.Xml.Linq.XElement wniosekXml;
                // DTDs are ignored and no resolver is set, so DTD and external entity references
                // in the request file are not fetched while it is read.
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                readerSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(filePath, readerSettings))
                {
                    wniosekXml = System.Xml.Linq.XElement.Load(reader);
                }
                // Searches all descendants by local name, in any namespace, for an Identyfikator
                // whose typIdentyfikatora attribute is "Symbol". Only the first match is used.
                IEnumerable<System.Xml.Linq.XElement> symboleEx = 
                    wniosekXml.Descendants().Where(xe => xe.Name.LocalName == "Identyfikator" && (string)xe.Attribute("typIdentyfikatora") == "Symbol");
                if (symboleEx.Count() > 0)
                {
                    System.Xml.Linq.XElement symbolEx = symboleEx.First();
                    // The symbol is the text of the first child node, which is cast to an element.
                    // If that first node is text or a comment, the cast yields null and reading
                    // Value throws.
                    string symbol = (symbolEx.FirstNode as System.Xml.Linq.XElement).Value;
                    if (!string.IsNullOrEmpty(symbol))
                    {
                        // Matching is exact and case-sensitive. Each matched branch loads the file
                        // again through its own request class, so the XML is read twice. A symbol
                        // outside these five cases returns null.
                        switch (symbol)
                        {
                            // DPR XML
                            case "AN_F.W.MSWIA":
                                request = new Solmeren.OfficeMailbox.Request.XmlRequest().Load(filePath);
                                break;
                            // DPR BIN (AN_F.W.O.O.A.B)
                            case "AN_F.W.O.O.A.B":
                                request = new Solmeren.OfficeMailbox.Request.NonXmlRequest().Load(filePath);
                                break;
                            // DPR ZH
                            case "FO.01":
                                request = new Solmeren.OfficeMailbox.Request.ESPGeneralRequest().Load(filePath);
                                break;
                            // Zadanie cofnięcia
                            case "AN_F.W.A.N":
                                request = new Solmeren.OfficeMailbox.Request.WithdrawalRequest().Load(filePath);
                                break;
                            // Wniosek ogólny (stara forma, tylko do załatwienia spraw "w toku")
                            case "AN_F.W.O":
                                request = new Solmeren.OfficeMailbox.Request.GeneralRequest().Load(filePath);
                                break;
                        }
                    }
                }
            }

            return request;
        }

        /// <summary>
        /// Walidacja podpisu pliku wniosku znajdującego się w paczce archiwalnej
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        public static SignaturesVerifyInfo VerifyRequest(this ArchivePackage package)
        {
            if (package != null)
            {
                string requestPath = GetRequestPath(package);
                if (!string.IsNullOrEmpty(requestPath) && File.Exists(requestPath))
                {
                    return VerificationController.Verify(requestPath);
                }
            }
            return null;
        }
    }
}
