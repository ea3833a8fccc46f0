/*
 * Converts the source element's child nodes into a new "do-aktu" element with a kept or generated
 * id, then attaches it to the parent with AddToParent's flag set to true.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    [ElementName("nazwa-zalacznika")]    
    internal sealed class NazwaZalacznika : DocumentElement
    {        
        public NazwaZalacznika(XElement element, EditData data) : base(element, data)
        {
        }

        public override DocumentElement Execute()
        {            
            this.Element = new XElement(N("do-aktu"), new XAttribute("id", string.IsNullOrEmpty(this.Id) ? string.Empty.GenerateId() : this.Id));
           
            // Children are converted before the element is attached.
            this.ExecuteNodes(this.HtmlElement, this.Element);
            
            this.AddToParent(this.Element, true);

            return this;
        }        
    }
}
