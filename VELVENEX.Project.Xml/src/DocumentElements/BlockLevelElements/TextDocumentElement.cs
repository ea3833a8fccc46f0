/*
 * Handles a text-like node by writing its child nodes into the nearest existing parent XML element
 * found by FindParentXElement, without creating an element of its own; the space variants reuse
 * this behaviour.
 */
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    [ElementName("text")]
    internal class TextDocumentElement : DocumentElement
    {
        public TextDocumentElement(XElement element,EditData data) : base(element, data)
        {
        }

        public override DocumentElement Execute()
        {
            ExecuteNodes(HtmlElement,FindParentXElement());
            return this;
        }
    }
}
