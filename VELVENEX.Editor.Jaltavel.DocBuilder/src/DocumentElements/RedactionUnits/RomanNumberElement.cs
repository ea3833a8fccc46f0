/*
 * Renders a "cyfra-rzymska" unit with the shared numbering of RedactionUnitElement, always in
 * Style_013_ART_PAR_ustawy. Its number is followed by the base "." postfix and a non-breaking
 * space.
 */
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits
{
    [ElementName("cyfra-rzymska")]
    class RomanNumberElement : RedactionUnitElement
    {
        public RomanNumberElement(XElement xmlElement, DocumentElementBuilder builder) : base("cyfra-rzymska", xmlElement, builder)
        {

        }
        public override JaltavelStyles GetStyle()
        {
            return JaltavelStyles.Style_013_ART_PAR_ustawy;            
        }
    }
}
