/*
 * Converts an HTML element for one of the listed section-like units into an XML element of the
 * same name with an id and an optional alignment. The element is attached to its parent first,
 * then the align attribute is mapped to wyrownanie. Unlike the editorial units, no number is read,
 * and child nodes are handled by ExecuteNodes with this new element passed explicitly as their
 * target.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml;
using Enumerations = Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    [ElementName("blok")]
    [ElementName("cytowanie")]
    [ElementName("podstawa-prawna")]
    [ElementName("preambula")]
    [ElementName("srodtytul")]
    [ElementName("fragment")]
    [ElementName("tytul")]
    [ElementName("podwyliczenie")]
    internal sealed class SectionDocumentElement : DocumentElement
    {
        public SectionDocumentElement(XElement element, EditData data)
            : base(element, data)
        {
        }

        public override DocumentElement Execute()
        {
            if (!string.IsNullOrEmpty(ElementName))
            {
                // An existing id is kept; when it is empty a new one is generated.
                Element = new XElement(N(ElementName), new XAttribute("id", (!string.IsNullOrEmpty(Id) ? Id : string.Empty.GenerateId())));
                AddToParent();
                if (HtmlElement.Attribute("align") != null)
                {
                    var sets = HtmlElement.Attribute("align").Value();
                    if (!string.IsNullOrEmpty(sets))
                    {
                        var atrValue = string.Empty;
                        // Center and middle both give Center; an unrecognised align value leaves
                        // atrValue empty, yet wyrownanie is still written with that empty value.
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

                // Runs only when ElementName is set; otherwise the method builds nothing and
                // returns this.
                ExecuteNodes(HtmlElement, Element);
            }
            return this;
        }
    }
}
