/*
 * Handles a "zalacznik" element by starting a new page before running the base attachment logic.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using System.Xml.Linq;
using Aspose.Words;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations
{
    [ElementName("zalacznik")]
    class AttachmentElement : AttachementBase
    {
        public AttachmentElement(XElement xmlElement, DocumentElementBuilder builder) : base("zalacznik", xmlElement, builder)
        {
        }

        public override DocumentElement Execute()
        {
            // The paragraph break comes first, so the page break lands in a fresh paragraph rather
            // than in the preceding text.
            Builder.InsertBreak(BreakType.ParagraphBreak);
            Builder.InsertBreak(BreakType.PageBreak);

            return base.Execute();
        }
    }
}
