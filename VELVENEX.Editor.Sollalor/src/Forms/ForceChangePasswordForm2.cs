/*
 * A modal dialog that asks for the current password and then the new one twice. On OK it first
 * checks locally that the new password is non-empty and typed the same both times, then sends the
 * old and new passwords to the organizational structure service. Any failure keeps the dialog open
 * and shows a message. Anuluj closes the dialog with Cancel without calling the service.
 */
using DevExpress.XtraEditors;
using Solmeren.WindowsForms.Splash;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;
using System;
using System.Windows.Forms;

namespace VELVENEX.Editor.Sollalor.Forms
{
    /// <summary>
    /// Shown after sign-in when the server asks the user to change the password. OK only once the
    /// server has taken the new password; UserCommon.Password then holds it.
    /// </summary>
    public class ForceChangePasswordForm2 : XtraForm
    {
        private readonly Label labelOld = new Label();
        private readonly Label labelNew = new Label();
        private readonly Label labelRepeat = new Label();
        private readonly TextEdit textBoxOld = new TextEdit();
        private readonly TextEdit textBoxNew = new TextEdit();
        private readonly TextEdit textBoxRepeat = new TextEdit();
        private readonly SimpleButton buttonOk = new SimpleButton();
        private readonly SimpleButton buttonCancel = new SimpleButton();

        /// <summary>
        /// This is the caller's own instance, so after a successful change the caller sees the new
        /// password through its existing reference.
        /// </summary>
        public UserCommon UserCommon { get; private set; }

        public ForceChangePasswordForm2(UserCommon userCommon)
        {
            UserCommon = userCommon;

            Text = "Zmiana hasła";
            labelOld.Text = "Obecne hasło";
            labelNew.Text = "Nowe hasło";
            labelRepeat.Text = "Powtórz nowe hasło";
            buttonOk.Text = "OK";
            buttonCancel.Text = "Anuluj";
            textBoxOld.Properties.UseSystemPasswordChar = true;
            textBoxNew.Properties.UseSystemPasswordChar = true;
            textBoxRepeat.Properties.UseSystemPasswordChar = true;
            // Only Cancel carries a DialogResult; OK has none, so clicking it or pressing Enter
            // never closes the form on its own, and ButtonOk_Click decides.
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonOk.Click += ButtonOk_Click;

            labelOld.SetBounds(9, 9, 130, 20);
            labelNew.SetBounds(9, 35, 130, 20);
            labelRepeat.SetBounds(9, 61, 130, 20);
            textBoxOld.SetBounds(145, 6, 250, 20);
            textBoxNew.SetBounds(145, 32, 250, 20);
            textBoxRepeat.SetBounds(145, 58, 250, 20);
            buttonOk.SetBounds(240, 90, 75, 23);
            buttonCancel.SetBounds(320, 90, 75, 23);

            ClientSize = new System.Drawing.Size(405, 125);
            Controls.AddRange(new Control[] { labelOld, labelNew, labelRepeat, textBoxOld, textBoxNew, textBoxRepeat, buttonOk, buttonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            // Any wait form still showing is hidden once this dialog appears, so it does not stay
            // over the password fields.
            Shown += (s, e) => WaitForm.Hide();
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // Only the new password is checked here; an empty current password is sent as it is,
            // and the service decides whether to accept it.
            if (string.IsNullOrEmpty(textBoxNew.Text) || textBoxNew.Text != textBoxRepeat.Text)
            {
                XtraMessageBox.Show("Nowe hasło jest puste lub różni się od powtórzonego!", Text);
                return;
            }

            var result = ServicesProvider.Instance.OrganizationalStructureService.ChangeUserPassword(textBoxOld.Text, textBoxNew.Text);
            // A null result is handled the same way as an unsuccessful one; the service's message
            // is shown when there is one, otherwise a fixed text.
            if (result == null || !result.Success)
            {
                XtraMessageBox.Show(result?.Message ?? "Nie udało się zmienić hasła!", Text);
                return;
            }

            UserCommon.Password = textBoxNew.Text;
            // Setting DialogResult closes the modal dialog with OK, and this happens only after
            // the password has been stored.
            DialogResult = DialogResult.OK;
        }
    }
}
