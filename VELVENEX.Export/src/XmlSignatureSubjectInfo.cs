/*
 * Parses a comma-separated distinguished-name string into named fields: common name, country,
 * state, locality, organization, given name and surname. The string comes either directly or from
 * the text of an X509SubjectName element in signature XML. Both public constructors first run the
 * private one, which sets every field to empty and Loaded to false, then pass the string to
 * RecognizeSubjectName. Fields whose key never appears stay empty rather than null.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Export
{
    internal class XmlSignatureSubjectInfo
    {
        /// <summary>
        /// 加载
        /// </summary>
        public bool Loaded { get; private set; }
        /// <summary>
        /// CN
        /// </summary>
        public string Subject { get; set; }
        /// <summary>
        /// C
        /// </summary>
        public string Country { get; set; }
        /// <summary>
        /// S
        /// </summary>
        public string State { get; set; }

        public string Location { get; set; }
        /// <summary>
        /// O
        /// </summary>
        public string Organization { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        private XmlSignatureSubjectInfo()
        {
            Subject = string.Empty;
            Country = string.Empty;
            State = string.Empty;
            Location = string.Empty;
            Organization = string.Empty;
            FirstName=String.Empty;
            LastName=String.Empty;
            Loaded = false;
        }
        /// <summary>
        /// Accepts either the X509SubjectName element itself or any ancestor of it. Matching uses
        /// the local name only, so the namespace is ignored, and the first match in document order
        /// is used. A null element or one with no match leaves Loaded false.
        /// </summary>
        public XmlSignatureSubjectInfo(XElement xml):this()
        {
            if(xml.IsNotNull())
            {
                XElement x509 = null;
                if (xml.Name.LocalName != "X509SubjectName")
                {
                    x509 = xml.Descendants()
                        .Where(x => x.Name.LocalName == "X509SubjectName")
                        .FirstOrDefault();
                }
                else
                {
                    x509 = xml;
                }

                if (x509.IsNotNull())
                {
                    string rid = x509.Value;

                    RecognizeSubjectName(rid);
                }
            }
        }

        public XmlSignatureSubjectInfo(string s):this()
        {
            RecognizeSubjectName(s);
        }

        private void RecognizeSubjectName(string s)
        {
            //--字符串：KeyName: CN=xxx,OU=Unit,O=xxx,L=xx,S=xxx,C=CN
            if (s.IsNotNullOrEmpty())
            {
                // Loaded becomes true for any non-empty string, even when none of its keys is
                // recognized.
                Loaded = true;
                // Each comma starts a new key=value piece, so a value holding its own comma is cut
                // at that comma.
                string[] subjects = s.Split(',');
                foreach (var subject in subjects)
                {
                    // A piece with no '=' gives a one-item array and is skipped. For "O=a=b",
                    // kv[1] is only "a".
                    var kv = subject.Split('=');
                    if (kv.IsNotNull()&& kv.Length>1)
                    {
                        // Only the key is trimmed, so " O=Acme" still sets Organization to "Acme",
                        // but "CN= Ann" keeps the leading space in Subject. Keys are
                        // case-sensitive, and unlisted keys such as OU are ignored. A repeated key
                        // overwrites the earlier value, so the last one wins.
                        switch (kv[0].Trim())
                        {
                            case "C":
                                {
                                    Country = kv[1];
                                    break;
                                }
                            case "S":
                            case "ST":
                                {
                                    State = kv[1];
                                    break;
                                }
                            case "L":
                                {
                                    Location = kv[1];
                                    break;
                                }
                            case "O":
                                {
                                    Organization = kv[1];
                                    break;
                                }
                            case "G":
                            // The dotted forms set the same fields as G and SN.
                            case "2.5.4.42":
                                {
                                    FirstName = kv[1];
                                    break;
                                }
                            case "SN":
                            case "2.5.4.4":
                                {
                                    LastName = kv[1];
                                    break;
                                }
                            case "CN":
                                {
                                    Subject = kv[1];
                                    break;
                                }
                        }

                    }
                }
            }
        }
    }
}
