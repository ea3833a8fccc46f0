/*
 * Maps HTML "em" to a "kursywa" element through the shared inline conversion, copying its child
 * nodes.
 */
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.InlineElements
{
    [ElementName("em")]
    internal class EmItalicElement : BaseInlineDocumentElement
    {        
        public EmItalicElement(XElement element, EditData data) : base("kursywa", element, data)
        {
        }        
    }
}
