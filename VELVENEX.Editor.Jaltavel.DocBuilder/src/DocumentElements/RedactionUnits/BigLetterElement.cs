/*
 * Handles "wielka-litera" elements as redaction units with no prefix and "." as suffix. The style
 * stays fixed even inside citations, unlike ArticleElement and LetterElement.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits
{
    [ElementName("wielka-litera")]
    internal class BigLetterElement : RedactionUnitElement
    {
        public BigLetterElement(XElement xmlElement, DocumentElementBuilder builder) : base("wielka-litera", xmlElement, builder)
        {
        }

        public override JaltavelStyles GetStyle()
        {
            return JaltavelStyles.Style_013_ART_PAR_ustawy;
        }

        public override string NrPostfix()
        {
            return ".";
        }

        /// <summary>
        /// The empty prefix overrides whatever prefix the base class would otherwise supply.
        /// </summary>
        public override string NrPrefix()
        {
            return string.Empty;
        }
    }
}
