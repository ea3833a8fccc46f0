/*
 * Turns an "nl" element into a line break via Builder.InsertBreak(BreakType.LineBreak), then runs
 * the debug style notification.
 */
using System.Xml.Linq;
using Aspose.Words;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits
{
    [ElementName("nl")]
    internal class NewLineElement : InlineElementBase
    {
        public NewLineElement(XElement element, DocumentElementBuilder builder)
            : base("nl", element, builder)
        {

        }

        public override DocumentElement Execute()
        {
            Builder.InsertBreak(BreakType.LineBreak);
            DebugStyleNotificationExecute();
            return this;
        }
    }
}
