using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;

namespace Legislator.Editor.Commands
{
    /// <summary>
    /// Pastes the text of the clipboard without its formatting: the text takes the place of the selection, or goes in
    /// at the caret, and the caret ends after it.
    /// </summary>
    public class LegislatorPastePlainTextSelectionCommand : RichEditCommand
    {
        public LegislatorPastePlainTextSelectionCommand(IRichEditControl control)
            : base(control)
        {
        }

        public override string Description => "Wklej tylko tekst";

        public override void UpdateUIState(ICommandUIState state)
        {
            state.Enabled = Clipboard.ContainsText();
        }

        public override void ForceExecute(ICommandUIState state)
        {
            string text = Clipboard.GetText();
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            DocumentRange selection = Document.Selection;
            int start = selection != null && selection.Length > 0 ? selection.Start.ToInt() : Document.CaretPosition.ToInt();
            if (selection != null && selection.Length > 0)
            {
                Document.Replace(selection, text);
            }
            else
            {
                Document.InsertText(Document.CaretPosition, text);
            }
            Document.CaretPosition = Document.CreatePosition(start + text.Length);
        }
    }
}
