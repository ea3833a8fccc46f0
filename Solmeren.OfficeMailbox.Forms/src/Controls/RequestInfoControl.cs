/*
 * Wizard page holding the request's number and date, the sender and recipient, and the first name,
 * last name and position of the person filing it. AddRow lays out the rows, and every editor
 * triggers OnValidateInput when its text changes. A button raises SaveSenderSettings with the
 * current person fields. RequestInfo is read from the presenter that OnLoad creates, so it is only
 * readable after the page has loaded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.OfficeMailbox.Forms.Presentation.Controls;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;

namespace Solmeren.OfficeMailbox.Forms.Controls
{
    /// <summary>
    /// Strona danych wniosku: numer, data, nadawca, odbiorca i osoba składająca.
    /// </summary>
    public class RequestInfoControl : BaseWizardControl, IRequestInfoControlView
    {
        private RequestInfoControlPresenter presenter;
        private readonly TextEdit txtNumber, txtFirstName, txtLastName, txtPosition;
        private readonly DateTimePicker dtDate;
        private readonly LabelControl lblSender, lblRecipient;

        public event SaveSenderSettingsHandler SaveSenderSettings;

        public RequestInfoControl()
        {
            lblSender = AddRow("Nadawca:", 0, new LabelControl { AutoSize = true });
            lblRecipient = AddRow("Odbiorca:", 1, new LabelControl { AutoSize = true });
            txtNumber = AddRow("Numer wniosku:", 2, new TextEdit());
            dtDate = AddRow("Data:", 3, new DateTimePicker());
            txtFirstName = AddRow("Imię:", 4, new TextEdit());
            txtLastName = AddRow("Nazwisko:", 5, new TextEdit());
            txtPosition = AddRow("Stanowisko:", 6, new TextEdit());
            foreach (Control c in new Control[] { txtNumber, dtDate, txtFirstName, txtLastName, txtPosition })
                c.TextChanged += (s, e) => OnValidateInput();
            // Placed one row below the last field: 16 + 7 * 30 gives y = 226.
            var btnSave = new SimpleButton { Text = "Zapamiętaj dane osoby", Location = new Point(140, 16 + 7 * 30), Width = 180 };
            btnSave.Click += (s, e) => { if (SaveSenderSettings != null) SaveSenderSettings(FirstName, LastName, Position); };
            Controls.Add(btnSave);
        }

        /// <summary>
        /// Rows are 30 pixels apart, and each caption sits 3 pixels lower than its control so the
        /// text lines up; row 2, for example, puts the label at y 79 and the control at y 76.
        /// Labels keep their auto size, while other controls are widened to 300.
        /// </summary>
        private T AddRow<T>(string caption, int row, T control) where T : Control
        {
            Controls.Add(new LabelControl { Text = caption, Location = new Point(16, 19 + row * 30), AutoSize = true });
            control.Location = new Point(140, 16 + row * 30);
            if (!(control is LabelControl))
                control.Width = 300;
            Controls.Add(control);
            return control;
        }

        public void SetSender(Institution sender)
        {
            // A null institution shows as an empty label.
            lblSender.Text = sender != null ? sender.Name : string.Empty;
        }

        public void SetRecipient(Institution recipient)
        {
            lblRecipient.Text = recipient != null ? recipient.Name : string.Empty;
        }

        public string Number { get { return txtNumber.Text; } set { txtNumber.Text = value; } }

        /// <summary>
        /// Assigning a date outside the picker's MinDate and MaxDate makes DateTimePicker throw.
        /// </summary>
        public DateTime Date { get { return dtDate.Value; } set { dtDate.Value = value; } }

        public string FirstName { get { return txtFirstName.Text; } set { txtFirstName.Text = value; } }

        public string LastName { get { return txtLastName.Text; } set { txtLastName.Text = value; } }

        public string Position { get { return txtPosition.Text; } set { txtPosition.Text = value; } }

        public RequestInfo RequestInfo { get { return presenter.RequestInfo; } }

        protected override void OnLoad(EventArgs e)
        {
            // Created before base.OnLoad, so the presenter is in place when Load subscribers run
            // and RequestInfo can be read.
            this.presenter = new RequestInfoControlPresenter(this, GetMasterPresenter());
            base.OnLoad(e);
        }
    }
}
