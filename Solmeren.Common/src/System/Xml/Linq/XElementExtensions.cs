#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
#endregion

namespace System.Xml.Linq
{
    public static class XElementExtensions
    {
        /// <summary>
        /// Lasts the element.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="localName">Name of the local.</param>
        /// <param name="sameNames">if set to <c>true</c> [same names].</param>
        /// <returns></returns>
        public static XElement LastElement(this XElement e, string localName, bool sameNames)
        {
            if (e.IsNotNull() && e.HasElements)
            {
                if (!sameNames)
                    return e.Elements().Where(x => x.Name.LocalName == localName).LastOrDefault();
                else
                {
                    // With sameNames, only the leading run of same-named child elements counts.
                    // For children a, a, b, a it returns the second a. If the first child element
                    // has another name, the result is null.
                    XElement last = null;
                    foreach (XNode xe in e.Nodes())
                    {
                        if (xe is XElement)
                        {
                            XElement actuallyLast = xe as XElement;
                            if (actuallyLast.Name.LocalName != localName)
                                break;
                            last = actuallyLast;
                        }
                        else if (xe is XText && ((xe as XText).Value().Trim()).IsNotNullOrEmpty())
                            break;
                    }//foreach
                    return last;
                }
            }
            return null;
        }

        /// <summary>
        /// Firsts the element.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <returns></returns>
        public static XElement FirstElement(this XElement e)
        {
            // Text and comments are skipped; the result is the first child element or null.
            if (e.IsNotNull() && e.HasElements)
                foreach (XNode xe in e.Nodes())
                {
                    if (xe is XElement)
                        return xe as XElement;
                }
            return null;
        }

        /// <summary>
        /// Nexts the element.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <returns></returns>
        public static XElement NextElement(this XElement e)
        {
            if (e.IsNotNull())
                return e.ElementsAfterSelf().FirstOrDefault();
            return null;
        }

        /// <summary>
        /// Nexts the element.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <returns></returns>
        public static XElement NextElement(this XElement e, string localName)
        {
            if (e.IsNotNull())
            {
                // Each call moves one sibling forward, so recursion depth grows with the number of
                // siblings skipped. An empty localName returns the very next element.
                XElement fe = e.ElementsAfterSelf().FirstOrDefault();
                if (localName.IsNullOrEmpty())
                    return fe;
                if (fe.IsNotNull() && fe.Name.LocalName == localName)
                    return fe;
                return NextElement(fe, localName);
            }
            return null;
        }

        /// <summary>
        /// Removes the all attributes.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="removeAttributes">The remove attributes.</param>
        /// <returns></returns>
        public static XElement RemoveAllAttributes(this XElement element, params string[] removeAttributes)
        {
            if (removeAttributes != null && removeAttributes.Length > 0)
            {
                foreach (string attri in removeAttributes)
                {
                    // The filter binds to the built-in Attribute(XName), so an element is visited
                    // only when it has the attribute under the plain name with no namespace. On
                    // such an element, every attribute with that local name is removed, whatever
                    // its namespace. The root element counts too.
                    IEnumerable<XElement> elements = element.DescendantsAndSelf().Where(xe => xe.Attribute(attri).IsNotNull());
                    if (elements.Count() > 0)
                    {
                        foreach (XElement ele in elements)
                        {
                            ele.RemoveAttribute(attri);
                        }
                    }
                }
            }
            return element;
        }

        /// <summary>
        /// Normalizes the specified el.
        /// </summary>
        /// <param name="el">The el.</param>
        /// <param name="removeAttributes">The remove attributes.</param>
        /// <returns></returns>
        public static XElement Normalize(this XElement el, params string[] removeAttributes)
        {
            // The method works on a copy, so the caller's element keeps its attributes and child
            // order.
            XElement elClone = el.Clone();
            // Removal covers the whole copied subtree, which is why the recursive calls below pass
            // no names.
            elClone.RemoveAllAttributes(removeAttributes);
            // Normalize the children:
            if (elClone.HasElements)
            {
                // The element is rebuilt with attributes and child elements sorted by full name,
                // where a namespaced name sorts as "{uri}local". OrderBy is stable, so same-named
                // siblings keep document order. Text mixed with child elements is dropped, as are
                // comments: <r b="2" a="1"><z/>t<y/></r> becomes <r a="1" b="2"><y/><z/></r>. A
                // self-closing leaf stays without content, and any other leaf keeps its text
                // value.
                return new XElement(elClone.Name,
                                  elClone.Attributes().OrderBy(a => a.Name.ToString()),
                                  elClone.Elements().OrderBy(a => a.Name.ToString()).Select(e => e.Normalize()));
            }
            else if (elClone.IsEmpty)
                return new XElement(elClone.Name, elClone.Attributes().OrderBy(a => a.Name.ToString()));
            else
                return new XElement(elClone.Name, elClone.Attributes().OrderBy(a => a.Name.ToString()), elClone.Value);
        }

        /// <summary>
        /// Firsts the non empty node.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <returns></returns>
        public static XNode FirstNonEmptyNode(this XElement e)
        {
            return firstNonEmptyNode(e.FirstNode);
        }

        /// <summary>
        /// Firsts the non empty node.
        /// </summary>
        /// <param name="n">The n.</param>
        /// <returns></returns>
        private static XNode firstNonEmptyNode(this XNode n)
        {
            // The method recurses once per sibling, and comments and other node kinds are always
            // skipped. The result is null when every sibling is blank.
            if (n != null)
            {
                if (n is XText)
                {
                    var text = n as XText;
                    if (text.Value != null && text.Value.Trim() != string.Empty)
                        return n;
                    else
                        return firstNonEmptyNode(n.NextNode);
                }
                else if (n is XElement)
                {
                    // An element counts as non-empty when any text anywhere beneath it has
                    // non-whitespace, so an element holding only empty children is skipped.
                    if ((n as XElement).Value != null && (n as XElement).Value.Trim() != string.Empty)
                        return n;
                    else
                        return firstNonEmptyNode(n.NextNode);
                }
                else
                    return firstNonEmptyNode(n.NextNode);
            }
            return null;
        }

        /// <summary>
        /// Froms the base64.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <returns></returns>
        public static byte[] FromBase64(this XElement e)
        {
            if (e != null)
            {
                try
                {
                    // Surrounding whitespace is trimmed. Null, blank or malformed Base64 all give
                    // null rather than an exception.
                    string s = e.Value().Trim();
                    if (!string.IsNullOrEmpty(s))
                        return Convert.FromBase64String(s);
                }
                catch { }
            }
            return null;
        }

        /// <summary>
        /// Converts the bytes to base64 string.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <returns></returns>
        public static string ToBase64String(this byte[] bytes)
        {
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Converts the byte array to IXml (XElement) 
        /// </summary>
        /// <param name="bytes">The value.</param>
        /// <returns></returns>
        public static XElement ToXElement(this byte[] bytes)
        {
            if (bytes!=null)
            {
                try
                {
                    using (MemoryStream stream = new MemoryStream(bytes))
                    {
                        // StreamReader picks the encoding from a byte order mark and otherwise
                        // reads UTF-8.
                        using (TextReader reader = new StreamReader(stream))
                        {
                            var element = XElement.Load(reader);
                            if (element != null)
                                return element;
                        }
                    }
                }
                catch
                {
                    try
                    {
                        // This second try runs after any failure of the first. It decodes as UTF-8
                        // and trims, so whitespace before the XML declaration, which Load rejects,
                        // no longer blocks parsing. If both tries fail, the result is null.
                        string xml = Encoding.UTF8.GetString(bytes);
                        XElement el = XElement.Parse(xml.Trim());
                        if (el != null) return el;
                    }
                    catch { }
                }
            }
            return null;
        }

        /// <summary>
        /// Converts the Enumerable of XNode to array of bytes .
        /// </summary>
        /// <param name="e">The elements.</param>
        /// <returns></returns>
        public static byte[] ToByteArray(this IEnumerable<XNode> e)
        {
            string data = string.Empty;
            // Nodes are joined with no separator and no declaration. An empty sequence gives null,
            // not an empty array.
            foreach (var xn in e)
            {
                data += xn.ToString();
            }
            if (!string.IsNullOrEmpty(data))
                return Encoding.UTF8.GetBytes(data);
            return null;
        }

        /// <summary>
        /// Converts the XElement to byte array.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <returns></returns>
        public static byte[] ToByteArray(this XElement e)
        {
            if (e != null)
            {
                string data = e.ToString().Trim();
                // The bytes start with a utf-8 declaration and CRLF, matching the encoding used
                // below. Encoding.UTF8.GetBytes writes no byte order mark.
                if (!data.StartsWith("<?xml"))
                    data = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" + data;
                return Encoding.UTF8.GetBytes(data);
            }

            return null;
        }

        /// <summary>
        /// Converts the XElement to byte array; the utf-8 declaration is put in front only when
        /// addDeclaration is set (as ToByteArray(XElement) does).
        /// </summary>
        public static byte[] ToByteArray(this XElement e, bool addDeclaration)
        {
            if (e != null && !addDeclaration)
                return Encoding.UTF8.GetBytes(e.ToString().Trim());
            return e.ToByteArray();
        }

        /// <summary>
        /// Converts the XDocument to byte array.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <returns></returns>
        public static byte[] ToByteArray(this XDocument e)
        {
            // XDocument.ToString leaves out the declaration, so these bytes carry none. A null
            // document throws.
            return Encoding.UTF8.GetBytes(e.ToString());
        }

        /// <summary>
        /// Converts the XELement to dataSet
        /// </summary>
        /// <param name="e">The e.</param>
        /// <returns></returns>
        public static DataSet ToDataSet(this XElement e)
        {
            if (e != null)
            {
                string s = e.ToString();
                if (!string.IsNullOrEmpty(s))
                {
                    DataSet set = new DataSet();
                    byte[] data = System.Text.Encoding.UTF8.GetBytes(s);
                    using (MemoryStream stream = new MemoryStream())
                    {
                        stream.Write(data, 0, data.Length);
                        // Writing leaves the position at the end, so without this rewind ReadXml
                        // would read nothing.
                        stream.Seek(0, System.IO.SeekOrigin.Begin);
                        // Auto uses an inline schema when one is present and otherwise infers
                        // tables from the element structure.
                        set.ReadXml(stream, XmlReadMode.Auto);
                    }
                    return set;
                }
            }
            return null;
        }
        /// <summary>
        /// Renames the elements.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="oldName">The old name.</param>
        /// <param name="newName">The new name.</param>
        /// <returns></returns>
        public static XElement RenameElements(this XElement e, string oldName, string newName)
        {
            IEnumerable<XElement> elements = e.DescendantsAndSelf().Where(xe => xe.Name.LocalName == oldName);
            // Matches are collected before any renaming. The root counts too, and each element
            // keeps its own namespace.
            var elementsArray = elements.ToArray();
            for (var i = 0; i < elementsArray.Length; i++)
            {
                elementsArray[i].Name = XName.Get(newName, elementsArray[i].Name.NamespaceName);
            }
            return e;
        }

        public static XElement Rename(this XElement e, string newName)
        {
            e.Name = XName.Get(newName, e.Name.NamespaceName);
            return e;
        }
        /// <summary>
        /// Renames the attributes.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="oldName">The old name.</param>
        /// <param name="newName">The new name.</param>
        /// <returns></returns>
        public static XElement RenameAttributes(this XElement e, string oldName, string newName)
        {
            // Attribute(string) binds to the built-in Attribute(XName), so only attributes with no
            // namespace match.
            IEnumerable<XElement> elements = e.DescendantsAndSelf().Where(xe => xe.Attribute(oldName) != null);
            var elementsArray = elements.ToArray();
            for (var i = 0; i < elementsArray.Length; i++)
            {
                // The new attribute is added before the old one is removed, so the old value can
                // still be read. The renamed attribute moves to the end of the list. If the
                // element already has newName, or newName equals oldName, Add throws
                // InvalidOperationException for the duplicate.
                elementsArray[i].Add(new XAttribute(newName, elementsArray[i].Attribute(oldName).Value));
                elementsArray[i].Attribute(oldName).Remove();
            }
            return e;
        }

        /// <summary>
        /// Renames the attributes values.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        /// <returns></returns>
        public static XElement RenameAttributesValues(this XElement e, string attributeName, string oldValue, string newValue)
        {

            // The value must match exactly, case-sensitively, on attributes without a namespace,
            // across the element and all its descendants.
            IEnumerable<XAttribute> elements = e.DescendantsAndSelf().Where(xe => xe.Attribute(attributeName) != null && xe.Attribute(attributeName).Value == oldValue).Select(xe => xe.Attribute(attributeName));
            var elementsArray = elements.ToArray();
            foreach (var xe in elementsArray)
            {
                    xe.Value = newValue;
            }
            return e;
        }

        /// <summary>
        /// Removes the namespace.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="ns">The ns.</param>
        /// <returns></returns>
        public static XElement RemoveNamespace(this XElement element, string ns)
        {
            try
            {
                // Removal works on the text: only a default declaration xmlns="ns" is dropped
                // before reparsing, so elements that took that namespace end up in no namespace.
                // Prefixed xmlns:p declarations are untouched.
                string s = element.ToString();
                string regex = String.Format(@"\b(xmlns=""{0}"")", ns);
                if (Regex.IsMatch(s, regex))
                {
                    s = Regex.Replace(s, regex, string.Empty, RegexOptions.IgnoreCase);
                    // A new, parentless element is returned when a declaration was removed.
                    // Otherwise, or on any failure, the same instance comes back.
                    return XElement.Parse(s);
                }
            }
            catch { }
            return element;
        }

        /// <summary>
        /// Removes the empty elements.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="localName">Name of the local.</param>
        /// <returns></returns>
        public static void RemoveEmptyElements(this XElement e, string localName)
        {
            // Only descendants are checked, never e itself. Attributes are ignored, so <x a="1"/>
            // counts as empty. This is a single pass, so a parent left empty by removing its
            // children stays.
            IEnumerable<XElement> elements = e.Descendants().Where(xe => xe.Name.LocalName == localName && !xe.HasElements && xe.Value().Trim() == string.Empty);
            // Extensions.Remove copies the matches before removing them, so the lazy query is not
            // disturbed.
            if (elements.Count() > 0)
                elements.Remove();
        }

        /// <summary>
        /// Removes the attribute.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="attributeLocalName">Name of the attribute.</param>
        /// <returns></returns>
        public static XElement RemoveAttribute(this XElement e, string attributeLocalName)
        {
            if (e != null)
            {
                // Matching is by local name in any namespace. A default namespace declaration has
                // the local name "xmlns" and is removed too when that name is given.
                IEnumerable<XAttribute> attributes = e.Attributes().Where(x => x.Name.LocalName == attributeLocalName);
                if (attributes.Count() > 0)
                    attributes.Remove();
            }
            return e;
        }

        /// <summary>
        /// Removes the elements.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="elementLocalName">Name of the element.</param>
        /// <returns></returns>
        public static void RemoveElements(this XElement e, string elementLocalName)
        {
            // Only direct children are removed. The list is a snapshot taken before any removal.
            List<XElement> elements = e.Elements().Where(element => element.Name.LocalName == elementLocalName).ToList();
            while (elements.Count > 0)
            {
                elements[0].Remove();
                elements.RemoveAt(0);
            }
        }
        /// <summary>
        /// Removes the elements without.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="localNames">The local names.</param>
        /// <returns></returns>
        public static XElement RemoveWithout(this XElement e, params string[] localNames)
        {
            // Direct children whose names fail the ContainsInTable test are removed; descendants
            // of kept children are not examined.
            IEnumerable<XElement> elements = e.Elements().Where(xe => !xe.Name.LocalName.ContainsInTable(true, localNames));
            elements.Remove();
            return e;
        }
        /// <summary>
        /// Removes the elements.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="replaceWithSpaces">if set to <c>true</c> [replace with spaces].</param>
        /// <param name="localNames">The local names.</param>
        /// <returns></returns>
        public static XElement RemoveElements(this XElement e, bool replaceWithSpaces, params string[] localNames)
        {
            // A null element or an empty name list returns the element unchanged.
            if (e != null && localNames != null && localNames.Length > 0)
            {
                foreach (string name in localNames)
                {
                    if (replaceWithSpaces)
                    {
                        // ToArray is needed because ReplaceWith changes the child list being
                        // walked.
                        foreach (XElement xe in e.Elements().Where(x => x.Name.LocalName == name).ToArray())
                        {
                            // Each removed child leaves one U+00A0 text node in its place, which
                            // keeps the surrounding words apart.
                            xe.ReplaceWith(new XText('\u00A0'.ToString()));//non breakable space
                        }
                    }
                    else
                        e.Elements().Where(x => x.Name.LocalName == name).Remove();
                }
            }
            return e;
        }

        /// <summary>
        /// Toes the XML element.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <returns></returns>
        public static XmlElement ToXmlElement(this XElement e)
        {
            return ToXmlDocument(e).DocumentElement;
        }

        public static XmlDocument ToXmlDocument(this XElement e)
        {
            XmlDocument document = new XmlDocument();
            // The element goes through text, so the document is independent of e. LoadXml with
            // default settings drops insignificant whitespace, and a null e throws.
            document.LoadXml(e.ToString());
            return document;
        }

        /// <summary>
        /// Attributes the specified names.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="names">The names.</param>
        /// <returns></returns>
        public static XAttribute Attribute(this XElement e, params string[] names)
        {
            // A call with a single string binds to the built-in Attribute(XName) instead, so this
            // overload runs only for two or more names or an explicit array.
            if (e != null)
            {
                // Names are tried in the order given. With names "id" and "name", an element that
                // has both returns id wherever it sits. Local names match in any namespace.
                foreach (string name in names)
                {
                    foreach (XAttribute xa in e.Attributes())
                    {
                        if (xa.Name.LocalName == name)
                            return xa;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Adds the attribute.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void AddAttribute(XElement element, string name, object value)
        {
            // This is not an extension method. It uses the built-in Attribute(XName), so it only
            // finds an attribute that has no namespace.
            if (element.Attribute(name)==null)
                element.Add(new XAttribute(name, value));
            else
                element.Attribute(name).Value = value.ToString();
        }

        /// <summary>
        /// Gets the by.
        /// </summary>
        /// <param name="elements">The elements.</param>
        /// <param name="localName">Name of the local.</param>
        /// <returns></returns>
        public static XElement GetBy(this IEnumerable<XElement> elements, string localName)
        {
            return elements.Where(delegate(XElement e)
            {
                return e.Name.LocalName == localName;
            }).FirstOrDefault();
        }

        /// <summary>
        /// Gets all elements with a specified name.
        /// </summary>
        /// <param name="elements">The elements.</param>
        /// <param name="localName">Name of the local.</param>
        /// <returns></returns>
        public static IEnumerable<XElement> GetAll(this IEnumerable<XElement> elements, string localName)
        {
            // The query is deferred: the filter runs at enumeration, against the tree as it is
            // then.
            return elements.Where(delegate(XElement e)
            {
                return e.Name.LocalName == localName;
            });
        }

        /// <summary>
        /// Gets the first parent.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="localNames">The local names.</param>
        /// <returns></returns>
        public static XElement GetFirstParent(this XElement element, params string[] localNames)
        {
            if (element != null && localNames != null && localNames.Length > 0)
            {
                foreach (string name in localNames)
                {
                    // Only the element and its direct parent are checked, nothing higher. Name
                    // order beats nearness: with names a, b on an element named b whose parent is
                    // named a, the parent is returned.
                    if (element.Name.LocalName == name)
                        return element;
                    if (element.Parent != null)
                    {
                        if (element.Parent.Name.LocalName == name)
                            return element.Parent;
                    }

                }
            }
            return null;
        }


        public static XElement GetPreviousNearestElement(this XElement element, string localName)
        {
            if (element.IsNotNull())
            {
                // The search moves backward through preceding element siblings. At the start of a
                // sibling list it jumps to the last child of the parent's previous element sibling
                // and carries on from there. Children of earlier siblings are not entered
                // otherwise, and the starting element itself is never tested.
                XElement previousElement = element.ElementPrevious();
                if (previousElement.IsNull() && element.Parent.IsNotNull() && element.Parent.ElementPrevious().IsNotNull() && element.Parent.ElementPrevious().Elements().Count() > 0)
                    previousElement = element.Parent.ElementPrevious().Elements().Last();
                if (previousElement.IsNotNull())
                {
                    if (previousElement.Name.LocalName == localName)
                        return previousElement;
                    else return GetPreviousNearestElement(previousElement, localName);
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the nearest element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="localName">Name of the local.</param>
        /// <returns></returns>
        public static XElement GetNearestElement(this XElement element, string localName)
        {
            if (element.IsNotNull() && element.Parent.IsNotNull())
            {
                // The search looks at the parent's direct children, which include this element and
                // its siblings, then repeats one level up. The closest level wins, and within a
                // level the first match in document order wins. An element with no parent gives
                // null.
                XElement e = element.Parent.GetChildElement(localName);
                if (e.IsNotNull())
                    return e;
                else return GetNearestElement(element.Parent, localName);
            }
            return null;
        }

        /// <summary>
        /// Gets the parent.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="localNames">The local names.</param>
        /// <returns></returns>
        public static XElement GetParent(this XElement element, params string[] localNames)
        {
            if (element != null && localNames != null && localNames.Length > 0)
            {
                foreach (string name in localNames)
                {
                    if (element.Name.LocalName == name)
                        return element;
                    if (element.Parent != null)
                    {
                        if (element.Parent.Name.LocalName == name)
                            return element.Parent;
                    }

                }
                if (element.Parent != null)
                    return GetParent(element.Parent, localNames);
            }
            return null;
        }

        /// <summary>
        /// Gives the value of the element as string, string.empty if null, empty otherwise
        /// </summary>
        /// <param name="e">The comment.</param>
        /// <returns></returns>
        public static string Value(this XComment e)
        {
            return e.Value(string.Empty);
        }

        /// <summary>
        /// Gives the value of the element as string, string.empty if null, empty otherwise
        /// </summary>
        /// <param name="e">The comment.</param>
        /// <returns></returns>
        /// <param name="defaultValue">The default value.</param>
        public static string Value(this XComment e, string defaultValue)
        {
            // A null comment gives string.Empty, not defaultValue, unlike the XElement overload.
            if (e != null)
                return !string.IsNullOrEmpty(e.Value) ? e.Value : defaultValue;
            else
                return string.Empty;
        }

        /// <summary>
        /// Gives the value of the element as string, string.empty if null, empty otherwise
        /// </summary>
        /// <param name="e">The element.</param>
        /// <returns></returns>
        public static string Value(this XText e)
        {
            return e.Value(string.Empty);
        }

        /// <summary>
        /// The value of an element, text or comment node as the overloads for those types give it; defaultValue for
        /// other nodes (VELVENEX.Editor.Core reads the first node of an element this way).
        /// </summary>
        public static string Value(this XNode node, string defaultValue)
        {
            if (node is XElement)
                return (node as XElement).Value(defaultValue);
            if (node is XText)
                return (node as XText).Value(defaultValue);
            if (node is XComment)
                return (node as XComment).Value(defaultValue);
            return node == null ? string.Empty : defaultValue;
        }

        /// <summary>
        /// Gives the value of the element as string, string.empty if null, empty otherwise
        /// </summary>
        /// <param name="e">The element.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        public static string Value(this XText e, string defaultValue)
        {
            // Same rule as for comments: null text gives string.Empty, not defaultValue.
            if (e != null)
                return !string.IsNullOrEmpty(e.Value) ? e.Value : defaultValue;
            else
                return string.Empty;
        }
        /// <summary>
        /// Gives the value of the element as string, string.empty if null, empty otherwise
        /// </summary>
        /// <param name="e">The element.</param>
        /// <returns></returns>
        public static string Value(this XElement e)
        {
            if (e == null) return string.Empty;
            return e.Value(string.Empty);
        }

        /// <summary>
        /// Gives the value of the element as string, string.empty if null, empty otherwise
        /// </summary>
        /// <param name="e">The element.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        public static string Value(this XElement e, string defaultValue)
        {
            // XElement.Value joins all descendant text. A null element gives defaultValue, or
            // string.Empty when defaultValue is null. A non-null element with no text returns
            // defaultValue as it is, even null.
            if (e != null)
                return !string.IsNullOrEmpty(e.Value) ? e.Value : defaultValue;
            else if (defaultValue != null) return defaultValue;
            else return string.Empty;
        }

        /// <summary>
        /// Gives the value of the element as string, string.empty if null, empty otherwise
        /// </summary>
        /// <param name="attribute">The attribute.</param>
        /// <returns></returns>
        public static string Value(this XAttribute attribute)
        {
            // This overload never returns null.
            if (attribute != null)
                return attribute.Value(string.Empty);
            else
                return string.Empty;
        }

        /// <summary>
        /// Gives the value of the attribure as string, null if null, empty otherwise
        /// </summary>
        /// <param name="attribute">The attribute.</param>
        /// <returns></returns>
        public static string NullOrValue(this XAttribute attribute)
        {
            // The result is null only for a missing attribute; a present but empty attribute gives
            // string.Empty.
            if (attribute != null)
                return attribute.Value(string.Empty);
            else
                return null;
        }

        /// <summary>
        /// Gives the value of the attribure as string, defaultValue if null, values if not
        /// </summary>
        /// <param name="attribute">The attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        public static string Value(this XAttribute attribute, string defaultValue)
        {
            // An empty value counts the same as a missing attribute.
            if (attribute != null && !string.IsNullOrEmpty(attribute.Value))
                return attribute.Value;
            else
                return defaultValue;
        }

        public static XElement Clone(this XElement x)
        {
            if (x!=null)
            {
                try
                {
                    // The text round-trip gives a parentless copy. If parsing throws, a temp-file
                    // round-trip is tried, and the result is null when both fail.
                    return XElement.Parse(x.ToString().Trim());
                }
                catch
                {
                    try
                    {
                        return clone(x);
                    }
                    catch { }
                }
            }
            return null;
        }

        private static XElement clone(XElement x)
        {
            // GetTempFileName creates an empty file, which Save then overwrites.
            string path = Path.GetTempFileName();
            try
            {
                x.Save(path);
                return XElement.Load(path);
            }
            finally
            {
                // The temp file is deleted whether loading worked or not. A failed delete is
                // swallowed so it cannot replace the result.
                try
                {
                    File.Delete(path);
                }
                catch { }
            }
        }
        public static XElement CloneAndRemoveText(this XElement x,params string[] stringToRemove)
        {
            if (x != null)
            {
                string s= x.ToString();
                if (stringToRemove != null)
                    s = s.RemoveEx(stringToRemove);
                return XElement.Parse(s.Trim());
            }
            return null;
        }

        /// <summary>
        /// Elements the specified name1.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name1">The name1.</param>
        /// <param name="name2">The name2.</param>
        /// <returns></returns>
        public static XElement Element(this XElement element, string name1, string name2)
        {
            XElement e;
            try
            {
                // name1 wins over name2 whatever their order in the document. The exception from a
                // null element is caught and gives null.
                e = element.Elements().Where(xe => xe.Name.LocalName == name1).FirstOrDefault();
                if (e != null)
                    return e;
                return element.Elements().Where(xe => xe.Name.LocalName == name2).FirstOrDefault();
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Gets the child element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="names">The names.</param>
        /// <returns></returns>
        public static XElement GetChildElement(this XElement element, params string[] names)
        {
            // The search covers direct children only.
            if (element.IsNotNull())
                return element.GetElement(false, names);
            else return null;
        }

        /// <summary>
        /// Gets any element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="names">The names.</param>
        /// <returns></returns>
        public static XElement GetAnyElement(this XElement element, params string[] names)
        {
            // The element itself is included, so it can be returned when its own name matches.
            if (element.IsNotNull())
                return element.GetElement(true, names);
            return null;
        }

        /// <summary>
        /// Gets the element with the specified id.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public static XElement GetElementById(this XElement element, string id)
        {
            // Values are compared trimmed and lower-cased, so " SOLMEREN" finds id="solmeren".
            // Only an "id" attribute with no namespace is read, and the element itself is
            // included.
            if (element.IsNotNull())
                return element.DescendantsAndSelf().Where(x => x.Attribute("id").IsNotNull() && x.Attribute("id").Value().ToLower().Trim() == id.ToLower().Trim()).FirstOrDefault();
            return null;
        }

        /// <summary>
        /// Gets the element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="descendants">if set to <c>true</c> [descendants].</param>
        /// <param name="names">The names.</param>
        /// <returns></returns>
        public static XElement GetElement(this XElement element, bool descendants, params string[] names)
        {
            if (element.IsNotNull())
            {
                // DescendantsAndSelf walks in document order with the element first, so the match
                // that comes earliest in the document is returned.
                IEnumerable<XElement> elements = descendants ? element.DescendantsAndSelf() : element.Elements();
                elements = elements.Where(xe => xe.Name.LocalName.ContainsInTable(true, names));
                if (elements.Count() > 0)
                    return elements.First();
            }
            return null;
        }

        public static XElement GetElement(this XElement element, bool descendants, string name, bool ignoreUppercase)
        {
            if (ignoreUppercase)
            {
                IEnumerable<XElement> elements = descendants ? element.DescendantsAndSelf() : element.Elements();
                // This case-insensitive path handles a single name. With ignoreUppercase false,
                // the call goes to the params overload above.
                elements = elements.Where(xe => xe.Name.LocalName.ToLower() == name.ToLower());
                if (elements.Count() > 0)
                    return elements.First();
                else return null;
            }
            return element.GetElement(descendants, name);
        }

        /// <summary>
        /// Gets the document without namespace.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="namespaces">The namespaces.</param>
        /// <returns></returns>
        public static XElement GetXmlWithoutNamespace(this XElement document, params string[] namespaces)
        {
            try
            {
                if (document != null)
                {
                    // This is the same text-based removal as RemoveNamespace, applied for each
                    // namespace. The text is reparsed even when nothing matched, so a successful
                    // call always returns a new, parentless element. A null namespaces array or
                    // any parse error returns the input.
                    string s = document.ToString();
                    foreach (var ns in namespaces)
                    {
                        string regex = String.Format(@"\b(xmlns=""{0}"")", ns);
                        if (Regex.IsMatch(s, regex))
                        {
                            s = Regex.Replace(s, regex, string.Empty, RegexOptions.IgnoreCase);
                        }
                    }
                    return XElement.Parse(s);
                }
            }
            catch { }
            return document;
        }


        /// <summary>
        /// Fixes the NBSP.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <returns></returns>
        public static string FixNbsp(this string s)
        {
            if (!string.IsNullOrEmpty(s))
            {
                StringBuilder str = new StringBuilder();
                // The text is split on CR and LF and blank pieces are dropped. Each piece is
                // trimmed and followed by one space, so "a\r\nb" gives "a b " with a trailing
                // space.
                var codes = s.Split(new string[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                if (codes != null)
                {
                    for (int i = 0; i < codes.Length; i++)
                    {
                        // Normalize here is string.Normalize, Unicode form C. The replacements run
                        // in order, with longer escape chains before their shorter tails. Bare
                        // "quot;", "nbsp;" and "amp;" are also rewritten, so plain text containing
                        // those letters changes. For example, "x&amp;nbsp;y" becomes "x y ".
                        str.Append(codes[i].Normalize()
                            .Remove("\r\n")
                            .Remove("\n")
                            .Replace("&quot;", "\"")
                            .Replace("quot;", "\"")
                            .Replace("&amp;gt;", "&gt;")
                            .Replace("&amp;lt;", "&lt;")
                            .Replace("&amp;amp;amp;nbsp;", " ")
                            .Replace("&amp;amp;nbsp;", " ")
                            .Replace("&amp;nbsp;", " ")
                            .Replace("&nbsp;", " ")
                            .Replace("nbsp;", " ")
                            .Remove("&amp;")
                            .Remove("amp;").Trim() + " ");
                    }
                }
                return str.ToString();
            }
            // Null or empty input gives string.Empty.
            return string.Empty;
        }

        public static bool HasTexts(this XElement element)
        {
            // Only direct text children count, and CDATA counts because XCData derives from XText.
            return element.Nodes().Where(xe =>  xe is XText && (xe as XText).Value != null && (xe as XText).Value.Trim() != string.Empty).Count() > 0;
        }
        /// <summary>
        /// Determines whether [has element] [the specified element].
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="names">The names.</param>
        /// <returns>
        /// 	<c>true</c> if [has element] [the specified element]; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasElement(this XElement element, params string[] names)
        {
            // By default the search covers the element itself and all its descendants.
            return element.HasElement(true, names);
        }

        /// <summary>
        /// Determines whether [has element] [the specified element].
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="descendants">if set to <c>true</c> [descendants].</param>
        /// <param name="names">The names.</param>
        /// <returns>
        /// 	<c>true</c> if [has element] [the specified element]; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasElement(this XElement element, bool descendants, params string[] names)
        {
            if (descendants)
                return element.DescendantsAndSelf().Where(xe => xe.Name.LocalName.ContainsInTable(true, names)).Count() > 0;
            else
                return element.Elements().Where(xe => xe.Name.LocalName.ContainsInTable(true, names)).Count() > 0;
        }

        /// <summary>
        /// Určuje, či má element atribút
        /// </summary>
        public static bool HasAttribute(this XElement element, string name)
        {
            // This matches the exact name with no namespace, unlike the local-name matching
            // elsewhere.
            return element.Attributes(name).Count() > 0;
        }

        /// <summary>
        /// Whether the element has at least one of the named attributes (VELVENEX.Editor.Core's tracked-changes fragments).
        /// </summary>
        public static bool HasAnyAttribute(this XElement element, params string[] names)
        {
            return names.Any(name => element.HasAttribute(name));
        }
        /// <summary>
        /// Determines whether [has element] [the specified element].
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="descendants">if set to <c>true</c> [descendants].</param>
        /// <param name="e">The e.</param>
        /// <returns>
        /// 	<c>true</c> if [has element] [the specified element]; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasElement(this XElement element, bool descendants, XElement e)
        {
            // The test is reference identity, not equal content. With descendants, the element
            // itself counts.
            if (descendants)
                return element.DescendantsAndSelf().Where(xe => xe == e).Count() > 0;
            else
                return element.Elements().Where(xe => xe == e).Count() > 0;
        }

        /// <summary>
        /// Gets the elements.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="elementName">Name of the element.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static IEnumerable<XElement> GetElements(this XElement element, string elementName, string attributeName, string value)
        {
            // The attribute value must match exactly and case-sensitively, on an attribute without
            // a namespace, among direct children.
            return element.Elements().Where(xe => xe.Name.LocalName == elementName && xe.Attribute(attributeName) != null && xe.Attribute(attributeName).Value == value);
        }

        /// <summary>
        /// Gets the elements.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public static IEnumerable<XElement> GetElements(this XElement element, string name)
        {
            // A null element gives null, not an empty sequence, so check the result before
            // enumerating it.
            if (element != null)
                return element.Elements().Where(xe => xe.Name.LocalName == name);
            return null;
        }

        /// <summary>
        /// Gets the elements.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static IEnumerable<XElement> GetElements(this XElement element, string name, string value)
        {
            // name is the attribute name; child element names are not filtered.
            return element.Elements().Where(xe => xe.Attribute(name) != null && xe.Attribute(name).Value == value);
        }

        /// <summary>
        /// Gets the elements between.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="endElement">The end element.</param>
        /// <returns></returns>
        public static XElement[] GetElementsBetween(this XElement element, XElement endElement, bool addFirst)
        {
            List<XElement> elements = new List<XElement>();
            bool end = false;
            if (addFirst) elements.Add(element);
            if (element.NextNode != null && element.NextNode is XElement)
            {
                // The walk advances with NextNode as XElement, so the first text, comment or other
                // non-element sibling ends it, even if endElement comes later.
                for (XElement xe = element.NextNode as XElement; xe != null && !end; xe = xe.NextNode as XElement)
                {
                    elements.Add(xe);
                    // The sibling that is endElement, or that holds it anywhere below, is added
                    // and closes the range. HasElement tests identity, so an equal copy elsewhere
                    // does not count.
                    if (xe == endElement || xe.HasElement(true, endElement))
                    {
                        end = true;
                        break;
                    }
                }
            }
            // Second pass: when endElement has a different parent, the walk continues with the
            // siblings after element's parent, under the same stop rules.
            if (element.Parent != null && element.Parent != endElement.Parent && !end)
            {
                for (XElement xe = element.Parent.NextNode as XElement; xe != null && !end; xe = xe.NextNode as XElement)
                {
                    elements.Add(xe);
                    if (xe == endElement || xe.HasElement(true, endElement))
                    {
                        end = true;
                        break;
                    }
                }
            }
            if (!end)
            {
                // As a last resort, the search starts from an ancestor shared with endElement, or
                // with endElement's parent one level up.
                XElement commonParent = element.getCommonParent(endElement);
                if (commonParent == null && endElement.Parent != null)
                {
                    commonParent = element.getCommonParent(endElement.Parent);
                }
                if (commonParent != null)
                {
                    bool found = false;
                    foreach (XElement xe in commonParent.Elements())
                    {
                        bool itemContainsElement = xe.HasElement(true, element);
                        bool hasElement = xe.HasElement(false, element);
                        if (hasElement)
                        {
                            found = true;
                        }
                        else
                        {
                            if (!found)
                            {
                                if (itemContainsElement)
                                {
                                    bool ok = false;
                                    foreach (var xk in xe.Elements())
                                    {
                                        if (xk.HasElement(true, element))
                                        {
                                            ok = true;
                                            found = true;
                                        }
                                        else if (ok)
                                            elements.Add(xk);
                                    }
                                }
                            }
                            if (found)
                            {
                                elements.Add(xe);
                                if (xe.HasElement(true, endElement))
                                {
                                    end = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return elements.ToArray();
        }

        /// <summary>
        /// Gets the common parent.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="element2">The element2.</param>
        /// <returns></returns>
        private static XElement getCommonParent(this XElement element, XElement element2)
        {
            // Only element climbs while element2 stays fixed. The result is element2's parent once
            // some ancestor of element is a sibling of element2. The result is null when either
            // side reaches a root first.
            if (element != null && element2 != null && element.Parent != null && element2.Parent != null)
            {
                if (element.Parent == element2.Parent)
                    return element.Parent;
                else
                    return element.Parent.getCommonParent(element2);
            }
            return null;
        }

        /// <summary>
        /// Flattens the tree.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <returns></returns>
        public static IEnumerable<XElement> FlattenTree(this XElement e)
        {
            return e.FlattenTree(x=>x.Elements());
        }

        public static IEnumerable<T> FlattenTree<T>(this T root, Func<T, IEnumerable<T>> getChildren)
        {
          // This is an iterative pre-order walk on an explicit stack, so deep trees cannot
          // overflow the call stack.
          var stack = new Stack<T>();
          stack.Push(root);
          while (stack.Count > 0)
          {
            var current = stack.Pop();
            // The walk is lazy: a node's children are read only when that node is popped, so edits
            // made during enumeration show up in later output.
            yield return current;
            // A null child list counts as no children.
            var children = getChildren(current) ?? Enumerable.Empty<T>();
            // Children are pushed in reverse so they pop in their original order. For a(b(d), c)
            // the sequence is a, b, d, c.
            foreach (var child in children.Reverse()) stack.Push(child);
          }
        }

        public static XElement ElementPrevious(this XNode e)
        {
            // Each skipped text, comment or other node costs one recursive call. The result is
            // null at the start of the list.
            if (e.PreviousNode.IsNotNull())
            {
                if (e.PreviousNode is XElement)
                {
                    return e.PreviousNode as XElement;
                }
                return ElementPrevious(e.PreviousNode);
            }
            return null;
        }
    }
}
