/*
 * Renders an "oddzial" heading through HigherOrderUnit with the chapter/branch designation and
 * subject styles. Each style switches to its citation variant while the builder reports
 * IsExecutingCitation. The title goes on a new line, and the base number conversion is kept.
 */
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;


namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.HigherOrderUnits
{
    [ElementName("oddzial")]
    internal class Branch : HigherOrderUnit
    {
        public Branch(XElement xmlElement, DocumentElementBuilder builder)
            : base("oddzial", xmlElement, builder)
        {

        }

        /// <summary>
        /// Chapter uses the same pair of styles, so the designations of both units look identical.
        /// </summary>
        public override JaltavelStyles GetStyle()
        {
            if (Builder.IsExecutingCitation)
                return JaltavelStyles.Style_049_Z_ROZDZ_ODDZ_OZN_zm_ozn_rozdz_oddz_artykulem_punktem;
            return JaltavelStyles.Style_011_ROZDZ_ODDZ_OZN_oznaczenie_rozdzialu_lub_oddzialu;
        }

        public override string GetHigherElementTitle
        {
            get
            {
                return "Oddział";
            }
        }

        /// <summary>
        /// Overrides the base default of false.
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
        /// Kept separate from GetStyle so the designation line and the subject line get different
        /// styles.
        /// </summary>
        public override JaltavelStyles GetTitleStyle()
        {
            if (Builder.IsExecutingCitation)
                return JaltavelStyles.Style_050_Z_ROZDZ_ODDZ_PRZEDM_zm_przedm_rozdz_oddz_artykulem_punktem;
            return JaltavelStyles.Style_012_ROZDZ_ODDZ_PRZEDM;
        }
    }
}
