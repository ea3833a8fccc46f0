/*
 * Lifts an element named by the subclass's LocalName out of the start of a unit's leading
 * "fragment" child, for each name in a fixed list of unit element names. GetRepairedXml(XElement,
 * string) runs the per-name pass once for each name in the listed order. Each pass first copies
 * the matching elements, the root included, into an array, so the tree edits made by Move cannot
 * disturb the enumeration. Move acts only when the unit's first node is a "fragment" whose own
 * first node is the target element.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    internal abstract class MoveElementFromFirstFragmentController : BaseXmlRepairController
    {
        public MoveElementFromFirstFragmentController(Action<string, object[]> onXmlGenerateProgressChanged) : base(onXmlGenerateProgressChanged) { }

        public abstract string LocalName
        {
            get;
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

                    // A unit without child elements cannot start with a fragment, so it is
                    // skipped.
                    if (x.HasElements)
                    {
                        Move(x);
                    }
                }
            }
            return e;
        }

        private void Move(XElement e)
        {
            if (e.IsNotNull() && e.FirstNode is XElement && (e.FirstNode as XElement).Name.LocalName == "fragment")
            {
                XElement eFragment = e.FirstNode as XElement;
                if (eFragment.FirstNode is XElement && (eFragment.FirstNode as XElement).Name.LocalName == LocalName)
                {
                    // Because the node still has a parent, LINQ to XML adds a copy before the
                    // fragment; removing the fragment's first node afterwards deletes the
                    // original, so the element ends up once, as the fragment's preceding sibling.
                    eFragment.AddBeforeSelf(eFragment.FirstNode);
                    eFragment.FirstNode.Remove();
                }
            }
        }
    }
}
