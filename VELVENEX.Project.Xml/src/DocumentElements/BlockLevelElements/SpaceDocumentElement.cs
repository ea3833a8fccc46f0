/*
 * Handles a space node exactly like plain text, using TextDocumentElement's Execute unchanged.
 */
using System.Xml.Linq;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    internal class SpaceDocumentElement : TextDocumentElement
    {
        public SpaceDocumentElement(XElement element,EditData data)
            : base(element, data)
        {
        }
    }
}
