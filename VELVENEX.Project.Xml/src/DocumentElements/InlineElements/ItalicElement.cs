using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.InlineElements
{
    /// <summary>
    /// i maps to "kursywa", the same element as em.
    /// </summary>
    [ElementName("i")]
    internal class ItalicElement : BaseInlineDocumentElement
    {        
        public ItalicElement(XElement element, EditData data) : base("kursywa", element, data)
        {
        }        
    }
}
