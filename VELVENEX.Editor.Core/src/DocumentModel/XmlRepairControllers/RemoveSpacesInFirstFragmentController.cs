/*
 * Trims whitespace-only text inside the leading fragments of each unit element in a fixed list of
 * names. GetRepairedXml runs one pass per name in order. Each pass first copies the matching
 * elements, the root included, into an array, and calls RemoveSpaces on every one that has child
 * elements.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    internal class RemoveSpacesInFirstFragmentController : BaseXmlRepairController
    {
        public RemoveSpacesInFirstFragmentController(Action<string, object[]> onXmlGenerateProgressChanged) : base(onXmlGenerateProgressChanged) { }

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
                        RemoveSpaces(x);
                    }
                }
            }
            return e;
        }

        private void RemoveSpaces(XElement e)
        {
            if (e.IsNotNull())
            {
                // Whitespace text of the unit is passed over, and every "fragment" met before any
                // other node is trimmed, with the scan continuing past it; for example [" ",
                // fragment[" ", "x"], fragment[" ", nl]] has both fragments trimmed.
                foreach (XNode xn in e.Nodes().ToArray())
                {
                    if (xn is XElement && (xn as XElement).Name.LocalName == "fragment")
                    {
                        foreach (XNode xnx in (xn as XElement).Nodes().ToArray())
                        {
                            // Whitespace-only text is removed up to the first non-text node,
                            // including text after non-whitespace text; for example ["a", " ", nl,
                            // " "] becomes ["a", nl, " "].
                            if (xnx.NodeType == XmlNodeType.Text && xnx.Value().IsNullOrWhiteSpace())
                            {
                                xnx.Remove();
                            }

                            if (xnx.NodeType != XmlNodeType.Text) break;
                        }
                    }
                    else if (!(xn.NodeType == XmlNodeType.Text && xn.Value().IsNullOrWhiteSpace()))
                    {
                        // A unit child that is neither a fragment nor whitespace text ends the
                        // scan.
                        break;
                    }
                }
            }
        }
    }
}
