/*
 * Turns the content of an amendment into a namespaced element whose name the caller supplies, with
 * a newly generated id, then converts the HTML nodes into it and appends it to the given parent.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common.Attributes;
using Solmeren;
using Solmeren.Common.LegalActXml;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    [ElementNameAttribute("amendment-content")]
    internal sealed class AmendmentContent : DocumentElement
    {
        public AmendmentContent(XElement element, EditData data)
            : base(element, data)
        {

        }

        public override DocumentElement Execute()
        {
            // Only the two-argument overload works, because the output name and the parent come
            // from the calling amendment.
            throw new NotSupportedException("Treść nowelizacji jest przetwarzana wyłącznie metodą Execute(string, XElement).");
        }

        public DocumentElement Execute(string elementName, XElement parent)
        {
            this.Element = new XElement(this.N(elementName), new XAttribute("id", "".GenerateId()));
            this.ExecuteNodes(this.HtmlElement, this.Element);
            parent.Add(this.Element);
            return this;
        }
    }
}
