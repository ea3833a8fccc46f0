/*
 * Builds and shows a modal message box on an XtraForm that sizes itself to its content. Every
 * public ShowDialog overload reduces its arguments to one call of the private Show. That call
 * takes a caption, an optional instruction, the message, an ordered list of button text and
 * DialogResult pairs, an image and the list index of the default button. Standard
 * MessageBoxButtons sets become such lists through Buttons, and MessageBoxIcon kinds become images
 * through GetLargeSystemIcon.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A message box drawn as a form of the application's look: an icon, a caption, optional main instruction and up to
    /// three buttons, each returning its DialogResult. The parts call it and no file of the first commit defines it.
    /// </summary>
    public static class BetterDialog
    {
        public static DialogResult ShowDialog(string message, MessageBoxButtons buttons, MessageBoxIcon icon) => ShowDialog(null, message, buttons, icon);
        public static DialogResult ShowDialog(string message, MessageBoxButtons buttons, MessageBoxIcon icon, LookAndFeel.UserLookAndFeel lookAndFeel) => ShowDialog(null, message, buttons, icon);
        /// <summary>
        /// The caption is the application's product name, and the index 0 makes the first button
        /// the default.
        /// </summary>
        public static DialogResult ShowDialog(IWin32Window owner, string message, MessageBoxButtons buttons, MessageBoxIcon icon)
            => Show(owner, Application.ProductName, null, message, Buttons(buttons), GetLargeSystemIcon(icon), 0);
        public static DialogResult ShowDialog(string caption, string message, MessageBoxButtons buttons, Image icon)
            => Show(null, caption, null, message, Buttons(buttons), icon, 0);
        public static DialogResult ShowDialog(string title, string mainInstruction, string content, string button1, string button2, string button3,
            DialogResult result1, DialogResult result2, DialogResult result3, Image icon, LookAndFeel.UserLookAndFeel lookAndFeel, MessageBoxDefaultButton defaultButton)
        {
            // Only buttons with text enter the list, so a button's list index can differ from its
            // argument position: with button1 empty, button2 sits at index 0.
            var list = new List<KeyValuePair<string, DialogResult>>();
            if (!string.IsNullOrEmpty(button1)) list.Add(new KeyValuePair<string, DialogResult>(button1, result1));
            if (!string.IsNullOrEmpty(button2)) list.Add(new KeyValuePair<string, DialogResult>(button2, result2));
            if (!string.IsNullOrEmpty(button3)) list.Add(new KeyValuePair<string, DialogResult>(button3, result3));
            // Maps the default button to an index in the filtered list: Button2 gives 1, Button3
            // gives 2, anything else 0; with all three buttons given and Button2 chosen, index 1
            // is the second shown button.
            int def = defaultButton == MessageBoxDefaultButton.Button2 ? 1 : defaultButton == MessageBoxDefaultButton.Button3 ? 2 : 0;
            return Show(null, title, mainInstruction, content, list, icon, def);
        }

        /// <summary>The system icon for a message box icon kind, as a 32x32 image.</summary>
        public static Image GetLargeSystemIcon(MessageBoxIcon icon)
        {
            Icon i;
            // Error and Stop share Hand's value, Warning shares Exclamation's and Information
            // shares Asterisk's, so these four cases cover every named kind except None, which
            // returns null and makes Show leave out the icon.
            switch (icon)
            {
                case MessageBoxIcon.Hand: i = SystemIcons.Error; break;
                case MessageBoxIcon.Question: i = SystemIcons.Question; break;
                case MessageBoxIcon.Exclamation: i = SystemIcons.Warning; break;
                case MessageBoxIcon.Asterisk: i = SystemIcons.Information; break;
                default: return null;
            }
            return i.ToBitmap();
        }

        static List<KeyValuePair<string, DialogResult>> Buttons(MessageBoxButtons buttons)
        {
            DialogResult[] r;
            switch (buttons)
            {
                // Button order follows the standard message box; for YesNoCancel the list is Yes,
                // No, Cancel, shown in that order from left to right.
                case MessageBoxButtons.OKCancel: r = new[] { DialogResult.OK, DialogResult.Cancel }; break;
                case MessageBoxButtons.AbortRetryIgnore: r = new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }; break;
                case MessageBoxButtons.YesNoCancel: r = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }; break;
                case MessageBoxButtons.YesNo: r = new[] { DialogResult.Yes, DialogResult.No }; break;
                case MessageBoxButtons.RetryCancel: r = new[] { DialogResult.Retry, DialogResult.Cancel }; break;
                // OK and any value not listed above fall back to a single OK button.
                default: r = new[] { DialogResult.OK }; break;
            }
            // Every DialogResult used in the arrays above needs a caption here, or the lookup
            // below throws KeyNotFoundException.
            var names = new Dictionary<DialogResult, string> { { DialogResult.OK, "OK" }, { DialogResult.Cancel, "Anuluj" }, { DialogResult.Abort, "Przerwij" }, { DialogResult.Retry, "Ponów" }, { DialogResult.Ignore, "Ignoruj" }, { DialogResult.Yes, "Tak" }, { DialogResult.No, "Nie" } };
            return r.Select(d => new KeyValuePair<string, DialogResult>(names[d], d)).ToList();
        }

        static DialogResult Show(IWin32Window owner, string caption, string instruction, string message, List<KeyValuePair<string, DialogResult>> buttons, Image icon, int defaultIndex)
        {
            // The form is disposed when Show returns; AutoSize with GrowAndShrink lets it take the
            // size of its layout instead of a fixed size.
            using (var f = new XtraForm { Text = caption ?? "", FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, ShowInTaskbar = false, StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new Padding(12) })
            {
                // Row 0 holds the icon in column 0 and the text in column 1; row 1 holds the
                // buttons, spanning both columns.
                var layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Dock = DockStyle.Fill };
                if (icon != null) layout.Controls.Add(new PictureBox { Image = icon, SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(0, 0, 12, 0) }, 0, 0);
                // A maximum width of 460 with height 0 makes the auto-sized label wrap at 460
                // pixels while growing in height without limit.
                var text = new Label { AutoSize = true, MaximumSize = new Size(460, 0), Text = message ?? "" };
                if (!string.IsNullOrEmpty(instruction))
                {
                    var texts = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown };
                    texts.Controls.Add(new Label { AutoSize = true, MaximumSize = new Size(460, 0), Text = instruction, Font = new Font(f.Font.FontFamily, f.Font.Size + 3), ForeColor = Color.DarkBlue });
                    texts.Controls.Add(text);
                    layout.Controls.Add(texts, 1, 0);
                }
                else layout.Controls.Add(text, 1, 0);
                // The panel lays controls out right to left, so adding buttons from last to first
                // puts the first list entry on the left: for Yes, No, Cancel, Cancel is added
                // first and ends at the right edge.
                var panel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill, Margin = new Padding(0, 12, 0, 0) };
                for (int i = buttons.Count - 1; i >= 0; i--)
                {
                    var b = new SimpleButton { Text = buttons[i].Key, DialogResult = buttons[i].Value, AutoSize = true, MinimumSize = new Size(75, 23) };
                    panel.Controls.Add(b);
                    if (i == defaultIndex) f.AcceptButton = b;
                    // The && binds tighter than ||, so Cancel always takes Escape, while No takes
                    // it only in sets of at most two buttons. For YesNo, No gets Escape; for
                    // YesNoCancel, No is skipped because the count is 3.
                    if (buttons[i].Value == DialogResult.Cancel || buttons[i].Value == DialogResult.No && buttons.Count <= 2) f.CancelButton = b;
                }
                layout.Controls.Add(panel, 0, 1);
                layout.SetColumnSpan(panel, 2);
                f.Controls.Add(layout);
                // The clicked button's DialogResult closes the modal form and becomes the return
                // value; closing through the title bar gives Cancel.
                return owner == null ? f.ShowDialog() : f.ShowDialog(owner);
            }
        }
    }
}
