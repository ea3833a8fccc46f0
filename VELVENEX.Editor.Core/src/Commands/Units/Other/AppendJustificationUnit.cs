/*
 * Inserts a centred, bold, all-caps "uzasadnienie" heading with 1.5 line spacing at the top of the
 * editor document. It then leaves the caret in a new left-aligned paragraph below it; the
 * parameters are not read.
 */
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Commands.Units.Other;
using VELVENEX.Editor.Core.Controls;
using DevExpress.XtraRichEdit.API.Native;
using Solmeren.Common;
using Solmeren.Zipx.Package.Properties.MarkElements;

namespace VELVENEX.Editor.Core.Commands.Units.Other
{
    /// <summary>
    /// Polecenie dopisania uzasadnienia
    /// </summary>
    public class AppendJustificationUnit : EditorCommand
    {
        /// <summary>
        /// Identyfikator polecenia
        /// </summary>
        public override EditorCommandId Id
        {
            get { return EditorCommandId.AppendJustificationUnitEditorCommandId; }
        }

        /// <summary>
        /// Tworzy instancję polecenia dopisania uzasadnienia
        /// </summary>
        /// <param name="control">Instancja kontroli tekstu</param>
        public AppendJustificationUnit(EditorControl control)
            : base(control)
        {
        }

        /// <summary>
        /// Wstawienie uzasadnienia
        /// </summary>
        /// <param name="parameters">Parametry</param>
        public override void Execute(params EditorCommandParameter[] parameters)
        {
            Control.Document.CaretPosition = Control.Document.CreatePosition(0);
            // CurrentParagraph is filled from the paragraph at the document start only when unset,
            // so an existing value is kept.
            if (Control.CurrentParagraph == null) Control.CurrentParagraph = Control.Document.Paragraphs.Get(Control.Document.CaretPosition);
            // The heading paragraph is inserted at position 0, and its alignment and spacing are
            // set before the text goes in at the same caret.
            Paragraph p = Control.Document.Paragraphs.Insert(Control.Document.CaretPosition);
            string unit = "uzasadnienie";
            p.Alignment = ParagraphAlignment.Center;
            p.LineSpacingType = ParagraphLineSpacing.Sesquialteral;
            DocumentRange range = Control.Document.InsertText(Control.Document.CaretPosition, unit);
            // Bold and all-caps apply only to the inserted text range, not to the whole paragraph.
            CharacterProperties cp = Control.Document.BeginUpdateCharacters(range);
            cp.Bold = true;
            cp.AllCaps = true;
            Control.Document.EndUpdateCharacters(cp);
            // A second paragraph at the heading's end gives the caret a left-aligned place to
            // continue below the heading.
            Paragraph pEnd = Control.Document.Paragraphs.Insert(p.Range.End);
            pEnd.Alignment = ParagraphAlignment.Left;
            Control.Document.CaretPosition = pEnd.Range.Start;
        }
    }
}
