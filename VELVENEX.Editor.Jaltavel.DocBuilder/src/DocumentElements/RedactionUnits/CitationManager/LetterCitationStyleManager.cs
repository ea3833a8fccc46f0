/*
 * Maps a citation type and a nesting level to a JaltavelStyles value for a letter element inside a
 * citation. GetStyle switches on the citation type to one of three private helpers. Each helper
 * returns one style when the nesting level is Point and another for every other level.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common.Enums;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits.CitationManager
{
    public class LetterCitationStyleManager : IElementCitationManager
    {
        public JaltavelStyles GetStyle(ElementNestingLevel elementNesting,CitationElementType citationType)
        {
            // Any citation type other than CitationByLetter or CitationByTiret, CitationByPoint
            // included, goes to the default helper. For example, (CitationByTiret, Point) yields
            // Style_099, while (CitationByTiret, Letter) yields Style_098.
            switch (citationType)
            {
                case CitationElementType.CitationByLetter:
                    return LetterByLetterCitation(elementNesting);

                case CitationElementType.CitationByTiret:
                    return LetterByTiretCitation(elementNesting);
                default:
                    return LetterDefaultCitation(elementNesting);
            }


        }

        private JaltavelStyles LetterDefaultCitation(ElementNestingLevel elementNesting)
        {
            if (elementNesting == ElementNestingLevel.Point)
            {
                return JaltavelStyles.Style_055_Z_LIT_w_PKT_zm_lit_w_pkt_artykulem_punktem;
            }

            return JaltavelStyles.Style_054_Z_LIT_zm_lit_artykulem_punktem;
        }

        private JaltavelStyles LetterByLetterCitation(ElementNestingLevel elementNesting)
        {
            if (elementNesting == ElementNestingLevel.Point)
            {
                return JaltavelStyles.Style_084_Z_LIT_LIT_w_PKT_zm_lit_w_pkt_litera;
            }

            return JaltavelStyles.Style_083_Z_LIT_LIT_zm_lit_litera;
        }
        private JaltavelStyles LetterByTiretCitation(ElementNestingLevel elementNesting)
        {
            if (elementNesting == ElementNestingLevel.Point)
            {
                return JaltavelStyles.Style_099_Z_TIR_LIT_w_PKT_zm_lit_w_pkt_tiret;
            }

            return JaltavelStyles.Style_098_Z_TIR_LIT_zm_lit_tiret;
        }
    }
}
