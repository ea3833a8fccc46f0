/*
 * Handles a nonbreaking-space node exactly like plain text, using TextDocumentElement's Execute
 * unchanged.
 */
using System.Xml.Linq;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    internal class NonbreakingSpaceDocumentElement : TextDocumentElement
    {
        public NonbreakingSpaceDocumentElement(XElement element,EditData data) : base(element,data)
        {
        }
    }
}
