/*
 * Produces no element for the table. It sets an "obramowanie" attribute on the parent document
 * element's output element, then converts the children.
 */
using System.Xml.Linq;
using Solmeren.Common.Attributes;
using Solmeren.Common.LegalActXml;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    [ElementName("table")]
    internal sealed class TableElement : DocumentElement 
    {
        public TableElement(XElement element, EditData data) : base(element, data)
        {            
        }

        public override DocumentElement Execute()
        {            
            // A border value of "2" gives the false description; any other value, including a
            // missing attribute (default "0"), gives true.
            string border = this.HtmlElement.Attribute("border").Value("0") == "2" ?  
                AttributeValues.ToBooleanValueDescription(false):
                AttributeValues.ToBooleanValueDescription(true);

            // ParentDocumentElement.Element must already exist when a table is converted.
            this.ParentDocumentElement.Element.Add(new XAttribute("obramowanie", border));

            this.ExecuteElements();
            
            return this;
        }
    }
}
