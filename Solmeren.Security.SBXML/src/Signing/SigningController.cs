/*
 * Updates, signs and formats XML documents and detached files as XAdES signatures with the
 * SecureBlackbox XML classes. GetDocument and SaveDocument load and write files;
 * ChangeDateAndNumber and ChangeDateAndNumberInAttachments edit values in the loaded DOM and write
 * the file back. GetSigner builds references, XAdES qualifying properties and the signature in one
 * go, and UpdateSigner can be called again after AddReferenceToFile to rebuild the data object
 * formats and digests. The shared onFormatElement and onFormatText handlers lay out the saved
 * signature, and the only shared state is the Initialized flag set once by Initialize.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SBXML;
using SBXMLAdESIntf;
using SBXMLAdES;
using Solmeren.Common;
using System.Xml.Linq;
using System.Windows.Forms;
using Solmeren.Security.SBXML.Common;
using SBX509;
using SBXMLCore;
using SBXMLSec;
using SBXMLSig;
using System.Net;
using SBHTTPTSPClient;
using SBTSPClient;
using SBHTTPSClient;
using System.ComponentModel;
using SBCustomCertStorage;

namespace Solmeren.Security.SBXML.Signing
{
    /// <summary>
    /// Klasa podpisująca dokumenty elektroniczne.
    /// </summary>
    public static class SigningController
    {
        /// <summary>
        /// Pairs a do-aktu node with the id attribute of the zalacznik element that encloses it, so
        /// a caller can find an attachment header by id.
        /// </summary>
        class AttachmentHeaderNodeInfo
        {
            #region properties

            public string AttachmentId { get; set; }

            public SBXMLCore.TElXMLDOMNode Node { get; set; }

            #endregion
        }

        /// <summary>
        /// XPath filter expressions used by getMainReference; the "a" and "ds" prefixes in them are
        /// bound in that method's transform namespace maps.
        /// </summary>
        public const string COUNTER_SIGNED_OPTION = "not(ancestor-or-self::a:metryka)";
        public const string COUNTER_SIGNED_OPTION_ATTACHMENTS = "not(ancestor-or-self::a:do-aktu)";
        public const string FULL_SIGNED_OPTION = "not(ancestor-or-self::ds:Signature)";
        public const string XMLDSIG_NAMESPACE = "http://www.w3.org/2000/09/xmldsig#";
        public const string CERTUM_TSP = "http://time.certum.pl";
        public const string PEMI_TSP = "http://tsa.pemi.pl/timestamp/";

        [DefaultValue(false)]
        public static bool Initialized { get; private set; }
        
        /// <summary>
        /// Nalett wykonać na samym początku. Inicjuje podpisywanie i ładuje klucze.
        /// </summary>
        public static void Initialize()
        {
            // The license key is set only on the first call; later calls do nothing.
            // ChangeDateAndNumber and ChangeDateAndNumberInAttachments call this themselves, but
            // the signing methods do not.
            if (!Initialized)
            {
                string lk = @"YOUR-SECUREBLACKBOX-LICENSE-KEY";
                SBUtils.__Global.SetLicenseKey(lk);
                Initialized = true;
            }
        }

        #region Methods

        /// <summary>
        /// Replaces the content of the first do-aktu header whose enclosing zalacznik has the given
        /// id with the child nodes of element, then overwrites the file. If no header matches, the
        /// file is not written.
        /// </summary>
        public static void ChangeDateAndNumberInAttachments(string filename, string attachmentId, XElement element)
        {
            if (!Initialized)
            {
                Initialize();
            }

            TElXMLDOMDocument doc = GetDocument(filename);

            if (doc != null)
            {
                AttachmentHeaderNodeInfo[] nodeInfos = getAttachmentHeadersNodes(doc);

                if (nodeInfos != null && nodeInfos.Length > 0)
                {
                    for (int i = 0; i < nodeInfos.Length; i++)
                    {
                        AttachmentHeaderNodeInfo nodeInfo = nodeInfos[i];
                        // Only the first match is changed, because the method saves and returns
                        // inside this branch.
                        if (nodeInfo.AttachmentId == attachmentId)
                        {
                            TElXMLDOMElement nel = nodeInfo.Node as TElXMLDOMElement;
                            if (nel != null)
                            {
                                // InnerXml serializes the children of element; the result is
                                // passed through the Remove helper with the namespace declaration
                                // string before it becomes the node's InnerXML.
                                nel.InnerXML = (InnerXml(element)).Remove("xmlns=\"http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02\"");
                            }

                            // The document is saved even when the matching node is not an element,
                            // in which case the file is rewritten unchanged.
                            SaveDocument(doc, filename);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Concatenates the ToString output of every child node and trims the result; a null
        /// element gives an empty string.
        /// </summary>
        private static string InnerXml(this XElement element)
        {
            if (element != null)
            {
                StringBuilder sb = new StringBuilder();
                foreach (XNode node in element.Nodes())
                {
                    sb.Append(node.ToString());
                }
                return sb.ToString().Trim();
            }

            return string.Empty;
        }

        /// <summary>
        /// Collects the headers into a list starting from the document root and returns them as an
        /// array, which is empty when no zalaczniki element exists.
        /// </summary>
        private static AttachmentHeaderNodeInfo[] getAttachmentHeadersNodes(TElXMLDOMDocument doc)
        {
            List<AttachmentHeaderNodeInfo> nellist = new List<AttachmentHeaderNodeInfo>();
            addAttachmentHeadersNodesList(nellist, doc.DocumentElement);
            return nellist.ToArray();
        }

        /// <summary>
        /// Walks zalaczniki, then zalacznik, then do-aktu elements in the document's namespace.
        /// Every do-aktu found under a zalacznik is added with that zalacznik's id, and the method
        /// then recurses into the zalacznik.
        /// </summary>
        private static void addAttachmentHeadersNodesList(List<AttachmentHeaderNodeInfo> list, TElXMLDOMElement e)
        {
            TElXMLDOMNodeList zlist = e.GetElementsByTagNameNS("http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02", "zalaczniki");
            if (zlist != null && zlist.Length > 0)
            {
                for (int z = 0; z < zlist.Length; z++)
                {
                    TElXMLDOMElement zel = zlist[z] as TElXMLDOMElement;
                    if (zel != null)
                    {
                        TElXMLDOMNodeList list1 = zel.GetElementsByTagNameNS("http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02", "zalacznik");
                        if (list1 != null && list1.Length > 0)
                        {
                            for (int z1 = 0; z1 < list1.Length; z1++)
                            {
                                TElXMLDOMElement z1el = list1[z1] as TElXMLDOMElement;
                                if (z1el != null)
                                {
                                    TElXMLDOMNodeList list2 = z1el.GetElementsByTagNameNS("http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02", "do-aktu");
                                    if (list2 != null && list2.Length > 0)
                                    {
                                        // Stays empty when the zalacznik has no attribute whose
                                        // local name is id; the headers are then stored with an
                                        // empty id.
                                        string id = string.Empty;

                                        if (z1el.HasAttributes())
                                        {
                                            for (int attr = 0; attr < z1el.Attributes.Length; attr++)
                                            {
                                                TElXMLDOMNode node = z1el.Attributes[attr];
                                                if (node.LocalName == "id")
                                                {
                                                    id = node.NodeValue;
                                                    break;
                                                }
                                            }
                                        }

                                        // Each do-aktu under the same zalacznik gets the same id,
                                        // so one id can map to several headers.
                                        for (int i = 0; i < list2.Length; i++)
                                        {
                                            list.Add(new AttachmentHeaderNodeInfo { Node = list2[i], AttachmentId = id });
                                        }
                                    }

                                    addAttachmentHeadersNodesList(list, z1el);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the data and numer attributes on the document's metryka element, or on metryczka
        /// when there is no metryka, and saves the file only when one of them was found.
        /// </summary>
        public static void ChangeDateAndNumber(string filename, string number, string date)
        {
            if (!Initialized)
            {
                Initialize();
            }

            TElXMLDOMNode node = null;

            TElXMLDOMDocument doc = GetDocument(filename);

            if (doc != null)
            {
                // Only the first element with this name is used.
                TElXMLDOMNodeList list = doc.DocumentElement.GetElementsByTagNameNS("http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02", "metryka");
                if (list != null && list.Length > 0)
                {
                    node = list[0];
                }
                else
                {
                    list = doc.DocumentElement.GetElementsByTagNameNS("http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02", "metryczka");
                    if (list != null && list.Length > 0)
                    {
                        node = list[0];
                    }
                }

                if (node != null)
                {
                    // Only attributes that already exist are changed; a missing data or numer
                    // attribute is not added.
                    for (int i = 0; i < node.Attributes.Count; i++)
                    {
                        TElXMLDOMNode attr = node.Attributes[i];

                        if (attr.LocalName == "data")
                        {
                            attr.NodeValue = date;
                        }
                        else if (attr.LocalName == "numer")
                        {
                            attr.NodeValue = number;
                        }
                    }

                    SaveDocument(doc, filename);
                }
            }
        }

        /// <summary>
        /// Copies the host and port of the system default proxy into settings and clears the proxy
        /// user name and password. If the helper returns no WebProxy, settings is returned
        /// unchanged.
        /// </summary>
        public static SignSettings GetProxySettings(SignSettings settings)
        {
            // GetPropertyValue is a helper that reads a property named WebProxy from the default
            // proxy object.
            var proxy = WebRequest.DefaultWebProxy.GetPropertyValue<WebProxy>("WebProxy");
            if (proxy != null)
            {
                var hasProxy = proxy.Address != null;

                settings.ProxyUse = hasProxy;

                if (hasProxy)
                {
                    settings.ProxyHost = proxy.Address.Host;
                    settings.ProxyPort = proxy.Address.Port;
                    settings.ProxyUserName = string.Empty;
                    settings.ProxyPassword = string.Empty;
                }
                else
                {
                    settings.ProxyHost = string.Empty;
                    // Without a proxy address, ProxyUse is false, and the host, port and
                    // credentials are reset to these defaults.
                    settings.ProxyPort = 80;
                    settings.ProxyUserName = string.Empty;
                    settings.ProxyPassword = string.Empty;
                }
            }

            return settings;
        }

        /// <summary>
        /// Signs settings.FileName as a detached XAdES signature and writes the signature to
        /// destFilePath, or next to the file when no path is given. Returns the path written.
        /// </summary>
        public static string SignDetachedFile(SignSettings settings, string destFilePath)
        {
            if (settings.FileName == null)
            {
                throw new Exception("Nie przekazano nazwy pliku.");
            }

            // The proxy values must be set before getXAdESSigner runs below, because getTSPClient
            // copies them into the timestamp client.
            settings = GetProxySettings(settings);

            string filePath = string.IsNullOrEmpty(destFilePath) ? Path.ChangeExtension(settings.FileName, "xades") : destFilePath;

            // The signer and the XAdES processor are given a placeholder document whose root is an
            // element named empty.
            TElXMLDOMDocument doc = new TElXMLDOMDocument();
            doc.AppendChild(doc.CreateElement("empty"));

            using (TElXMLSigner signer = new TElXMLSigner())
            {
                signer.SignatureType = 1;
                signer.CanonicalizationMethod = 1;
                signer.MACMethod = settings.GetHMACMethod();
                signer.KeyName = getKeyName(settings.Certificate);
                signer.KeyData = getKeyData(settings.Certificate);
                signer.IncludeKey = true;
                signer.SignatureMethodType = 0;
                signer.SignatureMethod = settings.GetSignatureMethod();
                // Makes a single reference whose URI is only the file name, so the signed file is
                // found by name relative to the signature.
                signer.References = getReferences(settings.FileName, settings);
                signer.XAdESProcessor = getXAdESSigner(doc, settings);
                
                addDataObjectsFormat(signer, settings);

                signer.OnFormatElement +=new SBXMLSec.TSBXMLFormatElementEvent(onFormatElement);
                signer.OnFormatText +=new SBXMLSec.TSBXMLFormatTextEvent(onFormatText);

                // Digests are computed before GenerateSignature, which signs over them.
                signer.UpdateReferencesDigest();
                signer.GenerateSignature();
                signer.Signature.SignaturePrefix = "ds";

                TElXMLDOMNode outEl = doc.DocumentElement;
                // Save writes the signature under the placeholder root. Its first child is then
                // cloned into a fresh document, so the empty element is not written to the file.
                signer.Save(ref outEl);

                if (outEl != null)
                {
                    TElXMLDOMDocument outDoc = new TElXMLDOMDocument();
                    outDoc.AppendChild(outEl.FirstChild.CloneNode(true, outDoc));
                    SaveDocument(outDoc, filePath);
                }
            }

            return filePath;
        }

        /// <summary>
        /// Builds one reference for a detached file: the URI is the bare file name, the whole file
        /// is read into memory as URIData, and the ID gets a generated suffix.
        /// </summary>
        static TElXMLReferenceList getReferences(string filePath, SignSettings settings)
        {
            TElXMLReferenceList references = new TElXMLReferenceList();

            references.Add(new TElXMLReference
            {
                URI = Path.GetFileName(filePath),
                URIData = File.ReadAllBytes(filePath),
                DigestMethod = settings.GetDigestMethod(),
                ID = "Reference-" + String.Empty.GenerateId(),
            });

            return references;
        }

        /// <summary>
        /// Adds a reference to a file that sits beside settings.FileName, unless a reference with
        /// the same URI already exists. Call UpdateSigner afterwards so the digests and data object
        /// formats include it.
        /// </summary>
        public static void AddReferenceToFile(string filePath, TElXMLSigner signer, SignSettings settings)
        {
            if (signer.References == null)
            {
                signer.References = new TElXMLReferenceList();
            }

            // The trailing backslash makes the prefix passed to Remove include the separator, so
            // the resulting URI does not begin with one.
            string fileDir = Path.GetDirectoryName(settings.FileName);
            if (!fileDir.EndsWith("\\"))
            {
                fileDir += "\\";
            }

            // Backslashes become forward slashes, so the URI uses URI path separators.
            string id = filePath.Remove(fileDir).Replace("\\", "/");

            // A duplicate URI is ignored, so calling this twice for the same file adds one
            // reference.
            for (int i = 0; i < signer.References.Count; i++)
            {
                TElXMLReference reference = signer.References[i];
                if (reference.URI == id)
                {
                    return;
                }
            }

            signer.References.Add(new TElXMLReference
            {
                URI = id,
                URIData = File.ReadAllBytes(filePath),
                DigestMethod = settings.GetDigestMethod(),
                ID = "Reference-" + String.Empty.GenerateId(),
            });
        }

        /// <summary>
        /// Unlike GetDocument(string), this returns null when the file does not exist.
        /// </summary>
        public static SBXMLCore.TElXMLDOMDocument GetDocument(SignSettings settings)
        {
            string filename = settings.FileName;

            if (filename.FileExists())
            {
                return GetDocument(filename);
            }

            return null;
        }

        /// <summary>
        /// Zwraca dokument SBXML.
        /// </summary>
        /// <param name="filename">Ścieżka do dokumentu.</param>
        /// <returns></returns>
        public static SBXMLCore.TElXMLDOMDocument GetDocument(string filename)
        {
            // When the file does not exist, a new empty document is returned instead of null.
            TElXMLDOMDocument doc = new TElXMLDOMDocument();

            if (File.Exists(filename))
            {
                using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    doc.LoadFromStream(fs, string.Empty, true);
                    fs.Close();
                }
            }

            return doc;
        }

        /// <summary>
        /// Zapisuje plik xml.
        /// </summary>
        /// <param name="doc">Dokument z SBXML.</param>
        /// <param name="filename">Ścieżka z nazwą pliku.</param>
        public static void SaveDocument(TElXMLDOMDocument doc, string filename)
        {
            // FileMode.Create truncates an existing file, so the document replaces the previous
            // content.
            using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite))
            {
                doc.SaveToStream(fs, 0, "");
                fs.Close();
            }
        }

        /// <summary>
        /// Otwiera plik xml i zapisuje go z powrotem - na potrzeby oznaczenia wyspy.
        /// </summary>
        /// <param name="filePath"></param>
        public static void OpenAndSaveDocument(string filePath)
        {
            // Loads the file and writes it straight back through SaveDocument, so the file is
            // re-serialized by the library.
            TElXMLDOMDocument doc = GetDocument(filePath);
            SaveDocument(doc, filePath);
        }

        /// <summary>
        /// Zwraca nowy objekt podpisujący podpisem XAdES.
        /// </summary>
        /// <param name="doc">Dokument SBXML.</param>
        /// <param name="settings">Ustawienia podpisu.</param>
        /// <returns></returns>
        public static TElXMLSigner GetSigner(SBXMLCore.TElXMLDOMDocument doc, SignSettings settings)
        {
            // Builds a signer over the whole document plus optional attachment references,
            // generates the signature, and returns it without saving. The caller saves it, and may
            // add references and call UpdateSigner again first.
            TElXMLSigner signer = new TElXMLSigner()
            {
                SignatureType = 4,
                CanonicalizationMethod = 1,
                MACMethod = settings.GetHMACMethod(),
                KeyName = getKeyName(settings.Certificate),
                KeyData = getKeyData(settings.Certificate),
                IncludeKey = true,
                SignatureMethodType = 0,
                SignatureMethod = settings.GetSignatureMethod(),
                References = getReferences(doc, settings),
                XAdESProcessor = getXAdESSigner(doc, settings),
            };

            signer.OnFormatElement += new SBXMLSec.TSBXMLFormatElementEvent(onFormatElement);
            signer.OnFormatText += new SBXMLSec.TSBXMLFormatTextEvent(onFormatText);

            // Generates the signature, so the Signature object changed below exists by this point.
            UpdateSigner(settings, signer);

            // The prefix and the SignatureValue ID are set after generation.
            signer.Signature.SignaturePrefix = "ds";
            signer.Signature.SignatureValue.ID = "ID-" + String.Empty.GenerateId();

            return signer;
        }

        /// <summary>
        /// Rebuilds the data object formats, recomputes every reference digest and regenerates the
        /// signature. It must run again after references change, or the signature would not cover
        /// them.
        /// </summary>
        public static void UpdateSigner(SignSettings settings, TElXMLSigner signer)
        {
            addDataObjectsFormat(signer, settings);

            signer.UpdateReferencesDigest();
            signer.GenerateSignature();
        }

        /// <summary>
        /// Adds one DataObjectFormat for each reference that has a non-empty URI. The main
        /// reference from getMainReference has an empty URI, so it gets none.
        /// </summary>
        private static void addDataObjectsFormat(TElXMLSigner signer, SignSettings settings)
        {
            // Any exception from the property chain is swallowed, and the loop still runs. When it
            // succeeds, repeated calls do not pile up duplicate formats.
            try
            {
                // usunięcie wszytkich referencji do wszystkich elementów typu datapbject
                signer.XAdESProcessor.QualifyingProperties.SignedProperties.SignedDataObjectProperties.DataObjectFormats.Clear();
            }
            catch
            {}

            for (int i = 0; i < signer.References.Count; i++)
            {
                var reference = signer.References[i];
                if (!string.IsNullOrEmpty(reference.URI))
                {
                    // References to files (no leading #) get a format only when the file exists in
                    // the directory of settings.FileName. The MIME type comes from getContentType,
                    // so a.pdf gives application/pdf.
                    if (!reference.URI.StartsWith("#"))
                    {
                        if (File.Exists(Path.Combine(Path.GetDirectoryName(settings.FileName), reference.URI)))
                        {
                            signer.XAdESProcessor.QualifyingProperties.SignedProperties.SignedDataObjectProperties.DataObjectFormats.Add(new TElXMLDataObjectFormat(signer.XAdESProcessor.XAdESVersion)
                            {
                                ObjectReference = "#" + reference.ID,
                                Description = "MIME-Version: 1.0\nContent-Type: " + getContentType(reference.URI) + "\nContent-Transfer-Encoding: binary\nContent-Disposition: filename=\"" + reference.URI + "\"",
                                MimeType = getContentType(reference.URI),
                                ObjectIdentifier = getObjectIdentifier(signer),
                            });
                        }
                    }
                    else
                    {
                        // References to a fragment in the same document are described as text/xml
                        // with the fixed filename metadane.xml.
                        signer.XAdESProcessor.QualifyingProperties.SignedProperties.SignedDataObjectProperties.DataObjectFormats.Add(new TElXMLDataObjectFormat(signer.XAdESProcessor.XAdESVersion)
                        {
                            ObjectReference = "#" + reference.ID,
                            Description = "MIME-Version: 1.0\nContent-Type: text/xml\nContent-Transfer-Encoding:binary\nContent-Disposition: filename=\"metadane.xml\"",
                            MimeType = "text/xml",
                            ObjectIdentifier = getObjectIdentifier(signer),
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Zwraca obiekt informacji obiektu dla formatu.
        /// </summary>
        /// <param name="signer">Podpisujący dokumenty.</param>
        /// <returns></returns>
        private static TElXMLObjectIdentifier getObjectIdentifier(TElXMLSigner signer)
        {
            // Every data object format gets this same fixed object identifier, with one
            // documentation reference.
            TElXMLObjectIdentifier oi = new TElXMLObjectIdentifier(signer.XAdESProcessor.XAdESVersion)
            {
                Identifier = @"http://velvenex.vendor.example/OIDAsURI/ObjectIdentifier/1.2.616.2.000001.3.1.1.3.1",
                IdentifierQualifier = 3,
                Description = "Opis formatu dokumentu oraz jego pełna nazwa",
            };

            oi.DocumentationReferences.Add(@"http://velvenex.vendor.example/OIDAsURI/ObjectIdentifier/ObjectIdentifier.pdf");

            return oi;
        }

        /// <summary>
        /// Zwraca referencjie do elementu dokumentu.
        /// </summary>
        /// <param name="doc">Dokument SBXML.</param>
        /// <param name="settings">Ustawienia podpisu.</param>
        /// <returns></returns>
        private static TElXMLReference getMainReference(TElXMLDOMDocument doc, SignSettings settings)
        {
            // An empty URI together with URINode pointing to the root makes the reference cover
            // the document itself.
            TElXMLReference mainReference = new TElXMLReference
            {
                DigestMethod = settings.GetDigestMethod(),
                URINode = doc.DocumentElement,
                URI = string.Empty,
                ID = "Reference-" + String.Empty.GenerateId(),
            };

            // The enveloped-signature transform is used only when it is requested and
            // countersigning is off. Otherwise XPath filters drop every ds:Signature subtree, and
            // in countersigned mode they also drop the metryka and do-aktu subtrees, so a later
            // change to those parts does not break this signature.
            if (settings.UseEnvelopedTransform && !settings.CounterSignedOption)
            {
                mainReference.TransformChain.Add(new SBXMLTransform.TElXMLEnvelopedSignatureTransform());
            }
            else
            {
                ////////////////////////////// transformacja pierwsza /////////////////////////////////////////
                var transformation1 = new SBXMLTransform.TElXMLXPathTransform { XPath = FULL_SIGNED_OPTION };
                // The default prefix mapping is removed and ds is bound to the XML-DSig namespace,
                // so that the ds prefix in FULL_SIGNED_OPTION resolves.
                transformation1.NamespaceMap.RemoveNamespace("");
                transformation1.NamespaceMap.AddNamespace("ds", XMLDSIG_NAMESPACE);
                mainReference.TransformChain.Add(transformation1);

                if (settings.CounterSignedOption)
                {
                ///////////////////////// transformacja druga /////////////////////////////////////
                    var transformation2 = new SBXMLTransform.TElXMLXPathTransform { XPath = COUNTER_SIGNED_OPTION };
                    // The a prefix used in COUNTER_SIGNED_OPTION is bound to the document's
                    // namespace.
                    transformation2.NamespaceMap.RemoveNamespace("");
                    transformation2.NamespaceMap.AddNamespace("a", "http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02");
                    mainReference.TransformChain.Add(transformation2);

                    var transformation3 = new SBXMLTransform.TElXMLXPathTransform { XPath = COUNTER_SIGNED_OPTION_ATTACHMENTS };
                    transformation3.NamespaceMap.RemoveNamespace("");
                    transformation3.NamespaceMap.AddNamespace("a", "http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02");
                    mainReference.TransformChain.Add(transformation3);
                }
             }
 
            return mainReference;
        }

        /// <summary>
        /// The main document reference always comes first. Attachment references are added only
        /// when AddAttachmentReferences is set.
        /// </summary>
        private static TElXMLReferenceList getReferences(TElXMLDOMDocument doc, SignSettings settings)
        {
            TElXMLReferenceList references = new TElXMLReferenceList();
            references.Add(getMainReference(doc, settings));

            if (settings.AddAttachmentReferences)
            {
                addAttachmentReferences(doc, settings, ref references);
            }

            return references;
        }

        /// <summary>
        /// Finds attachment names in the document: a link with typ zalacznik uses its cel
        /// attribute, while zalacznik_bin, zalacznik-bin and wyspa use nazwa. Each file that exists
        /// inside the document's directory becomes a reference with its bytes loaded and a
        /// generated ID.
        /// </summary>
        private static void addAttachmentReferences(TElXMLDOMDocument doc, SignSettings settings, ref TElXMLReferenceList references)
        {
            // The SBXML document is serialized and re-parsed with LINQ to XML just to run this
            // query.
            var element = XElement.Parse(doc.OuterXML.Trim());
            if (element != null)
            {
                // Matching is by local name only, so elements with these names in any namespace
                // are included.
                var links = element.DescendantsAndSelf().Where(xe =>
                    (xe.Name.LocalName == "link" && xe.Attribute("typ").Value() == "zalacznik" && xe.Attribute("cel") != null)
                    || (xe.Name.LocalName == "zalacznik_bin" && xe.Attribute("nazwa") != null)
                    || (xe.Name.LocalName == "zalacznik-bin" && xe.Attribute("nazwa") != null)
                    || (xe.Name.LocalName == "wyspa" && xe.Attribute("nazwa") != null)
                    );

                if (links.Count() > 0)
                {
                    foreach (var xe in links)
                    {
                        TElXMLReference reference = null;
                        string path = null;
                        if (xe.Name.LocalName == "link")
                        {
                            path = Path.Combine(Path.GetDirectoryName(settings.FileName), xe.Attribute("cel").Value().Trim());
                            // Names that point to a missing file or resolve outside the document's
                            // directory are skipped without an error.
                            if (!File.Exists(path) || !isInsideDirectory(Path.GetDirectoryName(settings.FileName), path))
                            {
                                continue;
                            }

                            // The URI keeps the attribute text exactly as written (trimmed), not
                            // the combined path.
                            reference = new TElXMLReference
                            {
                                URI = xe.Attribute("cel").Value().Trim(),
                                URIData = File.ReadAllBytes(path),
                                DigestMethod = settings.GetDigestMethod(),
                            };
                        }
                        else
                        {
                            path = Path.Combine(Path.GetDirectoryName(settings.FileName), xe.Attribute("nazwa").Value().Trim());
                            if (!File.Exists(path) || !isInsideDirectory(Path.GetDirectoryName(settings.FileName), path))
                            {
                                continue;
                            }

                            reference = new TElXMLReference
                            {
                                URI = xe.Attribute("nazwa").Value().Trim(),
                                URIData = File.ReadAllBytes(path),
                                DigestMethod = settings.GetDigestMethod(),
                            };
                        }

                        if (reference != null)
                        {
                            reference.ID = "Reference-" + String.Empty.GenerateId();
                            references.Add(reference);
                        }

                        CommonExtensions.ClearMemory();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when path resolves to a location under baseDir; an empty baseDir means
        /// the current directory.
        /// </summary>
        private static bool isInsideDirectory(string baseDir, string path)
        {
            try
            {
                string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
                // Adding the separator stops a sibling such as C:\docs2\a.pdf from matching the
                // root C:\docs.
                if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    root += Path.DirectorySeparatorChar;
                }

                // GetFullPath resolves .. segments, so with base C:\docs the path
                // C:\docs\..\secret.txt becomes C:\secret.txt and does not match. The comparison
                // ignores case.
                return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Zdarzenie wywoływane przy sformatowaniu tekstu.
        /// </summary>
        /// <param name="Sender">Sender</param>
        /// <param name="Text">Tekst.</param>
        /// <param name="TextType">Typ.</param>
        /// <param name="Level">Poziom.</param>
        /// <param name="Path">Ścieżka.</param>
        private static void onFormatText(object Sender, ref string Text, short TextType, int Level, string Path)
        {
            // Text of type 1 longer than 64 characters is broken into lines of at most 64
            // characters. For example, 150 characters become a newline, 64 characters, a newline,
            // 64, a newline, 22 and a newline, followed by Level-2 tab characters.
            if (TextType == 1 && Text.Length > 64)
            {
                string newText = "\n";

                while (Text.Length > 0)
                {
                    if (Text.Length > 64)
                    {
                        newText += Text.Substring(0, 64) + "\n";
                        Text = Text.Remove(0, 64);
                    }
                    else
                    {
                        newText += Text + "\n";
                        Text = "";
                    }
                }

                Text = newText + new string('\t', Level - 2);
            }
        }

        /// <summary>
        /// Zdarzenie wywoływane przy sformatowaniu elementu.
        /// </summary>
        /// <param name="Sender">Sender</param>
        /// <param name="Element">Element</param>
        /// <param name="Level">Poziom.</param>
        /// <param name="Path">Ścieżka.</param>
        /// <param name="StartTagWhitespace">Tag początkowy.</param>
        /// <param name="EndTagWhitespace">Tag końcowy.</param>
        private static void onFormatElement(object Sender, SBXMLCore.TElXMLDOMElement Element, int Level, string Path, ref string StartTagWhitespace, ref string EndTagWhitespace)
        {
            // Every start tag is placed on a new line and indented with Level-1 tabs.
            StartTagWhitespace = "\n";
            string child = new string('\t', Level - 1);
            StartTagWhitespace += child;

            TElXMLDOMNode node = Element.FirstChild;

            if (node != null)
            {
                bool include = false;
                // Looks for a child whose NodeType is 1. Only then is the end tag also moved to a
                // new line with the same indentation; otherwise EndTagWhitespace keeps the value
                // passed in.
                for (node = Element.FirstChild; node != null; node = node.NextSibling)
                {
                    if (node.NodeType == 1)
                    {
                        include = true;
                        break;
                    }
                }

                if (include)
                {
                    EndTagWhitespace = "\n" + child;
                }
            }
        }

        /// <summary>
        /// Zwraca nazwę klucza.
        /// </summary>
        /// <param name="cert">Certyfikat.</param>
        /// <returns></returns>
        private static string getKeyName(TElX509Certificate cert)
        {
            // Uses the subject common name as the key name, or an empty string when there is no
            // certificate.
            if (cert.IsNotNull())
            {
                return cert.SubjectName.CommonName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Zwraca obiekt certyfikatu klucza.
        /// </summary>
        /// <param name="cert">Certyfikat</param>
        /// <returns></returns>
        private static SBXMLSec.TElXMLKeyInfoX509Data getKeyData(TElX509Certificate cert)
        {
            return new SBXMLSec.TElXMLKeyInfoX509Data(false) { Certificate = cert };
        }

        /// <summary>
        /// Zwraca nowy objekt serwera czasowego.
        /// </summary>
        /// <param name="settings">Dane z ustawień wszczęcia.</param>
        /// <returns></returns>
        private static TElHTTPTSPClient getTSPClient(SignSettings settings)
        {
            // Signatures of type BES get no timestamp client. Other types get an HTTP client that
            // uses the proxy values already placed in settings and the CERTUM_TSP address.
            if (settings.XAdESType != XadesType.BES)
            {
                var tspClient = new TElHTTPTSPClient
                {
                    HTTPClient = new TElHTTPSClient
                    {
                        HTTPProxyHost = settings.ProxyHost,
                        HTTPProxyPort = settings.ProxyPort,
                        HTTPProxyUsername = settings.ProxyUserName,
                        HTTPProxyPassword = settings.ProxyPassword,
                        UseHTTPProxy = settings.ProxyUse,
                        ForceKeepAliveIfConnectionHeaderIsAbsent = true,
                    },
                    URL = CERTUM_TSP,
                    HashAlgorithm = 28929,
                };

                return tspClient;
            }

            return null;
        }

        /// <summary>
        /// Zwraca magazyn certyfikatów.
        /// </summary>
        /// <param name="settings">Certyfikat w obiekcie ustawień.</param>
        /// <returns></returns>
        private static TElCustomCertStorage getCertStorage(SignSettings settings)
        {
            // The storage holds only the signing certificate from settings.
            TElMemoryCertStorage certStorage = new TElMemoryCertStorage();

            certStorage.Add(settings.Certificate, true);

            return certStorage;
        }

        /// <summary>
        /// Zwraca obiekt podpisujący XAdES.
        /// </summary>
        /// <param name="doc">Dokument SBXML.</param>
        /// <param name="settings">Ustawienia podpisywania.</param>
        /// <returns></returns>
        private static TElXAdESSigner getXAdESSigner(TElXMLDOMDocument doc, SignSettings settings)
        {
            // An unset DocumentDate is replaced with the current local time. This value becomes
            // the signing time only for BES; other types use the current UTC time.
            if (settings.DocumentDate == DateTime.MinValue)
            {
                settings.DocumentDate = DateTime.Now;
            }

            TElXAdESSigner xadesSigner = new TElXAdESSigner
            {
                XAdESVersion = 3,
                Included = 2,
                ProductionPlace = new TElXMLSignatureProductionPlace(3)
                {
                    City = settings.City,
                    CountryName = settings.CountryName,
                    PostalCode = settings.PostalCode,
                    StateOrProvince = settings.State,
                },
                TSPClient = getTSPClient(settings),
                IgnoreTimestampFailure = true,
                SigningCertificates = getCertStorage(settings),
                SigningTime = settings.XAdESType == XadesType.BES ? settings.DocumentDate : DateTime.Now.ToUniversalTime(),
                XAdESForm = settings.GetXadesForm(),
            };

            // When a signer role is given, bit 1 is OR-ed into Included and the role is added as a
            // claimed role text.
            if (!string.IsNullOrEmpty(settings.SignerRole))
            {
                xadesSigner.Included = xadesSigner.Included | 1;
                xadesSigner.SignerRole.ClaimedRoles.AddText(3, doc, settings.SignerRole);
            }

            // The commitment type applies to all signed data objects, and its identifier comes
            // from settings.
            TElXMLCommitmentTypeIndication cti = new TElXMLCommitmentTypeIndication(3)
            {
                AllSignedDataObjects = true,
            };
            cti.CommitmentTypeId.Identifier = settings.GetCommitmentTypeIndicationIdentifier();
			
			// Generate runs first. The prefix, the commitment indication and the unsigned property
			// IDs are then set on the QualifyingProperties it produced.
			xadesSigner.Generate();
            xadesSigner.QualifyingProperties.XAdESPrefix = "xades";
            xadesSigner.QualifyingProperties.SignedProperties.SignedDataObjectProperties.CommitmentTypeIndications.Add(cti);
            
            xadesSigner.QualifyingProperties.UnsignedProperties.ID = "ID-" + String.Empty.GenerateId();
            xadesSigner.QualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.ID = "ID-" + String.Empty.GenerateId();

            CommonExtensions.ClearMemory();

            return xadesSigner;
        }

        private static string getContentType(string fileName)
        {
            // The extension is lower-cased before matching, so REPORT.PDF and report.pdf both give
            // application/pdf. Unknown or missing extensions give application/octet-stream.
            string extens = Path.GetExtension(fileName).Remove(".").Trim().ToLower();
            string type = "application/octet-stream";

            switch (extens)
            {
                case "dot":
                case "doc":
                case "docx":
                    type = "application/msword";
                    break;

                case "xlm":
                case "xsw":
                case "xlc":
                case "xlt":
                case "xla":
                case "csv":
                case "xls":
                    type = "application/vnd.ms-excel";
                    break;

                case "zip":
                    type = "application/zip";
                    break;

                case "bmp":
                    type = "image/bmp";
                    break;

                case "txt":
                    type = "text/plain";
                    break;

                case "gif":
                    type = "image/gif";
                    break;

                case "html":
                case "htm":
                    type = "text/html";
                    break;

                case "jpe":
                case "jpeg":
                case "jpg":
                    type = "image/jpeg";
                    break;

                case "png":
                    type = "image/png";
                    break;

                case "tif":
                case "tiff":
                    type = "image/tiff";
                    break;

                case "xml":
                    type = "text/xml";
                    break;

                case "pdf":
                    type = "application/pdf";
                    break;

                case "lapx":
                    type = "application/lapx";
                    break;

                case "zipx":
                    type = "application/zipx";
                    break;
                default:
                    type = "application/octet-stream";
                    break;
            }

            return type;
        }
        
        #endregion
    }
}
