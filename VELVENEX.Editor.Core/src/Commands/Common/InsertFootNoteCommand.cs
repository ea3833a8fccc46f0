using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using DevExpress.XtraRichEdit.API.Native;
using System;
using System.Drawing;
using System.Linq;
namespace VELVENEX.Editor.Core.Commands.Common
{
    public class InsertFootNoteCommand : EditorCommand
    {
        public override EditorCommandId Id
        {
            get { return EditorCommandId.InsertFootNoteCommandId; }
        }

        public InsertFootNoteCommand(EditorControl control) : base(control) { }

        public override void Execute(params EditorCommandParameter[] parameters)
        {
            if (Control != null && Control.Document != null)
            {
                string displayText = string.Empty;
                string url = string.Empty;
                int startValue = 1;

                try
                {
                    // First throws when a parameter is absent, and the value conversion can also
                    // fail. Any such failure is rethrown as ArgumentNullException, so all three
                    // parameters are required.
                    displayText = parameters
                        .Where(xe => xe.Id == EditorCommandParameterId.FootNoteDisplayTextCommandParameterId)
                        .First().Value.ToString();
                    url = parameters
                         .Where(xe => xe.Id == EditorCommandParameterId.FootNoteNavigateUrlCommandParameterId)
                         .First().Value.ToString();
                    startValue = parameters
                        .Where(xe => xe.Id == EditorCommandParameterId.FootNoteStartValueCommandParameterId)
                        .First().Value.ToInt();
                }
                catch { throw new ArgumentNullException("Parametry nowego przypisu"); }
                Control.Document.BeginUpdate();
                addHyperlink(displayText, url);

                Control.Document.EndUpdate();
                Control.Update();
                // The space is added after the update batch ends, at the caret left behind the new
                // reference.
                AddSpaceAfter();
                Control.Refresh();

                Control.ReloadDocument();
                Control.Modified = true;
                // Renumbering runs after the reload, so it sees the new reference along with the
                // existing ones.
                renumberFootnotes(startValue);



            }
        }

        /// <summary>
        /// Walks the hyperlinks in collection order and replaces the text of each footnote link
        /// with consecutive numbers. For example, start 3 with three footnote links gives 3, 4 and
        /// 5. Other hyperlinks are skipped and use no number.
        /// </summary>
        private void renumberFootnotes(int start)
        {
            int index = start;
            for (int i = 0; i < Control.Document.Hyperlinks.Count; i++)
            {
                if (Control.Document.Hyperlinks[i].NavigateUri.StartsWith("fnote://"))
                {
                    Control.Document.Replace(Control.Document.Hyperlinks[i].Range, index.ToString());
                    index++;
                }
            }
        }

        /// <summary>
        /// Dodaje odnośnik do przypisu.
        /// </summary>
        private void addHyperlink(string displayText, string url)
        {
            DocumentPosition caretPosition = Control.Document.CaretPosition;

            DocumentRange hyperlinkRange = Control.Document.InsertText(caretPosition, displayText);

            CharacterProperties characterProperties = Control.Document.BeginUpdateCharacters(hyperlinkRange);
            characterProperties.Superscript = true;
            Control.Document.EndUpdateCharacters(characterProperties);

            try
            {
                Control.BeginUpdate();
                Control.Document.Selection = hyperlinkRange;

                Hyperlink hyperlink = Control.Document.Hyperlinks.Create(hyperlinkRange);
                hyperlink.NavigateUri = string.Format(url);

                // When tracking changes, the reference takes the user's colour and a single
                // underline. Otherwise it is black with no underline.
                if (Control.TrackingChanges)
                {
                    CharacterProperties cp = Control.Document.BeginUpdateCharacters(hyperlink.Range);
                    cp.ForeColor = Control.GetUserColor();
                    cp.Underline = UnderlineType.Single;
                    Control.Document.EndUpdateCharacters(cp);
                }
                else
                {
                    CharacterProperties cp = Control.Document.BeginUpdateCharacters(hyperlink.Range);
                    cp.ForeColor = Color.Black;
                    cp.Underline = UnderlineType.None;
                    Control.Document.EndUpdateCharacters(cp);
                }
            }
            finally
            {
                Control.EndUpdate();
            }
            // Leaves the caret just after the reference, which is where AddSpaceAfter inserts.
            Control.Document.CaretPosition = hyperlinkRange.End;
        }
        private void AddSpaceAfter()
        {
            // The space is reset to plain black, non-superscript, non-underlined text so that
            // typing after it does not continue the reference's formatting. The caret is then
            // placed after the space.
            DocumentRange hyperlinkRange = Control.Document.InsertText(Control.Document.CaretPosition, " ");

            CharacterProperties characterProperties = Control.Document.BeginUpdateCharacters(hyperlinkRange);
            characterProperties.Superscript = false;
            characterProperties.ForeColor = Color.Black;
            characterProperties.Underline = UnderlineType.None;
            Control.Document.EndUpdateCharacters(characterProperties);
            Control.Document.CaretPosition = hyperlinkRange.End;
        }
    }
}
