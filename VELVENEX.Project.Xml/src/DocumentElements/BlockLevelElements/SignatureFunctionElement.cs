/*
 * Converts a signature's function block into a funkcja element with the HTML id or a new one. It
 * attaches that element to the nearest ancestor output element and converts the block's text and
 * child elements into it.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common.Attributes;
using Solmeren;
using Solmeren.Common.LegalActXml;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    [ElementNameAttribute("podpis-funkcja")]
    internal sealed class SignatureFunctionElement : DocumentElement
    {
        #region CTOR
        public SignatureFunctionElement(XElement element, EditData data)
            : base(element, data)
        {

        }
        #endregion

        #region METHODS

        public override DocumentElement Execute()
        {
            this.Element = new XElement(this.N("funkcja"), new XAttribute("id", !string.IsNullOrEmpty(this.Id) ? this.Id : "".GenerateId()));
            this.AddToParent();
            this.ExecuteNodes(HtmlElement, Element);
            return this;
        }

        #endregion
    }
}
