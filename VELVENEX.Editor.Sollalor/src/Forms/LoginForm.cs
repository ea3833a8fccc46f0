using DevExpress.XtraEditors;
using Solmeren.WindowsForms.Splash;
using System;
using System.Windows.Forms;

namespace VELVENEX.Editor.Sollalor.Forms
{
    /// <summary>
    /// Sign-in dialog of the Sollalor module.
    /// </summary>
    public class LoginForm : XtraForm
    {
        private readonly Label labelLogin = new Label();
        private readonly Label labelPassword = new Label();
        private readonly TextEdit textBoxLogin = new TextEdit();
        private readonly TextEdit textBoxPassword = new TextEdit();
        private readonly CheckBox checkBoxRemember = new CheckBox();
        private readonly SimpleButton buttonOk = new SimpleButton();
        private readonly SimpleButton buttonAnonymous = new SimpleButton();
        private readonly SimpleButton buttonCancel = new SimpleButton();

        public LoginForm()
        {
            textBoxPassword.Properties.UseSystemPasswordChar = true;
            textBoxLogin.TabIndex = 1;
            textBoxPassword.TabIndex = 2;
            checkBoxRemember.TabIndex = 3;
            buttonOk.TabIndex = 4;
            buttonAnonymous.TabIndex = 5;
            buttonCancel.TabIndex = 6;

            labelLogin.Text = "Nazwa użytkownika";
            labelPassword.Text = "Hasło";
            checkBoxRemember.Text = "Zapamiętaj";
            buttonOk.Text = "OK";
            buttonAnonymous.Text = "Bez logowania";
            buttonCancel.Text = "Anuluj";

            buttonOk.DialogResult = DialogResult.OK;
            buttonAnonymous.DialogResult = DialogResult.Ignore;
            buttonCancel.DialogResult = DialogResult.Cancel;

            labelLogin.SetBounds(9, 9, 130, 20);
            labelPassword.SetBounds(9, 35, 130, 20);
            textBoxLogin.SetBounds(145, 6, 300, 20);
            textBoxPassword.SetBounds(145, 32, 300, 20);
            checkBoxRemember.SetBounds(145, 60, 300, 20);
            buttonAnonymous.SetBounds(180, 90, 105, 23);
            buttonOk.SetBounds(290, 90, 75, 23);
            buttonCancel.SetBounds(370, 90, 75, 23);

            ClientSize = new System.Drawing.Size(455, 125);
            Controls.AddRange(new Control[] { labelLogin, labelPassword, textBoxLogin, textBoxPassword, checkBoxRemember, buttonAnonymous, buttonOk, buttonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// Prefills the dialog with the stored login and password and writes back what the user left
        /// in it. passwordEntered is set when the password was typed here rather than taken over as
        /// stored: the stored one is already encrypted, a typed one still has to be. The "without
        /// sign-in" button (answering Ignore) shows only when allowAnonymous is set.
        /// </summary>
        public DialogResult InputLoginBox(string title, ref string password, ref string login, ref bool rememberMe, ref bool passwordEntered, bool allowAnonymous)
        {
            Text = title;
            textBoxLogin.Text = login;
            textBoxPassword.Text = password;
            checkBoxRemember.Checked = rememberMe;
            buttonAnonymous.Visible = allowAnonymous;

            WaitForm.Hide();
            DialogResult dialogResult = ShowDialog();

            passwordEntered = !string.Equals(textBoxPassword.Text, password ?? string.Empty, StringComparison.Ordinal);
            password = textBoxPassword.Text;
            login = textBoxLogin.Text;
            rememberMe = checkBoxRemember.Checked;
            return dialogResult;
        }
    }
}
