using DevExpress.XtraEditors;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;
using System;
using System.Windows.Forms;

namespace Legislator.Forms
{
    /// <summary>
    /// Registration of the program on its first start: the user's data, with which documents and
    /// tracked changes are signed, and the licence keys the user holds. The keys are stored as
    /// typed; whether they are valid is for the program's licence check to decide.
    /// </summary>
    public partial class RegisterDialogForm : XtraForm
    {
        private readonly IConfigFileControllerSingleton ConfigFileController;
        private readonly IMessageBoxControllerSingleton MessageBoxController;

        public RegisterDialogForm(IConfigFileControllerSingleton configFileController, IMessageBoxControllerSingleton messageBoxController)
        {
            this.ConfigFileController = configFileController;
            this.MessageBoxController = messageBoxController;

            InitializeComponent();

            var editorSettings = ConfigFileController.ConfigFile.EditorSettings;
            txtUserName.Text = editorSettings.UserName;
            txtInitials.Text = editorSettings.Initials;
            txtUserFunction.Text = editorSettings.UserFunction;
            txtUserOrganizationalUnit.Text = editorSettings.UserOrganizationalUnit;
            txtUserPhone.Text = editorSettings.UserPhone;
            txtStandardKey.Text = ConfigFileController.ConfigFile.StandardKey.Key;
            txtPremiumKey.Text = ConfigFileController.ConfigFile.PremiumKey.Key;
        }

        /// <summary>
        /// The dialog stays open until a user name is given; the data then goes to the
        /// configuration file.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtUserName.Text))
            {
                MessageBoxController.ShowWarning("Proszę podać imię i nazwisko użytkownika.");
                txtUserName.Focus();
                return;
            }

            var configFile = ConfigFileController.ConfigFile;
            configFile.EditorSettings.UserName = txtUserName.Text.Trim();
            configFile.EditorSettings.Initials = txtInitials.Text.Trim();
            configFile.EditorSettings.UserFunction = txtUserFunction.Text.Trim();
            configFile.EditorSettings.UserOrganizationalUnit = txtUserOrganizationalUnit.Text.Trim();
            configFile.EditorSettings.UserPhone = txtUserPhone.Text.Trim();
            configFile.StandardKey.Key = txtStandardKey.Text.Trim();
            configFile.PremiumKey.Key = txtPremiumKey.Text.Trim();
            configFile.Register.Registered = true;

            try
            {
                ConfigFileController.Save();
            }
            catch (Exception ex)
            {
                MessageBoxController.ShowException(ex, "Nie udało się zapisać danych rejestracji!");
                return;
            }

            this.DialogResult = DialogResult.OK;
        }
    }
}
