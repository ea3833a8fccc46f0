/*
 * Converts the HTML of an amendment instruction whose class is zastap, uchyl or dodaj into an
 * output element of that name. When the HTML holds a block marked przed-nowelizacja, the element
 * gains a reference child built from that block's id, id-aktu and sciezka. For zastap and dodaj,
 * the remaining HTML is then handed to AmendmentContent as the new text. Without that block, only
 * an empty element with an id is produced.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Solmeren;
using Solmeren.Common.Attributes;
using Solmeren.Common.LegalActXml;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    [ElementNameAttribute("zastap")]
    [ElementNameAttribute("uchyl")]
    [ElementNameAttribute("dodaj")]
    internal sealed class AmendmentElement : DocumentElement
    {
        #region CTOR

        public AmendmentElement(XElement element, EditData data)
            : base(element, data)
        {

        }
        #endregion

        #region METHODS

        public override DocumentElement Execute()
        {
            this.Element = new XElement(this.N(this.ElementName), new XAttribute("id", !string.IsNullOrEmpty(this.Id) ? this.Id : "".GenerateId()));
            this.AddToParent();
            var beforeElement = this.HtmlElement.VELVENEX_GetElementByClassName("przed-nowelizacja");
            if (beforeElement != null)
            {
                // The reference child is named by the text of the typ-dodaj block, e.g. a block
                // reading "ustep" yields a ustep element. That block is then removed so it is not
                // converted later as content.
                if (this.HtmlElement.VELVENEX_HasElementWhereClassName("typ-dodaj"))
                {
                    XElement typeHtmlElement = this.HtmlElement.VELVENEX_GetElementByClassName("typ-dodaj");
                    XElement after = new XElement(this.N(typeHtmlElement.Value().Trim()),
                    new XAttribute("id", beforeElement.Attribute("id").Value().Trim()),
                    new XAttribute("id-aktu", beforeElement.VELVENEX_GetElementByClassName("id-aktu").Value.Trim()),
                    new XAttribute("sciezka", beforeElement.VELVENEX_GetElementByClassName("sciezka").Value.Trim()));
                    this.Element.Add(after);
                    typeHtmlElement.Remove();
                }
                else
                {
                    // Without typ-dodaj, the reference child is a generic element.
                    XElement after = new XElement(this.N("element"),
                    new XAttribute("id", beforeElement.Attribute("id").Value().Trim()),
                    new XAttribute("id-aktu", beforeElement.VELVENEX_GetElementByClassName("id-aktu").Value.Trim()),
                    new XAttribute("sciezka", beforeElement.VELVENEX_GetElementByClassName("sciezka").Value.Trim()));
                    Element.Add(after);
                }
                // Dropping the reference block leaves only the new text in the HTML handed on
                // below.
                beforeElement.Remove();
                if (this.ElementName == "zastap" || this.ElementName == "dodaj")
                {
                    // The HTML is serialized, stripped of the XHTML default namespace declaration
                    // and reparsed, so the copy's elements carry no namespace. The renamed root
                    // then replaces HtmlElement.
                    string xhtml = this.HtmlElement.ToString();
                    xhtml = xhtml.Remove("xmlns=\"http://www.w3.org/1999/xhtml\"");
                    this.HtmlElement = XElement.Parse(xhtml);
                    this.HtmlElement.Name = this.N("amendment-content");
                    string afterElementName = null;
                    // zastap puts the new text in elementem and dodaj puts it in element; uchyl
                    // skips this block and keeps only the reference.
                    if (this.ElementName == "zastap")
                    {
                        afterElementName = "elementem";
                    }
                    else
                    {
                        afterElementName = "element";
                    }
                    AmendmentContent amendmentContentElement = new AmendmentContent(this.HtmlElement, this.Data);
                    amendmentContentElement.Execute(afterElementName, this.Element);
                }
            }
            return this;
        }
        #endregion

    }
}
