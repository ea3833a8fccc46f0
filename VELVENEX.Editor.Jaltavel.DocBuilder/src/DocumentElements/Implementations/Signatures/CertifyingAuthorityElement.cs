/*
 * Writes a certifying authority block as a borderless table after a paragraph break. The first row
 * holds the body and date, and each signature follows in its own row. The table is closed before
 * returning.
 */
using Aspose.Words;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures
{
    [ElementName("organ-poswiadczajacy")]
    public class CertifyingAuthorityElement : DocumentElement
    {
        public CertifyingAuthorityElement(XElement xmlElement, DocumentElementBuilder builder) :
            base("organ-poswiadczajacy", xmlElement, builder)
        {
        }
        public override VELVENEX.Editor.Jaltavel.DocBuilder.Common.JaltavelStyles GetStyle()
        {
            return JaltavelStyles.NONE;
        }
        public override DocumentElement Execute()
        {
            var certifingAuthorityElementData = new CertifyingAuthorityData();
            certifingAuthorityElementData.LoadData(XmlElement);
            Builder.InsertBreak(BreakType.ParagraphBreak);
            // Borders are cleared before the first InsertCell, so every cell in this table is
            // created without lines.
            Builder.CellFormat.Borders.LineStyle = Aspose.Words.LineStyle.None;
            Builder.InsertCell();
            string text = certifingAuthorityElementData.GetBodyWithDate();
            Builder.Write(text);
            Builder.EndRow();
            // Each signature gets a one-cell row, in the order the "podpis" children appear in the
            // XML.
            foreach (var sigElement in certifingAuthorityElementData.Signatures)
            {
                string sigText = sigElement.GetFormatedTextForCertifingAuthority();
                Builder.InsertCell();
                Builder.Write(sigText);
                Builder.EndRow();
            }
            Builder.EndTable();
            return this;
        }

        /// <summary>
        /// Like the other signature elements, it reports false here.
        /// </summary>
        public override bool AddNewParagraph()
        {
            return false;
        }
    }
}
