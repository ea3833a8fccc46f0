/*
 * Maps HTML "b" to a "wytluszczenie" element through the shared inline conversion, copying its
 * child nodes.
 */
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.InlineElements
{
    [ElementName("b")]
    internal class BstrongElement : BaseInlineDocumentElement
    {        
        public BstrongElement(XElement element, EditData data) : base("wytluszczenie", element, data)
        {
        }        
    }
}
