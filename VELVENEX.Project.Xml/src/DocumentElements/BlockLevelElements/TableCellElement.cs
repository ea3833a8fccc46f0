/*
 * Converts an HTML table cell into a komorka XML element. It is attached to its parent first, then
 * gets all four border attributes from the enclosing table container, or the False border value
 * when there is none. HTML valign, align, colspan and rowspan become vertical alignment,
 * horizontal alignment and horizontal and vertical merge attributes. Finally the cell's child
 * nodes are processed into it.
 */
using System.Xml.Linq;
using Solmeren.Common.LegalActXml;
using Enumerations = Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Common.Attributes;
namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    using System;

    [ElementName("td")]
    internal sealed class TableCellElement : DocumentElement
    {
        public TableCellElement(XElement element, EditData data) : base(element, data)
        {
        }

        public override DocumentElement Execute()
        {
            Element = new XElement(N("komorka"),
                                   new XAttribute("id", (!string.IsNullOrEmpty(Id) ? Id : string.Empty.GenerateId())));
            AddToParent();
            // Default border used when the cell is not inside a TableContainerElement.
            var borderValue = TableBorderAttribute.GetValue(Enumerations.BooleanValues.False);
            var table = GetParentDocumentElement<TableContainerElement>();
            if (table.IsNotNull())
            {
                // The table container's obramowanie value is copied, so every cell repeats the
                // table's single border setting.
                borderValue = table.Element.Attribute("obramowanie").Value();
            }
            // All four sides get the same value; there is no per-side source in the HTML.
            Element.Add(new XAttribute("obramowanie-dolne", borderValue));
            Element.Add(new XAttribute("obramowanie-lewe", borderValue));
            Element.Add(new XAttribute("obramowanie-prawe", borderValue));
            Element.Add(new XAttribute("obramowanie-gorne", borderValue));
            if (HtmlElement.Attribute("valign") != null)
            {
                addCellVerticalAlignAttribute(HtmlElement, Element);
            }
            if (HtmlElement.Attribute("align") != null)
            {
                addCellAlignAttribute(HtmlElement, Element);
            }
            if (HtmlElement.Attribute("colspan") != null)
            {
                // The colspan text is copied unchanged, so colspan="3" gives scal-poziomo="3".
                Element.Add(new XAttribute("scal-poziomo", HtmlElement.Attribute("colspan").Value()));
            }
            if (HtmlElement.Attribute("rowspan") != null)
            {
                Element.Add(new XAttribute("scal-pionowo", HtmlElement.Attribute("rowspan").Value()));
            }

            // Children are processed last, after every attribute has been set on the cell.
            ExecuteNodes(HtmlElement, Element);

            return this;
        }

        /// <summary>
        /// Reads align through the Value property, so the caller must ensure the attribute exists,
        /// as Execute does before calling.
        /// </summary>
        private void addCellAlignAttribute(XElement htmlCell, XElement xmlCell)
        {
            var value = htmlCell.Attribute("align").Value;
            var sets = string.Empty;

            // Center and middle share one mapping; any other align value writes an empty
            // wyrownanie.
            switch (value)
            {
                case "left":
                    sets = HorizontalJustificationAttribute.GetValue(Enumerations.HorizontalJustificationValues.Left);
                    break;
                case "right":
                    sets = HorizontalJustificationAttribute.GetValue(Enumerations.HorizontalJustificationValues.Right);
                    break;
                case "justify":
                    sets = HorizontalJustificationAttribute.GetValue(Enumerations.HorizontalJustificationValues.Justify);
                    break;
                case "center":
                case "middle":
                    sets = HorizontalJustificationAttribute.GetValue(Enumerations.HorizontalJustificationValues.Center);
                    break;
            }

            // An existing wyrownanie is overwritten rather than duplicated, because adding a
            // second attribute of the same name would throw.
            if (xmlCell.Attribute("wyrownanie") != null)
            {
                xmlCell.Attribute("wyrownanie").Value = sets;
            }
            else
            {
                xmlCell.Add(new XAttribute("wyrownanie", sets));
            }
        }

        /// <summary>
        /// Like the horizontal version, this expects valign to be present and overwrites or adds
        /// wyrownanie-w-pionie.
        /// </summary>
        private void addCellVerticalAlignAttribute(XElement htmlCell, XElement xmlCell)
        {
            var value = htmlCell.Attribute("valign").Value;
            var sets = string.Empty;

            // Only top, bottom, center and middle are recognised; anything else leaves an empty
            // value.
            switch (value)
            {
                case "top":
                    sets = VerticalJustificationAttribute.GetValue(Enumerations.VerticalJustificationValues.Top);
                    break;
                case "bottom":
                    sets = VerticalJustificationAttribute.GetValue(Enumerations.VerticalJustificationValues.Bottom);
                    break;
                case "center":
                case "middle":
                    sets = VerticalJustificationAttribute.GetValue(Enumerations.VerticalJustificationValues.Center);
                    break;
            }

            if (xmlCell.Attribute("wyrownanie-w-pionie") != null)
            {
                xmlCell.Attribute("wyrownanie-w-pionie").Value = sets;
            }
            else
            {
                xmlCell.Add(new XAttribute("wyrownanie-w-pionie", sets));
            }
        }
    }
}
