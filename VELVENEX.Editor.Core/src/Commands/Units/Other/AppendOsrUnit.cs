/*
 * Inserts a centred, bold, all-caps "Ocena Skutków Regulacji" heading with 1.5 line spacing at the
 * start of the editor document. A left-aligned paragraph after it receives the caret; the
 * parameters are ignored.
 */
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Commands.Units.Other;
using VELVENEX.Editor.Core.Controls;
using DevExpress.XtraRichEdit.API.Native;
using Solmeren.Common;
using Solmeren.Zipx.Package.Properties.MarkElements;

namespace VELVENEX.Editor.Core.Commands.Units.Other
{
    public class AppendOsrUnit : EditorCommand
    {
        public override EditorCommandId Id
        {
            get { return EditorCommandId.AppendOsrUnitEditorCommandId; }
        }

        public AppendOsrUnit(EditorControl control)
            : base(control)
        {

        }

        public override void Execute(params EditorCommandParameter[] parameters)
        {
            Control.Document.CaretPosition = Control.Document.CreatePosition(0);
            // An existing CurrentParagraph is kept; it is set from the paragraph at position 0
            // only when null.
            if (Control.CurrentParagraph == null) Control.CurrentParagraph = Control.Document.Paragraphs.Get(Control.Document.CaretPosition); 
            Paragraph p = Control.Document.Paragraphs.Insert(Control.Document.CaretPosition);
            string unit = "Ocena Skutków Regulacji";
            p.Alignment = ParagraphAlignment.Center;
            p.LineSpacingType = ParagraphLineSpacing.Sesquialteral;
            DocumentRange range = Control.Document.InsertText(Control.Document.CaretPosition, unit);
            CharacterProperties cp = Control.Document.BeginUpdateCharacters(range);
            cp.Bold = true;
            // AllCaps changes only how the text is shown; the stored heading text keeps its mixed
            // case.
            cp.AllCaps = true;            
            Control.Document.EndUpdateCharacters(cp);
            // The follow-up paragraph is placed at the heading's end, so typing continues below
            // it, left-aligned.
            Paragraph pEnd = Control.Document.Paragraphs.Insert(p.Range.End);
            pEnd.Alignment = ParagraphAlignment.Left;
            Control.Document.CaretPosition = pEnd.Range.Start;
        }
    }
}
