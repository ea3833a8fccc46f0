/*
 * Makes one pass over the whole tree and changes it in place, returning the same root it was
 * given. For each matching unit it looks only at the element directly after it. When that element
 * is a title or a centred paragraph, its content is moved into a new tytul appended at the end of
 * the unit.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    /// <summary>
    /// Gives the higher-order units (part, book, title, division, chapter...) their titles: the
    /// centred paragraph or title that follows a unit's heading goes into the unit as its tytul.
    /// </summary>
    internal class XmlStructuringHigherOrderUnitsTitlesController : BaseXmlRepairController
    {
        public XmlStructuringHigherOrderUnitsTitlesController(Action<string, object[]> onXmlGenerateProgressChanged) : base(onXmlGenerateProgressChanged)
        {
        }

        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            SetProgressText("Tytuły jednostek wyższego rzędu", progressText);
            // ToArray fixes the list before the loop, because the body removes and adds nodes.
            // tytul elements are left out here, so a title is never itself given a title.
            foreach (var unit in xml.Descendants().Where(x => x.IsHigherOrderUnit() && x.Name.LocalName != "tytul").ToArray())
            {
                // Only the next sibling node is tested. If it is text or a comment, the cast gives
                // null and the unit gets no title.
                var next = unit.NextNode as XElement;
                if (next.IsNull())
                {
                    continue;
                }
                bool isTitle = next.Name.LocalName == "tytul" || next.Name.LocalName == "srodtytul";
                bool isCentredParagraph = next.Name.LocalName == "akapit" && next.Attribute("wyrownanie").IsNotNull()
                    && next.Attribute("wyrownanie").Value == HorizontalJustificationValues.Center.GetDescription();
                if (isTitle || isCentredParagraph)
                {
                    // The node is removed first, and only its child nodes go into a fresh tytul in
                    // the unit's namespace with a new id. The old element's name and attributes,
                    // such as srodtytul or wyrownanie, are dropped.
                    next.Remove();
                    unit.Add(new XElement(XName.Get("tytul", unit.Name.NamespaceName), new XAttribute("id", string.Empty.GenerateId()), next.Nodes()));
                }
            }
            return xml;
        }
    }
}
