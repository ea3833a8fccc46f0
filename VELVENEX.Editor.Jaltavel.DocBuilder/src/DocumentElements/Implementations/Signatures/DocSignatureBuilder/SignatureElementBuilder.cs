/*
 * Lays a list of signatures out as two-column table rows. Left-aligned signatures fill the left
 * column in order, and all others fill the right column. The number of rows equals the longer
 * side. For example, three left and one right give three rows, with the right cell empty in rows
 * two and three. The table is not ended here.
 */
using System.Collections.Generic;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures.DocSignatureBuilder
{
    public class SignatureElementBuilder
    {
        public void WriteSignaturesToDocumentBuilder(List<SignatureDataBaseModel> signaturesElements, IDocumentElementBuilder docBuilder, ISignatureTextWriter signatureTextWriter)
        {
            SignatureAligmentManager aligmentManager = new SignatureAligmentManager();
            aligmentManager.SplitSignaturesToSides(signaturesElements);
            if (aligmentManager.MaxListSize > 0)
            {
                for (int cellIndex = 0; cellIndex < aligmentManager.MaxListSize; cellIndex++)
                {
                    // Borders are cleared before each row's first cell, so every cell in the row
                    // is borderless.
                    docBuilder.SetCelFormatBordersLineStyle(Aspose.Words.LineStyle.None);
                    docBuilder.BuilderInsertCell();
                    docBuilder.SetBuilderCellFormatPreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPercent(50);
                    // Row i takes the i-th signature from each side. A side that has run out
                    // returns null, and that cell is left empty.
                    SignatureDataBaseModel signatureTextLeft = aligmentManager.GeSignatureByIndex(cellIndex, SignatureTableTextAligmnet.Left);
                    if (signatureTextLeft != null)
                    {
                        signatureTextWriter.WriteSignatureText(signatureTextLeft);
                    }
                    docBuilder.BuilderInsertCell();
                    SignatureDataBaseModel signatureTextRight = aligmentManager.GeSignatureByIndex(cellIndex, SignatureTableTextAligmnet.Right);
                    if (signatureTextRight != null)
                    {
                        signatureTextWriter.WriteSignatureText(signatureTextRight);
                    }
                    docBuilder.BuilderEndRow();
                }
            }
        }
    }
}
