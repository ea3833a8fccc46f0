/*
 * Handles "litera" elements as redaction units with ")" as the number suffix. Inside citations,
 * the style comes from a style manager keyed by nesting level and citation change type.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common.Enums;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits.CitationManager;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits
{
    [ElementName("litera")]
    internal class LetterElement : RedactionUnitElement
    {
        public LetterElement(XElement xmlElement, DocumentElementBuilder builder) : base("litera", xmlElement, builder)
        {
        }

        /// <summary>
        /// In a citation, NestingStyleHelper works out how deep this letter sits in the XML, and
        /// the builder supplies the change type of the current citation. A new
        /// LetterCitationStyleManager maps that pair to a style on each call. Outside citations the
        /// plain letter style is used.
        /// </summary>
        public override JaltavelStyles GetStyle()
        {
            if (Builder.IsExecutingCitation)
            {
                ElementNestingLevel nestingLevel = NestingStyleHelper.GetLetterNesting(XmlElement);
                CitationElementType citationElementType = Builder.GetCitationChangeType();
                IElementCitationManager citationManager = new LetterCitationStyleManager();
                return citationManager.GetStyle(nestingLevel, citationElementType);
            }
            return JaltavelStyles.Style_016_Litera;
        }

        public override string NrPostfix()
        {
            return ")";
        }
    }
}
