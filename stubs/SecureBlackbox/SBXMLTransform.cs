// Stand-in for SecureBlackbox (SBXMLTransform), written for this project from its callers: the transforms of a reference,
// handed on to the transforms of System.Security.Cryptography.Xml.
using System;
using System.Collections.Generic;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using SBXML;

namespace SBXMLTransform
{
    public abstract class TElXMLTransform
    {
        public abstract string TransformAlgorithmURI { get; }

        /// <summary>input is an XmlDocument, an XmlNodeList (node set) or octets; so is the result.</summary>
        internal abstract object Process(object input, XmlElement ownerSignature);

        internal virtual XmlElement ToXml(XmlDocument doc, string prefix)
        {
            var el = XmlDsigHelper.Create(doc, prefix, "Transform", SBXMLConstants.DsigNamespace);
            el.SetAttribute("Algorithm", TransformAlgorithmURI);
            return el;
        }

        internal static TElXMLTransform FromXml(XmlElement el)
        {
            string algorithm = el.GetAttribute("Algorithm");
            switch (algorithm)
            {
                case SignedXml.XmlDsigEnvelopedSignatureTransformUrl:
                    return new TElXMLEnvelopedSignatureTransform();
                case SignedXml.XmlDsigXPathTransformUrl:
                    var xpath = new TElXMLXPathTransform();
                    var xpathEl = XmlDsigHelper.Child(el, "XPath");
                    if (xpathEl != null)
                    {
                        xpath.XPath = xpathEl.InnerText;
                        // Every prefix in scope at the XPath element may be used by the expression.
                        for (XmlNode n = xpathEl; n is XmlElement; n = n.ParentNode)
                            foreach (XmlAttribute a in n.Attributes)
                                if (a.Prefix == "xmlns" && !xpath.NamespaceMap.Contains(a.LocalName))
                                    xpath.NamespaceMap.AddNamespace(a.LocalName, a.Value);
                    }
                    return xpath;
                case SignedXml.XmlDsigBase64TransformUrl:
                    return new TElXMLBase64Transform();
            }
            short method = XmlDsigHelper.CanonicalizationMethod(algorithm);
            if (method > 0)
                return new TElXMLC14NTransform { CanonicalizationMethod = method };
            throw new NotSupportedException("Nieobsługiwana transformacja " + algorithm);
        }
    }

    public class TElXMLTransformChain
    {
        private readonly List<TElXMLTransform> items = new List<TElXMLTransform>();

        public int Count => items.Count;

        public TElXMLTransform this[int index] => items[index];

        public int Add(TElXMLTransform transform)
        {
            items.Add(transform);
            return items.Count - 1;
        }

        internal byte[] Process(byte[] data)
        {
            object current = data;
            foreach (var t in items)
                current = t.Process(current, null);
            return current as byte[] ?? XmlDsigHelper.Canonicalize(current, 1);
        }

        /// <summary>
        /// An empty URI takes a copy of the whole document (comments dropped), "#id" the element alone in its namespace
        /// context. A node set left at the end is canonicalized (inclusive, without comments).
        /// </summary>
        internal byte[] Process(XmlNode node, string uri, XmlElement ownerSignature)
        {
            object current;
            if (uri.Length == 0 || node is XmlDocument)
            {
                var doc = node as XmlDocument ?? node.OwnerDocument;
                current = (XmlDocument)doc.CloneNode(true);
            }
            else
            {
                current = XmlDsigHelper.Isolate((XmlElement)node);
                ownerSignature = null;
            }
            foreach (var t in items)
                current = t.Process(current, ownerSignature);
            return current as byte[] ?? XmlDsigHelper.Canonicalize(current, 1);
        }
    }

    /// <summary>Drops the signature that holds the reference from the document copy.</summary>
    public class TElXMLEnvelopedSignatureTransform : TElXMLTransform
    {
        public override string TransformAlgorithmURI => SignedXml.XmlDsigEnvelopedSignatureTransformUrl;

        internal override object Process(object input, XmlElement ownerSignature)
        {
            var doc = input as XmlDocument;
            // Only a whole-document copy with a known signature is changed here. For a "#id"
            // reference the chain passes a null signature, and a node set or octets from an
            // earlier transform are passed on unchanged, so in these cases this stub keeps the
            // Signature element. The XML-DSig enveloped-signature transform, which SecureBlackbox
            // implements, instead removes the Signature element that holds the transform from
            // whatever input it is given.
            if (doc != null && ownerSignature != null)
            {
                var all = ownerSignature.OwnerDocument.GetElementsByTagName("Signature", SBXMLConstants.DsigNamespace);
                int index = -1;
                for (int i = 0; i < all.Count; i++)
                    if (all[i] == ownerSignature)
                        index = i;
                var copies = doc.GetElementsByTagName("Signature", SBXMLConstants.DsigNamespace);
                if (index >= 0 && index < copies.Count)
                    copies[index].ParentNode.RemoveChild(copies[index]);
            }
            return input;
        }
    }

    public class TElXMLNamespaceMap
    {
        private readonly List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();

        public int Count => items.Count;

        public void AddNamespace(string prefix, string uri)
        {
            RemoveNamespace(prefix);
            items.Add(new KeyValuePair<string, string>(prefix, uri));
        }

        public void RemoveNamespace(string prefix)
        {
            items.RemoveAll(i => i.Key == prefix);
        }

        internal bool Contains(string prefix)
        {
            return items.Exists(i => i.Key == prefix);
        }

        internal IEnumerable<KeyValuePair<string, string>> Items => items;
    }

    /// <summary>XPath filtering: keeps the nodes for which the expression is true.</summary>
    public class TElXMLXPathTransform : TElXMLTransform
    {
        public string XPath { get; set; }
        public TElXMLNamespaceMap NamespaceMap { get; } = new TElXMLNamespaceMap();

        public override string TransformAlgorithmURI => SignedXml.XmlDsigXPathTransformUrl;

        internal override XmlElement ToXml(XmlDocument doc, string prefix)
        {
            var el = base.ToXml(doc, prefix);
            el.AppendChild(XPathElement(doc, prefix));
            return el;
        }

        private XmlElement XPathElement(XmlDocument doc, string prefix)
        {
            var xpath = XmlDsigHelper.Create(doc, prefix, "XPath", SBXMLConstants.DsigNamespace);
            foreach (var ns in NamespaceMap.Items)
                if (ns.Key.Length > 0)
                    XmlDsigHelper.DeclareNamespace(xpath, ns.Key, ns.Value);
            xpath.AppendChild(doc.CreateTextNode(XPath ?? string.Empty));
            return xpath;
        }

        internal override object Process(object input, XmlElement ownerSignature)
        {
            var holder = new XmlDocument();
            holder.AppendChild(holder.CreateElement("Transform"));
            holder.DocumentElement.AppendChild(XPathElement(holder, "dsig"));
            var t = new XmlDsigXPathTransform();
            t.LoadInnerXml(holder.DocumentElement.ChildNodes);
            t.LoadInput(input is byte[] ? (object)new System.IO.MemoryStream((byte[])input) : input);
            return t.GetOutput();
        }
    }

    public class TElXMLC14NTransform : TElXMLTransform
    {
        public short CanonicalizationMethod { get; set; } = 1;

        public override string TransformAlgorithmURI => XmlDsigHelper.CanonicalizationURI(CanonicalizationMethod);

        internal override object Process(object input, XmlElement ownerSignature)
        {
            if (input is byte[])
            {
                var doc = new XmlDocument { PreserveWhitespace = true };
                doc.Load(new System.IO.MemoryStream((byte[])input));
                input = doc;
            }
            return XmlDsigHelper.Canonicalize(input, CanonicalizationMethod);
        }
    }

    public class TElXMLBase64Transform : TElXMLTransform
    {
        public override string TransformAlgorithmURI => SignedXml.XmlDsigBase64TransformUrl;

        internal override object Process(object input, XmlElement ownerSignature)
        {
            string text;
            if (input is byte[])
                text = Encoding.UTF8.GetString((byte[])input);
            else if (input is XmlDocument)
                text = ((XmlDocument)input).InnerText;
            else
            {
                var sb = new StringBuilder();
                foreach (XmlNode n in (XmlNodeList)input)
                    if (n is XmlText)
                        sb.Append(n.Value);
                text = sb.ToString();
            }
            return Convert.FromBase64String(text);
        }
    }
}
