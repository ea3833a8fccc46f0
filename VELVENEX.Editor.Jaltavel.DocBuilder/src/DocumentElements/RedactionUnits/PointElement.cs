/*
 * Chooses the paragraph style and number punctuation for a "punkt" unit, which
 * RedactionUnitElement.Execute then renders.
 */
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common.Enums;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits
{
    [ElementName("punkt")]
    class PointElement : RedactionUnitElement
    {
        public PointElement(XElement xmlElement, DocumentElementBuilder builder) : base("punkt", xmlElement, builder)
        {

        }

        public override JaltavelStyles GetStyle()
        {
            // Citation mode takes precedence over the main-document-notification flag. Inside a
            // citation, letter and tiret citation types get their own styles, and every other
            // type, CitationByPoint included, falls through to Style_053.
            if (Builder.IsExecutingCitation)
            {
                var citation = Builder.GetCitationChangeType();
                switch (citation)
                {
                    case CitationElementType.CitationByLetter:
                        return JaltavelStyles.Style_082_Z_LIT_PKT_zm_pkt_litera;
                    case CitationElementType.CitationByTiret:
                        return JaltavelStyles.Style_097_Z_TIR_PKT_zm_pkt_tiret;
                }
                
                return JaltavelStyles.Style_053_Z_PKT_zm_pkt_artykulem_punktem;
            }
            if (Builder.IsExecutinMainDocumentNotification)
            {
                return JaltavelStyles.Style_180_PPKT_OTJ_podpunkt_w_obwieszczeniu_tekstu_jednolitego_np_1;
            }

            return JaltavelStyles.Style_015_PKT_punkt;
        }

        public override string NrPrefix()
        {
            return string.Empty;
        }

        /// <summary>
        /// With an empty prefix and a ")" postfix, the base Execute writes number "3" as "3)"
        /// followed by a tab.
        /// </summary>
        public override string NrPostfix()
        {
            return ")";
        }

        public override DocumentElement Execute()
        {
            return base.Execute();
        }
    }
}
