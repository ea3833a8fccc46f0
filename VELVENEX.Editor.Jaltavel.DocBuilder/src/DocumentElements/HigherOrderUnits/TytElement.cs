/*
 * Renders a "tyt" heading through HigherOrderUnit with the word "TYTUŁ", using the title/division
 * designation and subject styles or their citation variants. Like Division, with which it shares
 * every style, it puts its title on a new line and converts the number with a trailing period.
 */
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.HigherOrderUnits
{
    [ElementName("tyt")]
    internal class TytElement : HigherOrderUnit
    {
        public TytElement(XElement xmlElement, DocumentElementBuilder builder)
            : base("tyt", xmlElement, builder)
        {

        }

        public override JaltavelStyles GetStyle()
        {
            if (Builder.IsExecutingCitation)
                return JaltavelStyles.Style_047_Z_TYT_DZ_OZN_zm_ozn_tytulu_dzialu_artykulem_punktem;
            return JaltavelStyles.Style_009_TYT_DZ_OZN_oznaczenie_tytulu_lub_dzialu;
               
        }

        public override JaltavelStyles GetTitleStyle()
        {
            if (Builder.IsExecutingCitation)
                return JaltavelStyles.Style_048_Z_TYT_DZ_PRZEDM_zm_przedm_tytulu_lub_dzialu_artykulem_punktem;
            return JaltavelStyles.Style_010_TYT_DZ__PRZEDM_przedmiot_regulacji_tytulu_lub_dzialu;
        }


        public override string GetHigherElementTitle
        {
            get
            {
                return "TYTUŁ";
            }
        }

        /// <summary>
        /// Adds nothing to the base flow: number, heading text, heading insert, debug notification,
        /// then children.
        /// </summary>
        public override DocumentElement Execute()
        {
            return base.Execute();
        }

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
    }
}
