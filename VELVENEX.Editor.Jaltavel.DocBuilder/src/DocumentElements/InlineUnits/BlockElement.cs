/*
 * Groups the child elements of a "blok" element without adding formatting. It has no style,
 * executes its child elements, then runs the debug style notification.
 */
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits
{
    [ElementName("blok")]
    internal class BlockElement : DocumentElement
    {
        public BlockElement(XElement element, DocumentElementBuilder builder) :
            base("blok", element, builder)
        {

        }

        public override JaltavelStyles GetStyle()
        {
            return JaltavelStyles.NONE;
        }

        public override DocumentElement Execute()
        {
            // Uses ExecuteElements, not the ExecuteNodes called by the text-bearing elements.
            ExecuteElements();
            
            
            DebugStyleNotificationExecute();
            return this;
        }

        public override bool AddNewParagraph()
        {
            return false;
        }
    }
}
