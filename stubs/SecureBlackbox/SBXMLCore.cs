// Stand-in for SecureBlackbox (SBXMLCore), written for this project from its callers: a thin DOM over System.Xml.
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace SBXMLCore
{
    public class TElXMLDOMNode
    {
        internal readonly XmlNode Node;

        internal TElXMLDOMNode(XmlNode node)
        {
            Node = node;
        }

        internal static TElXMLDOMNode Wrap(XmlNode node)
        {
            if (node == null)
                return null;
            if (node is XmlDocument)
                return new TElXMLDOMDocument((XmlDocument)node);
            if (node is XmlElement)
                return new TElXMLDOMElement((XmlElement)node);
            return new TElXMLDOMNode(node);
        }

        public string LocalName => Node.LocalName;
        /// <summary>DOM node type numbers: 1 element, 2 attribute, 3 text, 9 document.</summary>
        public short NodeType => (short)Node.NodeType;

        public string NodeValue
        {
            get { return Node.Value; }
            set { Node.Value = value; }
        }

        public string OuterXML => Node.OuterXml;
        public TElXMLDOMNode FirstChild => Wrap(Node.FirstChild);
        public TElXMLDOMNode NextSibling => Wrap(Node.NextSibling);
        public TElXMLDOMNamedNodeMap Attributes => Node.Attributes == null ? null : new TElXMLDOMNamedNodeMap(Node.Attributes);

        public TElXMLDOMNode AppendChild(TElXMLDOMNode child)
        {
            return Wrap(Node.AppendChild(child.Node));
        }

        /// <summary>Copies this node into doc (deep with its children), not yet placed in the tree.</summary>
        public TElXMLDOMNode CloneNode(bool deep, TElXMLDOMDocument doc)
        {
            XmlDocument target = doc == null ? Node.OwnerDocument : doc.Document;
            return Wrap(target.ImportNode(Node, deep));
        }
    }

    public class TElXMLDOMElement : TElXMLDOMNode
    {
        internal XmlElement Element => (XmlElement)Node;

        internal TElXMLDOMElement(XmlElement element)
            : base(element)
        {
        }

        public string InnerXML
        {
            get { return Element.InnerXml; }
            // Parsed in the element's own namespace context, so unprefixed children take its default namespace.
            set { Element.InnerXml = value; }
        }

        public bool HasAttributes()
        {
            return Element.HasAttributes;
        }

        public TElXMLDOMNodeList GetElementsByTagNameNS(string namespaceURI, string localName)
        {
            return new TElXMLDOMNodeList(Element.GetElementsByTagName(localName, namespaceURI));
        }
    }

    public class TElXMLDOMDocument : TElXMLDOMNode
    {
        internal XmlDocument Document => (XmlDocument)Node;

        public TElXMLDOMDocument()
            : base(new XmlDocument { PreserveWhitespace = true })
        {
        }

        internal TElXMLDOMDocument(XmlDocument doc)
            : base(doc)
        {
        }

        public TElXMLDOMElement DocumentElement => (TElXMLDOMElement)Wrap(Document.DocumentElement);

        /// <summary>Every element of that name in the document, the root element included.</summary>
        public TElXMLDOMNodeList GetElementsByTagNameNS(string namespaceURI, string localName)
        {
            return new TElXMLDOMNodeList(Document.GetElementsByTagName(localName, namespaceURI));
        }

        public TElXMLDOMElement CreateElement(string name)
        {
            return new TElXMLDOMElement(Document.CreateElement(name));
        }

        /// <summary>
        /// Loads the whole stream; white space is always kept, because signatures are computed over it.
        /// The encoding name and the flag are accepted for the callers' sake; the reader detects the encoding.
        /// </summary>
        public void LoadFromStream(Stream stream, string encoding, bool preserveWhiteSpace)
        {
            Document.PreserveWhitespace = true;
            Document.Load(stream);
        }

        /// <summary>Writes the document as it is (no indenting), UTF-8 without a byte order mark.</summary>
        public void SaveToStream(Stream stream, int format, string encoding)
        {
            var settings = new XmlWriterSettings
            {
                Encoding = new UTF8Encoding(false),
                Indent = false,
                NewLineHandling = NewLineHandling.Entitize,
                OmitXmlDeclaration = false,
            };
            using (var writer = XmlWriter.Create(stream, settings))
            {
                Document.Save(writer);
            }
        }
    }

    public class TElXMLDOMNodeList
    {
        private readonly XmlNodeList list;

        internal TElXMLDOMNodeList(XmlNodeList list)
        {
            this.list = list;
        }

        public int Length => list.Count;

        public TElXMLDOMNode this[int index] => TElXMLDOMNode.Wrap(list[index]);
    }

    public class TElXMLDOMNamedNodeMap
    {
        private readonly XmlAttributeCollection attributes;

        internal TElXMLDOMNamedNodeMap(XmlAttributeCollection attributes)
        {
            this.attributes = attributes;
        }

        public int Length => attributes.Count;
        public int Count => attributes.Count;

        public TElXMLDOMNode this[int index] => TElXMLDOMNode.Wrap(attributes[index]);
    }
}
