using System;
using System.Windows.Forms;
using DevExpress.Services;
using System.Drawing;
using System.Linq;
using DevExpress.XtraRichEdit.API.Native;
using System.Collections.Generic;

namespace VELVENEX.Editor.Core.Controls
{
/// <summary>
/// Wraps the editor's default keyboard handler. Backspace, Delete, paste and cut are intercepted so
/// original text is struck through in the user's colour rather than removed, while typed or pasted
/// text is underlined in the user's colour (as the editor's MarkAsDeleted / MarkAsAdded mark it).
/// </summary>
public class TrackingChangesKeyboardHandlerService : KeyboardHandlerServiceWrapper
    {

        // Reference to editor
        private TrackingChangesEditorControl control;
        public TrackingChangesEditorControl Control
        {
            get { return control; }
            private set { control = value; }
        }

        IServiceProvider provider;

        // Current key mode
        TrackingChangesType type;

        /// <summary>
        /// Set on key up after Return, because on key down the new paragraph does not exist yet.
        /// </summary>
        int currentParIndex = -1;

        /// <summary>
        /// When set, the next Backspace or Delete goes to the default handler once and the flag is
        /// cleared. Nothing shown here sets it.
        /// </summary>
        bool forceKey = false;

        /// <summary>
        /// Filled by OnKeyPress, which follows OnKeyDown. The symbol check in AppendCharacter
        /// therefore sees the character of the current key on key up.
        /// </summary>
        char currentKey;

        // Keyboard handler service is used to handle pressed keys.
        public TrackingChangesKeyboardHandlerService(IServiceProvider provider, IKeyboardHandlerService service)
            : base(service)
        {
            this.provider = provider;
            // Null when the provider is not a TrackingChangesEditorControl.
            // TrackingChangesKeybordsHandle then does nothing, but OnKeyDown would fail reading
            // the caret.
            this.control = provider as TrackingChangesEditorControl;
        }

        object thisLock = new object();

        // OnKeyDown is called when key is down.
        public override void OnKeyDown(KeyEventArgs e)
        {
            // Keys without a key press must not reuse the character of an earlier key.
            currentKey = (char)0;
            // Get caret position.
            int pos = control.Document.CaretPosition.ToInt();

            // Captured before any change, so the handler sees the selection as it was when the key
            // went down.
            DocumentRange range = control.Document.Selection;

            if (e.KeyCode == Keys.Back)
            {
                // Set current mode as Backspace.
                type = TrackingChangesType.Backspace;

                if (!forceKey)
                {
                    // Suppresses the default removal; TrackingChangesKeybordsHandle recolours or
                    // deletes instead.
                    e.Handled = true;
                    TrackingChangesKeybordsHandle(e, pos, range);
                }
                else
                {
                    forceKey = false;
                    base.OnKeyDown(e);
                }
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Set current mode as Delete
                type = TrackingChangesType.Delete;

                if (!forceKey)
                {
                    e.Handled = true;
                    TrackingChangesKeybordsHandle(e, pos, range);
                }
                else
                {
                    forceKey = false;
                    base.OnKeyDown(e);
                }
            }
            else if (e.KeyCode == Keys.V && e.Control) // Paste
            {
                // The default paste is suppressed so OnPaste can mark the clipboard content as added
                // first.
                e.Handled = true;

                OnPaste(e);
            }
            else if (e.KeyCode == Keys.X && e.Control) // Cut
            {
                e.Handled = true;

                OnCut(e);
            }
            else if (control != null
                && !IsCopyOrNavigationKey(e)
                && control.Document.Selection != null
                && control.Document.Selection.Length > 0)
            {
                // For any keys with selected text, mark it as handled!
                e.Handled = true;
                // None keeps OnKeyUp from colouring text for this key.
                type = TrackingChangesType.None;
                // Typing over a selection is swallowed, so selected original text can never be
                // replaced without being marked.
                return;
            }
            else // Any other key pressed
            {
                // Set current mode as Append
                type = TrackingChangesType.Append;
                // The default handler inserts the character now, and OnKeyUp colours it
                // afterwards.
                base.OnKeyDown(e);
            }
        }

        // OnKeyUp is called when key is up.
        public override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            // If key up event records a return key, record the paragraph index.
            //
            // Unfortunately Keydown didnt work since when enter is pressed the paragraph in not
            // created yet
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Errors here are ignored, so a failed lookup leaves currentParIndex
                    // unchanged.
                    currentParIndex = control.Document.GetParagraph(control.Document.CaretPosition).Index;
                }
            }
            catch
            {
            }

            // Get caret position.
            if (type == TrackingChangesType.Append)
            {
                // Reads the caret after the default handler has inserted the character, so the
                // character lies just before it.
                int pos = control.Document.CaretPosition.ToInt();

                DocumentRange range = control.Document.Selection;

                TrackingChangesKeybordsHandle(e, pos, range);
            }
        }

        public override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            currentKey = e.KeyChar;
        }

        // Handle the keyboards events
        private void TrackingChangesKeybordsHandle(KeyEventArgs e, int position, DocumentRange selection)
        {
            if (control != null)
            {
                try
                {
                    // The wait cursor is reset in finally, even when the handling throws.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    if (type == TrackingChangesType.Backspace)
                    {
                        // Handle Backspace key events
                        if (selection.Length > 0)
                        {
                            RemoveSelection(selection);
                        }
                        else
                        {
                            RemoveCharacter(false);
                        }
                    }
                    else if (type == TrackingChangesType.Delete)
                    {
                        // Handle Delete key events
                        if (selection.Length > 0)
                        {
                            RemoveSelection(selection);
                        }
                        else
                        {
                            RemoveCharacter(true);
                        }

                    }
                    else if (type == TrackingChangesType.Append)
                    {
                        // Handle Any other key event
                        AppendCharacter(e, position);
                    }
                }
                finally
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            }
        }

        private void AppendCharacter(KeyEventArgs e, int position)
        {
            bool found = false;

            // Keys held with Control never match by key code, but can still match on the last
            // pressed character below.
            if (!e.Control)
            {
                if (e.KeyCode == Keys.D0 ||
                    e.KeyCode == Keys.D1 ||
                    e.KeyCode == Keys.D2 ||
                    e.KeyCode == Keys.D3 ||
                    e.KeyCode == Keys.D4 ||
                    e.KeyCode == Keys.D5 ||
                    e.KeyCode == Keys.D6 ||
                    e.KeyCode == Keys.D7 ||
                    e.KeyCode == Keys.D8 ||
                    e.KeyCode == Keys.D9 ||
                    e.KeyCode == Keys.NumPad0 ||
                    e.KeyCode == Keys.NumPad1 ||
                    e.KeyCode == Keys.NumPad2 ||
                    e.KeyCode == Keys.NumPad3 ||
                    e.KeyCode == Keys.NumPad4 ||
                    e.KeyCode == Keys.NumPad5 ||
                    e.KeyCode == Keys.NumPad6 ||
                    e.KeyCode == Keys.NumPad7 ||
                    e.KeyCode == Keys.NumPad8 ||
                    e.KeyCode == Keys.NumPad9 ||
                    e.KeyCode == Keys.Z ||
                    e.KeyCode == Keys.X ||
                    e.KeyCode == Keys.C ||
                    e.KeyCode == Keys.V ||
                    e.KeyCode == Keys.B ||
                    e.KeyCode == Keys.N ||
                    e.KeyCode == Keys.M ||
                    e.KeyCode == Keys.A ||
                    e.KeyCode == Keys.S ||
                    e.KeyCode == Keys.D ||
                    e.KeyCode == Keys.F ||
                    e.KeyCode == Keys.G ||
                    e.KeyCode == Keys.H ||
                    e.KeyCode == Keys.J ||
                    e.KeyCode == Keys.K ||
                    e.KeyCode == Keys.L ||
                    e.KeyCode == Keys.Q ||
                    e.KeyCode == Keys.W ||
                    e.KeyCode == Keys.E ||
                    e.KeyCode == Keys.R ||
                    e.KeyCode == Keys.T ||
                    e.KeyCode == Keys.Y ||
                    e.KeyCode == Keys.U ||
                    e.KeyCode == Keys.I ||
                    e.KeyCode == Keys.O ||
                    e.KeyCode == Keys.P ||
                    e.KeyCode == Keys.Separator ||
                    e.KeyCode == Keys.Subtract ||
                    e.KeyCode == Keys.Decimal ||
                    e.KeyCode == Keys.Divide ||
                    e.KeyCode == Keys.Space ||
                    e.KeyCode == Keys.Return)
                {
                    found = true;
                }
            }

            if (!found)
            {
                // Symbols depend on the keyboard layout, so they are matched by the typed
                // character rather than by key code.
                switch (currentKey)
                {
                    case '-':
                    case '_':
                    case '=':
                    case '+':
                    case '[':
                    case '{':
                    case ']':
                    case '}':
                    case ';':
                    case ':':
                    case '\'':
                    case '"':
                    case '\\':
                    case '|':
                    case ',':
                    case '<':
                    case '.':
                    case '>':
                    case '/':
                    case '?':
                    case '!':
                    case '@':
                    case '#':
                    case '$':
                    case '%':
                    case '^':
                    case '&':
                    case '*':
                    case '(':
                    case ')':
                        found = true;
                        break;
                }
            }

            // A caret at 0 has nothing before it to colour; start would become -1.
            if (found && position != 0)
            {
                // Lets pending messages run so the inserted text is in the document before the
                // caret is read.
                System.Windows.Forms.Application.DoEvents();

                // Add our character
                lock (thisLock)
                {
                    int lastPos = control.Document.CaretPosition.ToInt();

                    DocumentRange range = null;
                    int start = position - 1;

                    // If the caret moved more than one step, everything from the character before
                    // the key-up position to the caret is coloured. Example: position 10, lastPos
                    // 12, range starts at 9 with length 3.
                    if (lastPos > position)
                    {
                        var len = lastPos - start;

                        range = control.Document.CreateRange(start, len);
                    }
                    else
                    {
                        range = control.Document.CreateRange(start, 1);
                    }

                    CharacterProperties cp = control.Document.BeginUpdateCharacters(range);

                    // A null ForeColor means the range has mixed colours, and then nothing is
                    // recoloured.
                    if (cp.ForeColor != null)
                    {
                        if (!IsAddedByUser(cp))
                        {
                            // Set as added in our selected color...
                            cp.ForeColor = control.GetUserColor();
                            cp.Underline = UnderlineType.Single;
                            cp.Strikeout = StrikeoutType.None;
                        }
                    }

                    control.Document.EndUpdateCharacters(cp);
                }

                System.Windows.Forms.Application.DoEvents();
            }
        }

        private static bool IsCopyOrNavigationKey(KeyEventArgs e)
        {
            return (e.Control && (e.KeyCode == Keys.C || e.KeyCode == Keys.ControlKey))
                || e.KeyCode == Keys.Left
                || e.KeyCode == Keys.Right
                || e.KeyCode == Keys.Up
                || e.KeyCode == Keys.Down
                || e.KeyCode == Keys.Home
                || e.KeyCode == Keys.End
                || e.KeyCode == Keys.PageUp
                || e.KeyCode == Keys.PageDown;
        }

        private char GetChar(KeyEventArgs e)
        {
            var val = e.KeyCode.ToString();

            var ret = (char)0;

            if (val.Length == 1)
            {
                ret = val[0];
            }
            else if (val.StartsWith("NumPad"))
            {
                ret = val[val.Length - 1];
            }

            return ret;
        }

        // Remove the character forward or backward.
        private void RemoveCharacter(bool forward)
        {
            var position = control.Document.CaretPosition;

            // Backspace at the start of the document does nothing. Delete at the end is not
            // checked here.
            if (position.ToInt() == 0 && forward == false)
            {
                return;
            }

            // Create a range to remove
            var s = forward ? position.ToInt() : position.ToInt() - 1;

            DocumentRange range = control.Document.CreateRange(s, 1);

            var cp = control.Document.BeginUpdateCharacters(range);

            if (cp.ForeColor != null)
            {
                // Original text stays and is struck through in the user's colour. The caret moves
                // past it so repeated presses go on to the next character. Text another user added
                // keeps that user's colour as its underline colour.
                if (!IsAddedByUser(cp))
                {
                    if (cp.Underline == UnderlineType.Single && cp.Strikeout != StrikeoutType.Single)
                    {
                        cp.UnderlineColor = cp.ForeColor;
                    }
                    cp.ForeColor = control.GetUserColor();
                    cp.Strikeout = StrikeoutType.Single;

                    if (forward)
                    {
                        control.Document.CaretPosition = control.Document.CreatePosition(position.ToInt() + 1);
                    }
                    else
                    {
                        control.Document.CaretPosition = control.Document.CreatePosition(position.ToInt() - 1);
                    }
                }
                else
                {
                    // Delete our added character, since it's in our colour and underlined,
                    // that means it was added and never part of the original text...
                    control.Document.Delete(range);
                }
            }

            control.Document.EndUpdateCharacters(cp);
        }

        // Remove the selected words.
        private void RemoveSelection(DocumentRange selection)
        {
            // Check if all the chars are added only... 
            // If so, then we can just erase them, otherwise, 
            // we need to mark the ones that are actully in the doc
            // (those not added by the user are struck out in the user's colour...)

            int len = selection.Length;
            // Records each character's colour before the selection is struck out, because the
            // recolouring hides which ones the user added.
            int st = selection.Start.ToInt();

            var list = new List<RangeInfo>();
            for (int i = 0; i < len; i++)
            {
                DocumentRange range = control.Document.CreateRange(st + i, 1);

                var cp1 = control.Document.BeginUpdateCharacters(range);

                // Each single-character range has one colour, so a null colour is unexpected here.
                // Such characters are skipped and never deleted; so are those the user did not add.
                if (cp1.ForeColor != null && IsAddedByUser(cp1))
                {
                    list.Add(new RangeInfo
                    {
                        Start = st + i,
                        Length = 1,
                        ForeColor = cp1.ForeColor.Value
                    });
                }
                control.Document.EndUpdateCharacters(cp1);
            }

            // Flag our selected characters as deleted...
            var cp = control.Document.BeginUpdateCharacters(selection);

            // The whole selection is marked first, and the ones the user added are then
            // removed from it.
            cp.ForeColor = control.GetUserColor();
            cp.Strikeout = StrikeoutType.Single;

            control.Document.EndUpdateCharacters(cp);

            // Delete all the added chars

            var listToDelete = list
                .OrderByDescending(xe => xe.Start);

            // Deleting from the highest start downward keeps the stored offsets of the earlier
            // characters valid.
            if(listToDelete.Count() > 0)
            {
                foreach(var x in listToDelete)
                {
                    var doc = control.Document.CreateRange(x.Start, x.Length);

                    if(doc != null)
                    {
                        control.Document.Delete(doc);
                    }
                }
            }
        }

        private void OnPaste(KeyEventArgs e)
        {
            var control = provider as TrackingChangesEditorControl;

            if (control != null)
            {
                // A hidden editor marks the clipboard content as added without touching the target
                // document, then copies it back to the clipboard.
                using (var rec = new DevExpress.XtraRichEdit.RichEditControl())
                {
                    rec.CreateNewDocument();
                    rec.Document.Paste();

                    ((SubDocument)rec.Document).SelectAll();

                    var range = rec.Document.Range;

                    var cp = rec.Document.BeginUpdateCharacters(range);

                    cp.ForeColor = control.GetUserColor();
                    cp.Underline = UnderlineType.Single;
                    cp.Strikeout = StrikeoutType.None;

                    rec.Document.EndUpdateCharacters(cp);

                    ((SubDocument)rec.Document).SelectAll();
                    // Replaces the clipboard content with the marked copy.
                    rec.Document.Copy();
                }

                // The caret is collapsed to the selection end so the paste adds text after the
                // selection without overwriting it.
                if (control.Document.Selection != null
                    && control.Document.Selection.Length > 0)
                {
                    var end = control.Document.Selection.End;

                    control.Document.CaretPosition = end;
                    control.Document.Selection = control.Document.CreateRange(end, 0);
                }

                control.Document.Paste();
            }
        }

        /// <summary>
        /// Text the user added: in the user's colour, underlined and not struck out.
        /// </summary>
        private bool IsAddedByUser(CharacterProperties cp)
        {
            return cp.ForeColor.Value.CompareColors(control.GetUserColor()) && cp.Underline == UnderlineType.Single && cp.Strikeout != StrikeoutType.Single;
        }

        private void OnCut(KeyEventArgs e)
        {
            var control = provider as TrackingChangesEditorControl;

            if (control != null)
            {
                var selection = control.Document.Selection;

                if (selection.Length > 0)
                {
                    control.Document.Copy();

                    // Goes through OnKeyDown as Delete, so the copied selection is marked or
                    // removed under the same rules. SendKeys queues the key, so it runs after this
                    // method returns.
                    SendKeys.Send("{DELETE}");
                }
            }
        }
    }
    /// <summary>
    /// One entry per selected character with its colour, used by RemoveSelection.
    /// </summary>
    class RangeInfo
    {
        public int Start { get; set; }

        public int Length { get; set; }

        public Color ForeColor { get; set; }
    }
}
