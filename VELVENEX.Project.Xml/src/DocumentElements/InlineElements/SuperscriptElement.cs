/*
 * Supplies only the element name; the shared inline base attaches the element to its parent and
 * then converts the sup children into it.
 */
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.InlineElements
{
    /// <summary>
    /// Superscript maps to the "indeks-gorny" element.
    /// </summary>
    [ElementName("sup")]
    internal class SuperscriptElement : BaseInlineDocumentElement
    {        
        public SuperscriptElement(XElement element, EditData data) : base("indeks-gorny", element, data)
        {
        }
    }
}
