/*
 * Maps HTML "strong" to a "wytluszczenie" element through the shared inline conversion, copying
 * its child nodes.
 */
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.InlineElements
{
    [ElementName("strong")]
    internal class StrongElement : BaseInlineDocumentElement
    {        
        public StrongElement(XElement element, EditData data) : base("wytluszczenie", element, data)
        {
        }        
    }
}
