using System.Collections.Generic;
using System.Linq;

namespace System.Xml.Linq
{
    /// <summary>
    /// XML helpers of the shared library that Solmeren.Common's XElementExtensions does not
    /// have. Callers in the editor and export parts name this class as
    /// CommonSharedXElementExtensions.
    /// </summary>
    public static class CommonSharedXElementExtensions
    {
        /// <summary>
        /// Sets the attribute to the value, adding it when the element does not have it yet.
        /// </summary>
        public static XElement AddOrUpdateAttribute(this XElement element, string name, object value)
        {
            if (element == null)
                return null;
            element.SetAttributeValue(name, value ?? string.Empty);
            return element;
        }

        /// <summary>
        /// Text of the node: the value of an element, text, attribute-less comment or CDATA;
        /// empty for a null node.
        /// </summary>
        public static string Value(this XNode node)
        {
            if (node == null)
                return string.Empty;
            if (node is XElement)
                return ((XElement)node).Value;
            if (node is XText)
                return ((XText)node).Value;
            if (node is XComment)
                return ((XComment)node).Value;
            return node.ToString();
        }

        /// <summary>
        /// All the text of the element; empty for a null element.
        /// </summary>
        public static string InnerText(this XElement element)
        {
            return element == null ? string.Empty : element.Value;
        }

        /// <summary>
        /// The topmost ancestor of the element, or the element itself when it has no parent.
        /// </summary>
        public static XElement GetRoot(this XElement element)
        {
            if (element == null)
                return null;
            var root = element;
            while (root.Parent != null)
                root = root.Parent;
            return root;
        }

        /// <summary>
        /// First child node that is not a text made only of white space.
        /// </summary>
        public static XNode FirstNonWhiteSpaceNode(this XElement element)
        {
            if (element == null)
                return null;
            return element.Nodes().FirstOrDefault(n => !(n is XText) || !string.IsNullOrWhiteSpace(((XText)n).Value));
        }

        /// <summary>
        /// True when the last child node (white-space text aside) is an element of this name.
        /// </summary>
        public static bool LastNodeIsElement(this XElement element, string localName)
        {
            if (element == null)
                return false;
            var last = element.Nodes().LastOrDefault(n => !(n is XText) || !string.IsNullOrWhiteSpace(((XText)n).Value));
            return last is XElement && ((XElement)last).Name.LocalName == localName;
        }

        /// <summary>
        /// A descriptive attachment ("zalacznik").
        /// </summary>
        public static bool IsAttachment(this XElement element)
        {
            return element != null && element.Name.LocalName == "zalacznik";
        }

        /// <summary>
        /// A binary attachment ("zalacznik_bin").
        /// </summary>
        public static bool IsBinaryAttachment(this XElement element)
        {
            return element != null && element.Name.LocalName == "zalacznik_bin";
        }

        /// <summary>
        /// Replaces every descendant element with one of the local names by a copy of the given
        /// node (e.g. each "nbsp" element by a space).
        /// </summary>
        public static XElement ReplaceElements(this XElement element, XNode replacement, params string[] localNames)
        {
            if (element == null)
                return null;
            foreach (var e in element.Descendants().Where(d => localNames.Contains(d.Name.LocalName)).ToList())
            {
                if (replacement is XText)
                    e.ReplaceWith(new XText((XText)replacement));
                else if (replacement is XElement)
                    e.ReplaceWith(new XElement((XElement)replacement));
                else
                    e.Remove();
            }
            return element;
        }

        /// <summary>
        /// Replaces every descendant element with the local name by its own content, so the
        /// content moves up into its parent. Inner elements go first, so nested ones are undone
        /// too.
        /// </summary>
        public static XElement MoveElementContentToParent(this XElement element, string localName)
        {
            if (element == null)
                return null;
            foreach (var e in element.Descendants().Where(d => d.Name.LocalName == localName).Reverse().ToList())
            {
                e.ReplaceWith(e.Nodes().ToList());
            }
            return element;
        }

        /// <summary>
        /// Removes the descendant elements with the local names that hold no text, deepest first,
        /// so an element left empty by removing its children goes too.
        /// </summary>
        public static XElement RemoveEmptyElementsAndChildren(this XElement element, params string[] localNames)
        {
            if (element == null)
                return null;
            foreach (var e in element.Descendants().Where(d => localNames.Contains(d.Name.LocalName)).Reverse().ToList())
            {
                if (string.IsNullOrEmpty(e.Value))
                    e.Remove();
            }
            return element;
        }

        /// <summary>
        /// Joins each run of successive sibling elements with the local name and the same
        /// attributes into the first of them. With descendants set, runs anywhere below the
        /// element are joined, otherwise only among its children. Unless ignoreIndeksGorny is
        /// set, the "indeks-gorny" attribute counts in the comparison like any other. Given the name
        /// only, runs are joined in the whole tree, "indeks-gorny" counting.
        /// </summary>
        public static XElement MergeSameSuccessiveElements(this XElement element, string localName, bool descendants = true, bool ignoreIndeksGorny = false)
        {
            if (element == null)
                return null;
            var parents = descendants ? element.DescendantsAndSelf().ToList() : new List<XElement> { element };
            foreach (var parent in parents)
            {
                XElement previous = null;
                foreach (var node in parent.Nodes().ToList())
                {
                    var current = node as XElement;
                    if (current == null || current.Name.LocalName != localName)
                    {
                        previous = null;
                        continue;
                    }
                    if (previous != null && SameAttributes(previous, current, ignoreIndeksGorny))
                    {
                        previous.Add(current.Nodes());
                        current.Remove();
                    }
                    else
                    {
                        previous = current;
                    }
                }
            }
            return element;
        }

        private static bool SameAttributes(XElement a, XElement b, bool ignoreIndeksGorny)
        {
            Func<XElement, List<string>> key = e => e.Attributes()
                .Where(x => !x.IsNamespaceDeclaration && !(ignoreIndeksGorny && x.Name.LocalName == "indeks-gorny"))
                .Select(x => x.Name + "=" + x.Value).OrderBy(x => x).ToList();
            return key(a).SequenceEqual(key(b));
        }
    }
}
