/*
 * Creates no element for a paragraph; its child nodes are converted straight into the nearest
 * parent XElement, so paragraph boundaries do not appear in the output.
 */
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.InlineElements
{
    [ElementName("p")]
    internal class PElement : DocumentElement
    {
        public PElement(XElement element, EditData data) : base(element, data)
        {
        }

        public override DocumentElement Execute()
        {
            this.ExecuteNodes(this.HtmlElement, this.FindParentXElement());
            
            return this;
        }
    }
}
