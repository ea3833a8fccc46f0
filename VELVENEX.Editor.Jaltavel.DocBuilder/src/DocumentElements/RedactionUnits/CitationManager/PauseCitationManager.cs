/*
 * Style selectors for a pause element inside a citation, all sharing GetStyle(citationType,
 * elementNesting). Note the argument order: citation type first, nesting second, the reverse of
 * LetterCitationStyleManager.GetStyle. Each concrete subclass covers one kind of element that
 * precedes the pause: undetermined, letter, point or tiret. A subclass switches on the citation
 * type and, for letter and tiret, then on the nesting level, to return one style. No subclass
 * keeps state, so one instance can serve any number of calls.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common.Enums;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits.CitationManager
{
    public abstract class PauseCitationStyleManager 
    {
        /// <summary>
        /// Each subclass shown here ends its switch with a default branch, so a citation type it
        /// does not list still gets a style rather than an exception.
        /// </summary>
        public abstract JaltavelStyles GetStyle(CitationElementType citationType,ElementNestingLevel elementNesting);
       

    }

    public class PauseNotDeterminedCitationStyleManger : PauseCitationStyleManager
    {
        /// <summary>
        /// Returns Style_007_NIEART_TEKST for every combination of citation type and nesting level.
        /// </summary>
        public override JaltavelStyles GetStyle(CitationElementType citationType, ElementNestingLevel elementNesting)
        {
            
            
                return JaltavelStyles.Style_007_NIEART_TEKST;
            

        }
       
    }

    public class PauseForLetterCitationStyleManger : PauseCitationStyleManager
    {
        public override JaltavelStyles GetStyle(CitationElementType citationType,ElementNestingLevel elementNesting)
        {
            // Point, letter and tiret citations each go to a helper that splits on Point nesting.
            // Any other citation type gets Style_007_NIEART_TEKST, the same value the undetermined
            // manager returns.
            switch (citationType)
            {
                case CitationElementType.CitationByPoint:
                    return GetLetterPauseCitationByPoint(elementNesting);
                case CitationElementType.CitationByLetter:
                    return GetCitationByLetter(elementNesting);
                case CitationElementType.CitationByTiret:
                    return GetCitationByTiret(elementNesting);
                default:
                    return JaltavelStyles.Style_007_NIEART_TEKST;
            }
        }

        private JaltavelStyles GetCitationByTiret(ElementNestingLevel elementNesting)
        {
            // Point nesting gives Style_105; any other level, for example Letter or Other, gives
            // Style_104.
            if (elementNesting == ElementNestingLevel.Point)
            {
                return JaltavelStyles.Style_105_Z_TIR_CZ_WSP_LIT_w_PKT_zm_czesci_wsp_lit_w_pkt_tiret;
            }

            return JaltavelStyles.Style_104_Z_TIR_CZ_WSP_LIT_zm_czesci_wsp_lit_tiret;
        }

        private JaltavelStyles GetLetterPauseCitationByPoint(ElementNestingLevel elementNesting)
        {
            // Point nesting gives Style_061; every other level gives Style_060.
            if (elementNesting == ElementNestingLevel.Point)
            {
                return JaltavelStyles.Style_061_Z_CZ_WSP_LIT_w_PKT_zm_czesci_wsp_lit_w_pkt_artykulem_punktem;
            }

            return JaltavelStyles.Style_060_Z_CZ_WSP_LIT_zm_czesci_wsp_lit_artykulem_punktem;
        }

        private JaltavelStyles GetCitationByLetter(ElementNestingLevel elementNesting)
        {
            // Point nesting gives Style_090; every other level gives Style_089.
            if (elementNesting == ElementNestingLevel.Point)
            {
                return JaltavelStyles.Style_090_Z_LIT_CZ_WSP_LIT_w_PKT_zm_czesci_wsp_lit_w_pkt_litera;
            }

            return JaltavelStyles.Style_089_Z_LIT_CZ_WSP_LIT_zm_czesci_wsp_lit_litera;
        }
    }

    public class PauseForPointCitationStyleManger : PauseCitationStyleManager
    {
        public override JaltavelStyles GetStyle(CitationElementType citationType, ElementNestingLevel elementNesting)
        {
            // This manager does not vary by nesting level. CitationByLetter returns Style_088
            // directly, and an unlisted citation type is handled like CitationByTiret. For
            // example, (CitationByPoint, Point) and (CitationByPoint, Other) both yield Style_059.
            switch (citationType)
            {
                case CitationElementType.CitationByPoint:
                    return GetCitationByPoint(elementNesting);
                case CitationElementType.CitationByLetter:
                    return JaltavelStyles.Style_088_Z_LIT_CZ_WSP_PKT_zm_czesci_wsp_pkt_litera;
                case CitationElementType.CitationByTiret:
                    return GetCitationByTiret(elementNesting);
                default:
                    return GetCitationByTiret(elementNesting);
            }
        }

        private JaltavelStyles GetCitationByTiret(ElementNestingLevel elementNesting)
        {
            return  JaltavelStyles.Style_103_Z_TIR_CZ_WSP_PKT_zm_czesci_wsp_pkt_tiret;
            }

        private JaltavelStyles GetCitationByPoint(ElementNestingLevel elementNesting)
        {
            return JaltavelStyles.Style_059_Z_CZ_WSP_PKT_zm_czesci_wsp_pkt_artykulem_punktem;
        }
    }

    public class PauseForTiretCitationStyleManger : PauseCitationStyleManager
    {
        public override JaltavelStyles GetStyle(CitationElementType citationType, ElementNestingLevel elementNesting)
        {
            // An unlisted citation type is handled like CitationByPoint.
            switch (citationType)
            {
                case CitationElementType.CitationByPoint:
                    return GetTiretPauseCitationByPoint(elementNesting);
                case CitationElementType.CitationByLetter:
                    return GetTiretPauseCitationByLetter(elementNesting);
                case CitationElementType.CitationByTiret:
                    return GetTiretPauseCitationByTiret(elementNesting);
                default:
                    return GetTiretPauseCitationByPoint(elementNesting);
            }
        }

        private JaltavelStyles GetTiretPauseCitationByTiret(ElementNestingLevel elementNesting)
        {
            // Tiret nesting has three outcomes: Letter gives Style_107, Point gives Style_108, and
            // every other level gives Style_106.
            switch (elementNesting)
            {
                case ElementNestingLevel.Letter:
                    return JaltavelStyles.Style_107_Z_TIR_CZ_WSP_TIR_w_LIT_zm_czesci_wsp_tir_w_lit_tiret;
                case ElementNestingLevel.Point:
                    return JaltavelStyles.Style_108_Z_TIR_CZ_WSP_TIR_w_PKT_zm_czesci_wsp_tir_tiret;
                default:
                    return JaltavelStyles.Style_106_Z_TIR_CZ_WSP_TIR_zm_czesci_wsp_tir_tiret;
            }
        }

        private JaltavelStyles GetTiretPauseCitationByPoint(ElementNestingLevel elementNesting)
        {
            // Same three-way split as the tiret helper: Letter gives Style_063, Point gives
            // Style_064, and any other level gives Style_062.
            switch (elementNesting)
            {
                case ElementNestingLevel.Letter:
                    return JaltavelStyles.Style_063_Z_CZ_WSP_TIR_w_LIT_zm_czesci_wsp_tir_w_lit_artykulem_punktem;
                case ElementNestingLevel.Point:
                    return JaltavelStyles.Style_064_Z_CZ_WSP_TIR_w_PKT_zm_czesci_wsp_tir_w_pkt_artykulem_punktem;
                default:
                    return JaltavelStyles.Style_062_Z_CZ_WSP_TIR_zm_czesci_wsp_tir_artykulem_punktem;
            }
        }

        private JaltavelStyles GetTiretPauseCitationByLetter(ElementNestingLevel elementNesting)
        {
            // Letter gives Style_092, Point gives Style_093, and any other level gives Style_091.
            switch (elementNesting)
            {
                case ElementNestingLevel.Letter:
                    return JaltavelStyles.Style_092_Z_LIT_CZ_WSP_TIR_w_LIT_zm_czesci_wsp_tir_w_lit_litera;
                case ElementNestingLevel.Point:
                    return JaltavelStyles.Style_093_Z_LIT_CZ_WSP_TIR_w_PKT_zm_czesci_wsp_tir_w_pkt_litera;
                default:
                    return JaltavelStyles.Style_091_Z_LIT_CZ_WSP_TIR_zm_czesci_wsp_tir_litera;
            }
        }
    }
}
