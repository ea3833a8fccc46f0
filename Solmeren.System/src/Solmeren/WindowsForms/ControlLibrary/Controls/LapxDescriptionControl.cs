/*
 * Displays one Note as a bold header with author, user, computer and time, a wrapped text label
 * below it, and edit and delete buttons at the top right. The buttons do no work themselves: each
 * raises its event with this control as sender, so the owning list can reach the note through
 * Description. Only DoResize places the buttons and sizes the text, so the owner should call it
 * after adding the control and whenever the parent's width changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Solmeren.Zipx.Package.Properties.NotesElements;

using DevExpress.XtraEditors;

namespace Solmeren.WindowsForms.ControlLibrary.Controls
{
    /// <summary>
    /// One note in LapxDescriptionsControl: who wrote it and when, its text, and buttons to edit
    /// or delete it (the list does both).
    /// </summary>
    public class LapxDescriptionControl : XtraUserControl
    {
        private readonly LabelControl lblHeader;
        private readonly Label lblText;
        private readonly SimpleButton btnEdit;
        private readonly SimpleButton btnDelete;

        public event EventHandler EditButtonClicked;

        public event EventHandler DeleteButtonClicked;

        public LapxDescriptionControl(Note description)
        {
            Description = description;
            lblHeader = new LabelControl { Location = new Point(3, 6) };
            lblHeader.Font = new Font(Font, FontStyle.Bold);
            btnEdit = new SimpleButton { Name = "btnEdit", Text = "Edytuj", Size = new Size(75, 23), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            btnDelete = new SimpleButton { Name = "btnDelete", Text = "Usuń", Size = new Size(75, 23), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            lblText = new Label { Location = new Point(3, 30), AutoSize = false, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            // The sender is this control, not the button, so handlers can cast it and read
            // Description.
            btnEdit.Click += (s, e) => { if (EditButtonClicked != null) EditButtonClicked(this, EventArgs.Empty); };
            btnDelete.Click += (s, e) => { if (DeleteButtonClicked != null) DeleteButtonClicked(this, EventArgs.Empty); };
            Controls.AddRange(new Control[] { lblHeader, btnEdit, btnDelete, lblText });
            Width = 600;
            ShowDescription();
        }

        public Note Description { get; private set; }

        /// <summary>
        /// Fits the control to the width of the list it stands in and its height to the text.
        /// </summary>
        public void DoResize()
        {
            // The texts are refreshed first, so a note edited in place is shown and measured with
            // its current text.
            ShowDescription();
            if (Parent != null)
            {
                // Fills the parent's client width less this control's own horizontal margin; for
                // example, a parent of 620 with margins of 3 and 3 gives 614.
                Width = Parent.ClientSize.Width - Margin.Horizontal;
            }

            // Delete sits 3 pixels from the right edge and Edit 6 pixels left of it; a width of
            // 614 puts Delete at x 536 and Edit at x 455.
            btnDelete.Location = new Point(Width - btnDelete.Width - 3, 3);
            btnEdit.Location = new Point(btnDelete.Left - btnEdit.Width - 6, 3);
            lblText.Width = Width - 6;
            // Measures the wrapped text at the label's width with unbounded height, then adds 4
            // pixels so the last line is not clipped.
            lblText.Height = TextRenderer.MeasureText(lblText.Text ?? string.Empty, lblText.Font, new Size(lblText.Width, int.MaxValue), TextFormatFlags.WordBreak).Height + 4;
            Height = lblText.Bottom + 6;
        }

        private void ShowDescription()
        {
            // The header reads as author, then user@computer in parentheses, then the note's date
            // in year-month-day hour:minute form.
            lblHeader.Text = string.Format("{0} ({1}@{2}), {3:yyyy-MM-dd HH:mm}", Description.Author, Description.UserName, Description.ComputerName, Description.Date);
            lblText.Text = Description.Text;
        }
    }
}
