/*
 * Converts an HTML element for one of the listed editorial units into an XML element of the same
 * name, carrying an id, a number and, when given, an alignment. The number is read from the HTML
 * element, and a part after an opening parenthesis is split into its own attribute. The new
 * element is attached with AddToParent before its alignment is set and before ExecuteElements
 * processes the children.
 */
using System.Xml.Linq;
using Solmeren.Common.LegalActXml;
using Enumerations = Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Common.Attributes;
using System;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    [ElementName("litera")]
    [ElementName("pauza")]
    [ElementName("uzasadnienie")]
    [ElementName("tiret")]
    [ElementName("punkt")]
    [ElementName("paragraf")]
    [ElementName("ustep")]
    [ElementName("akapit")]
    [ElementName("cyfra-rzymska")]
    [ElementName("artykul")]
    [ElementName("wielka-litera")]
    internal sealed class RedactionalDocumentElement : DocumentElement
    {
        public RedactionalDocumentElement(XElement element, EditData data) : base(element, data)
        {
        }

        public override DocumentElement Execute()
        {
            var elementNr = HtmlElement.VELVENEX_GetElementNrValue();
            if (ElementName == "paragraf" || ElementName == "artykul")
            {
                // Only paragraf and artykul raise a message, with name, id and number separated by
                // HTML line breaks.
                ShowMessage("Element: " + ElementName + "<br>Id: " + Id + "<br>Numer: " + elementNr);
            }

            if (!string.IsNullOrEmpty(ElementName))
            {
                // An existing id is kept and an empty one is replaced by a generated id; nr first
                // holds the whole number string.
                Element = new XElement(N(ElementName), new XAttribute("id", (!string.IsNullOrEmpty(Id) ? Id : string.Empty.GenerateId())), new XAttribute("nr", elementNr));
                // With a parenthesis in the number, nr keeps only the text before the first '('
                // and nr-indeks-gorny gets every character after it.
                if (!string.IsNullOrEmpty(elementNr) && elementNr.Contains("("))
                {
                    Element.Attribute("nr").Value = elementNr.Substring(0, elementNr.IndexOf('('));
                    Element.Add(new XAttribute("nr-indeks-gorny", elementNr.Substring(elementNr.IndexOf('(') + 1)));
                }
                AddToParent();
                if (HtmlElement.Attribute("align") != null)
                {
                    var sets = HtmlElement.Attribute("align").Value();
                    if (!string.IsNullOrEmpty(sets))
                    {
                        var atrValue = string.Empty;
                        // Center and middle both map to Center; any other value leaves atrValue
                        // empty, and an empty wyrownanie attribute is still added.
                        switch (sets)
                        {
                            case "left":
                                atrValue = HorizontalJustificationAttribute.GetValue(Enumerations.HorizontalJustificationValues.Left);
                                break;
                            case "right":
                                atrValue = HorizontalJustificationAttribute.GetValue(Enumerations.HorizontalJustificationValues.Right);
                                break;
                            case "justify":
                                atrValue = HorizontalJustificationAttribute.GetValue(Enumerations.HorizontalJustificationValues.Justify);
                                break;
                            case "center":
                            case "middle":
                                atrValue = HorizontalJustificationAttribute.GetValue(Enumerations.HorizontalJustificationValues.Center);
                                break;
                        }

                        Element.Add(new XAttribute("wyrownanie", atrValue));
                    }
                }

                // With an empty ElementName nothing is built or attached, and the children are not
                // processed.
                ExecuteElements();
            }
            return this;
        }
    }
}
