/*
 * Reads display data from one XML-DSig Signature element: subject and issuer names parsed into
 * key/value dictionaries, the signing time, the embedded certificate, the Id, and whether and what
 * it countersigns. The constructor fills the dictionaries and SigningTime once, while the other
 * properties query the stored element on each access. Lookups match elements by local name only.
 * Unless stated otherwise they search all descendants, so elements inside nested countersignatures
 * can be found too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;

namespace Solmeren.Security.Forms.SignatureInfos
{
    public sealed class DigitalSignature
    {
        /// <summary>
        /// Filled by the constructor from X509SubjectName, and from KeyName when no CN was found;
        /// keys are attribute names such as CN or O.
        /// </summary>
        private Dictionary<string, string> m_X509SubjectName = new Dictionary<string, string>();
        public Dictionary<string, string> X509SubjectName
        {
            get
            {
                return m_X509SubjectName;
            }
        }

        private Dictionary<string, string> m_X509IssuerName = new Dictionary<string, string>();
        public Dictionary<string,string> X509IssuerName
        {
            get
            {
                return m_X509IssuerName;
            }
        }

        public string CnSubjectName
        {
            get
            {
                string CnSubjectName = String.Empty;
                if (X509SubjectName != null)
                {
                    // Dictionary keys are unique, so at most one pair matches; its value is
                    // returned trimmed, otherwise the empty string.
                    var cnpair = X509SubjectName.Where(xe => xe.Key == "CN");
                    if (cnpair.Count() > 0)
                    {
                        return cnpair.First().Value.Trim();
                    }
                }
                return CnSubjectName;
            }
        }

        public X509Certificate2 Certificate
        {
            get
            {
                X509Certificate2 cert = null;
                string tagName = "X509Certificate";
                // The first X509Certificate descendant in document order is base64-decoded and
                // loaded into a new X509Certificate2 on every read. Text that is not valid base64
                // makes Convert throw FormatException. The result is null when there is no such
                // element or it is empty.
                var xcerts = DSSignatureElement.Descendants().Where(xe => xe.Name.LocalName == tagName);
                if (xcerts.Count() > 0)
                {
                    XElement xcert = xcerts.First();
                    if (xcert != null && !string.IsNullOrEmpty(xcert.Value))
                    {
                        cert = new X509Certificate2(Convert.FromBase64String(xcert.Value));
                    }
                }
                return cert;
            }
        }

        /// <summary>
        /// Stays DateTime.MinValue when the element has no SigningTime descendant.
        /// </summary>
        public DateTime SigningTime { get; private set; }

        public XElement DSSignatureElement { get; private set; }
        public bool WithoutDateAndNumber
        {
            get
            {
                //To sprawdzenie, czy wszystkie podpisane zostaly bez numeru i daty dokumetu
                var xpaths = DSSignatureElement.Descendants().Where(xe => xe.Name.LocalName == "XPath" && xe.Value == "not(contains(local-name(),'numer')) and not(contains(local-name(),'data')) and not(ancestor-or-self::ds:Signature)" || xe.Value == "not(ancestor-or-self::a:metryka)");
                return xpaths.Count() > 0;
            }
        }

        /// <summary>
        /// The Id attribute of the ds:Signature element; empty when it has none.
        /// </summary>
        public string Id
        {
            get
            {
                XAttribute id = DSSignatureElement.Attribute("Id");
                return id != null ? id.Value : String.Empty;
            }
        }

        /// <summary>
        /// A countersignature is a ds:Signature held in a CounterSignature element of another
        /// signature's unsigned properties.
        /// </summary>
        public bool IsCounterSignature
        {
            get
            {
                return DSSignatureElement.Ancestors().Any(xe => xe.Name.LocalName == "CounterSignature");
            }
        }

        /// <summary>
        /// For a countersignature the ds:Signature element it countersigns, else null.
        /// </summary>
        public XElement ParentDSSignatureElement
        {
            get
            {
                if (!IsCounterSignature)
                {
                    return null;
                }
                // Ancestors yields the nearest ancestor first, so this is the closest enclosing
                // Signature in the same namespace, the one whose properties hold the
                // CounterSignature.
                return DSSignatureElement.Ancestors(XName.Get("Signature", DSSignatureElement.Name.NamespaceName)).FirstOrDefault();
            }
        }

        /// <summary>
        /// The commitment type of the signature's own signed properties: the name after '#' of its
        /// identifier (e.g. ProofOfApproval). Empty when none is given.
        /// </summary>
        public string CommitmentTypeIndication
        {
            get
            {
                // Elements of nested countersignatures are left out.
                var identifiers = DSSignatureElement.Descendants().Where(xe => xe.Name.LocalName == "Identifier"
                    && xe.Ancestors().Any(a => a.Name.LocalName == "CommitmentTypeIndication")
                    && xe.Ancestors(DSSignatureElement.Name).First() == DSSignatureElement);
                if (identifiers.Count() > 0)
                {
                    string identifier = identifiers.First().Value.Trim();
                    // LastIndexOf returns -1 when there is no '#', so the whole identifier is
                    // returned; for "abc#ProofOfApproval" the '#' is at index 3 and Substring(4)
                    // gives ProofOfApproval.
                    return identifier.Substring(identifier.LastIndexOf('#') + 1);
                }
                return String.Empty;
            }
        }
        
        public DigitalSignature(XElement dsSignatureElement)
        {
            // With a null element nothing is read: the dictionaries stay empty and
            // DSSignatureElement stays null.
            if (dsSignatureElement != null)
            {
                this.DSSignatureElement = dsSignatureElement;
                // Subject names are read first so that the CN check below sees them.
                extractX509NamesCollection("X509SubjectName");
                //extractos X509SubjecName dla niektorych certyfikatow jest\
                //umieszczany w tagu KeyName
                if (!X509SubjectName.ContainsKey("CN"))
                {
                    var keyNames = dsSignatureElement.Descendants().Where(xe => xe.Name.LocalName == "KeyName");
                    if (keyNames.Count() > 0)
                    {
                        // The KeyName text is stored untrimmed; CnSubjectName trims it on read.
                        X509SubjectName.Add("CN", keyNames.First().Value);
                    }
                }
                extractX509NamesCollection("X509IssuerName");
                extractSigningTime();
            }
        }

        private void extractSigningTime()
        {
            var xsigningtimes = DSSignatureElement.Descendants().Where(xe => xe.Name.LocalName == "SigningTime");
            if (xsigningtimes.Count() > 0)
            {
                // Only the first SigningTime in document order is used; Convert.ToDateTime parses
                // it with the current culture and throws FormatException if it cannot.
                this.SigningTime = Convert.ToDateTime(xsigningtimes.First().Value);
            }
        }

        /// <summary>
        /// Parses the first element with the given local name as comma-separated key=value pairs
        /// into the dictionary chosen by tagName. For example, "CN=Example, O=Org, C=PL" gives CN
        /// to Example, O to Org and C to PL.
        /// </summary>
        private void extractX509NamesCollection(string tagName)
        {
            var xsubjectnames = DSSignatureElement.Descendants().Where(xe => xe.Name.LocalName == tagName);
            if (xsubjectnames.Count() > 0)
            {
                string content = xsubjectnames.First().Value;
                if (!string.IsNullOrEmpty(content))
                {
                    string[] ss = content.Split(new[] { ',' });
                    if (ss.Length > 0)
                    {
                        foreach (string s in ss)
                        {
                            string[] elem = s.Split(new[] { '=' });
                            // Pieces without '=' are skipped; with more than one '=', only the
                            // text between the first and second '=' is kept as the value.
                            if (elem.Length > 1)
                            {
                                // Keys and values are trimmed, and a key already present keeps its
                                // first value.
                                if (tagName == "X509SubjectName" && !X509SubjectName.ContainsKey(elem[0].Trim()))
                                {
                                    X509SubjectName.Add(elem[0].Trim(), elem[1].Trim());
                                }
                                if (tagName == "X509IssuerName" && !X509IssuerName.ContainsKey(elem[0].Trim()))
                                {
                                    X509IssuerName.Add(elem[0].Trim(), elem[1].Trim());
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
