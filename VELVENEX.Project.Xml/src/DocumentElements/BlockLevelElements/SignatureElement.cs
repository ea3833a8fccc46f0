/*
 * Converts a signature block into an output element named by its podpis-typ text, or podpis when
 * that text is empty. It fills attributes for title, first name, last name, alignment, function
 * and authorization from marked HTML children. Inside a certifying body it attaches directly under
 * that body's element; elsewhere it goes into a podpisy container beside its sibling signatures,
 * created on first use. The function text is both stored as an attribute and converted as a child
 * node.
 */
using System;
using System.Xml.Linq;
using Solmeren;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    [ElementNameAttribute("podpis")]
    internal sealed class SignatureElement : DocumentElement
    {
        public SignatureElement(XElement element, EditData data)
            : base(element, data)
        {

        }

        public override DocumentElement Execute()
        {
            var type = this.HtmlElement.VELVENEX_GetElementByClassName("podpis-typ").Value().Trim();
            if(string.IsNullOrEmpty(type))
            {
                type = "podpis";
            }
            if (!string.IsNullOrEmpty(type))
            {
                this.Element = new XElement(this.N(type), new XAttribute("id", !string.IsNullOrEmpty(this.Id) ? this.Id : "".GenerateId()));
                // A certifying body places itself in podpisy, so a signature inside it is appended
                // straight to the body's element.
                if (this.ParentDocumentElement is CertyficationBodyElement)
                {
                    this.AddToParent();
                }
                else
                {
                    // Sibling signatures share the first podpisy child of the nearest ancestor
                    // output element, and one is created when none exists. With no ancestor, the
                    // new container becomes Data.Document if the document is still empty.
                    XElement parent = this.FindInParent("podpisy");
                    if (parent == null)
                    {
                        parent = new XElement(this.N("podpisy"), new XAttribute("id", "".GenerateId()));
                        XElement parentElement = this.FindParentXElement();
                        if (parentElement != null)
                        {
                            parentElement.Add(parent);
                        }
                    }
                    if (parent != null)
                    {
                        parent.Add(this.Element);
                        if (this.Data.Document == null)
                        {
                            this.Data.Document = parent;
                        }
                    }
                }
                var text = HtmlElement.VELVENEX_GetElementByClassName("podpis-text");
                if (text != null)
                {
                    var title = text.VELVENEX_GetElementByClassName("podpis-tytul").Value().Trim();
                    var name = text.VELVENEX_GetElementByClassName("podpis-imie").Value().Trim();
                    var lastName = text.VELVENEX_GetElementByClassName("podpis-nazwisko").Value().Trim();
                    var style = text.VELVENEX_GetElementByClassName("podpis-wyrownanie").Value().Trim();
                    // Only non-empty values become attributes, so missing children leave no empty
                    // attributes behind.
                    if (!string.IsNullOrEmpty(title))
                    {
                        Element.Add(new XAttribute("tytul", title));
                    }
                    if (!string.IsNullOrEmpty(name))
                    {
                        Element.Add(new XAttribute("imie", name));
                    }
                    if (!string.IsNullOrEmpty(lastName))
                    {
                        Element.Add(new XAttribute("nazwisko", lastName));
                    }
                    if (!string.IsNullOrEmpty(style))
                    {
                        Element.Add(new XAttribute("wyrownanie", style));
                    }
                }
                if (HtmlElement.VELVENEX_HasElementWhereClassName("podpis-funkcja"))
                {
                    // The work happens on a clone so the source HTML is not changed. Every colon
                    // is removed from the function markup before reparsing, and the attribute text
                    // also drops "|" and "[]". The clone is then emptied to hold only that
                    // function element, so ExecuteNodes converts nothing else.
                    XElement htmlElementClone = this.HtmlElement.Clone();
                    XElement tmpFunction = XElement.Parse(htmlElementClone.VELVENEX_GetElementByClassName("podpis-funkcja").ToString().Remove(":"));
                    Element.Add(new XAttribute("funkcja", tmpFunction.Value().Remove("|", "[]", ":").Trim()));
                    htmlElementClone.RemoveNodes();
                    htmlElementClone.Add(tmpFunction);
                    this.ExecuteNodes(htmlElementClone, Element);
                }
                if (HtmlElement.VELVENEX_HasElementWhereClassName("podpis-z-upowaznienia"))
                {
                    var value = HtmlElement.VELVENEX_GetElementByClassName("podpis-z-upowaznienia");
                    // The authorization kind is written only when a non-empty authorization text
                    // exists.
                    if (!string.IsNullOrEmpty(value.Value.Trim()))
                    {
                        Element.Add(new XAttribute("z-upowaznienia", value.Value.Trim()));
                        if (HtmlElement.VELVENEX_HasElementWhereClassName("rodzaj-upowaznienia"))
                        {
                            Element.Add(new XAttribute("rodzaj-upowaznienia", HtmlElement.VELVENEX_GetElementByClassName("rodzaj-upowaznienia").Value.Trim()));
                        }
                    }
                }
            }
            return this;
        }

    }
}
