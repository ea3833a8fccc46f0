/*
 * Handles an "nbsp" element by calling Builder.WriteSpace and returning. It processes no children
 * and runs no debug style notification.
 */
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits
{
    [ElementName("nbsp")]
    internal class NbspElement : InlineElementBase
    {
        public NbspElement(XElement element, DocumentElementBuilder builder)
            : base("nl", element, builder)
        {

        }

        public override DocumentElement Execute()
        {
            Builder.WriteSpace();
            return this;
        }
    }
}
