/*
 * Moves a page break that opens a numbered element into the element just before it. A candidate is
 * a descendant with child elements, a preceding sibling element, a non-empty "nr" attribute and a
 * name other than paragraph. Its first node must be either a page break or a fragment with exactly
 * one child element whose first non-blank content is a page break.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    internal class RepairWhenPageBreakIsFirstElementInRedactionalElementController : BaseXmlRepairController
    {
        public RepairWhenPageBreakIsFirstElementInRedactionalElementController(Action<string, object[]> onXmlGenerateProgressChanged) : base(onXmlGenerateProgressChanged)
        {
        }

        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            var descendants = xml.Descendants().Where(xe => xe.HasElements
                                                           && xe.PreviousNode != null
                                                           && xe.PreviousNode is XElement
                                                           && xe.Attribute("nr").Value() != string.Empty
                                                           && xe.Name.LocalName != Solmeren.Common.LegalActXml.CommonNodeNames.ParagraphCommonNode
                                                           && xe.FirstNode is XElement
                                                           && ((xe.FirstNode as XElement).Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.PageBreakCommonNode
                                                               || ((xe.FirstNode as XElement).Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.FragmentCommonNode
                                                                   && (xe.FirstNode as XElement).HasElements
                                                                   && (xe.FirstNode as XElement).Elements().Count() == 1
                                                                   && getRealFirstNodePageBreak(xe.FirstNode as XElement) is XElement)));
            // For each match, the first child element goes to the end of the preceding sibling.
            // Because that element still has a parent, Add attaches a copy, and the original is
            // then removed. In the fragment case the whole fragment moves, including any text
            // after the break.
            foreach (var element in descendants)
            {
                var podzialStrony = element.Elements().First();
                var podstawa = element.PreviousNode as XElement;
                podstawa.Add(podzialStrony);
                element.Elements().First().Remove();
            }
            return xml;
        }

        /// <summary>
        /// Scans the direct child nodes in order and returns the first non-whitespace text node or
        /// the first page-break element, whichever comes first, or null. The caller's XElement test
        /// therefore holds only when the break precedes any visible text.
        /// </summary>
        private XNode getRealFirstNodePageBreak(XElement e)
        {
            foreach (var node in e.Nodes())
            {
                if (node is XText && (node as XText).Value.IsNotNullOrWhiteSpace())
                {
                    return node;
                }
                if (node is XElement && (node as XElement).Name.LocalName == Solmeren.Common.LegalActXml.CommonNodeNames.PageBreakCommonNode)
                {
                    return node;
                }
            }
            return null;
        }
    }
}
