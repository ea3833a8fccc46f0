/*
 * Strips elements of one local name, set once through the constructor, from the start and end of
 * each unit element in a fixed list of names. GetRepairedXml runs the per-name pass for each name
 * in order. Each pass first copies the matching elements, the root included, into an array, and
 * calls RemoveFirst and then RemoveLast on every one that has child elements. Subclasses choose
 * the local name and may narrow the list of units.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Linq;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    internal abstract class RemoveElementsFromBeginningAndEndOfRedactionInitController : BaseXmlRepairController
    {
        protected string LocalName
        {
            get;
            private set;
        }

        public RemoveElementsFromBeginningAndEndOfRedactionInitController(string localName, Action<string, object[]> onXmlGenerateProgressChanged) : base(onXmlGenerateProgressChanged)
        {
            this.LocalName = localName;
        }

        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            xml = GetRepairedXml("artykul", xml);
            xml = GetRepairedXml("paragraf", xml);
            xml = GetRepairedXml("ustep", xml);
            xml = GetRepairedXml("punkt", xml);
            xml = GetRepairedXml("litera", xml);
            xml = GetRepairedXml("tiret", xml);
            xml = GetRepairedXml("podwojne-tiret", xml);
            xml = GetRepairedXml("potrojne-tiret", xml);
            xml = GetRepairedXml("poczworne-tiret", xml);
            xml = GetRepairedXml("popiatne-tiret", xml);
            xml = GetRepairedXml("pauza", xml);
            xml = GetRepairedXml("podstawa-prawna", xml);
            xml = GetRepairedXml("tytul", xml);
            xml = GetRepairedXml("srodtytul", xml);
            return xml;
        }

        protected XElement GetRepairedXml(string elementName, XElement e)
        {
            XElement[] xes = e.DescendantsAndSelf(N(elementName)).ToArray();
            if (xes != null && xes.Length > 0)
            {
                for (int i = 0; i < xes.Length; i++)
                {
                    XElement x = xes[i];

                    if (x.HasElements)
                    {
                        // RemoveFirst may look one level into the unit's first child, while
                        // RemoveLast checks only the unit's own last node.
                        RemoveFirst(x, true);
                        RemoveLast(x);
                    }
                }
            }
            return e;
        }

        /// <summary>
        /// Removes at most one trailing element; trailing whitespace text blocks the match, so the
        /// content [text, nl, " "] keeps its nl.
        /// </summary>
        private void RemoveLast(XElement e)
        {
            if (e.LastNode is XElement && (e.LastNode as XElement).Name.LocalName == LocalName)
            {
                e.LastNode.Remove();
            }
        }

        private void RemoveFirst(XElement e, bool recognizeFirstNode = false)
        {
            if (e.IsNotNull())
            {
                // Leading matches are removed and whitespace-only text is passed over; nodes are
                // copied to an array first so the removals do not disturb the loop.
                foreach (XNode xn in e.Nodes().ToArray())
                {
                    if (xn is XElement && (xn as XElement).Name.LocalName == LocalName)
                    {
                        xn.Remove();
                    }
                    else if (recognizeFirstNode && xn == e.FirstNode && xn.NodeType == XmlNodeType.Element)
                    {
                        // An element of another name that stands first, including one that became
                        // first after leading matches were removed, is scanned one level deep and
                        // then ends the outer scan; for example [nl, fragment[nl, text]] loses
                        // both nl elements.
                        RemoveFirst(xn as XElement, false);
                        break;
                    }
                    else if (!(xn.NodeType == XmlNodeType.Text && xn.Value().IsNullOrWhiteSpace()))
                    {
                        // Any other node, non-whitespace text included, stops the scan.
                        break;
                    }
                }
            }
        }
    }
}
