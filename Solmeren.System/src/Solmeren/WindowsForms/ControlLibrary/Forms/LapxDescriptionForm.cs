/*
 * Edits a Note's author and text in a modal form. Add creates a note preset with the logon user's
 * name and passes it to Edit. Edit copies the note's fields into the editors, shows the form and
 * writes the edited values back into the same Note object only on OK, so a cancelled edit leaves
 * the caller's note unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Solmeren.Zipx.Package.Properties.NotesElements;

using DevExpress.XtraEditors;

namespace Solmeren.WindowsForms.ControlLibrary.Forms
{
    /// <summary>
    /// Dialog for writing a note (author and text) of a project package.
    /// </summary>
    public class LapxDescriptionForm : XtraForm
    {
        private readonly TextEdit txtAuthor;
        private readonly MemoEdit txtText;
        private readonly SimpleButton btnOk;
        private readonly SimpleButton btnCancel;

        public LapxDescriptionForm()
        {
            Text = "Notatka";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 290);

            var lblAuthor = new LabelControl { Text = "Autor", Location = new Point(12, 15) };
            txtAuthor = new TextEdit { Name = "txtAuthor", Location = new Point(80, 12), Size = new Size(328, 20), TabIndex = 0 };
            var lblText = new LabelControl { Text = "Treść", Location = new Point(12, 43) };
            txtText = new MemoEdit { Name = "txtText", Location = new Point(80, 40), Size = new Size(328, 200), TabIndex = 1 };
            // The OK button's own DialogResult closes the form without any check, so an empty
            // author or text is accepted.
            btnOk = new SimpleButton { Name = "btnOk", Text = "Zapisz", DialogResult = DialogResult.OK, Location = new Point(252, 255), Size = new Size(75, 23), TabIndex = 2 };
            btnCancel = new SimpleButton { Name = "btnCancel", Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(333, 255), Size = new Size(75, 23), TabIndex = 3 };
            Controls.AddRange(new Control[] { lblAuthor, txtAuthor, lblText, txtText, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Asks for a new note; the author starts as the user's name. Null when the user cancels.
        /// </summary>
        public static Note Add()
        {
            // Environment.UserName is the logon name of the current user; the note's other fields
            // keep their default values here.
            var note = new Note { Author = Environment.UserName };
            // On cancel the new note is discarded and null is returned, so callers add nothing.
            return Edit(note) == DialogResult.OK ? note : null;
        }

        /// <summary>
        /// Lets the user change the note's author and text; the note is changed only on OK.
        /// </summary>
        public static DialogResult Edit(Note note)
        {
            using (var form = new LapxDescriptionForm())
            {
                form.txtAuthor.Text = note.Author;
                form.txtText.Text = note.Text;
                // Without an explicit owner, ShowDialog uses the currently active window as owner.
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // The passed Note is changed in place, so a LapxDescriptionControl showing it
                    // displays the new text after its next DoResize, which rereads the note.
                    note.Author = form.txtAuthor.Text;
                    note.Text = form.txtText.Text;
                }

                return result;
            }
        }
    }
}
