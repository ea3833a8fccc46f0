/*
 * Picks the style and paragraph behaviour of a "ustep" unit. If it is the first element of an
 * article or paragraph parent that has no text, it stays in the current paragraph and takes
 * Style_013. If its previous node is a "przypis" element, it also stays in the current paragraph
 * but keeps Style_014. Otherwise it starts a new paragraph in Style_014. For the style, citation
 * mode and then the main-document-notification flag are checked first and take precedence.
 */
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common.Enums;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits
{
    [ElementName("ustep")]
    class UstepElement : RedactionUnitElement
    {

        public UstepElement(XElement xmlElement, DocumentElementBuilder builder) : base("ustep", xmlElement, builder)
        {

        }

        public override DocumentElement Execute()
        {
            return base.Execute();
        }

        public override JaltavelStyles GetStyle()
        {
            if (Builder.IsExecutingCitation)
            {
                // Any citation type other than letter or tiret, CitationByPoint included, gets
                // Style_051.
                var resultStyle = JaltavelStyles.Style_051_Z_ART_Par_zm_art_Par_artykulem_punktem;
                switch (Builder.GetCitationChangeType())
                {
                    case CitationElementType.CitationByLetter:
                        return JaltavelStyles.Style_081_Z_LIT_UST_Par_zm_ust_Par_litera;
                    case CitationElementType.CitationByTiret:
                        return JaltavelStyles.Style_052_Z_UST_Par_zm_ust_Par_artykulem_punktem;
                    default:
                        return resultStyle;

                }
            }
            if (Builder.IsExecutinMainDocumentNotification)
            {
                return JaltavelStyles.Style_179_PKT_OTJ_punkt_obwieszczenia_tekstu_jednolitego_np_1;
            }

            if (IsParentParagrafOrArticleElement_WithoutText())
            {
                return JaltavelStyles.Style_013_ART_PAR_ustawy;
            }

            return JaltavelStyles.Style_014_UST__paragraph_np_kodeksu;
        }

        private bool IsParentParagrafOrArticleElement_WithoutText()
        {
            if (IsParentAParagraphOrArticleElement())
            {
                if (IsTopIndexBefor())
                {
                    return false;
                }

                if (IsFirstElementInContainer() && !IsParentElementContainText())
                {
                    return true;
                }
            }

            return false;
        }

        public override bool AddNewParagraph()
        {                                   

            if (IsParentAParagraphOrArticleElement())
            {
                if (IsTopIndexBefor())
                {
                    return false;
                }

                // Outcomes for an article or paragraph parent: a previous "przypis" node gives
                // false; first in the container with parent text gives true; first without parent
                // text gives false. When the element is not first, or the parent is another type,
                // the base value, true, is used.
                if (IsFirstElementInContainer())
                {
                    if (IsParentElementContainText())
                    {
                        return true;
                    }

                    return false;
                }
            }

            return base.AddNewParagraph();
        }

        private bool IsTopIndexBefor()
        {
            // Only the immediately preceding node counts. A text node between this element and a
            // "przypis" is not an XElement, so in that case the method returns false.
            if (XmlElement.PreviousNode!=null)
            {
                var xElement = XmlElement.PreviousNode as XElement;
                if(xElement !=null && xElement.Name.LocalName == "przypis")
                {
                    return true;
                }

                
            }

            return false;
        }

        private bool IsParentAParagraphOrArticleElement()
        {
            return Parent is ParagraphElement || Parent is ArticleElement;
        }
    }
}
