/*
 * Maps HTML "u" to a "podkreslenie" element through the shared inline conversion, copying its
 * child nodes.
 */
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.InlineElements
{
    [ElementName("u")]
    internal class UnderlineElement : BaseInlineDocumentElement
    {
        public UnderlineElement(XElement element, EditData data) : base("podkreslenie", element, data)
        {
        }
    }
}
