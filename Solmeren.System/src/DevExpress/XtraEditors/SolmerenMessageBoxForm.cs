/*
 * Shows an error box whose detail pane can be opened and closed. After construction the caller
 * must call Initialize, which puts the message into the label. It also puts the exception text and
 * any extra data into a read-only memo hidden below the buttons, and shows the details button only
 * when that memo has content. Clicking the button toggles the memo and switches the client height
 * between the two constants, so the form grows downward to reveal it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Error box of SolmerenMessageBox.Show: the message, and behind "Szczegóły" the exception and
    /// the data that go with the report.
    /// </summary>
    public class SolmerenMessageBoxForm : XtraForm
    {
        /// <summary>
        /// At 150 the memo, which starts at y 148, lies outside the client area; 360 fits its top
        /// of 148 plus its height of 200 with a margin of 12.
        /// </summary>
        private const int CollapsedHeight = 150;
        private const int ExpandedHeight = 360;

        private readonly PictureBox picIcon;
        private readonly LabelControl lblMessage;
        private readonly MemoEdit txtDetails;
        private readonly SimpleButton btnDetails;
        private readonly SimpleButton btnOk;

        public SolmerenMessageBoxForm()
        {
            Text = SolmerenMessageBox.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(460, CollapsedHeight);

            picIcon = new PictureBox { Location = new Point(12, 12), Size = new Size(32, 32), Image = SystemIcons.Error.ToBitmap() };
            // With AutoSizeMode None the label keeps its 392 by 84 box, so the buttons at y 112
            // stay in place whatever the message length.
            lblMessage = new LabelControl { Location = new Point(56, 12), Size = new Size(392, 84), AutoSizeMode = LabelAutoSizeMode.None, Name = "lblMessage" };
            lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btnDetails = new SimpleButton { Text = "Szczegóły >>", Location = new Point(12, 112), Size = new Size(100, 23), Name = "btnDetails" };
            btnDetails.Click += new EventHandler(this.btnDetails_Click);
            btnOk = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(373, 112), Size = new Size(75, 23), Name = "btnOk" };
            txtDetails = new MemoEdit { Location = new Point(12, 148), Size = new Size(436, 200), Visible = false, Name = "txtDetails" };
            txtDetails.Properties.ReadOnly = true;
            txtDetails.Properties.ScrollBars = ScrollBars.Both;
            // With no word wrap and both scroll bars, each stack trace line stays whole and can be
            // scrolled sideways.
            txtDetails.Properties.WordWrap = false;

            Controls.AddRange(new Control[] { picIcon, lblMessage, btnDetails, btnOk, txtDetails });
            AcceptButton = btnOk;
            // OK serves as both accept and cancel button, so Enter and Escape both close the box
            // with DialogResult OK.
            CancelButton = btnOk;
        }

        /// <summary>
        /// Without a message the exception's own message is shown; the details button appears only
        /// when there is an exception or data to show.
        /// </summary>
        public void Initialize(string message, string dataToSent, Exception exception)
        {
            if (string.IsNullOrEmpty(message) && exception != null)
            {
                message = exception.Message;
            }

            lblMessage.Text = message;

            string details = string.Empty;
            if (exception != null)
            {
                details = exception.ToString();
            }

            if (!string.IsNullOrEmpty(dataToSent))
            {
                // The exception text and the data are separated by one blank line; without an
                // exception the data stands alone.
                details += (details.Length > 0 ? Environment.NewLine + Environment.NewLine : string.Empty) + dataToSent;
            }

            txtDetails.Text = details;
            // With neither an exception nor data the details stay empty and the button is hidden,
            // so the pane can never be opened.
            btnDetails.Visible = details.Length > 0;
        }

        /// <summary>
        /// Reports whether the detail pane is currently open.
        /// </summary>
        public bool DetailsVisible
        {
            get { return txtDetails.Visible; }
        }

        private void btnDetails_Click(object sender, EventArgs e)
        {
            txtDetails.Visible = !txtDetails.Visible;
            btnDetails.Text = txtDetails.Visible ? "Szczegóły <<" : "Szczegóły >>";
            ClientSize = new Size(ClientSize.Width, txtDetails.Visible ? ExpandedHeight : CollapsedHeight);
        }
    }
}
