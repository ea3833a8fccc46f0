/*
 * Writes an act's "data-aktu" element with a style chosen by whether the builder is executing a
 * main-document notification. Execute writes the element's nodes before the debug style
 * notification, and AddNewParagraph returns true, unlike the inline units.
 */
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations
{
    [ElementName("data-aktu")]
    internal class ActDateElement : DocumentElement
    {
        public ActDateElement(XElement xmlElement, DocumentElementBuilder builder)
            : base("data-aktu", xmlElement, builder)
        {
        }

        public override JaltavelStyles GetStyle()
        {
            if (Builder.IsExecutinMainDocumentNotification)
            {
                return JaltavelStyles.Style_177_DATA_OTJ_data_wydania_obwieszczenia_tekstu_jednolitego;
            }
            else
            {
                return JaltavelStyles.Style_005_DATA_AKTU;
            }
        }

        public override DocumentElement Execute()
        {
            ExecuteNodes();
            DebugStyleNotificationExecute();
            return this;
        }

        public override bool AddNewParagraph()
        {
            return true;
        }
    }
}
