/*
 * Turns a "nazwa-aktu" XML element into styled document text. GetStyle picks a notification style
 * while the builder's IsExecutinMainDocumentNotification flag is set, and style 004 otherwise.
 * Execute runs ExecuteNodes before DebugStyleNotificationExecute.
 */
using Aspose.Words;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations
{
    [ElementName("nazwa-aktu")]
    class ActNameElement : DocumentElement
    {
        public ActNameElement(XElement xmlElement, DocumentElementBuilder builder) : base("nazwa-aktu", xmlElement, builder)
        {
        }

        public override JaltavelStyles GetStyle()
        {
            if (Builder.IsExecutinMainDocumentNotification)
            {
                return JaltavelStyles.Style_176_TEKST_OBWIESZCZENIE_NAZWA_ORGANU_WYDAJĄCEGO_OTJ;
            }

            return JaltavelStyles.Style_004_OZN_RODZ_AKTU_ustawa_lub_rozporzadzenie_organ_wydający;
        }

        public override DocumentElement Execute()
        {
            ExecuteNodes();
            DebugStyleNotificationExecute();

            return this;
        }

        /// <summary>
        /// Returns false, so this element never asks for a paragraph of its own.
        /// </summary>
        public override bool AddNewParagraph()
        {
            return false;
        }
    }
}
