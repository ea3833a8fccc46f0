/*
 * Writes an "akapit" element as a paragraph, using the table text style inside a table and the
 * non-article text style elsewhere.
 */
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.InlineUnits
{
    [ElementName("akapit")]
    internal class ParagraphElement : DocumentElement
    {
        public ParagraphElement(XElement element, DocumentElementBuilder builder)
            : base("akapit", element, builder)
        { 

        }

        public override JaltavelStyles GetStyle()
        {
            if(Builder.IsExecutingInTable)
                 return JaltavelStyles.Style_029_TEXT_TABELI_Wciety_Pierwszy_Wiersz;
            else
                 return JaltavelStyles.Style_007_NIEART_TEKST;
        }


        public override DocumentElement Execute()
        {
            // Applied both before and after the nodes, so the paragraph that is current once the
            // children finish also gets this element's style.
            SetStyleToCurrentParagraph();
            ExecuteNodes();
            SetStyleToCurrentParagraph();
            DebugStyleNotificationExecute();
            return this;
        }

        /// <summary>
        /// Only the first akapit in its container inside a table returns false; every other case
        /// returns true.
        /// </summary>
        public override bool AddNewParagraph()
        {
            if(Builder.IsExecutingInTable && IsFirstElementInContainer())
                return false;

            return true;
        }
    }
}
