/*
 * Renders a "czesc" heading through HigherOrderUnit with the word "Część". Its designation and
 * title both use the part/book style, or that style's citation variant while the builder executes
 * a citation. The title stays on the heading line, and the number is converted with a trailing
 * period.
 */
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.HigherOrderUnits
{
    [ElementName("czesc")]
    internal class PartElement : HigherOrderUnit
    {
        public PartElement(XElement xmlElement, DocumentElementBuilder builder)
            : base("czesc", xmlElement, builder)
        {

        }

        public override JaltavelStyles GetStyle()
        {
            if (Builder.IsExecutingCitation)
                return JaltavelStyles.Style_046_Z_CZESCI_KSIEGI_zm_ozn_i_przedm_czesci; 

            return JaltavelStyles.Style_008_CZESC_KSIEGA;
        }

        /// <summary>
        /// Delegates to GetStyle, so the designation and title are styled identically in and out of
        /// citations.
        /// </summary>
        public override JaltavelStyles GetTitleStyle()
        {
            return GetStyle();
        }

        public override string GetHigherElementTitle
        {
            get
            {
                return "Część";
            }
        }

        public override bool AddNewParagraph()
        {
            return false;
        }
    }
}
