/*
 * Renders a book-level heading from a "ksiega" XML element through the shared HigherOrderUnit
 * pipeline, and supplies only its heading word, styles and flags. Inside a citation it uses the
 * citation variant of the part/book style; otherwise it uses the plain part/book style.
 */
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;



namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.HigherOrderUnits
{
    [ElementName("ksiega")]
    internal class BookElement : HigherOrderUnit
    {

        public BookElement(XElement xmlElement, DocumentElementBuilder builder)
            : base("ksiega", xmlElement, builder)
        {

        }

        public override JaltavelStyles GetStyle()
        {
            if (Builder.IsExecutingCitation)
                return JaltavelStyles.Style_046_Z_CZESCI_KSIEGI_zm_ozn_i_przedm_czesci;
            return JaltavelStyles.Style_008_CZESC_KSIEGA;
        }

        /// <summary>
        /// The word ends in a space and the base format adds another, so the heading reads
        /// "KSIĘGA", two spaces, then the converted number with a trailing period.
        /// </summary>
        public override string GetHigherElementTitle
        {
            get
            {
                return "KSIĘGA ";
            }
        }

        public override bool AddNewParagraph()
        {
            return false;
        }

        /// <summary>
        /// The designation and the title share one style, so both follow the citation switch in
        /// GetStyle.
        /// </summary>
        public override JaltavelStyles GetTitleStyle()
        {
            return GetStyle();
        }
    }
}
