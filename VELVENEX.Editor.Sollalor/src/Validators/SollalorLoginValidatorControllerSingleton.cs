/*
 * Handles sign-in to the legal acts server. It checks first that the configured institution exists
 * and has users, then connects through Active Directory, a cached or prompted password, or
 * anonymously. The password is kept in a field between calls and is cleared whenever a login fails
 * or is not remembered. Saved credentials and the institution id are written back through the
 * config file controller.
 */
using Solmeren.Common.Cryptography;
using Solmeren.OfficeMailbox.Services;
using Solmeren.WindowsForms.Splash;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.Forms.Controllers;
using VELVENEX.Editor.Sollalor.Forms;
using VELVENEX.Editor.Services;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace VELVENEX.Editor.Sollalor.Validators
{
    public class SollalorLoginValidatorControllerSingleton : ISollalorLoginValidatorControllerSingleton, IDisposable
    {
        /// <summary>
        /// This is shared by LogIn and Login. While it is non-empty, a later LogIn skips the
        /// password prompt and reuses it; failures, cancellation and non-remembered logins set it
        /// back to null.
        /// </summary>
        private string pwd;
        private const string ENTER_PASSWORD = "Wprowadź hasło dostępu do Urzędowej Poczty Elektronicznej";
        private const string ENTER_PASSWORD_SOLLALOR = "Wprowadź hasło dostępu do Bazy Aktów Własnych";
        private const string SOLLALOR = Program.CAPTION;

        public IMessageBoxControllerSingleton MessageBoxController { get; private set; }
        public ILogFileControllerSingleton LogFileController { get; private set; }
        public IConfigFileControllerSingleton ConfigFileController { get; private set; }

        /// <summary>
        /// The log and config controllers are taken from the message box controller chain, so all
        /// three refer to the same configuration.
        /// </summary>
        public SollalorLoginValidatorControllerSingleton(IMessageBoxControllerSingleton messageBoxController)
        {
            this.MessageBoxController = messageBoxController;
            this.LogFileController = MessageBoxController.LogFileController;
            this.ConfigFileController = LogFileController.ConfigFileController;
        }

        public void Dispose()
        {
        }

        public bool LogIn(bool allowAnonymous = false)
        {
            bool bRememberMe = false;
            UpeLoginData upeData = this.ConfigFileController.ConfigFile.UpeLogin;
            SollalorSettingsData sollalorData = this.ConfigFileController.ConfigFile.SollalorSettings;
            var serviceFactory = new ServiceFactory();
            var configService = serviceFactory.GetConfigurationService();
            DialogResult dialogResult = DialogResult.OK;
            // A missing stored login becomes an empty string, so the login form and the empty
            // check below never see null.
            string sollalorLogin = sollalorData.SollalorLogin == null ? string.Empty : sollalorData.SollalorLogin;
            bool rememberMe = sollalorData.UseSollalorAutologin;

            var useActiveDirectory = configService.IsActiveDirectoryUsed();
            ServicesProvider.SetActiveDirectoryUse(useActiveDirectory);
            // The anonymous path skips the institution check. Otherwise the check throws on any
            // failure, because the verify methods return only OK or throw.
            if (!allowAnonymous)
            {
                var result = VerifyInstitutionExistAndHasUser(serviceFactory, useActiveDirectory);
                if (result != DialogResult.OK)
                {
                    throw new Exception("Brak instytucji lub użytkownika");
                }
            }

            // With Active Directory no password is prompted for; Login connects with whatever the
            // pwd field currently holds.
            if (useActiveDirectory)
            {
                return this.Login(sollalorData, sollalorLogin, rememberMe);
            }

            // The prompt appears only when no password is cached. With a cached password,
            // dialogResult stays OK and control goes straight to the login block below.
            if (this.pwd.IsNullOrEmpty())
            {
                pwd = sollalorData.SollalorPassword == null ? string.Empty : sollalorData.SollalorPassword;
                rememberMe = sollalorData.UseSollalorAutologin;

                if (allowAnonymous)
                {
                    dialogResult = DialogResult.Ignore;
                }
                else
                {
                    var logingForm = new LoginForm();
                    // The form updates the password, login and both remember flags through ref
                    // parameters; Ignore from the form leads to the anonymous path.
                    dialogResult = logingForm.InputLoginBox(SOLLALOR, ref pwd, ref sollalorLogin, ref rememberMe, ref bRememberMe, allowAnonymous);
                }

                // This disconnects after the prompt or the anonymous choice, before the new
                // connection attempt; it does not run when a cached password is reused.
                ServicesProvider.Disconnect();
            }

            if (dialogResult == DialogResult.OK && pwd.IsNotNullOrEmpty())
            {
                ShowFileLoadText("Trwa uruchamianie modułu Baza Aktów Własnych...");

                if (bRememberMe)
                {
                    // The field is replaced by its encrypted form, so that encrypted value is both
                    // what gets stored and what Login later passes to Connect.
                    pwd = CryptographyProvider.Encrypt(pwd);
                }

                if (rememberMe)
                {
                    // This only changes the settings in memory; they reach disk when Login calls
                    // Save.
                    sollalorData.SollalorLogin = sollalorLogin;
                    sollalorData.SollalorPassword = pwd;
                }

                sollalorData.UseSollalorAutologin = rememberMe;

                if (pwd.IsNullOrEmpty() || sollalorLogin.IsNullOrEmpty())
                {
                    throw new Exception("Nie wprowadzono loginu lub hasła!");
                }

                return this.Login(sollalorData, sollalorLogin, rememberMe);
            }

            if (dialogResult == DialogResult.Ignore)
            {
                return this.LogInAnonymousIfNotLogged();
            }

            // Cancel, or OK with an empty password, falls through to here, so the next call
            // prompts again.
            pwd = null;
            return false;
        }

        /// <summary>
        /// Returns true without reconnecting when a user is already logged in. Otherwise it clears
        /// the cached password and reports whether the anonymous connection succeeded.
        /// </summary>
        public bool LogInAnonymousIfNotLogged()
        {
            if (ServicesProvider.Instance.LoggedUser == null)
            {
                this.pwd = null;
                ServicesProvider.Connect(null, null, true);
                return ServicesProvider.Instance.IsConnected;
            }
            return true;
        }

        public bool IsSollalorInstitutionConfigured()
        {
            // Zero or a negative id counts as not configured; Login stores the server-reported id
            // here.
            if (this.ConfigFileController.ConfigFile.SollalorSettings.InstitutionId <= 0)
            {
                return false;
            }

            return true;
        }

        public ILegalActCollectionsServiceProxy GetLegalActCollectionsServiceProxy()
        {
            if (ServicesProvider.Instance.IsNotNull())
            {
                return ServicesProvider.Instance.LegalActCollectionsService;
            }
            return null;
        }

        private int GetInstitutionId()
        {
            // The id comes from the default institution's UpeId. A missing institution and an id
            // of 0 both throw, with different messages.
            var institution = this.ConfigFileController.ConfigFile.Institutions.GetDefault();
            if (institution.IsNull())
            {
                throw new Exception("Nie zdefiniowano żadnej instytucji!");
            }

            if (institution.UpeId != 0)
            {
                return institution.UpeId;
            }

            throw new Exception("Brak id instytucji w pliku konfiguracyjnym");
        }

        /// <summary>
        /// Connects, loads the current user, enforces a required password change, and then persists
        /// or clears the saved credentials. Any exception is shown as a message and ends in false
        /// with the password cleared.
        /// </summary>
        private bool Login(SollalorSettingsData sollalorData, string login, bool rememberMe)
        {
            try
            {
                Services.DALDADOR.OrganizationalStructureService.UserCommon userCommon;
                try
                {
                    ServicesProvider.Connect(login, pwd, false);
                }
                catch (Exception exception)
                {
                    this.MessageBoxController.ShowException(exception);
                    pwd = null;
                    return false;
                }

                // A connection that fails without throwing returns false but keeps the cached
                // password, unlike the exception paths.
                if (!ServicesProvider.Instance.IsConnected)
                {
                    WaitForm.Hide();
                    this.MessageBoxController.ShowWarning("Błąd połączenia z serwerem SOLLALOR!");
                    return false;
                }

                userCommon = ServicesProvider.Instance.OrganizationalStructureService.GetUser();
                if (userCommon == null)
                {
                    this.MessageBoxController.ShowWarning("Błąd pobierania użytkownika!");
                    return false;
                }

                // If the user cancels the forced change, the login is abandoned. If they accept,
                // the new password is stored encrypted, and both branches below save it.
                if (userCommon.ForceChangePassword)
                {
                    WaitForm.Hide();
                    var changePassForm = new ForceChangePasswordForm2(userCommon);
                    var changePasswordResult = changePassForm.ShowDialog();
                    if (changePasswordResult != DialogResult.OK)
                    {
                        return false;
                    }
                    else
                    {
                        sollalorData.SollalorPassword = CryptographyProvider.Encrypt(changePassForm.UserCommon.Password);
                    }
                }

                // When credentials are not remembered, the saved login, password and autologin
                // flag are wiped, but the institution id is still saved. The cached password is
                // also cleared, so the next LogIn prompts again.
                if (rememberMe)
                {
                    sollalorData.InstitutionId = userCommon.InstitutionId;
                    this.ConfigFileController.Save();
                }
                else
                {
                    this.ConfigFileController.ConfigFile.SollalorSettings.SollalorLogin = string.Empty;
                    this.ConfigFileController.ConfigFile.SollalorSettings.SollalorPassword = string.Empty;
                    this.ConfigFileController.ConfigFile.SollalorSettings.UseSollalorAutologin = false;
                    this.ConfigFileController.ConfigFile.SollalorSettings.InstitutionId = userCommon.InstitutionId;
                    this.ConfigFileController.Save();
                    pwd = null;
                }

                // The splash is shown again because the warning, dialog and forced-change paths
                // above may have hidden it.
                WaitForm.Show();

                return true;
            }
            catch (Exception exception)
            {
                this.MessageBoxController.ShowException(exception, $"Błąd modułu SOLLALOR!");
                pwd = null;
                return false;
            }
        }

        /// <summary>
        /// An empty text hides the splash and restores the default cursor. Any other text leaves
        /// the wait cursor and the splash showing that text.
        /// </summary>
        private void ShowFileLoadText(string text)
        {
            Cursor.Current = Cursors.WaitCursor;
            WaitForm.Show(text);

            if (text.IsNullOrEmpty())
            {
                WaitForm.Hide();
                Cursor.Current = Cursors.Default;
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            WaitForm.Show(text);
        }

        /// <summary>
        /// Resolves the institution id from configuration and asks the configuration service
        /// whether that institution exists; a failed check throws instead of returning a result.
        /// </summary>
        private DialogResult VerifyInstitutionExistAndHasUser(ServiceFactory serviceFactory, bool useActiveDirectory)
        {
            int institutionId = GetInstitutionId();

            var configurationsService = serviceFactory.GetConfigurationService();
            var verifyInstitutionResult = configurationsService.IsInstitutionExist(institutionId);

            if (!verifyInstitutionResult.Success)
            {
                throw new Exception("Błąd weryfikacji instytucji");
            }

            return this.VerifieIsUserExist(institutionId, useActiveDirectory, configurationsService);
        }

        private DialogResult VerifieIsUserExist(int institutionId, bool useActiveDirectory, IConfigurationsServiceProxyClient configurationsService)
        {
            // This throws both when the check itself fails and when the institution has no users,
            // so DialogResult.OK is the only value ever returned.
            var verifyIsUserExistResponse = configurationsService.IsAnyUserExist(institutionId);

            if (!verifyIsUserExistResponse.Success)
            {
                throw new Exception("Błąd weryfikacji użytkownika");
            }

            if (!verifyIsUserExistResponse.Value)
            {
                throw new Exception("Brak użytkowników w SOLLALOR!");
            }

            return DialogResult.OK;
        }
    }
}
