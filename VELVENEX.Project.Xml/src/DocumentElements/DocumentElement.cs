/*
 * Serves as the base for the handlers that turn one XHTML element into one part of the legal act
 * XML. ExecuteElement picks a handler type through ElementNameAttribute from the HTML class, or
 * from the tag name when the class is empty. It builds the handler with the HTML element and the
 * shared EditData, links it to the calling handler as ParentDocumentElement and runs Execute. A
 * handler normally sets Element, attaches it with AddToParent and then converts its children.
 * Those children find their place by walking up the parent chain to the first handler that
 * produced an Element. EditData carries the state shared by the whole run: the root Document, the
 * background worker and the element counts used for progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml;
using Solmeren;
using Solmeren.Common.Attributes;
using Solmeren.WindowsForms.Splash;
namespace VELVENEX.Project.Xml.DocumentElements
{
    internal abstract class DocumentElement : IDisposable
    {
        /// <summary>
        /// The value comes from the HTML class attribute, not the tag name. Subclasses such as
        /// AmendmentElement use it as the output element name, and FindParentXElementByName
        /// compares against it.
        /// </summary>
        public string ElementName { get; protected set; }
        protected string Id { get; private set; }
        public EditData Data { get; private set; }
        protected DocumentElement ParentDocumentElement { get; private set; }
        /// <summary>
        /// Element is null until Execute builds it; FindParentXElement skips ancestors whose
        /// Element is still null.
        /// </summary>
        public XElement Element { get; protected set; }
        public XElement HtmlElement { get; protected set; }

        public DocumentElement(XElement element, EditData data)
        {
            this.Data = data;
            this.ElementName = element.Attribute("class").Value();
            this.Id = element.Attribute("id").Value();
            this.HtmlElement = element;
        }

        #region STATIC

        public static string GetContentType(string ext)
        {
            // Dots and surrounding whitespace are dropped, and the match is case-sensitive. For
            // example, ".jpg" gives image/jpeg, while "JPG" or any unknown extension gives
            // application/octet-stream.
            ext = ext.Remove(".").Trim();
            string result = "application/octet-stream";
            switch (ext)
            {
                case "dot":
                case "doc":
                case "docx":
                    result = @"application/msword";
                    break;
                case "xlm":
                case "xsw":
                case "xlc":
                case "xlt":
                case "xla":
                case "csv":
                case "xls":
                    result = @"application/vnd.ms-excel";
                    break;
                case "zip":
                    result = @"application/x-msdownload";
                    break;
                case "bmp":
                    result = @"image/bmp";
                    break;
                case "txt":
                    result = @"text/plain";
                    break;
                case "gif":
                    result = @"image/gif";
                    break;
                case "html":
                case "htm":
                    result = @"text/html";
                    break;
                case "jpe":
                case "jpeg":
                case "jpg":
                    result = @"image/jpeg";
                    break;
                case "png":
                    result = @"image/png";
                    break;
                case "tif":
                case "tiff":
                    result = @"image/tiff";
                    break;
                case "xml":
                    result = @"text/xml";
                    break;
                case "pdf":
                    result = @"application/pdf";
                    break;
                case "lapx":
                    result = @"application/lapx";
                    break;
                case "zipx":
                    result = @"application/zipx";
                    break;
                default:
                    result = @"application/octet-stream";
                    break;
            }
            return result;
        }

        public static List<XNode> ExtractNodes(XElement root)
        {
            List<XNode> nodes = new List<XNode>();
            // Only the direct element and text children are kept, in order; comments and other
            // node kinds are dropped. Each element is a fresh copy parsed from its outer XML and
            // is detached from root. A null conversion result gives an empty list.
            var xmlElement = root.ToXmlElement();
            if (xmlElement != null)
            {
                foreach (XmlNode node in xmlElement.ChildNodes)
                {
                    switch (node.NodeType)
                    {
                        case XmlNodeType.Element:
                            nodes.Add(XElement.Parse(node.OuterXml));
                            break;
                        case XmlNodeType.Text:
                            nodes.Add(new XText(node.Value));
                            break;
                        default:
                            break;
                    }
                }
            }
            return nodes;
        }

        public static XName N(string localName, EditData data)
        {
            // Every name is placed in the one fixed schema namespace; a null or empty name throws.
            if (!string.IsNullOrEmpty(localName))
            {
                return XName.Get(localName, "http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02");
            }
            else
            {
                throw new Exception("Nie można utworzyć elementu ponieważ nie przekazano jego nazwy localName.");
            }
        }
        #endregion

        #region METHODS

        public abstract DocumentElement Execute();

        protected void ShowMessage(string text)
        {
            // A failure of the splash window is swallowed and does not stop the conversion.
            try
            {
                WaitForm.Show("Tworzenie pliku XML...\r\n" + text);
            }
            catch { }

        }

        protected DocumentElement GetParentDocumentElement<T>(DocumentElement parent = null) where T : DocumentElement
        {
            if (parent.IsNull())
            {
                parent = this.ParentDocumentElement;
            }
            // The exact runtime type is compared, so a subclass of T does not match.
            if (parent.IsNotNull() && typeof(T) == parent.GetType())
            {
                return parent;
            }
            else if (parent.IsNotNull())
            {
                return GetParentDocumentElement<T>(parent.ParentDocumentElement);
            }
            return null;
        }

        protected void AddToParent()
        {
            this.AddToParent(this.Element);
        }

        protected void AddToParent(XElement element)
        {
            this.AddToParent(element, false);
        }

        protected void AddToParent(XElement element, bool asFirst)
        {
            // A null element is ignored. When no ancestor has produced an element, the first
            // element attached this way becomes the root in Data.Document; later ones without an
            // ancestor stay detached.
            if (element != null)
            {
                XElement parentXElement = FindParentXElement();
                if (parentXElement != null)
                {
                    if(asFirst)
                    {
                        parentXElement.AddFirst(element);
                    }
                    else
                    {
                         parentXElement.Add(element);
                    }
                   
                }
                else if (this.Data.Document == null)
                {
                    this.Data.Document = element;
                }
            }
        }

        /// <summary>
        /// Przetwarza nody tzn. tekstowe oraz elementy XML.
        /// </summary>
        /// <param name="e">Element do przetworzenia.</param>
        protected void ExecuteNodes(XElement e, XElement parent)
        {
            // Text is turned into markup before parsing. For example, "a|b" becomes "a<br/>b" and
            // yields a br element. Every "<" and every "&" that starts no character reference is
            // escaped first so that Parse keeps it as text.
            List<XNode> nodes = DocumentElement.ExtractNodes(e);
            // Text nodes are escaped, marked up and parsed inside an opakowanie wrapper. If markup
            // appears, the wrapper is walked again: the text pieces land in parent, and br or
            // page-break elements go through ExecuteElement. Otherwise the plain text is appended
            // to parent.
            foreach (XNode node in nodes)
            {
                if (node as XText != null)
                {
                    var value = (node as XText).Value();
                    value = System.Text.RegularExpressions.Regex.Replace(value.Remove("&nbsp;"), "&(?!(amp|lt|gt|quot|apos|#[0-9]+|#x[0-9a-fA-F]+);)", "&amp;").Replace("<", "&lt;").Replace("|", "<br/>").Replace("[Podział strony]", "<page-break/>").Replace("[Podział strony (Orientacja pozioma)]", "<page-break orientacja=\"pozioma\"/>").Replace("[Podział strony (Orientacja pionowa)]", "<page-break orientacja=\"pionowa\"/>");
                    var tmp = XElement.Parse("<opakowanie>" + value + "</opakowanie>");
                    if (tmp.HasElements)
                    {
                        this.ExecuteNodes(tmp, parent);
                    }
                    else
                    {
                        parent.Add(new XText(tmp.Value));
                    }
                }
                else if (node as XElement != null)
                {
                    // Element nodes are not appended to parent. Their handler attaches them itself
                    // to this handler's nearest output element, and every caller shown passes its
                    // own Element as parent, which keeps text and elements together.
                    XElement tmpElement = node as XElement;
                    //Tworzymy podelement
                    this.ExecuteElement(tmpElement);
                }
            }
        }

        protected XElement FindInParent(string elementName)
        {
            // The search covers only the direct children of the nearest ancestor output element
            // and compares local names, so the namespace is ignored. It returns the first match or
            // null.
            XElement tmp = this.FindParentXElement();
            if (tmp != null)
            {
                foreach (XElement item in tmp.Elements())
                {
                    if (item.Name.LocalName == elementName)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        protected XElement FindParentXElementByName(string elementName)
        {
            return this.FindParentXElementByName(elementName, this.ParentDocumentElement);
        }

        protected XElement FindParentXElement()
        {
            return this.FindParentXElement(this.ParentDocumentElement);
        }

        protected void ExecuteElements()
        {
            ExecuteElements(this.HtmlElement);
        }

        protected void ExecuteElements(XElement e)
        {
            // Unlike ExecuteNodes, only child elements are visited; text directly inside e is not
            // converted.
            if (e != null && e.HasElements)
            {
                var items = e.Elements();
                foreach (XElement htmlElement in items)
                {
                    this.ExecuteElement(htmlElement);
                }
            }
        }

        private XElement FindParentXElementByName(string elementName, DocumentElement e)
        {
            if (e != null)
            {
                // The match is on the handler's ElementName, that is its HTML class. The result is
                // that handler's Element, which may still be null if the handler has not built it
                // yet.
                if (e.ElementName == elementName)
                {
                    return e.Element;
                }
                else if (e.ParentDocumentElement != null)
                {
                    return this.FindParentXElementByName(elementName, e.ParentDocumentElement);
                }
            }
            return null;
        }

        private XElement FindParentXElement(DocumentElement e)
        {
            if (e != null)
            {
                // Handlers that produced no element are passed over: the search continues to their
                // parent, so the children of such a wrapper attach one level higher.
                if (e.Element != null)
                {
                    return e.Element;
                }
                else if (e.ParentDocumentElement != null)
                {
                    return this.FindParentXElement(e.ParentDocumentElement);
                }
            }
            return null;
        }

        protected void ExecuteElement(XElement htmlElement)
        {
            if (htmlElement != null)
            {
                try
                {
                    // The class attribute selects the handler. When it is empty the tag name is
                    // used, as for a br created from "|" text.
                    var type = ElementNameAttribute.GetDocumentElementType(string.IsNullOrEmpty(htmlElement.Attribute("class").Value()) ? htmlElement.Name.LocalName : htmlElement.Attribute("class").Value());
                    if (type != null)
                    {
                        var obj = Activator.CreateInstance(type, htmlElement, this.Data) as DocumentElement;
                        if (obj != null)
                        {
                            // The parent link must be set before Execute, because the child finds
                            // its output position through it.
                            obj.ParentDocumentElement = this;
                            obj.Execute();
                        }
                    }
                    else
                    {
                        // An element with no registered handler produces nothing itself; its
                        // children are converted with this handler as their parent.
                        this.ExecuteElements(htmlElement);
                    }
                    if (this.Data.ReportProgress && this.Data.Worker != null)
                    {
                        // Progress is the share of output elements created so far. With 150
                        // descendants counted against an estimate of 120, 100 * 150 / 120 = 125,
                        // which is reported as 100.
                        this.Data.XmlProcessedElementsCount = this.Data.Document.Descendants().Count();
                        int percent = (100 * this.Data.XmlProcessedElementsCount / this.Data.XmlElementsCount).ToInt();
                        if (percent <= 100)
                        {
                            this.Data.Worker.ReportProgress(percent);
                        }
                        else
                        {
                            this.Data.Worker.ReportProgress(100);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Each handler level wraps the error again, and each new message appends the
                    // inner one. The final message therefore lists the elements from the outermost
                    // down to the failing one.
                    this.ThrowXmlException(htmlElement, ex);
                }
            }
        }

        protected void ThrowXmlException(XElement x, Exception ex)
        {
            // The label is the class attribute, or else the tag name, or TEXT when no element is
            // given. An element number from the HTML is appended between spaces.
            string elementText = x != null ? (x.Attribute("class") != null ? x.Attribute("class").Value() : x.Name.LocalName) : "TEXT";
            string nr = x.VELVENEX_GetElementNrValue();
            if (!string.IsNullOrEmpty(nr))
            {
                elementText += string.Format(" {0} ", nr);

            }
            // These are XML parser messages, in Polish and English, for a '<' where a name was
            // expected. Such errors get the hint to put a space after '<' in place of the raw
            // message.
            if (ex.Message.Contains("Znak '<' o wartości szesnastkowej 0x3C nie może wchodzić w skład nazwy") ||
                ex.Message.Contains("Nazwa nie może rozpoczynać się od znaku '<' ani wartości szesnastkowej 0x3C") ||
                ex.Message.Contains("Name cannot begin with the '<' character, hexadecimal value 0x3C"))
            {
                throw new Exception("- Błąd podczas przetwarzania podelementów dla \"" + elementText + "\".\r\n\r\nProszę za znakiem '<' wstawić znak spacji.", ex);
            }
            else
            {
                throw new Exception("- Błąd podczas przetwarzania podelementów dla \"" + elementText + "\".\r\n" + ex.Message, ex);
            }
        }

        protected XName N(string localName)
        {
            return DocumentElement.N(localName, this.Data);
        }

        public void Dispose()
        {

        }

        #endregion

    }
}
