using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;

namespace Legislator.Editor.Commands
{
    /// <summary>
    /// Removes the hyperlink fields at the caret or within the selection; their text stays in the document.
    /// </summary>
    public class LegislatorRemoveHyperlinkFieldCommand : RichEditCommand
    {
        public LegislatorRemoveHyperlinkFieldCommand(IRichEditControl control)
            : base(control)
        {
        }

        public override void UpdateUIState(ICommandUIState state)
        {
            state.Enabled = GetHyperlinks().Any();
        }

        public override void ForceExecute(ICommandUIState state)
        {
            foreach (Hyperlink hyperlink in GetHyperlinks())
            {
                Document.RemoveHyperlink(hyperlink);
            }
        }

        private List<Hyperlink> GetHyperlinks()
        {
            DocumentRange selection = Document.Selection;
            int start = selection != null ? selection.Start.ToInt() : Document.CaretPosition.ToInt();
            int end = selection != null ? selection.End.ToInt() : start;
            // A link counts when it touches the selection, or holds the caret when nothing is selected.
            return Document.Hyperlinks
                .Where(h => h.Range.Start.ToInt() <= end && h.Range.End.ToInt() >= start)
                .ToList();
        }
    }
}
