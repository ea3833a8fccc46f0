using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using Solmeren.Common.Attributes;

namespace VELVENEX.Export.XSP.DocumentElements
{
    /// <summary>
    /// Element dokumentu SET.
    /// </summary>
    public abstract class DocumentElement : IDisposable
    {
        public DocumentElement(string elementName, XElement element, XElement parent)
        {
            // The editor id ("id", falling back to "oid") is used to find the node again in the
            // full source document.
            this.Id = this.GetElementId(element);

            // LapxXml is static and set by RootElement.Execute, so it still holds the last
            // converted document until a new root replaces it.
            if (DocumentElement.LapxXml != null && this.Id != string.Empty)
            {
                // When a node with a matching "oid" exists in the source, it replaces the element
                // passed in. A copy produced by ExtractNodes is thereby swapped back for the
                // original node, with its real position in the tree.
                var items = from xe in DocumentElement.LapxXml.DescendantsAndSelf()
                            where (string)xe.Attribute("oid") == this.Id
                            select xe;
                if (items.Count() > 0)
                {
                    this.Element = items.First();
                }
            }
            if(this.Element == null)
            {
                this.Element = element;
            }
            this.ElementName = elementName;
            this.Parent = parent;
        }

        /// <summary>
        /// Metoda wykonuje konwersję wewnątrz własnego elementu.
        /// </summary>
        /// <returns></returns>
        public abstract DocumentElement Execute();

        /// <summary>
        /// Nazwa elementu SET.
        /// </summary>
        public string ElementName { get; private set; }
        /// <summary>
        /// Element odczytany z pliku lapx.
        /// </summary>
        public XElement Element { get; private set; }
        /// <summary>
        /// Element SET docelowy. Przekazywany przez element poziom wyżej.
        /// </summary>
        public XElement Parent { get; set; }
        protected string Id { get; private set; }
        protected DocumentElement ParentDocumentElement { get; private set; }
        /// <summary>
        /// zrodlowy lapx
        /// </summary>
        public static XElement LapxXml { get; protected set; }
        /// <summary>
        /// zrodlowa ustawa
        /// </summary>
        public static XElement SetDocument { get; protected set; }
        /// <summary>
        /// przypisy zrodlowej ustawy
        /// </summary>
        public static XElement SetFootnotes { get; protected set; }

        /// <summary>
        /// Metoda wykonuje konwersję wewnątrz własnego elementu.
        /// </summary>
        /// <param name="setName">Nazwa elementu SET docelowego.</param>
        /// <returns></returns>
        protected DocumentElement Execute(string setName)
        {
            return this.Execute(setName, false);
        }
        /// <summary>
        /// Metoda wykonuje konwersję wewnątrz własnego elementu.
        /// </summary>
        /// <param name="setName">Nazwa elementu SET docelowego.</param>
        /// <param name="withNumber">Powinien zostać dodany atrybut 'nr'.</param>
        /// <returns></returns>
        protected DocumentElement Execute(string setName, bool withNumber)
        {
            // Every output element is created in the SET namespace, so the result validates
            // against ustawa.xsd.
            var element = this.CreateElement(setName);
            if (withNumber)
            {
                // If the source has no "nr", the cast gives null and XAttribute throws
                // ArgumentNullException, which ExecuteElement wraps with the element name.
                element.Add(new XAttribute("nr", (string)this.Element.Attribute("nr")));
            }
            // Children are converted into the new element before it is attached, so the whole
            // subtree appears in Parent at once.
            this.ExecuteNodes(this.Element, element);
            this.Parent.Add(element);
            return this;
        }
        /// <summary>
        /// Metoda odczytuje wartość UId elementu.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected string GetElementId(XElement e)
        {
            string id = (string)e.Attribute("id");
            if(string.IsNullOrEmpty(id))
            {
                // An empty "id" counts as absent. Without either attribute the id is the empty
                // string, and the oid lookup in the constructor is skipped.
                id = (string)e.Attribute("oid") ?? string.Empty;
            }
            return id;
        }
        /// <summary>
        /// Metoda wyszukuje element nadrzędny o podanej nazwie SET.
        /// </summary>
        /// <param name="name">Nazwa elementu SET.</param>
        /// <returns></returns>
        protected DocumentElement FindParent(string name)
        {
            return this.FindParent(this, name);
        }

        #region Private FindParent method
        /// <summary>
        /// Metoda rekurencyjna wyszukuje element nadrzędny o podanej nazwie SET.
        /// </summary>
        /// <param name="e">Element z którego ma zacząć się przeglądanie.</param>
        /// <param name="name">Nazwa elementu SET.</param>
        /// <returns></returns>
        private DocumentElement FindParent(DocumentElement e, string name)
        {
            // The walk stops at the node with no ParentDocumentElement, and the search then
            // returns null.
            if(e.ParentDocumentElement != null)
            {
                // Each ancestor is compared by ElementName, and the first match is returned.
                if (e.ParentDocumentElement.ElementName == name)
                {
                    return e.ParentDocumentElement;
                }
                else
                {
                    return this.FindParent(e.ParentDocumentElement, name);
                }
            }
            return null;
        }
        #endregion

        #region client methods
        /// <summary>
        /// Metoda tworzy element XML w schemacie SET.
        /// </summary>
        /// <param name="name">Nazwa elementu SET docelowego.</param>
        /// <returns></returns>
        protected XElement CreateElement(string name)
        {
            return new XElement(XName.Get(name, XspController.SET_NAMESPACE));
        }
        /// <summary>
        /// Metoda wykonuje przekazany element.
        /// </summary>
        /// <param name="element">Element do wykonania.</param>

        /// <param name="parent">Element nadrzędny.</param>
        protected void ExecuteElement(XElement element, XElement parent)
        {
            if (element != null)
            {
                try
                {
                    // Each call advances the dot cycle, so listeners receive a changing message
                    // for every element processed.
                    XspController.DoProgress(this,"Przetwarzanie elementów" + XspController.ProgressDots);
                    Type type = ElementNameAttribute.GetDocumentElementType(element.Name.LocalName);
                    // Source elements with no registered type are silently skipped, along with
                    // their whole subtree.
                    if (type != null)
                    {
                        DocumentElement e = Activator.CreateInstance(type, element, parent) as DocumentElement;
                        if (e != null)
                        {
                            // The link is set after construction because the constructor is
                            // invoked only through reflection with (element, parent).
                            e.ParentDocumentElement = this;
                            e.Execute();
                        }
                    }
                }
                catch (Exception e)
                {
                    // element is already known to be non-null here. The "Nieznany" branch is only
                    // defensive.
                    var ename = (element != null ? element.Name.LocalName : "Nieznany");
                    try
                    {
                        if (element.Attribute("nr") != null)
                        {
                            ename += " nr " + (string)element.Attribute("nr");
                        }
                    }
                    catch { }
                    // Each nesting level prefixes its own element name, so the final message reads
                    // as a path from the failing unit outward. The original exception is kept as
                    // InnerException.
                    throw new Exception("- Błąd podczas przetwarzania podelementów dla \"" + ename + "\".\r\n" + e.Message, e);
                }
            }
        }

        /// <summary>
        /// Metoda wykonuje dzieci przekazanego elementu.
        /// </summary>
        /// <param name="element">Element - rodzic do wykonania.</param>
        /// <param name="parent">Element nadrzędny.</param>
        protected void ExecuteElements(XElement element, XElement parent)
        {
            // Only child elements are visited here. Text directly inside is ignored, unlike in
            // ExecuteNodes.
            if (element != null && element.HasElements)
            {
                var children = element.Elements();
                foreach(var child in children)
                {
                    ExecuteElement(child, parent);
                }
            }
        }
        /// <summary>
        /// Metoda wykonuje dzieci bieżącego elementu.
        /// </summary>
        /// <param name="parent">Element nadrzędny.</param>
        protected void ExecuteElements(XElement parent)
        {
            this.ExecuteElements(this.Element, parent);
        }
        /// <summary>
        /// Metoda wykonuje węzły bieżącego elementu.
        /// </summary>
        /// <param name="parent">Element nadrzędny.</param>
        protected void ExecuteNodes(XElement parent)
        {
            ExecuteNodes(this.Element, parent);
        }
        /// <summary>
        /// Metoda wykonuje węzły przekazanego elementu.
        /// </summary>
        /// <param name="e">Element do wykonania.</param>
        /// <param name="parent">Element nadrzędny.</param>
        protected void ExecuteNodes(XElement e, XElement parent)
        {
            // Text and element nodes are handled in document order, so inline formatting stays
            // interleaved with the text around it.
            var nodes = DocumentElement.ExtractNodes(e);
            foreach (var node in nodes)
            {
                if (node is XText)
                {
                    // Only the text value is copied into a new XText node, so the source node is
                    // never moved into the output tree.
                    parent.Add(new XText((node as XText).Value));
                }
                else if (node is XElement)
                {
                    this.ExecuteElement(node as XElement, parent);
                }
            }
        }

        /// <summary>
        /// Metoda dodaje element XML 'tresc-przypisu' do dokumntu docelowego.
        /// </summary>
        /// <param name="refOid">Oznaczenie oid elemntu powiadomniego o obecności przypisu.</param>
        /// <param name="nr">nr przypisu/kotwicy.</param>
        protected void AppentFootnoteText(string refOid, string nr)
        {
            // The container is created lazily. If no footnote is ever referenced, it stays null
            // and Convert appends nothing.
            if(DocumentElement.SetFootnotes == null)
            {
                DocumentElement.SetFootnotes = this.CreateElement("tresc-przypisow");
            }
            // A "tresc-przypisu" element without a "ref" attribute makes .Value throw
            // NullReferenceException. When several elements match, only the first is used.
            var items = from xe in DocumentElement.LapxXml.Descendants()
                        where xe.Name.LocalName == "tresc-przypisu" && xe.Attribute("ref").Value == refOid
                        select xe;
            if (items.Count() > 0)
            {
                var element = this.CreateElement("tresc-przypisu");
                    element.Add(new XAttribute("nr", nr));
                    this.ExecuteNodes(items.First(), element);
                DocumentElement.SetFootnotes.Add(element);
            }
        }

        /// <summary>
        /// Metoda zwraca listę nodów odczytanych z przekazanego elementu.
        /// </summary>
        /// <param name="root">Element do którego zostaną wypakowanie nody.</param>
        /// <returns></returns>
        public static List<XNode> ExtractNodes(XElement root)
        {
            var list = new List<XNode>();

            // Other node types, such as comments, CDATA and whitespace, are dropped. Elements are
            // reparsed as detached copies; the DocumentElement constructor maps them back to the
            // source by "oid".
            var e = root.ToXmlElement();
            if (e != null)
            {
                foreach (XmlNode node in e.ChildNodes)
                {
                    switch (node.NodeType)
                    {
                        case XmlNodeType.Element:
                            list.Add(XElement.Parse(node.OuterXml));
                            break;
                        case XmlNodeType.Text:
                            list.Add(new XText(node.Value));
                            break;
                    }
                }
            }
            return list;
        }
        #endregion
        #region Implementation of IDisposable
        /// <summary>
        /// Implementaja z IDisposable
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
    }
}
