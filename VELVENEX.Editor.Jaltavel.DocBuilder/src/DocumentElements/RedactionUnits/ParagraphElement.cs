/*
 * Handles "paragraf" elements as redaction units numbered with "§" and ".", with the number in
 * bold. The style depends on the citation context.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits
{
    [ElementName("paragraf")]
    internal class ParagraphElement : RedactionUnitElement
    {
        /// <summary>
        /// This makes the base class write this unit's number in bold.
        /// </summary>
        public override bool IsNumberBold => true;

        public ParagraphElement(XElement xmlElement, DocumentElementBuilder builder) : base("paragraf", xmlElement, builder)
        {
        }

        /// <summary>
        /// Inside a citation it uses the same amendment style as ArticleElement; otherwise, the
        /// plain article/paragraph style.
        /// </summary>
        public override JaltavelStyles GetStyle()
        {
            if (Builder.IsExecutingCitation)
            {
                return JaltavelStyles.Style_051_Z_ART_Par_zm_art_Par_artykulem_punktem;
            }
            return JaltavelStyles.Style_013_ART_PAR_ustawy;
        }

        public override string NrPostfix()
        {
            return ".";
        }

        public override string NrPrefix()
        {
            return "§";
        }

        public override DocumentElement Execute()
        {
            return base.Execute();
        }
    }
}
