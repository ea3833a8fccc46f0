/*
 * Base for inline formatting elements whose subclasses supply only an output name. Execute creates
 * an empty element with that name, attaches it to the parent, and converts the source's child
 * nodes into it.
 */
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.InlineElements
{
    internal abstract class BaseInlineDocumentElement : DocumentElement
    {
        public BaseInlineDocumentElement(string elementName, XElement element, EditData data) : base(element, data) 
        {
            // Assigned after the base constructor runs, so Execute uses the name given by the
            // subclass.
            this.ElementName = elementName;            
        }

        public override DocumentElement Execute()
        {
            this.Element = new XElement(N(this.ElementName));

            this.AddToParent();
            
            this.ExecuteNodes(this.HtmlElement, this.Element);

            return this;
        }                
    }
}
