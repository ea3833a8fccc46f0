// Stand-in for SecureBlackbox (SBXMLSig), written for this project from its callers: an XML signer and verifier. The
// signature is written with the prefix the caller sets and is canonicalized where it stands; canonicalization and
// transforms go to System.Security.Cryptography.Xml, the RSA key to the certificate's X509Certificate2.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using SBX509;
using SBXML;
using SBXMLAdES;
using SBXMLCore;
using SBXMLSec;

namespace SBXMLSig
{
    public class TElXMLSignatureValue
    {
        public string ID { get; set; }
        public byte[] Value { get; set; }
    }

    public class TElXMLAlgorithm
    {
        public string Algorithm { get; set; }
    }

    public class TElXMLSignedInfo
    {
        public string CanonicalizationMethod { get; set; }
        public TElXMLAlgorithm SignatureMethod { get; } = new TElXMLAlgorithm();
    }

    public class TElXMLSignature
    {
        public string ID { get; set; }
        public string SignaturePrefix { get; set; } = "ds";
        public TElXMLSignatureValue SignatureValue { get; } = new TElXMLSignatureValue();
        public TElXMLSignedInfo SignedInfo { get; } = new TElXMLSignedInfo();
    }

    public class TElXMLSigner : IDisposable
    {
        private static readonly HashSet<string> Base64Elements = new HashSet<string> { "DigestValue", "SignatureValue", "X509Certificate", "EncapsulatedTimeStamp" };
        private bool generated;

        /// <summary>1 detached, 2 enveloping, 4 enveloped: the signature goes where Save is told in each case.</summary>
        public int SignatureType { get; set; } = 4;
        public short CanonicalizationMethod { get; set; } = 1;
        /// <summary>0: a signature with the certificate's key; a MAC (1) is not made by this stand-in.</summary>
        public int SignatureMethodType { get; set; }
        public int SignatureMethod { get; set; } = SBXMLSec.__Global.xsmRSA_SHA256;
        public int MACMethod { get; set; }
        public string KeyName { get; set; }
        public TElXMLKeyInfoX509Data KeyData { get; set; }
        public bool IncludeKey { get; set; }
        public TElXMLReferenceList References { get; set; } = new TElXMLReferenceList();
        public TElXAdESSigner XAdESProcessor { get; set; }
        public TElXMLSignature Signature { get; } = new TElXMLSignature();

        public event TSBXMLFormatElementEvent OnFormatElement;
        public event TSBXMLFormatTextEvent OnFormatText;

        public void UpdateReferencesDigest()
        {
            for (int i = 0; i < References.Count; i++)
                References[i].UpdateDigestValue();
        }

        /// <summary>Checks that the signature can be made; the values are computed by Save, where the signature stands.</summary>
        public void GenerateSignature()
        {
            if (SignatureMethodType != 0)
                throw new NotSupportedException("Podpis MAC nie jest obsługiwany.");
            var cert = KeyData == null ? null : KeyData.Certificate;
            if (cert == null || !cert.PrivateKeyExists)
                throw new InvalidOperationException("Brak certyfikatu z kluczem prywatnym.");
            for (int i = 0; i < References.Count; i++)
                if (References[i].DigestValue == null)
                    References[i].UpdateDigestValue();
            if (XAdESProcessor != null && XAdESProcessor.QualifyingProperties == null)
                XAdESProcessor.Generate();
            generated = true;
        }

        /// <summary>Appends the signature to node (an element, or a document's root element) and computes it there.</summary>
        public void Save(ref TElXMLDOMNode node)
        {
            if (!generated)
                throw new InvalidOperationException("GenerateSignature must be called before Save.");
            var parent = node.Node as XmlElement ?? ((XmlDocument)node.Node).DocumentElement;
            var doc = parent.OwnerDocument;
            string p = Signature.SignaturePrefix ?? string.Empty, ns = SBXMLConstants.DsigNamespace;
            if (string.IsNullOrEmpty(Signature.ID))
                Signature.ID = "Signature-" + XmlDsigHelper.NewId();

            var sig = XmlDsigHelper.Create(doc, p, "Signature", ns);
            XmlDsigHelper.DeclareNamespace(sig, p, ns);
            sig.SetAttribute("Id", Signature.ID);
            var si = XmlDsigHelper.Add(sig, p, "SignedInfo", ns);
            Signature.SignedInfo.CanonicalizationMethod = XmlDsigHelper.CanonicalizationURI(CanonicalizationMethod);
            Signature.SignedInfo.SignatureMethod.Algorithm = SBXMLSec.__Global.SignatureMethodToURI(SignatureMethod);
            XmlDsigHelper.Add(si, p, "CanonicalizationMethod", ns).SetAttribute("Algorithm", Signature.SignedInfo.CanonicalizationMethod);
            XmlDsigHelper.Add(si, p, "SignatureMethod", ns).SetAttribute("Algorithm", Signature.SignedInfo.SignatureMethod.Algorithm);
            for (int i = 0; i < References.Count; i++)
            {
                References[i].OwnerSignature = sig;
                si.AppendChild(References[i].ToXml(doc, p));
            }
            var sv = XmlDsigHelper.Add(sig, p, "SignatureValue", ns, string.Empty);
            if (!string.IsNullOrEmpty(Signature.SignatureValue.ID))
                sv.SetAttribute("Id", Signature.SignatureValue.ID);

            TElX509Certificate cert = KeyData.Certificate;
            var x509 = cert.ToX509Certificate2(true);
            if (!string.IsNullOrEmpty(KeyName) || IncludeKey)
            {
                var ki = XmlDsigHelper.Add(sig, p, "KeyInfo", ns);
                if (!string.IsNullOrEmpty(KeyName))
                    XmlDsigHelper.Add(ki, p, "KeyName", ns, KeyName);
                if (IncludeKey)
                {
                    var data = XmlDsigHelper.Add(ki, p, "X509Data", ns);
                    SBXMLAdESIntf.TElXMLQualifyingProperties.WriteIssuerSerial(XmlDsigHelper.Add(data, p, "X509IssuerSerial", ns), p, x509);
                    XmlDsigHelper.Add(data, p, "X509SubjectName", ns, x509.SubjectName.Name);
                    XmlDsigHelper.Add(data, p, "X509Certificate", ns, Convert.ToBase64String(x509.RawData));
                }
            }

            TElXMLReference signedPropertiesReference = null;
            XmlElement qualifyingProperties = null, signedPropertiesReferenceElement = null;
            if (XAdESProcessor != null)
            {
                var qp = XAdESProcessor.QualifyingProperties;
                qp.Target = "#" + Signature.ID;
                int digestMethod = References.Count > 0 ? References[0].DigestMethod : SBXMLSec.__Global.xdmSHA256;
                qualifyingProperties = qp.Write(XmlDsigHelper.Add(sig, p, "Object", ns), p, digestMethod);
                signedPropertiesReference = new TElXMLReference
                {
                    ID = "Reference-" + XmlDsigHelper.NewId(),
                    URI = "#" + qp.SignedProperties.ID,
                    RefType = SBXMLConstants.SignedPropertiesType,
                    DigestMethod = digestMethod,
                    OwnerSignature = sig,
                };
                signedPropertiesReferenceElement = signedPropertiesReference.ToXml(doc, p);
                si.AppendChild(signedPropertiesReferenceElement);
            }

            parent.AppendChild(sig);
            // White space goes in before anything is digested; the unsigned part is laid out at the end.
            Format(sig, 1, string.Empty, e => e.LocalName == "UnsignedProperties");

            if (signedPropertiesReference != null)
            {
                signedPropertiesReference.URINode = new TElXMLDOMElement(XmlDsigHelper.Child(qualifyingProperties, "SignedProperties"));
                signedPropertiesReference.UpdateDigestValue();
                SetText(XmlDsigHelper.Child(signedPropertiesReferenceElement, "DigestValue"), Convert.ToBase64String(signedPropertiesReference.DigestValue), 5);
            }

            byte[] signedInfo = XmlDsigHelper.CanonicalizeElement(si, CanonicalizationMethod);
            // The key object is left undisposed: on some runtimes it is the certificate's own.
            var key = x509.GetRSAPrivateKey();
            if (key == null)
                throw new InvalidOperationException("Certyfikat nie ma klucza RSA.");
            Signature.SignatureValue.Value = key.SignData(signedInfo, XmlDsigHelper.DigestName(SBXMLSec.__Global.SignatureDigest(SignatureMethod)), RSASignaturePadding.Pkcs1);
            SetText(sv, Convert.ToBase64String(Signature.SignatureValue.Value), 3);

            if (XAdESProcessor != null)
            {
                if (XAdESProcessor.TSPClient != null && XAdESProcessor.XAdESForm != SBXMLAdES.__Global.XAdES_BES)
                    AddTimestamp(qualifyingProperties, sv);
                var up = XmlDsigHelper.Child(qualifyingProperties, "UnsignedProperties");
                if (up != null)
                    Format(up, 4, "/Signature/Object/QualifyingProperties", e => false);
            }
        }

        private void AddTimestamp(XmlElement qualifyingProperties, XmlElement signatureValue)
        {
            var qp = XAdESProcessor.QualifyingProperties;
            byte[] token;
            try
            {
                token = XAdESProcessor.TSPClient.Timestamp(XmlDsigHelper.CanonicalizeElement(signatureValue, 1));
            }
            catch (Exception)
            {
                if (XAdESProcessor.IgnoreTimestampFailure)
                    return;
                throw;
            }
            string xp = qp.XAdESPrefix, xns = qp.Namespace, p = Signature.SignaturePrefix ?? string.Empty;
            var usp = qp.UnsignedSignaturePropertiesElement(qualifyingProperties);
            var ts = XmlDsigHelper.Add(usp, xp, "SignatureTimeStamp", xns);
            ts.SetAttribute("Id", "SignatureTimeStamp-" + XmlDsigHelper.NewId());
            XmlDsigHelper.Add(ts, p, "CanonicalizationMethod", SBXMLConstants.DsigNamespace).SetAttribute("Algorithm", XmlDsigHelper.CanonicalizationURI(1));
            XmlDsigHelper.Add(ts, xp, "EncapsulatedTimeStamp", xns, Convert.ToBase64String(token));
            qp.UnsignedProperties.UnsignedSignatureProperties.SignatureTimestamps.Add(TElXMLGenericTimestamp.Read(ts));
        }

        /// <summary>Asks the format handlers for the white space around el and its descendants and puts it in.</summary>
        private void Format(XmlElement el, int level, string path, Func<XmlElement, bool> skip)
        {
            if (OnFormatElement == null && OnFormatText == null)
                return;
            path = path + "/" + el.LocalName;
            string start = string.Empty, end = string.Empty;
            OnFormatElement?.Invoke(this, new TElXMLDOMElement(el), level, path, ref start, ref end);
            foreach (XmlNode child in el.ChildNodes.Cast<XmlNode>().ToList())
            {
                if (child is XmlElement && !skip((XmlElement)child))
                    Format((XmlElement)child, level + 1, path, skip);
                else if (child is XmlText)
                    child.Value = FormatText(el, child.Value, level + 1, path);
            }
            // The signature's own start tag is left where it is: text before it would belong to the signed document.
            if (level > 1 && start.Length > 0)
                el.ParentNode.InsertBefore(el.OwnerDocument.CreateTextNode(start), el);
            if (end.Length > 0)
                el.AppendChild(el.OwnerDocument.CreateTextNode(end));
        }

        private string FormatText(XmlElement parent, string text, int level, string path)
        {
            OnFormatText?.Invoke(this, ref text, (short)(Base64Elements.Contains(parent.LocalName) ? 1 : 0), level, path);
            return text;
        }

        private void SetText(XmlElement el, string text, int level)
        {
            el.InnerText = FormatText(el, text, level, string.Empty);
        }

        public void Dispose()
        {
        }
    }

    public class TElXMLVerifier : IDisposable
    {
        private XmlElement signedInfo;

        public string KeyName { get; private set; }
        public TElXMLKeyInfoX509Data KeyData { get; private set; }
        public int SignatureMethod { get; private set; }
        public short CanonicalizationMethod { get; private set; }
        public TElXMLReferenceList References { get; } = new TElXMLReferenceList();
        public TElXMLSignature Signature { get; } = new TElXMLSignature();
        public TElXAdESVerifier XAdESProcessor { get; set; }

        /// <summary>Reads a ds:Signature element standing in its document.</summary>
        public bool Load(TElXMLDOMElement signatureElement)
        {
            XmlElement sig = signatureElement.Element;
            if (sig.LocalName != "Signature" || sig.NamespaceURI != SBXMLConstants.DsigNamespace)
                return false;
            Signature.ID = sig.GetAttribute("Id");
            Signature.SignaturePrefix = sig.Prefix;
            signedInfo = XmlDsigHelper.Child(sig, "SignedInfo");
            if (signedInfo == null)
                return false;
            var cm = XmlDsigHelper.Child(signedInfo, "CanonicalizationMethod");
            Signature.SignedInfo.CanonicalizationMethod = cm == null ? string.Empty : cm.GetAttribute("Algorithm");
            CanonicalizationMethod = XmlDsigHelper.CanonicalizationMethod(Signature.SignedInfo.CanonicalizationMethod);
            var sm = XmlDsigHelper.Child(signedInfo, "SignatureMethod");
            Signature.SignedInfo.SignatureMethod.Algorithm = sm == null ? string.Empty : sm.GetAttribute("Algorithm");
            SignatureMethod = SBXMLSec.__Global.URIToSignatureMethod(Signature.SignedInfo.SignatureMethod.Algorithm);
            References.Clear();
            foreach (XmlNode n in signedInfo.ChildNodes)
                if (n is XmlElement && n.LocalName == "Reference")
                    References.Add(TElXMLReference.FromXml((XmlElement)n, sig));

            var sv = XmlDsigHelper.Child(sig, "SignatureValue");
            Signature.SignatureValue.ID = sv == null ? null : sv.GetAttribute("Id");
            Signature.SignatureValue.Value = sv == null || string.IsNullOrWhiteSpace(sv.InnerText) ? new byte[0] : Convert.FromBase64String(sv.InnerText);

            var ki = XmlDsigHelper.Child(sig, "KeyInfo");
            KeyName = XmlDsigHelper.Text(ki, "KeyName");
            string certificate = XmlDsigHelper.Text(XmlDsigHelper.Child(ki, "X509Data"), "X509Certificate");
            KeyData = null;
            if (!string.IsNullOrWhiteSpace(certificate))
            {
                var cert = new TElX509Certificate();
                cert.LoadFromBuffer(Convert.FromBase64String(certificate));
                KeyData = new TElXMLKeyInfoX509Data(true) { Certificate = cert };
            }

            XmlElement qp = null;
            foreach (XmlNode n in sig.ChildNodes)
                if (n is XmlElement && n.LocalName == "Object" && qp == null)
                    qp = XmlDsigHelper.Child((XmlElement)n, "QualifyingProperties");
            if (XAdESProcessor == null)
                XAdESProcessor = new TElXAdESVerifier();
            XAdESProcessor.Load(qp, sv);
            return true;
        }

        /// <summary>
        /// Checks the signature value over SignedInfo with the certificate of KeyInfo; the references are checked one by
        /// one by their own UpdateDigestValue.
        /// </summary>
        public bool ValidateSignature()
        {
            // Only an RSA PKCS#1 v1.5 signature over the KeyInfo certificate's key is checked
            // here, and any other signature method gives false; SecureBlackbox also verifies DSA,
            // ECDSA and HMAC signatures.
            if (signedInfo == null || KeyData == null || KeyData.Certificate == null || SignatureMethod == 0 || CanonicalizationMethod == 0)
                return false;
            byte[] data = XmlDsigHelper.CanonicalizeElement(signedInfo, CanonicalizationMethod);
            var key = KeyData.Certificate.ToX509Certificate2(false).GetRSAPublicKey();
            return key != null && key.VerifyData(data, Signature.SignatureValue.Value,
                XmlDsigHelper.DigestName(SBXMLSec.__Global.SignatureDigest(SignatureMethod)), RSASignaturePadding.Pkcs1);
        }

        public void Dispose()
        {
        }
    }
}
