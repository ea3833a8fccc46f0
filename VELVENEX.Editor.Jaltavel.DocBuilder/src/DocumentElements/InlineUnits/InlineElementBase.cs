/*
 * Common base for the inline formatting units. It fixes the style to NONE and AddNewParagraph to
 * false, so subclasses only implement Execute, which adjusts formatting around the nodes they
 * contain.
 */
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using Aspose.Words;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits
{
    internal abstract class InlineElementBase : DocumentElement
    {
        public InlineElementBase(string elementName, XElement element, DocumentElementBuilder builder) 
            : base(elementName, element, builder)
        {

        }

        public override JaltavelStyles GetStyle()
        {
            return JaltavelStyles.NONE;
        }

        public override bool AddNewParagraph()
        {
            return false;
        }
    }
}
