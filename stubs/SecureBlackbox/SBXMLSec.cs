// Stand-in for SecureBlackbox (SBXMLSec), written for this project from its callers: references, their digests and the
// key info of a signature.
using System;
using System.Collections.Generic;
using System.Xml;
using SBX509;
using SBXML;
using SBXMLCore;
using SBXMLTransform;

namespace SBXMLSec
{
    public delegate void TSBXMLFormatElementEvent(object Sender, TElXMLDOMElement Element, int Level, string Path, ref string StartTagWhitespace, ref string EndTagWhitespace);

    /// <summary>TextType is 1 for base64 content (digests, signature values, certificates, time stamps), 0 for other text.</summary>
    public delegate void TSBXMLFormatTextEvent(object Sender, ref string Text, short TextType, int Level, string Path);

    public static class __Global
    {
        public const int xdmSHA1 = 1;
        public const int xdmSHA256 = 2;
        public const int xdmSHA384 = 3;
        public const int xdmSHA512 = 4;

        // 3 is the number the verification details name RSA-SHA2.
        public const int xsmRSA_SHA1 = 2;
        public const int xsmRSA_SHA256 = 3;
        public const int xsmRSA_SHA384 = 4;
        public const int xsmRSA_SHA512 = 5;

        public const int xmmHMAC_SHA1 = 1;
        public const int xmmHMAC_SHA256 = 2;

        public static string DigestMethodToURI(int digestMethod)
        {
            // Only the four SHA digests have a URI in this stub, and any other number gives an
            // empty string; SecureBlackbox also knows further digest methods, such as MD5 and
            // RIPEMD-160.
            switch (digestMethod)
            {
                case xdmSHA1: return "http://www.w3.org/2000/09/xmldsig#sha1";
                case xdmSHA256: return "http://www.w3.org/2001/04/xmlenc#sha256";
                case xdmSHA384: return "http://www.w3.org/2001/04/xmldsig-more#sha384";
                case xdmSHA512: return "http://www.w3.org/2001/04/xmlenc#sha512";
            }
            return string.Empty;
        }

        public static int URIToDigestMethod(string uri)
        {
            for (int m = xdmSHA1; m <= xdmSHA512; m++)
                if (DigestMethodToURI(m) == uri)
                    return m;
            return 0;
        }

        public static string SignatureMethodToURI(int signatureMethod)
        {
            switch (signatureMethod)
            {
                case xsmRSA_SHA1: return "http://www.w3.org/2000/09/xmldsig#rsa-sha1";
                case xsmRSA_SHA256: return "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";
                case xsmRSA_SHA384: return "http://www.w3.org/2001/04/xmldsig-more#rsa-sha384";
                case xsmRSA_SHA512: return "http://www.w3.org/2001/04/xmldsig-more#rsa-sha512";
            }
            return string.Empty;
        }

        public static int URIToSignatureMethod(string uri)
        {
            for (int m = xsmRSA_SHA1; m <= xsmRSA_SHA512; m++)
                if (SignatureMethodToURI(m) == uri)
                    return m;
            return 0;
        }

        /// <summary>The digest behind an RSA signature method.</summary>
        internal static int SignatureDigest(int signatureMethod)
        {
            switch (signatureMethod)
            {
                case xsmRSA_SHA1: return xdmSHA1;
                case xsmRSA_SHA256: return xdmSHA256;
                case xsmRSA_SHA384: return xdmSHA384;
                case xsmRSA_SHA512: return xdmSHA512;
            }
            // Only the four RSA methods map to a digest here, and any other method throws;
            // SecureBlackbox also signs with DSA, ECDSA and MAC methods.
            throw new NotSupportedException("Unsupported signature method " + signatureMethod);
        }
    }

    public class TElXMLKeyInfoX509Data
    {
        public TElXMLKeyInfoX509Data(bool ownCertificate)
        {
        }

        public TElX509Certificate Certificate { get; set; }
    }

    public class TElXMLReference
    {
        public string ID { get; set; }
        public string URI { get; set; }
        public string RefType { get; set; }
        /// <summary>Raw data of an external reference; when set, the digest is taken over these bytes.</summary>
        public byte[] URIData { get; set; }
        /// <summary>The node of a same-document reference: the document element for an empty URI.</summary>
        public TElXMLDOMNode URINode { get; set; }
        public int DigestMethod { get; set; } = __Global.xdmSHA1;
        public byte[] DigestValue { get; set; }
        public TElXMLTransformChain TransformChain { get; } = new TElXMLTransformChain();

        /// <summary>The ds:Signature element holding this reference, once it stands in a document.</summary>
        internal XmlElement OwnerSignature { get; set; }

        public void UpdateDigestValue()
        {
            byte[] data;
            if (URIData != null)
            {
                data = TransformChain.Process(URIData);
            }
            else if (URINode != null)
            {
                data = TransformChain.Process(URINode.Node, URI ?? string.Empty, OwnerSignature);
            }
            else
            {
                throw new InvalidOperationException("Referencja " + URI + " nie wskazuje danych.");
            }
            DigestValue = XmlDsigHelper.Hash(data, DigestMethod);
        }

        internal XmlElement ToXml(XmlDocument doc, string prefix)
        {
            string ns = SBXMLConstants.DsigNamespace;
            var el = XmlDsigHelper.Create(doc, prefix, "Reference", ns);
            if (!string.IsNullOrEmpty(ID))
                el.SetAttribute("Id", ID);
            el.SetAttribute("URI", URI ?? string.Empty);
            if (!string.IsNullOrEmpty(RefType))
                el.SetAttribute("Type", RefType);
            if (TransformChain.Count > 0)
            {
                var transforms = XmlDsigHelper.Add(el, prefix, "Transforms", ns);
                for (int i = 0; i < TransformChain.Count; i++)
                    transforms.AppendChild(TransformChain[i].ToXml(doc, prefix));
            }
            XmlDsigHelper.Add(el, prefix, "DigestMethod", ns).SetAttribute("Algorithm", __Global.DigestMethodToURI(DigestMethod));
            XmlDsigHelper.Add(el, prefix, "DigestValue", ns, DigestValue == null ? string.Empty : Convert.ToBase64String(DigestValue));
            return el;
        }

        internal static TElXMLReference FromXml(XmlElement el, XmlElement signature)
        {
            var reference = new TElXMLReference
            {
                ID = el.HasAttribute("Id") ? el.GetAttribute("Id") : el.GetAttribute("ID"),
                URI = el.HasAttribute("URI") ? el.GetAttribute("URI") : null,
                RefType = el.GetAttribute("Type"),
                OwnerSignature = signature,
            };
            var digestMethod = XmlDsigHelper.Child(el, "DigestMethod");
            reference.DigestMethod = __Global.URIToDigestMethod(digestMethod == null ? null : digestMethod.GetAttribute("Algorithm"));
            string digest = XmlDsigHelper.Text(el, "DigestValue");
            reference.DigestValue = string.IsNullOrWhiteSpace(digest) ? new byte[0] : Convert.FromBase64String(digest);
            var transforms = XmlDsigHelper.Child(el, "Transforms");
            if (transforms != null)
                foreach (XmlNode n in transforms.ChildNodes)
                    if (n is XmlElement && n.LocalName == "Transform")
                        reference.TransformChain.Add(TElXMLTransform.FromXml((XmlElement)n));
            return reference;
        }
    }

    public class TElXMLReferenceList
    {
        private readonly List<TElXMLReference> items = new List<TElXMLReference>();

        public int Count => items.Count;

        public TElXMLReference this[int index] => items[index];

        public int Add(TElXMLReference reference)
        {
            items.Add(reference);
            return items.Count - 1;
        }

        public void Clear()
        {
            items.Clear();
        }
    }
}
