/*
 * Renders a "dzial" heading through HigherOrderUnit with the title/division designation and
 * subject styles, each swapped for its citation variant inside a citation. It shares these styles
 * with TytElement and puts its title on a new line. It keeps the default number conversion, so its
 * text is "DZIAŁ", a space, then the converted number and a period.
 */
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.HigherOrderUnits
{
    [ElementName("dzial")]
    internal class Division : HigherOrderUnit
    {
        public Division(XElement xmlElement, DocumentElementBuilder builder)
            : base("dzial", xmlElement, builder)
        {

        }

        public override JaltavelStyles GetStyle()
        {
            if (Builder.IsExecutingCitation)
                return JaltavelStyles.Style_047_Z_TYT_DZ_OZN_zm_ozn_tytulu_dzialu_artykulem_punktem;
            return JaltavelStyles.Style_009_TYT_DZ_OZN_oznaczenie_tytulu_lub_dzialu;
        }

        /// <summary>
        /// The citation variant is chosen here independently of GetStyle, so designation and
        /// subject switch together but stay distinct.
        /// </summary>
        public override JaltavelStyles GetTitleStyle()
        {
            if (Builder.IsExecutingCitation)
                return JaltavelStyles.Style_048_Z_TYT_DZ_PRZEDM_zm_przedm_tytulu_lub_dzialu_artykulem_punktem;
            return JaltavelStyles.Style_010_TYT_DZ__PRZEDM_przedmiot_regulacji_tytulu_lub_dzialu;
        }

        public override bool ShowElementTitleInNewLine
        {
            get
            {
                return true;
            }
        }


        public override string GetHigherElementTitle
        {
            get
            {
                return "DZIAŁ";
            }
        }

        public override bool AddNewParagraph()
        {
            return false;
        }
    }
}
