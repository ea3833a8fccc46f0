/*
 * Handles "srodtytul" elements, which are written in the title/section subject style. Execute
 * writes only the child nodes, bypassing base.Execute. AddNewParagraph suppresses the new
 * paragraph when the previous element ends in a page break.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits
{
    [ElementName("srodtytul")]
    internal class MiddleTitle : RedactionUnitElement
    {
        public MiddleTitle(XElement xmlElement, DocumentElementBuilder builder) : base("paragraf", xmlElement, builder)
        {
        }

        public override JaltavelStyles GetStyle()
        {
            return JaltavelStyles.Style_010_TYT_DZ__PRZEDM_przedmiot_regulacji_tytulu_lub_dzialu;
        }

        /// <summary>
        /// Only the child nodes are written. Whatever base.Execute adds for other redaction units
        /// is skipped here.
        /// </summary>
        public override DocumentElement Execute()
        {
            ExecuteNodes();
            return this;
        }

        /// <summary>
        /// Returns false only when the previous sibling's last child element is "podzial-strony".
        /// The page break has then already started a fresh spot, so no extra paragraph is needed.
        /// With no previous element, no XML or no child elements, it returns true.
        /// </summary>
        public override bool AddNewParagraph()
        {
            Builder.CurrentParagraph.GetText();

            if (Previous.IsNull() || Previous.XmlElement.IsNull())
            {
                return true;
            }

            if (Previous.XmlElement.Elements().Count() == 0)
            {
                return true;
            }

            XElement lastChild = Previous.XmlElement.Elements().Last();

            if (lastChild.IsNotNull() && lastChild.Name.LocalName == "podzial-strony")
            {
                return false; //BE000003637 - 2019_02_05
            }
            return true;
        }
    }
}
