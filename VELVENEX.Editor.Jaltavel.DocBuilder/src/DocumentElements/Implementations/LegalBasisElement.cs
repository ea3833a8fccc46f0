/*
 * Renders a "podstawa-prawna" element as style 007 text in a paragraph of its own. GetStyle and
 * AddNewParagraph return fixed values, and Execute runs ExecuteNodes followed by
 * DebugStyleNotificationExecute.
 */
using Aspose.Words;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations
{
    [ElementName("podstawa-prawna")]
    class LegalBasisElement : DocumentElement
    {
        public LegalBasisElement(XElement xmlElement, DocumentElementBuilder builder) : base("podstawa-prawna", xmlElement, builder)
        {
        }

        public override JaltavelStyles GetStyle()
        {
            return JaltavelStyles.Style_007_NIEART_TEKST;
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
