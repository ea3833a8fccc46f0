/*
 * Handles the "zalaczniki" container by setting a flag on the builder before its children run.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations
{
    [ElementName("zalaczniki")]
    class AttachmentsElement : AttachementBase
    {
        public AttachmentsElement(XElement xmlElement, DocumentElementBuilder builder) : base("zalaczniki", xmlElement, builder)
        {
        }

        public override DocumentElement Execute()
        {
            // Set before base.Execute so that every child already sees the flag; nothing in this
            // class sets it back to false afterwards.
            Builder.IsExecutingAttachmentOrOtherThenMainDocument = true;
            return base.Execute();
        }
    }
}
