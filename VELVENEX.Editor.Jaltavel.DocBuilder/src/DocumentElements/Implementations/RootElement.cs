/*
 * Top-level element with no fixed XML name: it takes its name from the constructor, has no style
 * and asks for no paragraph. Its Execute only calls ExecuteElements.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations
{
    class RootElement : DocumentElement
    {
        public RootElement(string elementName, XElement xmlElement, DocumentElementBuilder builder) : base(elementName, xmlElement, builder)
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
