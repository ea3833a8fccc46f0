/*
 * Handles "artykul" elements as redaction units. The number prefix is "Art.", and the style
 * depends on whether the builder is inside a citation.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits
{
    [ElementName("artykul")]
    internal class ArticleElement : RedactionUnitElement
    {
        public ArticleElement(XElement xmlElement, DocumentElementBuilder builder) : base("artykul", xmlElement, builder)
        {
        }

        /// <summary>
        /// Inside a citation the amendment style is used; elsewhere, the plain article/paragraph
        /// style. ParagraphElement picks between the same two styles.
        /// </summary>
        public override JaltavelStyles GetStyle()
        {
            if (Builder.IsExecutingCitation)
            {
                return JaltavelStyles.Style_051_Z_ART_Par_zm_art_Par_artykulem_punktem;
            }
            return JaltavelStyles.Style_013_ART_PAR_ustawy;
        }

        public override DocumentElement Execute()
        {
            return base.Execute();
        }

        public override string NrPrefix()
        {
            return "Art.";
        }
    }
}
