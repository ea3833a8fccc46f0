/*
 * Maps HTML "sub" to an "indeks-dolny" element through the shared inline conversion, copying its
 * child nodes.
 */
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.InlineElements
{
    [ElementName("sub")]
    internal class SubscriptElement : BaseInlineDocumentElement
    {
        public SubscriptElement(XElement element, EditData data) : base("indeks-dolny", element, data)
        {
        }
    }
}
