/*
 * Helpers that describe where an XML element sits in its tree. PostionInParent gives a 1-based
 * index among sibling elements, and GetPath chains those indexes from the root down. GetClassPath
 * builds a readable path from each level's class attribute or name plus its nr attribute.
 * XElementInfo wraps an element to expose its local name and nr value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace System.Xml.Linq {
    public static class XElementExtensions {
        public static IEnumerable<XElementInfo> AncestorsAndSelfInfo(this XElement e) {
            var list = new List<XElementInfo>();
            if (e.IsNull() == false) {
                // AncestorsAndSelf yields the element itself first and the root last.
                var xes = e.AncestorsAndSelf();
                foreach (var i in xes) {
                    list.Add(new XElementInfo() {
                        Element = i
                    });
                }
            }
            return list;
        }

        public static int PostionInParent(this XElement e) {
            if (e.IsNotNull() && e.Parent.IsNotNull()) {
                int actual = 0;
                // Only element siblings are counted, compared by reference; a root element with no
                // parent gives 0.
                foreach(var i in e.Parent.Elements()) {
                    actual++;
                    if(i == e) {
                        return actual;
                    }
                }
            }
            return 0;
        }
        public static string GetPath(this XElement el) {
            var i = el.AncestorsAndSelf();

            // Each level is prepended, so the root ends up first. For the second child of the
            // root's third child the text grows as 2/, then 3/2/, then 0/3/2/, and cutting at the
            // last slash gives 0/3/2.
            var path = i.Aggregate("", (seed, x) => x.PostionInParent() + "/" + seed);
            if (!string.IsNullOrEmpty(path)) {
                return path.Substring(0, path.LastIndexOf("/"));
            }
            else {
                return string.Empty;
            }
        }
        public static string GetClassPath(this XElement el) {
            var i = el.AncestorsAndSelf();

            // Each level contributes its class attribute, or its local name when it has none, plus
            // a [@nr="..."] step when it has an nr attribute. A root doc above item class="Row"
            // nr="5" gives doc/Row[@nr="5"].
            var path = i.Aggregate("", (seed, x) =>
                (x.Attribute("class") != null? (x.Attribute("class").Value) : x.Name.LocalName) +
                (x.Attribute("nr") != null ? string.Format("[@nr=\"{0}\"]", x.Attribute("nr").Value) : string.Empty)
                + "/" + seed);
            if (!string.IsNullOrEmpty(path)) {
                return path.Substring(0, path.LastIndexOf("/"));
            }
            else {
                return string.Empty;
            }
        }
    }

    public class XElementInfo {
        public static XElementInfo Get(XElement e) {
            return new XElementInfo() {
                Element = e
            };
        }

        public XElement Element {
            get;
            set;
        }

        public string LocalName {
            get {
                // Gives an empty name when no element is wrapped.
                if (this.Element.IsNotNull()) {
                    return this.Element.Name.LocalName;
                }
                else {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// The unit number ("nr" attribute), or null when the element or the attribute is missing.
        /// </summary>
        public string Number {
            get {
                if (this.Element.IsNotNull() && this.Element.Attribute("nr") != null) {
                    return this.Element.Attribute("nr").Value;
                }
                return null;
            }
        }

        private bool FindChild(XElement xe) {
            return xe.Name.LocalName == this.Element.Name.LocalName;
        }
    }
}
