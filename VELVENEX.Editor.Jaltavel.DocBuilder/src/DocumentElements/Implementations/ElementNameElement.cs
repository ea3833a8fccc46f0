/*
 * Renders a "nazwa-elementu" element, borrowing its style from the enclosing unit and always
 * starting a new paragraph.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.HigherOrderUnits;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations
{
    [ElementName("nazwa-elementu")]
    class ElementNameElement : DocumentElement
    {

        public ElementNameElement(XElement xmlElement, DocumentElementBuilder builder) : base("nazwa-elementu", xmlElement, builder)
        {
        }
        public override JaltavelStyles GetStyle()
        {
            // Both branches return the parent's own style. For example, under a
            // RedactionUnitElement the name is written in that unit's style, while any other kind
            // of parent gives style 007.
            if (Parent is HigherOrderUnit)
            {
                return Parent.GetStyle();
            }
            else if (Parent is RedactionUnitElement)
            {
                return Parent.GetStyle();
            }
            return JaltavelStyles.Style_007_NIEART_TEKST;
        }

        public override DocumentElement Execute()
        {
            ExecuteNodes();
            return this;
        }

        public override bool AddNewParagraph()
        {
            return true;
        }
    }
}
