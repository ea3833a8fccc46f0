/*
 * Maps a cited tiret to a style from two inputs. The citation type selects the family (by letter,
 * by point or by tiret), and the tiret's nesting level picks the variant within that family.
 * Citation types not listed are treated as citation by point.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common.Enums;


namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits.CitationManager
{
    public class TiretCitationStyleManager : IElementCitationManager
    {
        /// <summary>
        /// Example: CitationByLetter with nesting Point goes to GetTirretCitationByLetter and
        /// returns Style_087. CitationByTiret with nesting Letter returns Style_101.
        /// </summary>
        public JaltavelStyles GetStyle(ElementNestingLevel elementNesting, CitationElementType citationType)
        {
            switch (citationType)
            {
                case CitationElementType.CitationByLetter:
                    return GetTirretCitationByLetter(elementNesting);
                case CitationElementType.CitationByPoint:
                    return GetTiretCitationByPoint(elementNesting);
                case CitationElementType.CitationByTiret:
                    return GetTiretCitationByTiret(elementNesting);
                default:
                    return GetTiretCitationByPoint(elementNesting);
            }

        }

        /// <summary>
        /// Point and Letter get their own styles; every other level, including Other, gets the
        /// plain tiret-by-tiret style.
        /// </summary>
        private JaltavelStyles GetTiretCitationByTiret(ElementNestingLevel elementNesting)
        {
            if (elementNesting == ElementNestingLevel.Point)
                return JaltavelStyles.Style_102_Z_TIR_TIR_w_PKT_zm_tir_w_pkt_tiret;
            else if (elementNesting == ElementNestingLevel.Letter)
                return JaltavelStyles.Style_101_Z_TIR_TIR_w_LIT_zm_tir_w_lit_tiret;
            else
                return JaltavelStyles.Style_100_Z_TIR_TIR_zm_tir_tiret;
        }

        /// <summary>
        /// Other and any unlisted level both give Style_056.
        /// </summary>
        private JaltavelStyles GetTiretCitationByPoint(ElementNestingLevel elementNesting)
        {
            switch (elementNesting)
            {
                case ElementNestingLevel.Letter:
                    return JaltavelStyles.Style_057_Z_TIR_w_LIT_zm_tir_w_lit_artykulem_punktem;
                case ElementNestingLevel.Point:
                    return JaltavelStyles.Style_058_Z_TIR_w_PKT_zm_tir_w_pkt_artykulem_punktem;
                case ElementNestingLevel.Other:
                    return JaltavelStyles.Style_056_Z_TIR_zm_tir_artykulem_punktem;
                default:
                    return JaltavelStyles.Style_056_Z_TIR_zm_tir_artykulem_punktem;
            }
        }

        /// <summary>
        /// Same shape as the by-tiret mapping: Point, then Letter, then every other level.
        /// </summary>
        private JaltavelStyles GetTirretCitationByLetter(ElementNestingLevel elementNesting)
        {
            if (elementNesting == ElementNestingLevel.Point)
                return JaltavelStyles.Style_087_Z_LIT_TIR_w_PKT_zm_tir_w_pkt_litera;
            else if (elementNesting == ElementNestingLevel.Letter)
                return JaltavelStyles.Style_086_Z_LIT_TIR_w_LIT_zm_tir_w_lit_litera;
            else
                return JaltavelStyles.Style_085_Z_LIT_TIR_zm_tir_litera;
        }
    }
}
