/*
 * Keeps the comment made by Execute in a field, so that SetTextAndFont, called afterwards on the
 * same instance, can fill it. If Execute has not run first, SetTextAndFont does nothing. Dispose
 * only forgets the comment; the comment stays in the document.
 */
using System;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;

namespace Legislator.Editor.Commands
{
    /// <summary>
    /// Creates a comment over the selection (or at the caret) and selects it; SetTextAndFont then
    /// writes its text: a bold title, the formatted proposal and the description.
    /// </summary>
    public class LegislatorCreateAndSelectCommentCommand : IDisposable
    {
        private readonly RichEditControl control;

        private Comment comment;

        public LegislatorCreateAndSelectCommentCommand(RichEditControl control)
        {
            this.control = control;
        }

        public void Execute(string author)
        {
            var document = this.control.Document;
            // With no selection, a zero-length range at the caret is used, so the comment is
            // anchored to a single point.
            var range = document.Selection ?? document.CreateRange(document.CaretPosition, 0);
            this.comment = document.Comments.Create(range, author);
            // Selecting the comment's range leaves the commented text selected after the command.
            document.Selection = this.comment.Range;
        }

        public void SetTextAndFont(string title, string rtfText, string description)
        {
            if (this.comment == null)
            {
                return;
            }

            SubDocument text = this.comment.BeginUpdate();
            // The title is appended to the comment's sub-document, and only that range is made
            // bold, so the text added later keeps the default font.
            DocumentRange titleRange = text.AppendText(title);
            CharacterProperties properties = text.BeginUpdateCharacters(titleRange);
            properties.Bold = true;
            text.EndUpdateCharacters(properties);
            // A paragraph break always follows the title, even when no proposal or description
            // comes after it.
            text.AppendParagraph();
            if (!String.IsNullOrEmpty(rtfText))
            {
                text.AppendRtfText(rtfText);
            }
            if (!String.IsNullOrEmpty(description))
            {
                // The description gets its own paragraph after the proposal and is added as plain
                // text.
                text.AppendParagraph();
                text.AppendText(description);
            }
            // Receives the sub-document returned by BeginUpdate. Nothing between the two calls
            // returns early, so every path reaches this line.
            this.comment.EndUpdate(text);
        }

        public void Dispose()
        {
            this.comment = null;
        }
    }
}
