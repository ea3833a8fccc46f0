/*
 * Renders a "pauza" unit whose style depends on the sibling element just before it. Inside a
 * citation, that sibling's name selects a manager from PauseCitationManagerFactory. The nesting
 * level and the builder's citation type then pick the style from that manager. Outside a citation,
 * the sibling's name maps directly to one of four styles. The number gets no prefix or postfix
 * text.
 */
using System.Linq;
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common.Enums;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits.CitationManager;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits.CitationManager.PauseCitation;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits
{
    [ElementName("pauza")]
    class PauseElement : RedactionUnitElement
    {
        public PauseElement(XElement xmlElement, DocumentElementBuilder builder) : base("pauza", xmlElement, builder)
        {

        }

        public override JaltavelStyles GetStyle()
        {
            // GetPreviousElementName is read in both branches. When the pause has no preceding
            // sibling element it returns an empty string. In the citation branch that empty string
            // goes to the factory; outside a citation it falls to the default case, Style_007.
            if (Builder.IsExecutingCitation)
            {
                string previousElementName = GetPreviousElementName();
                var elementNesting = GetElementNesting(previousElementName);
                var citationChangeType = Builder.GetCitationChangeType();

                return PauseCitationManagerFactory.GetStyleManager(previousElementName).GetStyle(citationChangeType,elementNesting);
            }

            var documentElementName = GetPreviousElementName();

            // Example: outside a citation, a pause after a "litera" sibling gets Style_019. After
            // "punkt" it gets Style_181 when the builder is executing the main document
            // notification, and Style_018 otherwise.
            switch (documentElementName)
            {
                case "punkt":
                    if (Builder.IsExecutinMainDocumentNotification)
                    {
                        return JaltavelStyles.Style_181_CZ_WSP_PPKT_OTJ_czesc_wsp_podpunktów_w_obwieszczeniu_tekstu_jednolitego;
                    }
                    return  JaltavelStyles.Style_018_CZ_WSP_PKT;
                case "tiret":
                    return  JaltavelStyles.Style_020_CZ_WSP_TIR;
  
                case "litera":
                    return  JaltavelStyles.Style_019_CZ_WSP_LIT;
                default:
                    return JaltavelStyles.Style_007_NIEART_TEKST;
            }
        }

        private ElementNestingLevel GetElementNesting(string previousElementName)
        {
            var elementNesting = ElementNestingLevel.Other;

            // Only a "tiret" predecessor uses tiret nesting. Every other name, the empty one
            // included, goes through GetLetterNesting. Both helpers measure this pause's own
            // XmlElement, not the sibling.
            if (previousElementName == "tiret")
            {
                elementNesting = NestingStyleHelper.GetTiretElementNesting(XmlElement);
            }
            else
            {
                elementNesting = NestingStyleHelper.GetLetterNesting(XmlElement);
            }

            return elementNesting;
        }

        /// <summary>
        /// Returns the local name of the nearest preceding sibling element, or an empty string when
        /// there is none. Preceding text and comment nodes are not XElements and are skipped.
        /// </summary>
        private string GetPreviousElementName()
        {
            var elementName=string.Empty;
            // ElementsBeforeSelf yields the siblings in document order, so LastOrDefault is the
            // element immediately before this one.
            var xNodes= this.XmlElement.ElementsBeforeSelf();
            var nodeLastOrDefualt = xNodes.LastOrDefault();

            if (nodeLastOrDefualt != null)
            {
                elementName = (nodeLastOrDefualt as XElement).Name.LocalName;
            }

            return elementName;
        }

        /// <summary>
        /// With an empty prefix and postfix, the base Execute writes only the number followed by a
        /// tab, since "pauza" is in its tab list.
        /// </summary>
        public override string NrPostfix()
        {
            return string.Empty;
        }

        public override string NrPrefix()
        {
            return string.Empty;
        }
    }
}
