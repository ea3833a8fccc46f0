namespace System.Xml.Linq
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;

    /// <summary>
    /// XElement extensions class.
    /// </summary>
    public static partial class XElementExtension
    {
        /// <summary>
        /// Converts XElement to string with given empty elements names.
        /// </summary>
        /// <param name="e">XElement object.</param>
        /// <param name="names">An array of empty elements names.</param>
        /// <returns>XElement as string with given empty elements names.</returns>
        public static string ToString(this XElement e, params string[] names)
        {
            // Works on a copy, so the tree itself is never changed; only the returned string
            // differs.
            string result = e.ToString();
            if (names != null && names.Length > 0)
            {
                XElement copy = new XElement(e);
                var emptyElements = copy.VELVENEX_GetEmptyElements(names);
                if (emptyElements.Count() > 0)
                {
                    foreach (var el in emptyElements)
                    {
                        // An empty element such as <x a="1" /> is given empty content, so it is
                        // written as an explicit pair such as <x a="1"></x>.
                        if (el.IsEmpty)
                        {
                            el.Value = string.Empty;
                        }
                    }

                    result = copy.ToString();
                }
            }

            return result;
        }

        /// <summary>
        /// Write the value from given attribute to child.
        /// </summary>
        /// <param name="e">XElement object.</param>
        /// <param name="childName">The name of child element.</param>
        /// <param name="attributeName">The name of attribute.</param>
        public static void VELVENEX_WriteValueFromAttributeValue(this XElement e, string childName, string attributeName)
        {
            // Matches on the local name only and includes the element itself. The attribute value
            // overwrites any existing content, child elements included.
            var tmp = e.DescendantsAndSelf().Where(xe => xe.Attribute(attributeName) != null && xe.Name.LocalName == childName);

            foreach (var re in tmp)
            {
                re.Value = re.Attribute(attributeName).Value();
            }
        }

        /// <summary>
        /// Sets the child element's value as a text.
        /// </summary>
        /// <param name="e">XElement object.</param>
        /// <param name="childName">The name of child element.</param>
        public static void VELVENEX_WriteValueAsText(this XElement e, string childName)
        {
            var tmp = e.DescendantsAndSelf().Where(xe => xe.Name.LocalName == childName);

            string val;
            foreach (var re in tmp)
            {
                // Captures the concatenated text of all descendants before RemoveNodes, so the
                // markup is flattened into a single text node holding the same characters.
                val = re.Value;
                re.RemoveNodes();
                re.Value = val;
            }
        }

        /// <summary>
        /// Appends the XElement string at the end of the XElement.
        /// </summary>
        /// <param name="e">XElement object.</param>
        /// <param name="innerXML">String which will be appended to element.</param>
        /// <param name="root">If parent element is null it tries to find element at the input nodes level. This is the root node of the input nodes.</param>
        /// <param name="idName">Name of element's ID attribute.</param>
        /// <param name="elementsToRemove">An array of tags to remove in external element.</param>
        /// <returns>XElement with appended string.</returns>
        public static XElement VELVENEX_AppendXml(this XElement e, string innerXML, XElement root, string idName, params string[] elementsToRemove)
        {
            // Works on the serialized form: the new markup is spliced in as text and then
            // reparsed, so innerXML must be well-formed together with the existing content.
            string tempXML = e.ToString();

            string closeTag = string.Format("</{0}>", e.Name.LocalName);
            string closeShortTag = "/>";

            int pos;

            if (tempXML.Contains(closeTag))
            {
                // LastIndexOf picks the element's own closing tag rather than one of a nested
                // child with the same name, because the outer closing tag always comes last.
                pos = tempXML.LastIndexOf(closeTag);
                tempXML = tempXML.Substring(0, pos) + @" " + innerXML + closeTag;
            }
            else
            {
                // No closing tag means the element serialized as self-closing, for example <a
                // x="1" />. Cutting at the final "/>" and adding "> ", the markup and "</a>"
                // reopens it as a full element.
                int len = tempXML.LastIndexOf(closeShortTag);
                tempXML = tempXML.Substring(0, len) + @"> " + innerXML + closeTag;
            }

            var ele = XElement.Parse(tempXML);
            if (ele != null)
            {
                if (elementsToRemove != null && elementsToRemove.Length > 0)
                {
                    foreach (string s in elementsToRemove)
                    {
                        // Removal runs on the reparsed copy, so it also strips matching elements
                        // that arrived with innerXML.
                        ele.VELVENEX_RemoveAnyElement(s);
                    }
                }

                // A detached element cannot be replaced in place, so its id is used to find the
                // attached twin under root. If the id is missing or not found, the element stays
                // detached and nothing is replaced.
                if (e.Parent == null && root != null)
                {
                    var id = e.Attribute(idName).Value();
                    if (!string.IsNullOrEmpty(id))
                    {
                        var ee = root.DescendantsAndSelf().Where(xe => xe.Attribute(idName).Value() == id);
                        if (ee.Count() > 0)
                        {
                            // From here on e refers to the element found in root. That element is
                            // the one replaced.
                            e = ee.First();
                        }
                    }
                }

                if (e.Parent != null)
                {
                    // The tree receives the reparsed copy ele, which is also what the method
                    // returns.
                    e.ReplaceWith(ele);
                }
            }

            // The returned element holds the appended content, whether or not it was placed in
            // the tree.
            return ele;
        }

        /// <summary>
        /// Gets the descendants recursively and sums those that have attribute 'nr'.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="names">An array of names used to select descendants.</param>
        /// <returns>XElement's descendants count.</returns>
        public static int VELVENEX_GetDescendantsCount(this XElement x, params string[] names)
        {
            try
            {
                // Only elements that carry an "nr" attribute count. Despite the method name, the
                // result is the highest number, not how many elements there are.
                var descendant = x.DescendantsAndSelf().Where(xe => xe.Name.LocalName.ContainsInTable(true, names) && xe.Attribute("nr") != null);
                int result = 0;

                // Letter numbering is turned into an integer by ConvertStringDec. Other names
                // parse "nr" as a decimal integer.
                if (names.Contains("litera") || names.Contains("wielka-litera"))
                {
                    result += descendant.Max(n => n.Attribute("nr").Value.ConvertStringDec());
                }
                else if (names.Contains("cyfra-rzymska"))
                {
                    result += descendant.Max(n => Convert.ToInt32(n.Attribute("nr").Value));
                }
                else
                {
                    result += descendant.Max(n => Convert.ToInt32(n.Attribute("nr").Value));
                }

                return result;
            }
            catch
            {
                // An empty match, where Max throws on no elements, or an "nr" that does not parse
                // both end up here, so 0 means either "none" or "unreadable".
                return 0;
            }
        }

        /// <summary>
        /// Gets elements by name and max 'nr' value.
        /// </summary>
        /// <param name="e">XElement object.</param>
        /// <param name="name">The name of element to found.</param>
        /// <returns>The 'nr' attribute value.</returns>
        public static int VELVENEX_GetElementsCount(this XElement e, string name)
        {
            // Container names whose first child should be searched instead of the container
            // itself.
            return e.VELVENEX_GetElementsCount(name, "zalaczniki", "podpisy");
        }

        private static int VELVENEX_GetElementsCount(this XElement e, string name, params string[] containerNames)
        {
            try
            {
                XElement parent = null;

                if (containerNames != null)
                {
                    if (e.Name.LocalName.ContainsInTable(true, containerNames))
                    {
                        // For a container, the first child of a clone is searched, so the caller's
                        // tree is never touched. An empty container gives null and falls back to
                        // e.
                        parent = e.Clone().Elements().FirstOrDefault();
                    }
                }

                if (parent == null)
                {
                    parent = e;
                }

                IEnumerable<XElement> query = null;
                var temp = parent.Name.LocalName;

                // Inside a "dodaj" element the numbered items sit below "element"/"elementem"
                // wrappers, so their children are searched instead of direct children.
                if (parent != null && temp.ContainsInTable(true, "dodaj"))
                {
                    IEnumerable<XElement> query2 = parent.Descendants("element", "elementem").Select(xe => xe).Elements();

                    query = query2.Where(ww => ww.Name.LocalName == name && ww.Attribute("nr") != null);
                }
                else
                {
                    // Only direct children count here, not deeper descendants.
                    query = parent.Elements().Where(xe => xe.Name.LocalName == name && xe.Attribute("nr") != null);
                }

                // Letter numbering is turned into an integer by ConvertStringDec. For example, if
                // "a" maps to 1, then children "a" and "c" would give 3.
                if (name == "litera" || name == "wielka-litera")
                {
                    return query.Max(n => n.Attribute("nr").Value.ConvertStringDec());
                }

                if (name == "cyfra-rzymska")
                {
                    return query.Max(n => Convert.ToInt32(n.Attribute("nr").Value));
                }

                return query.Max(n => Convert.ToInt32(n.Attribute("nr").Value));
            }
            catch
            {
                // Returns 0 when nothing matches or "nr" does not parse, so the next number is 1.
                return 0;
            }
        }

        /// <summary>
        /// Trims all attributes.
        /// </summary>
        /// <param name="x">XElement object.</param>
        public static void VELVENEX_TrimAllAttributes(this XElement x)
        {
            if (x != null)
            {
                var allElements = from el in x.DescendantsAndSelf()
                                  select el;
                foreach (XElement el in allElements)
                {
                    foreach (XAttribute attr in el.Attributes())
                    {
                        // Changes every attribute on the element and on all its descendants.
                        attr.Value = attr.Value.Trim();
                    }
                }
            }
        }

        /// <summary>
        /// Converts the string to XElement and replace attribute value in this string with new value.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="text">If this value occurs in the string it will be replaced.</param>
        /// <param name="replaceWith">New value.</param>
        /// <returns>XElement with changed attribute value.</returns>
        public static XElement VELVENEX_ConvertStringToElement(this XElement x, string text, string replaceWith)
        {
            try
            {
                if (x != null)
                {
                    string val = x.ToString();

                    if (!string.IsNullOrEmpty(val))
                    {
                        // A plain text replace over the whole serialized markup, so it also
                        // changes element names, text and namespace declarations that contain the
                        // text.
                        val = val.Replace(text, replaceWith);
                        return XElement.Parse(val);
                    }
                }
            }
            catch
            {
                // If the replaced text is no longer valid XML, the input element is returned
                // unchanged.
                return x;
            }

            return x;
        }

        /// <summary>
        /// Edit 'href' attribute path wihtout namespace. This is useful if diff was created on different computer.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="hrefAttributeName">Name of 'href' attribute.</param>
        public static void VELVENEX_RepareHrefAttribute(this XElement x, string hrefAttributeName)
        {
            if (x != null)
            {
                var allElements = from el in x.DescendantsAndSelf()
                                  select el;

                string oldPath;
                foreach (XElement el in allElements)
                {
                    foreach (XAttribute attr in el.Attributes())
                    {
                        // Compares the full XName, so an attribute in a namespace with the same
                        // local name does not match.
                        if (attr.Name == hrefAttributeName)
                        {
                            oldPath = attr.Value;
                            // Only absolute file URIs are rewritten. Relative or other paths are
                            // left untouched.
                            if (oldPath.StartsWith("file:///"))
                            {
                                oldPath = oldPath.Replace("file:///", string.Empty);
                                oldPath = oldPath.Replace("/", "\\");

                                attr.Value = Path.GetFileName(oldPath.Trim());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes given attribute from XElement.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="name">The name of the attribute.</param>
        public static void VELVENEX_RemoveAttribute(this XElement x, string name)
        {
            if (x.Attribute(name) != null)
            {
                x.Attribute(name).Remove();
            }
        }

        /// <summary>
        /// Removes any attribute of given name from XElement.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="name">The name of the attribute.</param>
        public static void VELVENEX_RemoveAnyAttribute(this XElement x, string name)
        {
            var allElements = from el in x.DescendantsAndSelf()
                              where el.Attribute(name) != null
                              select el;

            foreach (XElement el in allElements)
            {
                // The query is lazy and is enumerated while attributes are removed. Removing an
                // attribute does not change which elements Descendants yields.
                el.Attribute(name).Remove();
            }
        }

        public static void VELVENEX_RemoveAnyAttributeWhereNamespaceNameIs(this XElement x, string namespaceName)
        {
            var allAttributes = from a in x.DescendantsAndSelf().Attributes()
                                where a.Name.NamespaceName == namespaceName
                                select a;

            foreach (var at in allAttributes.ToList())
            {
                // Attributes are collected first and then removed.
                at.Remove();
            }
        }

        /// <summary>
        /// Removes any attribute of given name and namespace from XElement.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="name">The name of the attribute.</param>
        /// <param name="namespaceName">The namespace of the attribute.</param>
        public static void VELVENEX_RemoveAnyAttribute(this XElement x, string name, string namespaceName)
        {
            XName xname = XName.Get(name, namespaceName);
            var allElements = from el in x.DescendantsAndSelf()
                              where el.Attribute(xname) != null
                              select el;

            foreach (XElement el in allElements)
            {
                // The name is matched together with its namespace, so a same-named attribute
                // without that namespace is kept.
                el.Attribute(xname).Remove();
            }
        }

        /// <summary>
        /// Remove text from any element that has given value.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="text">Value to be removed from element that has this value.</param>
        public static void VELVENEX_RemoveAnyStringFromElementValue(this XElement x, string text)
        {
            var desc = from el in x.DescendantNodes().OfType<XText>()
                       where el.Value != null && el.Value.Contains(text)
                       select el;

            foreach (XText d in desc)
            {
                // Only text nodes are changed, so markup inside the elements is kept.
                d.Value = d.Value.Replace(text, string.Empty);
            }
        }

        /// <summary>
        /// Removes text from all attribute values.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="text">Value to be removed from attribute values.</param>
        public static void VELVENEX_RemoveAnyStringFromAttributeValue(this XElement x, string text)
        {
            var desc = from el in x.DescendantsAndSelf()
                       select el;

            foreach (var d in desc)
            {
                if (d.HasAttributes)
                {
                    foreach (var a in d.Attributes())
                    {
                        // A plain substring removal on every attribute of every element, with no
                        // filter by name.
                        a.Value = a.Value.Replace(text, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Renames any attribute's name.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="oldName">Old attribute's name.</param>
        /// <param name="newName">New attribute's name.</param>
        public static void VELVENEX_RenameAttribute(this XElement x, string oldName, string newName)
        {
            var allElements = from el in x.DescendantsAndSelf()
                              where el.Attribute(oldName) != null
                              select el;

            foreach (XElement el in allElements)
            {
                // An existing attribute with the new name wins, and in that case the old attribute
                // is left in place.
                if (el.Attribute(newName) == null)
                {
                    // The renamed attribute is added last, so attribute order changes.
                    el.Add(new XAttribute(newName, el.Attribute(oldName).Value));
                    el.Attribute(oldName).Remove();
                }
            }
        }

        /// <summary>
        /// Renames attribute's value if element has given name. If attribute not exists it will be created.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="tagName">Element's name to process.</param>
        /// <param name="attributeName">Attribute's name.</param>
        /// <param name="attributeValue">New attribute's value.</param>
        public static void VELVENEX_RenameAttributeValueWhenTagHasName(this XElement x, string tagName, string attributeName, string attributeValue)
        {
            var allElements = from el in x.DescendantsAndSelf()
                              where el.Name.LocalName == tagName
                              select el;

            foreach (XElement el in allElements)
            {
                if (el.Attribute(attributeName) != null)
                {
                    el.Attribute(attributeName).Value = attributeValue;
                }
                else
                {
                    // Creates the attribute when it is missing, so every element with that tag
                    // name ends up with it.
                    el.Add(new XAttribute(attributeName, attributeValue));
                }
            }
        }

        /// <summary>
        /// Changes the attribute value if attribute exist or creates new attribute with given value.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="attributeName">Attribute's name.</param>
        /// <param name="attributeValue">Attribute's value.</param>
        public static void VELVENEX_ApplyNewAttributeValue(this XElement x, string attributeName, string attributeValue)
        {
            var allElements = from el in x.DescendantsAndSelf()
                              where el.Attribute(attributeName) != null
                              select el;

            var attrs = from el in allElements
                        select el.Attribute(attributeName);

            foreach (var attr in attrs)
            {
                // The literal "GenerateId()" is a marker: each matched attribute gets its own
                // newly generated id instead of that text.
                if (attributeValue == "GenerateId()")
                {
                    attr.Value = string.Empty.GenerateId();
                }
                else
                {
                    attr.Value = attributeValue;
                }
            }
        }

        /// <summary>
        /// Renames all attribute values that has oldValue.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="oldValue">Old attribute's value.</param>
        /// <param name="newValue">New attribute's value.</param>
        public static void VELVENEX_RenameAttributeValue(this XElement x, string oldValue, string newValue)
        {
            var allElements = from el in x.DescendantsAndSelf()
                              select el;

            foreach (XElement el in allElements)
            {
                foreach (XAttribute attr in el.Attributes())
                {
                    if (attr.Value == oldValue)
                    {
                        attr.Value = newValue;
                    }
                }
            }
        }

        /// <summary>
        /// Renames all attribute values that has oldValue.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="attributeName">Attribute's name.</param>
        /// <param name="oldValue">Old attribute's value.</param>
        /// <param name="newValue">New attribute's value.</param>
        public static void VELVENEX_RenameAttributeValue(this XElement x, string attributeName, string oldValue, string newValue)
        {
            var allElements = from el in x.DescendantsAndSelf()
                              where el.Attributes(attributeName) != null
                              select el;

            foreach (XElement el in allElements)
            {
                if (el.Attribute(attributeName).Value() == oldValue)
                {
                    el.Attribute(attributeName).Value = newValue;
                }
            }
        }

        /// <summary>
        /// Sets the given value to the attribute of all elements that are not skipped.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="attributeName">Attribute's name.</param>
        /// <param name="attributeValue">Attribute's value.</param>
        /// <param name="skipElements">An array of names used in skip element.</param>
        public static void VELVENEX_RenameAttributeValue(this XElement x, string attributeName, string attributeValue, params string[] skipElements)
        {
            var allElements = from el in x.DescendantsAndSelf()
                              select el;

            foreach (XElement el in allElements)
            {
                if (!el.Name.LocalName.ContainsInTable(true, skipElements) &&
                    !el.Attribute("class").Value().ContainsInTable(true, skipElements))
                {
                    if (el.Attribute(attributeName) != null)
                    {
                        // The literal "GenerateId()" is a marker: each matched attribute gets its
                        // own newly generated id instead of that text.
                        if (attributeValue == "GenerateId()")
                        {
                            el.Attribute(attributeName).Value = string.Empty.GenerateId();
                        }
                        else
                        {
                            el.Attribute(attributeName).Value = attributeValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Generates new ID if XElement has not got it.
        /// </summary>
        /// <param name="x">XElement object.</param>
        public static void VELVENEX_SetIdIfNotExists(this XElement x)
        {
            // An empty skip list means that every element in the subtree without an "id" gets one.
            VELVENEX_SetIdIfNotExists(x, "id", new string[] { });
        }

        /// <summary>
        /// Generates new value if attribute has not got it.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="attributeName">Attribute's name.</param>
        /// <param name="skipElements">An array of names used in skip element.</param>
        public static void VELVENEX_SetIdIfNotExists(this XElement x, string attributeName, params string[] skipElements)
        {
            var allElements = from el in x.DescendantsAndSelf()
                              select el;

            foreach (XElement el in allElements)
            {
                if (!el.Name.LocalName.ContainsInTable(true, skipElements))
                {
                    if (el.Attribute(attributeName) == null)
                    {
                        // Each element gets a separately generated value, so ids within one call
                        // differ.
                        el.Add(new XAttribute(attributeName, string.Empty.GenerateId()));
                    }
                }
            }
        }

        /// <summary>
        /// Adds attribute to child only if attribute not exists.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="childName">The name of child element to add attribute to.</param>
        /// <param name="attributeName">Attribute's name.</param>
        /// <param name="attributeValue">Attribute's value.</param>
        public static void VELVENEX_AddAttribute(this XElement x, string childName, string attributeName, string attributeValue)
        {
            var allElements = from el in x.DescendantsAndSelf()
                              where el.Name.LocalName == childName
                              select el;
            foreach (XElement el in allElements)
            {
                if (el.Attribute(attributeName) == null)
                {
                    el.Add(new XAttribute(attributeName, attributeValue));
                }
            }
        }

        /// <summary>
        /// Removes all chid's elements of given names.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="names">An array of names of elements to be removed.</param>
        public static void VELVENEX_RemoveAnyChildElement(this XElement x, params string[] names)
        {
            if (names != null && x != null)
            {
                foreach (string name in names)
                {
                    // Descendants only: an element matching the name is kept itself, unlike
                    // VELVENEX_RemoveAnyElement.
                    IEnumerable<XElement> query = x.Descendants().Where(el => el.Name.LocalName == name);
                    try
                    {
                        if (query != null && query.Count() > 0)
                        {
                            // Extensions.Remove copies the sequence before removing, so the
                            // removals do not break the enumeration. Nested matches are gone along
                            // with their removed ancestor.
                            query.Remove();
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Removes all grandchildren of given name.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="childName">The name of child to find all grandchildren.</param>
        public static void VELVENEX_RemoveGrandchildren(this XElement x, string childName)
        {
            var allElements = from el in x.Descendants()
                              where el.Name.LocalName == childName
                              select el;

            foreach (XElement el in allElements)
            {
                // Empties the matched elements but keeps them, together with their attributes.
                el.RemoveNodes();
            }
        }

        /// <summary>
        /// Removes all descendant and self elements of given names.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="name">An array of names of the elements to be removed.</param>
        public static void VELVENEX_RemoveAnyElement(this XElement x, params string[] names)
        {
            if (names != null && x != null)
            {
                foreach (string name in names)
                {
                    IEnumerable<XElement> query = x.DescendantsAndSelf().
                        Where(el => el.Name.LocalName.ToLower() == name.ToLower());
                    try
                    {
                        if (query != null && query.Count() > 0)
                        {
                            // If the root element itself matches and has no parent, Remove throws,
                            // and the empty catch swallows it. Only the lazy query can mix
                            // attached and detached elements, so the outcome of a partial removal
                            // depends on the order.
                            query.Remove();
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Removes any element where namespace.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="namespaceName">Name space.</param>
        public static void VELVENEX_RemoveAnyElementWhereNamespaceNameIs(this XElement x, string namespaceName)
        {
            if (x != null)
            {
                IEnumerable<XElement> query = x.DescendantsAndSelf().
                        Where(n => n.Name.NamespaceName == namespaceName).Select(xe => xe);
                try
                {
                    if (query != null && query.Count() > 0)
                    {
                        query.Remove();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Removes all descendant and self elements of given names.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="name">An array of names of the elements to be removed.</param>
        public static void VELVENEX_RemoveAnyElement(this XElement x, XNamespace namespaceName, params string[] names)
        {
            if (names != null && x != null)
            {
                foreach (string name in names)
                {
                    IEnumerable<XElement> query = x.DescendantsAndSelf().
                        Where(el => el.Name == XName.Get(name, namespaceName.NamespaceName));
                    try
                    {
                        if (query != null && query.Count() > 0)
                        {
                            query.Remove();
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Removes all descendant and self elements of given class name.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="name">Element's class name.</param>
        public static void VELVENEX_RemoveAnyElementWhereClassName(this XElement x, string name)
        {
            IEnumerable<XElement> query = x.DescendantsAndSelf().
                Where(el => el.VELVENEX_GetClassName() == name);
            try
            {
                if (query != null && query.Count() > 0)
                {
                    query.Remove();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes all descendant and self empty elements of given class name.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="name">Element's class name.</param>
        public static void VELVENEX_RemoveEmptyElementsWhereClassName(this XElement x, string name)
        {
            IEnumerable<XElement> query = x.DescendantsAndSelf().
                Where(el => el.VELVENEX_GetClassName() == name && el.Value().Trim() == string.Empty && !el.HasElements);
            try
            {
                if (query != null && query.Count() > 0)
                {
                    query.Remove();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks if XElement as any child with the given name.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="name">An array of names of the elements.</param>
        /// <returns>TRUE if has, FALSE otherwise.</returns>
        public static bool VELVENEX_HasEmptyElements(this XElement x, params string[] names)
        {
            return x.DescendantsAndSelf().
                Where(el => el.Name.LocalName.ContainsInTable(true, names) && el.Value().Trim() == string.Empty && !el.HasElements).Count() > 0;
        }

        /// <summary>
        /// Getse empty elements with the given name.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="name">An array of names of the elements.</param>
        /// <returns>Enumerable collection of XElements.</returns>
        public static IEnumerable<XElement> VELVENEX_GetEmptyElements(this XElement x, params string[] names)
        {
            return x.DescendantsAndSelf().
                Where(el => el.Name.LocalName.ContainsInTable(true, names) && el.Value().Trim() == string.Empty && !el.HasElements);
        }

        /// <summary>
        /// Gets all child's elements by name and removes it if it has empty value and has not got elements.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="name">The name of element.</param>
        public static void VELVENEX_RemoveEmptyElement(this XElement x, string name)
        {
            var query = x.DescendantsAndSelf().
                Where(el => el.Name.LocalName == name && el.Value().Trim() == string.Empty && !el.HasElements);
            if (query != null && query.Count() > 0)
            {
                // Unlike its siblings there is no catch here, so a matched parentless root throws
                // to the caller.
                query.Remove();
            }
        }

        /// <summary>
        /// Removes all comments in XElement.
        /// </summary>
        /// <param name="x">XElement object.</param>
        public static void VELVENEX_RemoveComments(this XElement x)
        {
            var query = from el in x.DescendantNodesAndSelf()
                        where el.NodeType == XmlNodeType.Comment
                        select el;
            try
            {
                if (query != null && query.Count() > 0)
                {
                    query.Remove();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gets rename the all XElement descendents with the given old name to a new name.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="oldName">The old name of the elements.</param>
        /// <param name="newName">The new name of the elements.</param>
        /// <returns>Collection of renamed XElement.</returns>
        public static IEnumerable<XElement> VELVENEX_RenameAnyElement(this XElement x, string oldName, string newName)
        {
            return x.VELVENEX_RenameAnyElement(oldName, newName, false, null);
        }

        /// <summary>
        /// Gets rename the all XElement descendents with the given old name to a new name.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="oldName">The old name of the elements.</param>
        /// <param name="newName">The new name of the elements.</param>
        /// <param name="generateId">If it's true generates element id.</param>
        /// <param name="attributes">An array of attributes added to the renamed element.</param>
        /// <returns>Collection of renamed XElement.</returns>
        public static IEnumerable<XElement> VELVENEX_RenameAnyElement(this XElement x, string oldName, string newName, bool generateId, params XAttribute[] attributes)
        {
            // Matches on the local name and keeps each element's namespace when renaming, so
            // prefixed and unprefixed forms are both handled.
            IEnumerable<XElement> query = x.DescendantsAndSelf().Where(el => el.Name.LocalName == oldName);
            List<XElement> list = new List<XElement>();
            try
            {
                foreach (XElement element in query)
                {
                    if (element != null)
                    {
                        // Setting Name does not change the element's place in the tree, so the
                        // lazy query keeps enumerating correctly.
                        element.Name = XName.Get(newName, element.Name.NamespaceName);
                        // The returned list holds the renamed elements so that callers can adjust
                        // them further.
                        list.Add(element);
                        if (attributes != null)
                        {
                            foreach (XAttribute attribute in attributes)
                            {
                                // Attributes already present are not overwritten.
                                if (element.Attribute(attribute.Name.LocalName) == null)
                                {
                                    if (generateId)
                                    {
                                        // With generateId, only the attribute names are used and
                                        // each element gets a fresh id.
                                        element.Add(new XAttribute(attribute.Name.LocalName, string.Empty.GenerateId()));
                                    }
                                    else
                                    {
                                        // An XAttribute that already has a parent is cloned when
                                        // added, so the same array can be applied to many
                                        // elements.
                                        element.Add(attribute);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            // Any exception ends the loop early. The list then holds only the elements renamed up
            // to that point.
            return list;
        }

        /// <summary>
        /// Determines whether XElement contains child element with given class name.
        /// </summary>
        /// <param name="element">XElement object.</param>
        /// <param name="className">Class name used to find descendants.</param>
        /// <returns>TRUE if contains, FALSE otherwise.</returns>
        public static bool VELVENEX_HasElementWhereClassName(this XElement element, string className)
        {
            var query = from xe in element.Elements()
                        where xe.VELVENEX_GetClassName() == className
                        select xe;

            return query.Count() > 0;
        }

        /// <summary>
        /// Determines whether XElement contains child element with given attribute name and value.
        /// </summary>
        /// <param name="element">XElement object.</param>
        /// <param name="name">The name of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        /// <returns>TRUE if contains, FALSE otherwise.</returns>
        public static bool VELVENEX_HasElementWhereAttributeValue(this XElement element, string name, string value)
        {
            var query = from xe in element.Elements()
                        where xe.Attribute(name) != null && xe.Attribute(name).Value == value
                        select xe;

            return query.Count() > 0;
        }

        /// <summary>
        /// Gets first child element with given attribute name and value.
        /// </summary>
        /// <param name="element">XElement object.</param>
        /// <param name="name">The name of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        /// <returns>XElement or null.</returns>
        public static XElement VELVENEX_GetElementWhereAttributeValue(this XElement element, string name, string value)
        {
            var query = from xe in element.Elements()
                        where xe.Attribute(name) != null && xe.Attribute(name).Value == value
                        select xe;

            if (query.Count() > 0)
            {
                return query.First();
            }

            return null;
        }

        /// <summary>
        /// Gets first descendant or self element with given attribute name and value.
        /// </summary>
        /// <param name="element">XElement object.</param>
        /// <param name="name">The name of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        /// <returns>XElement or null.</returns>
        public static XElement VELVENEX_GetDescendantWhereAttributeValue(this XElement element, string name, string value)
        {
            var query = from xe in element.DescendantsAndSelf()
                        where xe.Attribute(name) != null && xe.Attribute(name).Value == value
                        select xe;

            if (query.Count() > 0)
            {
                return query.First();
            }

            return null;
        }

        /// <summary>
        /// Gets first descendant or self element with given attribute name and value.
        /// </summary>
        /// <param name="element">XElement object.</param>
        /// <param name="name">The name of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        /// <returns>XElement or null.</returns>
        public static XElement VELVENEX_GetDescendantWhereAttributeValue(this XElement element, string elementName, string name, string value)
        {
            var query = from xe in element.DescendantsAndSelf()
                        where xe.Name.LocalName == elementName && xe.Attribute(name).Value() == value
                        select xe;

            if (query.Count() > 0)
            {
                return query.First();
            }

            return null;
        }

        /// <summary>
        /// Gets all child elements by attribute name and value.
        /// </summary>
        /// <param name="element">XElement object.</param>
        /// <param name="elementName">Element name.</param>
        /// <param name="attributeName">Attribute name.</param>
        /// <param name="value">Attribute value.</param>
        /// <returns>Enumerable collection of XElements or null.</returns>
        public static IEnumerable<XElement> VELVENEX_GetElementsWhereAttributeValue(this XElement element, string elementName, string attributeName, string value)
        {
            return from xe in element.Elements()
                   where xe.Name.LocalName == elementName && xe.Attribute(attributeName) != null && xe.Attribute(attributeName).Value == value
                   select xe;
        }

        /// <summary>
        /// Gets all child elements by attribute name and value.
        /// </summary>
        /// <param name="element">XElement object.</param>
        /// <param name="name">The name of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        /// <returns>Enumerable collection of XElements.</returns>
        public static IEnumerable<XElement> VELVENEX_GetElementsWhereAttributeValue(this XElement element, string name, string value)
        {
            return from xe in element.Elements()
                   where xe.Attribute(name) != null && xe.Attribute(name).Value == value
                   select xe;
        }

        /// <summary>
        /// Checks if XElement as any child with the given name.
        /// </summary>
        /// <param name="element">XElement object.</param>
        /// <param name="name">An array of names of the elements.</param>
        /// <returns>TRUE if has, FALSE otherwise.</returns>
        public static bool VELVENEX_HasElement(this XElement element, params string[] names)
        {
            if (!element.HasElements)
                return false;

            var query = element.Elements().
                Where(xe => xe.Name.LocalName.ContainsInTable(true, names));

            return query.Count() > 0;
        }

        /// <summary>
        /// Checks if XElement as any child or self with the given name.
        /// </summary>
        /// <param name="element">XElement object.</param>
        /// <param name="name">An array of names of the elements.</param>
        /// <returns>TRUE if has, FALSE otherwise.</returns>
        public static bool VELVENEX_HasElement2(this XElement element, params string[] names)
        {
            var query = element.DescendantsAndSelf().
                Where(xe => xe.Name.LocalName.ContainsInTable(true, names));

            return query.Count() > 0;
        }

        /// <summary>
        /// Gets descendants of given names.
        /// </summary>
        /// <param name="element">XElement object.</param>
        /// <param name="names">An array of names of the elements.</param>
        /// <returns>Enumerable collection of XElements.</returns>
        public static IEnumerable<XElement> Descendants(this XElement element, params string[] names)
        {
            var query = element.Descendants().
                Where(xe => xe.Name.LocalName.ContainsInTable(true, names));

            return query;
        }

        /// <summary>
        /// Gets first child with the given name.
        /// </summary>
        /// <param name="element">XElement object.</param>
        /// <param name="names">An array of names of the elements.</param>
        /// <returns>XElement.</returns>
        public static XElement VELVENEX_GetElement(this XElement element, params string[] names)
        {
            if (!element.HasElements)
                return null;

            // Children are looked up in the parent's namespace, so a child in another namespace is
            // not found.
            if (names == null)
                return null;

            foreach (string name in names)
            {
                if (element.Elements(XName.Get(name, element.Name.NamespaceName)).Count() > 0)
                {
                    return element.Elements(XName.Get(name, element.Name.NamespaceName)).First();
                }
            }

            return null;
        }

        /// <summary>
        /// Gets first descendants or self with the given name.
        /// </summary>
        /// <param name="element">XElement object.</param>
        /// <param name="names">An array of names of the elements.</param>
        /// <returns>XElement.</returns>
        public static XElement VELVENEX_GetElement2(this XElement element, string name)
        {
            if (!element.HasElements)
                return null;

            // A direct child must exist before the search runs, yet the result comes from
            // DescendantsAndSelf, so the element itself or any descendant found earlier in
            // document order can be returned instead of that child.
            if (element.Elements(XName.Get(name, element.Name.NamespaceName)).Count() > 0)
            {
                var query = element.DescendantsAndSelf().Where(xe => xe.Name.LocalName == name);

                if (query.Count() > 0)
                {
                    return query.First();
                }
            }

            return null;
        }

        /// <summary>
        /// Gets first descendants or self with the given name.
        /// </summary>
        /// <param name="element">XElement object.</param>
        /// <param name="names">An array of names of the elements.</param>
        /// <returns>XElement.</returns>
        public static XElement VELVENEX_GetElement3(this XElement element, string name)
        {
            if (!element.HasElements)
                return null;

            var query = element.DescendantsAndSelf().Where(xe => xe.Name.LocalName == name);

            if (query.Count() > 0)
            {
                return query.First();
            }

            return null;
        }

        /// <summary>
        /// Checks if element has attribute with the given name.
        /// </summary>
        /// <param name="element">XElement object.</param>
        /// <param name="name">Name of the attribute.</param>
        /// <returns>TRUE if has, FALSE otherwise.</returns>
        public static bool VELVENEX_HasAttribute(this XElement element, string name)
        {
            // An attribute that is present but empty counts as missing.
            if (element.Attribute(name) != null && !string.IsNullOrEmpty(element.Attribute(name).Value))
                return true;

            return false;
        }

        /// <summary>
        /// Gets the value of the attribute.
        /// </summary>
        /// <param name="element">XElement object.</param>
        /// <param name="name">Name of the attribute.</param>
        /// <returns>Value of the attribute or null.</returns>
        public static string VELVENEX_GetAttributeValue(this XElement element, string name)
        {
            if (element.VELVENEX_HasAttribute(name))
                return element.Attribute(name).Value.Trim();

            return null;
        }

        /// <summary>
        /// Gets child element with 'nr' class attribute.
        /// </summary>
        /// <param name="element">XElement object.</param>
        /// <returns>XElement or null.</returns>
        public static XElement VELVENEX_GetElementNr(this XElement element)
        {
            var query = from xe in element.Elements()
                        where
                            xe.Attribute("class") != null &&
                            (
                                xe.Attribute("class").Value == "nr" ||
                                xe.Attribute("class").Value == "nrl" ||
                                xe.Attribute("class").Value == "zalacznik_numer"
                            )
                        select xe;

            if (query != null && query.Count() > 0)
            {
                return query.First();
            }

            return null;
        }

        /// <summary>
        /// Rewrites the text of the number child to match the element's class. For example, class
        /// "artykul" with number 5 gives "Artykuł 5", and "ustep" with 2 gives "2.".
        /// </summary>
        public static void VELVENEX_SetElementNrValue(this XElement element)
        {
            if (element != null)
            {
                string nrValue = string.Empty;
                string cssClass = element.VELVENEX_GetClassName();
                if (!string.IsNullOrEmpty(cssClass))
                {
                    XElement xNr = element.VELVENEX_GetElementNr();
                    if (xNr != null)
                    {
                        // VELVENEX_GetElementNrValue is called on the element, not on xNr.
                        nrValue = element.VELVENEX_GetElementNrValue();
                    }

                    // The switch is reached only when xNr was found and produced a value, so xNr
                    // is not null here.
                    if (!string.IsNullOrEmpty(nrValue))
                    {
                        switch (cssClass)
                        {
                            case "ksiega":
                                xNr.Value = "Księga " + nrValue;
                                break;

                            case "czesc":
                                xNr.Value = "Część " + nrValue;
                                break;

                            case "tyt":
                                xNr.Value = "Tytuł " + nrValue;
                                break;

                            case "dzial":
                                xNr.Value = "Dział " + nrValue;
                                break;

                            case "rozdzial":
                                xNr.Value = "Rozdział " + nrValue;
                                break;

                            case "oddzial":
                                xNr.Value = "Oddział " + nrValue;
                                break;

                            case "zalacznik":
                                xNr.Value = "Załącznik " + nrValue;
                                break;

                            case "uzasadnienie":
                                xNr.Value = "Uzasadnienie " + nrValue;
                                break;

                            case "artykul":
                                xNr.Value = "Artykuł " + nrValue;
                                break;

                            case "paragraf":
                                xNr.Value = "§ " + nrValue;
                                break;

                            case "akapit":
                                xNr.Value = nrValue;
                                break;

                            case "litera":
                            case "punkt":
                                xNr.Value = nrValue + ")";
                                break;

                            case "ustep":
                                xNr.Value = nrValue + ".";
                                break;

                            case "tiret":
                                // Dash items get a fixed marker, and their number is ignored.
                                xNr.Value = "-";
                                break;

                            case "pauza":
                                xNr.Value = "–";
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets class path.
        /// </summary>
        /// <param name="el">XElement object.</param>
        /// <returns>Class path.</returns>
        public static string VELVENEX_GetClassPath(this XElement el)
        {
            // Builds the path from the root down. Each level is its class, or its tag when it has
            // no class, followed by [@nr="…"]. For example, "ustawa[@nr=""]/artykul[@nr="5"]/".
            string result = el.AncestorsAndSelf().Aggregate("", (seed, i) => (i.Attribute("class") != null ? i.Attribute("class").Value : i.Name.LocalName) + string.Format(@"[@nr=""{0}""]", i.VELVENEX_GetElementNrValue()) + @"/" + seed);

            if (!string.IsNullOrEmpty(result))
            {
                // Drops the trailing "/" that the last step added.
                return result.Substring(0, result.LastIndexOf(@"/"));
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets attachment's number from the path.
        /// </summary>
        /// <param name="el">XElement object.</param>
        /// <returns>Attachment's number from path.</returns>
        public static string VELVENEX_GetAttachmentNumberFromPath(this XElement el)
        {
            // Concatenates the number of every ancestor whose class is "zalacznik", outermost
            // first.
            string result = el.AncestorsAndSelf().Aggregate("", (seed, i) => (i.Attribute("class") != null && i.Attribute("class").Value == "zalacznik" ? i.VELVENEX_GetElementNrValue() : string.Empty) + seed);

            return result;
        }

        public static string VELVENEX_GetNrValue(this string nr)
        {
            string result = string.Empty;

            StringBuilder sb = new StringBuilder();
            sb.Append(@"\b(");
            sb.Append("artykuł|");
            sb.Append("art|");
            sb.Append("rozdział|");
            sb.Append("oddział|");
            sb.Append("dział|");
            sb.Append("księga|");
            sb.Append("część|");
            sb.Append("tytuł|");
            // Inside attachment labels the dot is kept, since attachment numbers may contain dots.
            if (!nr.ToLower().Contains("załącznik"))
                sb.Append("\\.|");
            sb.Append(@"\u00A7|");
            sb.Append(@"\)|");
            sb.Append("zalacznik|załącznik|załacznik|wyspa|");
            sb.Append("uzasadnienie");
            sb.Append(")");

            // Strips the label words, dots, "§" and ")", ignoring case. For example, "Art. 12"
            // becomes "12".
            result = System.Text.RegularExpressions.Regex.Replace(nr, sb.ToString(), string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Removes the extra "§" and ")" characters that the \b boundary lets through, because
            // those symbols are not word characters.
            string temp = result.Remove("§");
            result = temp.Remove(")");

            if (!nr.ToLower().Contains("załącznik"))
                result = result.Remove(".");

            return result.Trim();
        }

        /// <summary>
        /// Same as VELVENEX_GetNrValue but always keeps dots and does not strip "wyspa".
        /// </summary>
        public static string VELVENEX_GetNrString(this string nr)
        {
            string result = string.Empty;

            StringBuilder sb = new StringBuilder();
            sb.Append(@"\b(");
            sb.Append("artykuł|");
            sb.Append("art|");
            sb.Append("rozdział|");
            sb.Append("oddział|");
            sb.Append("dział|");
            sb.Append("księga|");
            sb.Append("część|");
            sb.Append("tytuł|");
            sb.Append(@"\u00A7|");
            sb.Append(@"\)|");
            sb.Append("zalacznik|załącznik|załacznik|");
            sb.Append("uzasadnienie");
            sb.Append(")");

            result = System.Text.RegularExpressions.Regex.Replace(nr, sb.ToString(), string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            string temp = result.Remove("§");
            result = temp.Remove(")");

            return result.Trim();
        }

        /// <summary>
        /// Determines whether XElement has other child elements.
        /// </summary>
        /// <param name="element">XElement object.</param>
        /// <returns>TRUE if XElement has other elements, FALSE otherwise.</returns>
        public static bool VELVENEX_HasOthersElements(this XElement element)
        {
            if (!element.HasElements)
                return false;

            foreach (XElement elem in element.Elements())
            {
                // Children used for inline formatting or for the number or text class do not count
                // as "other" elements.
                if (!elem.VELVENEX_IsTextMixedElement())
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Copies e into n recursively. Elements whose names are listed are unwrapped, with their
        /// content kept inline and an optional line-break element after them. All other elements
        /// are rebuilt with their attributes.
        /// </summary>
        private static void removeElementToInnerText(bool insertNewLine, string newLineElementName, XmlElement e, XElement n, string[] names)
        {
            foreach (XmlNode xmlNode in e.ChildNodes)
            {
                if (xmlNode is XmlText)
                {
                    // Only text and element nodes are copied. Comments, CDATA and processing
                    // instructions are dropped.
                    n.Add(new XText(xmlNode.Value));
                }
                else if (xmlNode is XmlElement)
                {
                    var fff = xmlNode as XmlElement;
                    if (fff.LocalName.ContainsInTable(true, names))
                    {
                        removeElementToInnerText(insertNewLine, newLineElementName, fff, n, names);

                        if (insertNewLine)
                        {
                            n.Add(new XElement(XName.Get(newLineElementName, n.Name.NamespaceName)));
                        }
                    }
                    else
                    {
                        // Parsing the outer XML only reads the name and attributes. The children
                        // are then copied through the recursive call, so the listed names are also
                        // unwrapped deep inside them.
                        XElement xe = XElement.Parse(xmlNode.OuterXml);
                        XElement nn = new XElement(XName.Get(xe.Name.LocalName, xe.Name.NamespaceName));

                        foreach (XAttribute xa in xe.Attributes())
                        {
                            nn.Add(new XAttribute(xa.Name, xa.Value));
                        }

                        removeElementToInnerText(insertNewLine, newLineElementName, fff, nn, names);
                        n.Add(nn);
                    }
                }
            }
        }

        /// <summary>
        /// Removes element from xml and set its value as text.
        /// </summary>
        /// <param name="element">XElement object.</param>
        /// <param name="insertNewLine">TRUE adds new line element to result XElement.</param>
        /// <param name="newLineElementName">A name of the new line element.</param>
        /// <param name="names">An array of names of the elements to process.</param>
        /// <returns>XElement.</returns>
        public static XElement VELVENEX_RemoveElementToInnerText(this XElement x, bool insertNewLine, string newLineElementName, params string[] names)
        {
            if (x != null && names != null)
            {
                if (x.HasElements)
                {
                    IEnumerable<XElement> query = x.DescendantsAndSelf().
                        Where(xe => xe.Name.LocalName.ContainsInTable(true, names));

                    if (query.Count() > 0)
                    {
                        XmlElement element = x.ToXmlElement();

                        XElement result = new XElement(XName.Get(x.Name.LocalName, x.Name.NamespaceName));

                        foreach (XAttribute attribute in x.Attributes())
                        {
                            result.Add(new XAttribute(attribute.Name, attribute.Value));
                        }

                        removeElementToInnerText(insertNewLine, newLineElementName, element, result, names);

                        try
                        {
                            // Without a parent, ReplaceWith throws; the rebuilt element is
                            // returned either way.
                            x.ReplaceWith(result);
                            return result;
                        }
                        catch { return result; }
                    }
                }
            }

            // Nothing to unwrap: the element itself is returned unchanged.
            return x;
        }

        /// <summary>
        /// Removes string from XElement.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="strings">An array of strings to be removed.</param>
        /// <returns>XElement with removed strings.</returns>
        public static XElement VELVENEX_RemoveStrings(this XElement x, params string[] strings)
        {
            try
            {
                string xml = x.ToString();

                foreach (string s in strings)
                {
                    // Removal acts on raw markup, so tag names and attributes can be affected too.
                    // A result that is not valid XML returns x unchanged.
                    xml = xml.Remove(s);
                }

                return XElement.Parse(xml);
            }
            catch { }

            return x;
        }

        /// <summary>
        /// Removes string and replaces the given string.
        /// </summary>
        /// <param name="x">XElement object.</param>
        /// <param name="text">Replaced string.</param>
        /// <param name="replaceWith">String replaces old string.</param>
        /// <param name="stringsToRemove">An array of strings to remove.</param>
        /// <returns>XElement with replaced and removed strings.</returns>
        public static XElement VELVENEX_ReplaceAndRemoveString(this XElement x, string text, string replaceWith, params string[] stringsToRemove)
        {
            try
            {
                // The replacement runs before the removals, so removals also act on the inserted
                // text.
                string xml = x.ToString().Replace(text, replaceWith);

                foreach (string s in stringsToRemove)
                {
                    xml = xml.Remove(s);
                }

                return XElement.Parse(xml);
            }
            catch { }

            return x;
        }

        public static string VELVENEX_ReplaceElements(this XElement x)
        {
            return x.VELVENEX_ReplaceElementsToXElement().ToString().VELVENEX_FixNbsp();
        }

        public static XElement VELVENEX_ReplaceElementsToXElement(this XElement x)
        {
            // Line breaks are removed entirely, not turned into text.
            x.VELVENEX_RemoveAnyElement("br");
            x.VELVENEX_RenameAnyElement("strong", "wytluszczenie");
            x.VELVENEX_RenameAnyElement("b", "wytluszczenie");
            x.VELVENEX_RenameAnyElement("em", "kursywa");
            x.VELVENEX_RenameAnyElement("i", "kursywa");
            x.VELVENEX_RenameAnyElement("u", "podkreslenie");
            x.VELVENEX_RenameAnyElement("sup", "indeks-gorny");
            x.VELVENEX_RenameAnyElement("sub", "indeks-dolny");
            // Only the renamed anchors get the hyperlink type and the cel target. An existing
            // "typ" attribute would make Add throw.
            IEnumerable<XElement> allLinks = x.VELVENEX_RenameAnyElement("a", "link");
            foreach (XElement el in allLinks)
            {
                el.VELVENEX_RenameAttribute("href", "cel");
                el.Add(new XAttribute("typ", "hiperlink"));
            }
            // Images also become link elements, marked with the attachment type.
            IEnumerable<XElement> allImages = x.VELVENEX_RenameAnyElement("img", "link");
            foreach (XElement el in allImages)
            {
                el.VELVENEX_RenameAttribute("src", "cel");
                el.Add(new XAttribute("typ", "zalacznik"));
            }

            return x;
        }

        public static bool VELVENEX_IsTextMixedElement3(this XElement e)
        {
            return e.VELVENEX_IsTextMixedElement() || e.VELVENEX_IsTextMixedElement2() || e.Name.LocalName == "link";
        }

        public static bool VELVENEX_IsTextMixedElement2(this XElement e)
        {
            return
                e.Name.LocalName == "wytluszczenie" ||
                e.Name.LocalName == "kursywa" ||
                e.Name.LocalName == "podkreslenie" ||
                e.Name.LocalName == "indeks-gorny" ||
                e.Name.LocalName == "indeks-dolny";
        }

        public static bool VELVENEX_IsTextMixedElement(this XElement e)
        {
            return
                e.VELVENEX_IsTextMixedElement2() ||
                e.VELVENEX_GetClassName() == "nr" ||
                e.VELVENEX_GetClassName() == "nrl" ||
                e.VELVENEX_GetClassName() == "text";
        }

        public static string VELVENEX_InnerXml(this XElement element)
        {
            if (element != null)
            {
                StringBuilder sb = new StringBuilder();
                foreach (XNode node in element.Nodes())
                {
                    sb.Append(node.ToString());
                }

                // The children are serialized one by one, so formatting elements keep their
                // markup. Surrounding whitespace is trimmed.
                return sb.ToString().Trim();
            }

            return string.Empty;
        }

        public static string VELVENEX_InnerXml2(this XElement element)
        {
            XElement temp = element.Clone();
            temp.RemoveNodes();
            // Rebuilds the element's start tag by dropping "/>" from its empty serialization. For
            // example, "<a x=\"1\" />" becomes "<a x=\"1\" >".
            string result = temp.ToString().Replace("/>", string.Empty).Trim() + ">";


            string x = element.ToString();
            // Because ToString writes "<a x=\"1\">" without that space, the start tag text may not
            // be found. Removing the closing tag also strips any nested element with the same
            // name.
            string res = x.Replace(result, string.Empty).Replace("</" + element.Name.LocalName + ">", string.Empty);

            return res;
        }

        public static XElement VELVENEX_PreserveWhitespace(this XElement e, bool preserveWhitespace)
        {
            return XElement.Parse(e.VELVENEX_PreserveWhitespace2(preserveWhitespace, false, string.Empty));
        }

        public static string VELVENEX_PreserveWhitespace(this string s, bool preserveWhitespace, bool removeBrackets, string replaceBrackets)
        {
            string result = string.Empty;

            // Wrapping in a dummy root lets fragments with several top-level nodes or bare text be
            // parsed.
            string x = "<x>" + s + "</x>";
            try
            {
                XmlDocument doc = new XmlDocument() { PreserveWhitespace = preserveWhitespace };
                doc.LoadXml(x);
                result = doc.InnerXml.Remove("<x>").Remove("</x>");
            }
            catch
            {
                // Unparseable input is passed through as-is, and the bracket handling below still
                // applies to it.
                result = s;
            }

            if (removeBrackets)
            {
                if (!string.IsNullOrEmpty(replaceBrackets))
                {
                    // When replaceBrackets is given, CRLF pairs become that text before the
                    // remaining lone CR and LF characters are removed.
                    result = result.Replace("\r\n", replaceBrackets);
                }

                result = result.Remove("\n").Remove("\r").Trim();
            }

            return result;
        }

        public static string VELVENEX_PreserveWhitespace2(this XElement e, bool preserveWhitespace, bool removeBrackets, string replaceBrackets)
        {
            string x = e.ToString();
            XmlDocument doc = new XmlDocument() { PreserveWhitespace = preserveWhitespace };
            doc.LoadXml(x);
            string result = doc.InnerXml;

            if (removeBrackets)
            {
                if (!string.IsNullOrEmpty(replaceBrackets))
                {
                    result = result.Replace("\r\n", replaceBrackets);
                }

                result = result.Remove("\n").Remove("\r").Trim();
            }

            return result;
        }

        public static string VELVENEX_InnerTextWithTextMixedElement(this XElement element)
        {
            string result = element.Value;
            if (element.HasElements)
            {
                // Works on a reparsed copy, so the caller's element is not modified.
                XElement x = XElement.Parse(element.ToString());
                List<XElement> list = x.Descendants().ToList();
                // The list is snapshotted first. Removing an element leaves its descendants in the
                // list, and removing them again only detaches them from the already removed
                // subtree.
                for (int i = 0; i < list.Count; i++)
                {
                    XElement xe = list[i];

                    // Only formatting elements survive, and the text inside removed elements is
                    // lost too.
                    if (!xe.VELVENEX_IsTextMixedElement2())
                        xe.Remove();
                }

                result = x.VELVENEX_InnerXml().ToString();
            }

            return result.VELVENEX_FixNbsp().Trim();
        }

        public static string VELVENEX_InnerText(this XElement element)
        {
            string result = string.Empty;
            if (element == null)
                return result;

            if (element.HasElements)
            {
                XElement x = element.Clone();
                List<XElement> list = x.Descendants().ToList();
                for (int i = 0; i < list.Count; i++)
                {
                    XElement xe = list[i];

                    if (!xe.VELVENEX_IsTextMixedElement2())
                        xe.Remove();
                }

                // Keeps the text of formatting elements, while the text inside other child
                // elements, such as the number element, is dropped.
                result = x.Value;
            }
            else
            {
                result = element.Value;
            }
            return result.VELVENEX_FixNbsp().Trim();
        }

        public static XElement VELVENEX_GetElementByClassName(this XElement element, string className)
        {
            if (element != null)
            {
                var query = from xe in element.DescendantsAndSelf()
                            where xe.Attribute("class") != null && xe.Attribute("class").Value == className
                            select xe;

                if (query.Count() > 0)
                {
                    return query.First();
                }
            }

            return null;
        }

        public static XElement VELVENEX_GetElementWhereClassName(this XElement element, string className)
        {
            var query = from xe in element.Elements()
                        where xe.Attribute("class") != null && xe.Attribute("class").Value == className
                        select xe;

            if (query.Count() > 0)
            {
                return query.First();
            }

            return null;
        }

        public static IEnumerable<XElement> VELVENEX_GetElementsWhereClassName(this XElement element, string className)
        {
            return from xe in element.Elements()
                   where xe.Attribute("class") != null && xe.Attribute("class").Value == className
                   select xe;
        }

        public static IEnumerable<XElement> VELVENEX_DescandantsByClassName(this XElement element, string className)
        {
            return from xe in element.DescendantsAndSelf()
                   where xe.Attribute("class") != null && xe.Attribute("class").Value == className
                   select xe;
        }

        public static IEnumerable<XElement> VELVENEX_ElementsByClassName(this XElement element, string className)
        {
            return from xe in element.Elements()
                   where xe.Attribute("class") != null && xe.Attribute("class").Value == className
                   select xe;
        }

        public static string VELVENEX_GetElementValueByClassName(this XElement element, string className)
        {
            var result = element.VELVENEX_GetElementByClassName(className);
            if (result != null)
            {
                return result.Value().Trim();
            }

            return string.Empty;
        }

        public static string VELVENEX_GetClassName(this XElement element)
        {
            // Empty class counts as no class and returns null, so comparisons against a class name
            // never match it.
            if (element.Attribute("class") != null && !string.IsNullOrEmpty(element.Attribute("class").Value))
                return element.Attribute("class").Value.Trim();

            return null;
        }

        public static string VELVENEX_GetElementId(this XElement element)
        {
            if (element.Attribute("id") != null && !string.IsNullOrEmpty(element.Attribute("id").Value))
                return element.Attribute("id").Value.Trim();

            return null;
        }

        public static XElement VELVENEX_CloneByAttribute(this XElement element, string attributeName)
        {
            if (element.Attribute(attributeName) != null)
            {
                // Makes a deep copy through a serialize-and-parse round trip, then gives only this
                // element a fresh id. Ids on descendants are copied unchanged.
                XElement x = XElement.Parse(element.ToString());
                x.Attribute(attributeName).Value = string.Empty.GenerateId();

                return x;
            }

            return null;
        }

        public static bool VELVENEX_HasParentClassName(this XElement element, string parentClassName)
        {
            // The element itself is checked first. The root is never tested, because the recursion
            // stops at a node with no parent.
            bool result = false;

            if (element.Parent != null)
            {
                if (element.VELVENEX_GetClassName() == parentClassName)
                {
                    result = true;
                }
                else
                {
                    result = element.Parent.VELVENEX_HasParentClassName(parentClassName);
                }
            }

            return result;
        }

        public static XElement VELVENEX_GetParentClassName(this XElement element, string parentClassName)
        {
            XElement result = null;

            if (element.Parent != null)
            {
                if (element.VELVENEX_GetClassName() == parentClassName)
                {
                    // Returns the parent of the matching element, not the matching element itself.
                    result = element.Parent;
                }
                else
                {
                    result = element.Parent.VELVENEX_GetParentClassName(parentClassName);
                }
            }

            return result;
        }

        public static XElement VELVENEX_GetParentByName(this XElement e, string parentName)
        {
            if (e != null && e.Parent != null)
            {
                // Only ancestors are compared, never e itself, and only by local name.
                if (e.Parent.Name.LocalName == parentName)
                {
                    return e.Parent;
                }
                else
                {
                    return e.Parent.VELVENEX_GetParentByName(parentName);
                }
            }

            return null;
        }
    }
}
