/*
 * Base for attachment elements: it has no style of its own and never asks for a new paragraph. Its
 * Execute only calls ExecuteElements, which AttachmentElement and AttachmentsElement reach after
 * their own setup steps.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations
{
    public class AttachementBase : DocumentElement
    {
        public AttachementBase(string elementName, XElement xmlElement, DocumentElementBuilder builder) : base(elementName, xmlElement, builder)
        {
        }

        public override JaltavelStyles GetStyle()
        {
            return JaltavelStyles.NONE;
        }

        public override DocumentElement Execute()
        {
            ExecuteElements();
            return this;
        }

        public override bool AddNewParagraph()
        {
            return false;
        }
    }
}
