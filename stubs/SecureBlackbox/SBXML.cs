// Stand-in for SecureBlackbox (SBXML, SBXMLUtils), written for this project from its callers: the XML names and the
// canonicalization/digest helpers shared by the signer and the verifier, handed on to System.Security.Cryptography.Xml.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
using SBXMLCore;

namespace SBXML
{
    public static class SBXMLConstants
    {
        public const string DsigNamespace = "http://www.w3.org/2000/09/xmldsig#";
        public const string XmlnsNamespace = "http://www.w3.org/2000/xmlns/";
        public const string SignedPropertiesType = "http://uri.etsi.org/01903#SignedProperties";

        public static string XAdESNamespace(int version)
        {
            switch (version)
            {
                case 1: return "http://uri.etsi.org/01903/v1.1.1#";
                case 2: return "http://uri.etsi.org/01903/v1.2.2#";
                default: return "http://uri.etsi.org/01903/v1.3.2#";
            }
        }

        public static int XAdESVersion(string ns)
        {
            if (ns == "http://uri.etsi.org/01903/v1.1.1#") return 1;
            if (ns == "http://uri.etsi.org/01903/v1.2.2#") return 2;
            return 3;
        }
    }

    internal static class XmlDsigHelper
    {
        internal static string NewId()
        {
            return Guid.NewGuid().ToString("N");
        }

        internal static XmlElement Create(XmlDocument doc, string prefix, string localName, string ns)
        {
            return doc.CreateElement(string.IsNullOrEmpty(prefix) ? string.Empty : prefix, localName, ns);
        }

        internal static XmlElement Add(XmlElement parent, string prefix, string localName, string ns, string text = null)
        {
            var el = Create(parent.OwnerDocument, prefix, localName, ns);
            if (text != null)
                el.AppendChild(parent.OwnerDocument.CreateTextNode(text));
            parent.AppendChild(el);
            return el;
        }

        internal static void DeclareNamespace(XmlElement el, string prefix, string ns)
        {
            var attr = el.OwnerDocument.CreateAttribute(string.IsNullOrEmpty(prefix) ? "xmlns" : "xmlns:" + prefix, SBXMLConstants.XmlnsNamespace);
            attr.Value = ns;
            el.Attributes.Append(attr);
        }

        internal static XmlElement Child(XmlElement parent, string localName)
        {
            if (parent == null)
                return null;
            foreach (XmlNode n in parent.ChildNodes)
                if (n is XmlElement && n.LocalName == localName)
                    return (XmlElement)n;
            return null;
        }

        internal static string Text(XmlElement parent, string localName)
        {
            var el = Child(parent, localName);
            return el == null ? null : el.InnerText;
        }

        /// <summary>
        /// The element copied into a document of its own, carrying every namespace declaration in scope at its place,
        /// so that canonicalizing that document gives the canonical form of the element where it stands.
        /// </summary>
        internal static XmlDocument Isolate(XmlElement element)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            var root = (XmlElement)doc.ImportNode(element, true);
            doc.AppendChild(root);
            for (XmlNode n = element.ParentNode; n is XmlElement; n = n.ParentNode)
            {
                foreach (XmlAttribute a in n.Attributes)
                {
                    if (a.NamespaceURI == SBXMLConstants.XmlnsNamespace && root.Attributes[a.Name] == null)
                        root.Attributes.Append((XmlAttribute)doc.ImportNode(a, true));
                }
            }
            return doc;
        }

        internal static string CanonicalizationURI(int method)
        {
            switch (method)
            {
                case 1: return SignedXml.XmlDsigC14NTransformUrl;
                case 2: return SignedXml.XmlDsigC14NWithCommentsTransformUrl;
                case 3: return SignedXml.XmlDsigExcC14NTransformUrl;
                case 4: return SignedXml.XmlDsigExcC14NWithCommentsTransformUrl;
                case 5: return "http://www.w3.org/2000/09/xmldsig#minimal";
            }
            throw new NotSupportedException("Unknown canonicalization method " + method);
        }

        internal static short CanonicalizationMethod(string uri)
        {
            for (short m = 1; m <= 5; m++)
                if (CanonicalizationURI(m) == uri)
                    return m;
            return 0;
        }

        /// <summary>Canonical bytes of a document or node set (XmlNodeList) with the given method.</summary>
        internal static byte[] Canonicalize(object input, int method)
        {
            Transform t;
            switch (method)
            {
                case 1: t = new XmlDsigC14NTransform(false); break;
                case 2: t = new XmlDsigC14NTransform(true); break;
                case 3: t = new XmlDsigExcC14NTransform(false); break;
                case 4: t = new XmlDsigExcC14NTransform(true); break;
                default: throw new NotSupportedException("Unsupported canonicalization method " + method);
            }
            t.LoadInput(input);
            using (var s = (Stream)t.GetOutput(typeof(Stream)))
            using (var ms = new MemoryStream())
            {
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }

        internal static byte[] CanonicalizeElement(XmlElement element, int method)
        {
            return Canonicalize(Isolate(element), method);
        }

        internal static HashAlgorithmName DigestName(int digestMethod)
        {
            switch (digestMethod)
            {
                case SBXMLSec.__Global.xdmSHA1: return HashAlgorithmName.SHA1;
                case SBXMLSec.__Global.xdmSHA256: return HashAlgorithmName.SHA256;
                case SBXMLSec.__Global.xdmSHA384: return HashAlgorithmName.SHA384;
                case SBXMLSec.__Global.xdmSHA512: return HashAlgorithmName.SHA512;
            }
            throw new NotSupportedException("Unsupported digest method " + digestMethod);
        }

        internal static byte[] Hash(byte[] data, int digestMethod)
        {
            using (var h = HashAlgorithm.Create(DigestName(digestMethod).Name))
                return h.ComputeHash(data);
        }
    }
}

namespace SBXMLUtils
{
    public static class __Global
    {
        /// <summary>"#id" and "#xpointer(id('id'))" give id; any other URI gives an empty string.</summary>
        public static string ExtractIdFromLocalURI(string uri)
        {
            if (string.IsNullOrEmpty(uri) || !uri.StartsWith("#"))
                return string.Empty;
            string id = uri.Substring(1);
            if (id.StartsWith("xpointer(id(") && id.EndsWith("))"))
                id = id.Substring(12, id.Length - 14).Trim('\'', '"');
            return id;
        }

        /// <summary>The first element at or under root with an Id, ID or id attribute of that value; null when none.</summary>
        public static TElXMLDOMElement FindElementById(TElXMLDOMElement root, string id)
        {
            var found = Find(root.Element, id);
            return found == null ? null : new TElXMLDOMElement(found);
        }

        private static XmlElement Find(XmlElement e, string id)
        {
            if (e.GetAttribute("Id") == id || e.GetAttribute("ID") == id || e.GetAttribute("id") == id)
                return e;
            foreach (XmlNode n in e.ChildNodes)
            {
                if (n is XmlElement)
                {
                    var found = Find((XmlElement)n, id);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }
    }
}
