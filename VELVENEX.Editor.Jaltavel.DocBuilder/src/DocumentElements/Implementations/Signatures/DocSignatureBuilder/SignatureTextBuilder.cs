/*
 * Writes one signature's text into the builder's current paragraph. The text is centered and uses
 * the indented table-text style when the document has it, with no first-line indent. The lines
 * are: an authorization line or the kind description, the function if present, a blank line, then
 * title and name.
 */
using Aspose.Words;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures.DocSignatureBuilder
{
    public class SignatureTextBuilder : ISignatureTextWriter
    {
        public SignatureTextBuilder(DocumentElementBuilder builder)
        {
            Builder = builder;
        }
        public DocumentElementBuilder Builder { get; set; }

        public void WriteSignatureText(SignatureDataBaseModel sigDate)
        {
            Builder.CurrentParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            // The style may be missing from the document, in which case the paragraph keeps its
            // own. It is assigned only when the name differs.
            var style = JaltavelStyles.Style_029_TEXT_TABELI_Wciety_Pierwszy_Wiersz.GetStyle(Builder.Document);
            if (style.IsNotNull())
            {
                var name = style.Name;
                if (Builder.CurrentParagraph.ParagraphFormat.Style.Name != style.Name)
                {
                    Builder.CurrentParagraph.ParagraphFormat.Style = style;
                }
            }
            Builder.CurrentParagraph.ParagraphFormat.FirstLineIndent = 0;
            Builder.CurrentParagraph.ParagraphFormat.SpaceBefore = 5;
            // Authorization takes precedence, and the kind description appears only when the
            // authorization is "brak". For an agreement model with "upowaznienie" and AuthorizedBy
            // "X", the line reads "z up.W porozumieniu: X". With "brak", it reads "W
            // porozumieniu:".
            if (sigDate.AuthorizationKind != Signatures.AuthorizationKind.brak)
            {
                string authText = sigDate.GetAuthorisationKindWithPersonText();
                Builder.Write(authText);
                Builder.InsertBreak(BreakType.LineBreak);
            }
            else if (!string.IsNullOrEmpty(sigDate.SignatureDescriptionKind()))
            {
                Builder.Write(sigDate.SignatureDescriptionKind());
                Builder.InsertBreak(BreakType.LineBreak);
            }
            // An empty function adds no line here, unlike SignatureBaseElement, which always
            // writes one.
            if (!string.IsNullOrEmpty(sigDate.Function))
            {
                Builder.Write(sigDate.Function);
                Builder.InsertBreak(BreakType.LineBreak);
            }
            // This extra break leaves an empty line between the text above and the name.
            Builder.InsertBreak(BreakType.LineBreak);
            Builder.CurrentParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            string fullUserName = sigDate.GetUserNameWithThitle();
            Builder.Write(fullUserName);
        }
    }
}
