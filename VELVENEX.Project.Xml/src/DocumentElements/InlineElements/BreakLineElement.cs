/*
 * Maps HTML "br" to an "nl" output element through the shared inline conversion, copying any child
 * nodes.
 */
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.InlineElements
{
    [ElementName("br")]
    internal class BreakLineElement : BaseInlineDocumentElement
    {        
        public BreakLineElement(XElement element, EditData data) : base("nl", element, data)
        {
        }
    }
}
