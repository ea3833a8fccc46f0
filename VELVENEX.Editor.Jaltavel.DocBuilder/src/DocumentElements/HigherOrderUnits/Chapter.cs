/*
 * Renders a "rozdzial" heading via HigherOrderUnit and chooses the designation and subject styles
 * by whether a citation is being executed. Unlike the other units here, it turns off number
 * conversion, so the number from the XML appears unchanged.
 */
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;


namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.HigherOrderUnits
{
    [ElementName("rozdzial")]
    internal class Chapter : HigherOrderUnit
    {
        public Chapter(XElement xmlElement, DocumentElementBuilder builder)
            : base("rozdzial", xmlElement, builder)
        {

        }

        public override JaltavelStyles GetStyle()
        {
            if (Builder.IsExecutingCitation)
                return JaltavelStyles.Style_049_Z_ROZDZ_ODDZ_OZN_zm_ozn_rozdz_oddz_artykulem_punktem;
            return JaltavelStyles.Style_011_ROZDZ_ODDZ_OZN_oznaczenie_rozdzialu_lub_oddzialu;
        }

        public override JaltavelStyles GetTitleStyle()
        {
            if (Builder.IsExecutingCitation)
                return JaltavelStyles.Style_050_Z_ROZDZ_ODDZ_PRZEDM_zm_przedm_rozdz_oddz_artykulem_punktem;
            return JaltavelStyles.Style_012_ROZDZ_ODDZ_PRZEDM;
        }

        public override string GetHigherElementTitle
        {
            get
            {
                return "Rozdział";
            }
        }

        /// <summary>
        /// Overrides the base default of false, so the title goes on its own line.
        /// </summary>
        public override bool ShowElementTitleInNewLine
        {
            get
            {
                return true;
            }
        }

        public override bool AddNewParagraph()
        {
            return false;
        }

        /// <summary>
        /// With false, GetElementTextWithNumber uses nr exactly as given, so nr "3" yields
        /// "Rozdział 3" with no trailing period.
        /// </summary>
        public override bool ConvertNrToArabicNumber
        {
            get
            {
                return false;
            }
        }
    }
}
