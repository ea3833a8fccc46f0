/*
 * Lets the user confirm or change a document's date and number in a small modal form and returns
 * them as an immutable BeforeSignigData. GetBeforeSignigData builds the form, copies the given
 * values and flags into it, shows it modally and reads the controls back only on OK. The OK button
 * closes the form only after its number check passes, while Cancel closes it through its own
 * DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace Solmeren.WindowsForms.ControlLibrary
{
    /// <summary>
    /// Date and number of a document as confirmed before signing. Empty stands for a cancelled dialog.
    /// </summary>
    public sealed class BeforeSignigData
    {
        /// <summary>
        /// The class does not override Equals, so a cancel is detected by reference comparison with
        /// Empty; every confirmed result is a fresh instance.
        /// </summary>
        public static readonly BeforeSignigData Empty = new BeforeSignigData(DateTime.MinValue, null);

        public BeforeSignigData(DateTime date, string number)
        {
            Date = date;
            Number = number;
        }

        public DateTime Date { get; }
        public string Number { get; }
    }

    /// <summary>
    /// Asks for the date and number the document gets when it is signed.
    /// </summary>
    public class BeforeSignigDialog : XtraForm
    {
        private readonly DateTimePicker dtDate;
        private readonly TextBox txtNumber;
        private readonly SimpleButton btnOk;
        private readonly SimpleButton btnCancel;
        /// <summary>
        /// Set by GetBeforeSignigData before the form is shown; the default false requires a
        /// number.
        /// </summary>
        private bool allowEmptyNumber;

        public BeforeSignigDialog()
        {
            Text = "Data i numer dokumentu";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 110);

            var lblDate = new LabelControl { Text = "Data", Location = new Point(12, 15) };
            dtDate = new DateTimePicker { Name = "dtDate", Format = DateTimePickerFormat.Short, Location = new Point(80, 12), Size = new Size(228, 20), TabIndex = 0 };
            var lblNumber = new LabelControl { Text = "Numer", Location = new Point(12, 43) };
            txtNumber = new TextBox { Name = "txtNumber", Location = new Point(80, 40), Size = new Size(228, 20), TabIndex = 1 };
            // OK has no DialogResult of its own, so its click handler decides whether the form
            // closes.
            btnOk = new SimpleButton { Name = "btnOk", Text = "OK", Location = new Point(152, 75), Size = new Size(75, 23), TabIndex = 2 };
            btnCancel = new SimpleButton { Name = "btnCancel", Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(233, 75), Size = new Size(75, 23), TabIndex = 3 };
            btnOk.Click += BtnOk_Click;
            Controls.AddRange(new Control[] { lblDate, dtDate, lblNumber, txtNumber, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // A whitespace-only number counts as empty; the warning leaves the form open for
            // correction.
            if (!allowEmptyNumber && string.IsNullOrWhiteSpace(txtNumber.Text))
            {
                XtraMessageBox.Show(this, "Podaj numer dokumentu.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Setting DialogResult closes the modal form.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Shows the date and number; the user may change them when editable is set. Returns
        /// BeforeSignigData.Empty when the user cancels.
        /// </summary>
        public static BeforeSignigData GetBeforeSignigData(DateTime date, string number, IWin32Window owner, bool editable, bool allowEmptyNumber)
        {
            using (var form = new BeforeSignigDialog())
            {
                form.allowEmptyNumber = allowEmptyNumber;
                // DateTimePicker throws for values outside MinDate and MaxDate, so such a date,
                // for example DateTime.MinValue, leaves the picker at its default, the current
                // date and time.
                if (date >= form.dtDate.MinDate && date <= form.dtDate.MaxDate)
                    form.dtDate.Value = date;
                form.txtNumber.Text = number ?? string.Empty;
                // When not editable, the picker is disabled and the number is read-only, so the
                // user can only confirm or cancel the given values.
                form.dtDate.Enabled = editable;
                form.txtNumber.ReadOnly = !editable;

                if (form.ShowDialog(owner) != DialogResult.OK)
                    return BeforeSignigData.Empty;
                // The number is returned as typed, without trimming.
                return new BeforeSignigData(form.dtDate.Value, form.txtNumber.Text);
            }
        }
    }
}
