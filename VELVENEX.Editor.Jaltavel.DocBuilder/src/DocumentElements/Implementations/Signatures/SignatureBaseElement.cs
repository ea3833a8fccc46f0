/*
 * The base element for a single signature. A subclass must set SignatureDate before calling
 * Execute. Execute loads that model from this element's XML and writes a one-row, two-column
 * borderless table, each cell half the width. The signature text goes into the left or right cell
 * according to its alignment, and the table is closed before returning.
 */
using Aspose.Words;
using Aspose.Words.Tables;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures
{
    public class SignatureBaseElement : DocumentElement
    {
        private SignatureDataBaseModel sigDate;
        public SignatureBaseElement(string elementName, XElement xmlElement, DocumentElementBuilder builder) :
           base(elementName, xmlElement, builder)
        {

        }

        /// <summary>
        /// Holds the model that Execute fills. If it is unset, Execute fails at LoadData.
        /// </summary>
        public SignatureDataBaseModel SignatureDate
        {
            get { return sigDate; }
            set { sigDate = value; }
        }

        public override Editor.Jaltavel.DocBuilder.Common.JaltavelStyles GetStyle()
        {
            return JaltavelStyles.Style_007_NIEART_TEKST;
        }
        public override DocumentElement Execute()
        {
            // Loading comes first, because the cell choice below depends on the alignment read
            // from the XML.
            sigDate.LoadData(XmlElement);
            Builder.StartTable();
            SetStyleToCurrentParagraph();
            Builder.CellFormat.Borders.LineStyle = Aspose.Words.LineStyle.None;
            Builder.InsertCell();
            // Width is set after the first cell is inserted, making that cell 50 percent wide.
            Builder.CellFormat.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(50);
            // Left-aligned text goes into the first cell and right-aligned text into the second.
            // The other cell stays empty.
            if (sigDate.SignatureAlligment == SignatureTableTextAligmnet.Left)
            {
                WriteSignatureText(sigDate);
            }
            Builder.InsertCell();
            if (sigDate.SignatureAlligment == SignatureTableTextAligmnet.Right)
            {
                WriteSignatureText(sigDate);
            }

            Builder.EndRow();
            Builder.EndTable();

            return this;
        }

        /// <summary>
        /// Unlike SignatureTextBuilder, this leaves the paragraph style unchanged and always writes
        /// Function. An empty function still produces an empty line, so there are two breaks before
        /// the name.
        /// </summary>
        private void WriteSignatureText(SignatureDataBaseModel sigDate)
        {
            Builder.CurrentParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            Builder.CurrentParagraph.ParagraphFormat.FirstLineIndent = 0;
            Builder.CurrentParagraph.ParagraphFormat.SpaceBefore = 5;
            if (sigDate.AuthorizationKind != Signatures.AuthorizationKind.brak)
            {
                // Reads the SignatureDate property. When called from Execute, that is the same
                // object as the parameter.
                string authText = SignatureDate.GetAuthorisationKindWithPersonText();
                Builder.Write(authText);
                Builder.InsertBreak(BreakType.LineBreak);

            }
            else if (!string.IsNullOrEmpty(sigDate.SignatureDescriptionKind()))
            {
                Builder.Write(sigDate.SignatureDescriptionKind());
                Builder.InsertBreak(BreakType.LineBreak);
            }
            Builder.Write(sigDate.Function);
            Builder.InsertBreak(BreakType.LineBreak);
            Builder.InsertBreak(BreakType.LineBreak);
            Builder.CurrentParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            string fullUserName = sigDate.GetUserNameWithThitle();
            Builder.Write(fullUserName);
        }

        public override bool AddNewParagraph()
        {
            return false;
        }
    }
}
