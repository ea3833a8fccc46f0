/*
 * Renders a "tytul" XML element, choosing its style and line placement by the kind of parent it
 * sits under. Metric and attachment parents get the act-title style, or the notification title
 * style while IsExecutinMainDocumentNotification is set. A HigherOrderUnit parent supplies its own
 * title style, and any other parent falls back to style 007. Parents derived from AttachementBase
 * also have the style put on the current paragraph before the child nodes run.
 */
using Aspose.Words;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Attachments;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures.DocSignatureBuilder;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures.SignaturesDataParser;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.TableElements;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits;
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.HigherOrderUnits;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations
{
    [ElementName("tytul")]
    class ActTitleElement : DocumentElement
    {
        public ActTitleElement(XElement xmlElement, DocumentElementBuilder builder) : base("tytul", xmlElement, builder)
        {
        }

        public override JaltavelStyles GetStyle()
        {
            if (Parent is MetricElement ||
                Parent is BinaryAttachment  ||
                Parent is AttachmentElement)
            {
                if (Builder.IsExecutinMainDocumentNotification)
                {
                    return JaltavelStyles.Style_178_TYTUŁ_OTJ_przedmiot_obwieszczenia_tekstu_jednolitego;
                }
                return JaltavelStyles.Style_006_TYTUL_AKTU;
            }
            else if (Parent is HigherOrderUnit)
            {
                // Only a HigherOrderUnit parent reaches this branch, so the as-cast cannot yield
                // null here.
                return (Parent as HigherOrderUnit).GetTitleStyle();
            }
            return JaltavelStyles.Style_007_NIEART_TEKST;
        }

        public override DocumentElement Execute()
        {
            if (Parent is AttachementBase)
            {
                SetStyleToCurrentParagraph();
            }

            ExecuteNodes();
            DebugStyleNotificationExecute();

            return this;
        }


        public override bool AddNewParagraph()
        {
            // True for every parent except a HigherOrderUnit, which decides through
            // ShowElementTitleInNewLine; for example, such a parent with that property false makes
            // this return false.
            return !(Parent is HigherOrderUnit) || (Parent as HigherOrderUnit).ShowElementTitleInNewLine;
        }
    }
}
