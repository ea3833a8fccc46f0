/*
 * Shows the program's settings window and saves what the user edits. Each settings tab is filled
 * from ConfigFile only the first time it is visited, and a matching *Loaded flag records that
 * visit. SaveOptions writes back only the groups whose flag is set, so a tab the user never opened
 * cannot overwrite stored values with blank controls. The institution and legislative-body tabs
 * work differently: they edit their lists in ConfigFile straight away and re-bind the grid after
 * every change. While the proxy tab is shown, a timer keeps the proxy controls' enabled state in
 * step with the user's choices. The admin password is kept in a field and is stored only together
 * with the administrative data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using VELVENEX.Configuration;
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Configuration.Helpers;
using VELVENEX.Data;
using VELVENEX.Project;
using Solmeren.CommonClasses;
using Solmeren.CommonClasses.Networking;
using Solmeren.ProjectsCommon.VELVENEX;

namespace VELVENEX.UI
{
    /// <summary>
    /// Ustawienia programu
    /// </summary>
    public partial class OptionsForm : VelvenexBaseRibbonForm
    {
        /// <summary>
        /// Set by the parameterless constructor every time a form is built, and set back to null in
        /// Dispose. It therefore points at the most recently constructed form until that form is
        /// disposed.
        /// </summary>
        public static OptionsForm Instance { get; private set; }

        /// <summary>
        /// Set only through the public constructors. ProjectIsOpen, btnShowPDF_Click and
        /// btnInstallRootCertyficates cast it to MainForm, so those paths expect the parent to be
        /// the main window.
        /// </summary>
        private Form m_ParentForm;
        
        #region Event OptionsSaved
        /// <summary>
        /// Private backing delegate for OptionsSaved. It is raised only from btnSave_ItemClick,
        /// after SaveOptions has run and before the form closes.
        /// </summary>
        private event EventHandler m_OptionsSaved;
        public event EventHandler OptionsSaved
        {
            add { m_OptionsSaved += value; }
            remove { m_OptionsSaved -= value; }
        }
        #endregion

        #region Sprawdzanie czy otwarty jest projekt
        /// <summary>
        /// True only when the parent is a MainForm and that form currently has a project control.
        /// Any other parent, including null, gives false.
        /// </summary>
        bool ProjectIsOpen
        {
            get
            {
                if (m_ParentForm is MainForm && (m_ParentForm as MainForm).CurrentProjectControl != null)
                    return true;
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Konstruktor domyślny
        /// </summary>
        private OptionsForm()
        {
            // An exception anywhere in setup is shown in a message box instead of propagating. The
            // form is still created, but any steps after the failing one are skipped.
            try
            {
                InitializeComponent();
                Instance = this;

                Icon = VELVENEX.UI.Properties.Resources.velvenex;
                Text = "Opcje programu";

                // Clearing every flag makes the first visit to each tab read its values from the
                // configuration, and keeps SaveOptions from writing groups that were never shown.
                DocumentOptionsLoaded = false;
                CfgOptionsLoaded = false;
                ProxyOptionsLoaded = false;
                RegOptionsLoaded = false;

                // The global-save button is always visible when the stored administrative data has
                // RunLocalCopy set. Otherwise it is visible only when the application was started
                // from a network share.
                AdministrativeData adminData = ConfigFile.GetAdministrativeData();
                if (adminData.RunLocalCopy)
                {
                    btnSaveGlobals.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    btnSaveGlobals.Visibility = SettingsDataFile.ApplicationStartFromNetworkShare ? BarItemVisibility.Always : BarItemVisibility.Never;
                }

                documentOptionsControl.CustomButtonText = "Ustaw domyślne|Ustawia fabryczne formatowanie dokumentów Edytora Aktów Prawnych XML na podstawie wbudowanego szablonu formatowania.";
                this.documentOptionsControl.CustomButtonVisible = true;
                this.documentOptionsControl.CustomButtonClick += new EventHandler<DevExpress.XtraBars.ItemClickEventArgs>(documentOptionsControl_CustomButtonClick);
                // For the APX application type the formatting toolbar is hidden here. The
                // formatting control itself is disabled once data is loaded into it, in both
                // SelectedPageChanging and the custom-button handler.
                documentOptionsControl.ShowToolbar = Program.ApplicationType != APXType.APX;

                // The viewer choice can be changed only outside the APX type. In APX,
                // loadAdministrativeData forces index 1 into this radio group.
                this.cbHtmlViewersEnabled.Enabled = Program.ApplicationType != APXType.APX;

                // Reads the stored admin password once, so the remove-password button appears only
                // when a password exists.
                getRemovePasswordButtonVisibility();

                // Starts the periodic TimerTick calls, at the 500 ms interval set in the designer,
                // which drive the proxy tab's enabled states.
                if(!timer.Enabled)
                    timer.Enabled = true;
            }
            catch(Exception ex)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd podczas ładowania opcji programu.\r\nOpis błędu:\r\n\r\n" + ex.Message);
            }
        }

        #region private string password = string.Empty
        /// <summary>
        /// Holds the admin password between loading, changing and saving. An empty string means no
        /// password. It reaches the configuration only through saveAdminSettings.
        /// </summary>
        private string password = string.Empty;
        #endregion

        #region private void getRemovePasswordButtonVisibility()
        /// <summary>
        /// Reloads from the configuration only when the field is empty, so a new value set by
        /// btnSetAccess is not replaced by the stored one. After btnRemovePassword has stored an
        /// empty password, the reload also returns empty, and the button is hidden.
        /// </summary>
        private void getRemovePasswordButtonVisibility()
        {
            if (string.IsNullOrEmpty(password))
            {
                password = ConfigFile.GetAdministrativeData().AdminPassword;
            }

            btnRemovePassword.Visibility = string.IsNullOrEmpty(password) ? BarItemVisibility.Never : BarItemVisibility.Always;
        }
        #endregion

        #region Event documentOptionsControl_CustomButtonClick
        /// <summary>
        /// Puts the built-in default formatting into the control and marks the tab as loaded.
        /// Nothing reaches the configuration until SaveOptions runs and sees DocumentOptionsLoaded.
        /// </summary>
        void documentOptionsControl_CustomButtonClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.documentOptionsControl.LoadData(Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData.Default);
            this.documentOptionsControl.Enabled = Program.ApplicationType != APXType.APX;
            DocumentOptionsLoaded = true;
        } 
        #endregion

        /// <summary>
        /// Chains to the private constructor first, so the controls, Instance and the timer are all
        /// set up before the parent form is recorded.
        /// </summary>
        public OptionsForm(Form parentForm)
            : this()
        {
            this.m_ParentForm = parentForm;
        }

        /// <summary>
        /// Calls SelectedPageChanging for every tab, so every tab's data is loaded up front, not
        /// just the chosen one. selectPage is true only when the loop index equals tabIndex. For
        /// example, with tabIndex 3, pages 0, 1, 2, 4 and 5 are loaded without being selected, and
        /// page 3 is selected. An index outside the tab range selects nothing, and the designer's
        /// default tab stays selected.
        /// </summary>
        public OptionsForm(Form parentForm, int tabIndex)
            : this(parentForm) 
        {
            try
            {
                Solmeren.WindowsForms.Splash.WaitForm.Show("Ładowanie opcji programu...");
                for (int i = 0; i < tabs.Items.TabCount; ++i)
                {
                    if (tabIndex == i)
                    {
                        SelectedPageChanging(i, true);
                    }
                    else
                    {
                        SelectedPageChanging(i, false);
                    }
                }
                // For the institutions tab, the grid is bound again to GetInstitutionDataList,
                // replacing the InstitutionList binding that SelectedPageChanging made for page 0.
                if(tabIndex == 0)
                {
                    this.gInstitutions.DataSource = ConfigFile.GetInstitutionDataList();
                }
            }
            finally
            {
                // Runs even if loading threw, so the wait form never stays on screen and the
                // cursor is reset.
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Procedura zapisu parametrów
        /// </summary>
        internal void SaveOptions()
        {
            // Each block runs only when its tab was loaded. Any exception is shown in a message
            // box, and it also skips every later block, including RemoveOldSettings.
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (DocumentOptionsLoaded)
                {
                    VELVENEX.Configuration.ConfigFile.SetDocumentOptionsData(this.documentOptionsControl.Save());
                }
                if (ProxyOptionsLoaded)
                {
                    // Proxy type index 1 means custom settings. CredentialsType is cast from the
                    // radio index 0, 1 or 2, which follows the item order of rgProxyCredentials.
                    ConfigFile.SetProxyData(new ProxyData()
                    {
                        Address = this.proxyOptions_Address.Text,
                        CustomProxy = (this.proxyOptions_ProxyType.SelectedIndex == 1),
                        BypassProxyOnLocal = this.proxyOptions_Local.Checked,
                        Port = this.proxyOptions_Port.Value.ToInt(),
                        UseProxy = this.proxyOptions_UseProxy.Checked,
                        CredentialsType = (Solmeren.CommonClasses.Networking.ProxyCredentialsType)this.rgProxyCredentials.SelectedIndex,
                        UserName =this.txtProxyCredentials_UserName.Text,
                        Password =this.txtProxyCredentials_Password.Text,
                        Domain = this.txtProxyCredentials_Domain.Text
                    });
                }
                if (RegOptionsLoaded)
                {
                    RegistrationData regData = ConfigFile.GetRegistrationData();
                    // The database name is looked up from the text chosen in the system combo,
                    // which SelectedPageChanging filled from the same "sysLocation" source.
                    regData.DbName = UpeSystemHelper.GetSysId("sysLocation", registryData_System.Text);
                    ConfigFile.SetRegistrationData(regData);

                    AutoLoginData loginData = ConfigFile.GetAutoLoginData();
                    loginData.Login = this.registryData_Login.Text;
                    loginData.Password = this.registryData_Password.Text;

                    ConfigFile.SetAutoLoginData(loginData);

                    // A code that is blank after trimming removes the stored licence. Otherwise
                    // carriage returns, line feeds and tabs are stripped and the result is trimmed
                    // before it is stored, so "AB\r\nCD " is saved as "ABCD".
                    if (!string.IsNullOrEmpty(this.txtLicenseCode.Text.Trim()))
                    {
                        VELVENEX.Configuration.ConfigFile.SetLicenseCode(this.txtLicenseCode.Text.Replace("\r", string.Empty).Replace("\n", string.Empty).Replace("\t", string.Empty).Trim());
                        string err = string.Empty;
                        // The code is stored first and then validated. On failure the user sees
                        // the error and the stored code is removed again. On success the
                        // application type is refreshed, which can change behaviour that depends
                        // on APX.
                        if (!SettingsDataFile.ValidateAPXLicenseCode(Program.IsInternetConnected, out err))
                        {
                            VelvenexMessageBox.ShowException((Exception)null, "Wpisany klucz licencyjny jest niepoprawny lub utracił swoją ważność.\r\n" + err);
                            VELVENEX.Configuration.ConfigFile.RemoveLicenseCodeData();
                        }
                        else
                        {
                            Program.RefreshApplicationType();
                        }
                    }
                    else
                    {
                        VELVENEX.Configuration.ConfigFile.RemoveLicenseCodeData();
                    }


                    // The skin and the wait form's colours are reapplied after registration
                    // changes, using this form's current background colour.
                    Program.SetApplicationSkinStyle(); 
                    Solmeren.WindowsForms.Splash.WaitForm.SetColors(this.GetFormBackgroundColor());
                }
                // Administrative data is written first. Network folders are then created through
                // MainForm.Instance only when the subfolder box is ticked, and debug mode takes
                // effect in Program at once.
                if (AdminOptionsLoaded)//Dane administracyjne
                {
                    AdministrativeData adminData = saveAdminSettings();

                    if (this.adminSettings_DefaultDirectory_SubFolders.Checked)
                    {
                        VELVENEX.UI.MainForm.Instance.CreateNetworkFolders(adminData);
                    }
                    Program.DebugMode = this.DebugMode.Checked;
                }

                // Runs on every successful save, whichever tabs were loaded.
                VELVENEX.Configuration.ConfigFile.RemoveOldSettings();
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd podczas zapisywania opcji programu.\r\nOpis błędu:\r\n\r\n" + ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds AdministrativeData entirely from the current controls plus the password field,
        /// then stores and returns it. Callers must load the admin tab first, otherwise empty
        /// controls would replace the stored values; btnRemovePassword calls loadAdministrativeData
        /// for that reason. The viewer type comes from the value of the selected radio item,
        /// converted to int and cast back to ViewerType.
        /// </summary>
        private AdministrativeData saveAdminSettings()
        {
            AdministrativeData     adminData = new AdministrativeData()
            {
                JavaParameters = this.adminSettings_JavaParameters.Text,
                DefaultDirectory = this.adminSettings_DefaultDirectory.Text,
                SmartItemAppending = this.cbSmartItemAppending.Checked,
                TSASerialNumber = this.adminSettings_TSASerialNumber.Text,
                TSAUrl = this.adminSettings_TSAUrl.Text,
                HideMK = cbHideMK.Checked,
                HideSkins = cbHideSkins.Checked,
                HideSignAsNORDARIAButton = cbHideSignAsNORDARIAButton.Checked,
                HideXmlButton = cbHideXmlButton.Checked,
                HidePrintButton = cbHidePrintButton.Checked,
                CreateSubFolders = this.adminSettings_DefaultDirectory_SubFolders.Checked,
                 ViewerType = (ViewerType)cbHtmlViewersEnabled.Properties.Items[cbHtmlViewersEnabled.SelectedIndex].Value.ToInt(),
                UseUnqualifiedCertificates = UseUnqualifiedCertificates.Checked,
                DebugMode = DebugMode.Checked,
                SignInSeparatedProcess = SignInSeparatedProcess.Checked,
                GenerateXSDFile = GenerateXSDFile.Checked,
                DisableSpellChecker = DisableSpellChecker.Checked,
                ShowPasteAsPanel = ShowPasteAsPanel.Checked,
                HideLegalBasisPanel = HideLegalBasisPanel.Checked,
                AdminPassword = password,
                AllowGlassWindow = AllowGlassWindow.Checked,
                RunLocalCopy = RunLocalCopy.Checked,
                UseDocumentDateAsSigningDate = UseDocumentDateAsSigningDate.Checked
            };

            ConfigFile.SetAdministrativeData(adminData);

            return adminData;
        }

        #region Zakładka Instytucji
        /// <summary>
        /// dodawanie instytucji
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddInstitution_Click(object sender, EventArgs e)
        {
            // After the creation dialog, the static dictionaries are rebuilt and the grid is bound
            // again, so the new entry appears.
            InstitutionForm.CreateInstitution();
            ConfigFile.RefreshStaticDictionaries();
            this.gInstitutions.DataSource = ConfigFile.InstitutionList;
        }
        /// <summary>
        /// usuwanie instytucji
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteInstitution_Click(object sender, EventArgs e)
        {
            // Removes the entry only locally, as the question text warns, and only after the user
            // confirms.
            if (VelvenexMessageBox.ShowQuestion("Czy na pewno usunąć zaznaczoną instytucję?\r\nUwaga!!! Wpis nie zostanie usunięty w module komunikacyjnym.") == DialogResult.Yes)
            {
                object focusedRow = this.vInstitutions.GetFocusedRow();
                // The type test also rejects a null focused row, so clicking with no selection
                // does nothing.
                if (focusedRow is InstitutionData)
                {
                    (focusedRow as InstitutionData).Remove();
                    ConfigFile.RefreshStaticDictionaries();
                    this.gInstitutions.DataSource = ConfigFile.InstitutionList;
                }
            }
        }
        /// <summary>
        /// edycja instytucji
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vInstitutions_DoubleClick(object sender, EventArgs e)
        {
            // Opens the editor only for a real focused entry. The grid is not rebound afterwards.
            object focusedRow = this.vInstitutions.GetFocusedRow();
            if (focusedRow is InstitutionData)
            {
                InstitutionForm.ShowInstitution((focusedRow as InstitutionData));
            }
        }
        #endregion

        #region Zakładka Organy Wydające
        /// <summary>
        /// dodawanie organu wydającego
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddLegislaviveBody_Click(object sender, EventArgs e)
        {
            // Same flow as adding an institution: dialog, rebuild the dictionaries, then bind the
            // grid again.
            LegislativeBodyForm.CreateLegislativeBody();
            ConfigFile.RefreshStaticDictionaries();
            this.gLegislativeBodies.DataSource = ConfigFile.LegislativeBodyList;
        }
        /// <summary>
        /// usuwanie organu wydającego
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteLegislaviveBody_Click(object sender, EventArgs e)
        {
            // Local removal only, after confirmation. The grid is refreshed from the rebuilt
            // dictionary.
            if (VelvenexMessageBox.ShowQuestion("Czy na pewno usunąć zaznaczony organ?\r\nUwaga!!! Wpis nie zostanie usunięty w module komunikacyjnym.") == DialogResult.Yes)
            {
                object focusedRow = this.vLegislativeBodies.GetFocusedRow();
                if (focusedRow is LegislativeBodyData)
                {
                    (focusedRow as LegislativeBodyData).Remove();
                    ConfigFile.RefreshStaticDictionaries();
                    this.gLegislativeBodies.DataSource = ConfigFile.LegislativeBodyList;
                }
            }
        }
        /// <summary>
        /// edycja organu wydającego
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vLegislativeBodies_DoubleClick(object sender, EventArgs e)
        {
            // A double-click acts on the column last clicked, which
            // vLegislativeBodies_RowCellClick records. On IsBelongToUs it toggles the flag, on
            // IsDefault it sets the default, and on any other column or before any click it opens
            // the editor. Any exception becomes a warning.
            try
            {
                object focusedRow = this.vLegislativeBodies.GetFocusedRow();

                if (focusedRow is LegislativeBodyData)
                {
                    if (currentColumn != null && currentColumn.FieldName == "IsBelongToUs")
                    {
                        btnIsBelongToUs_Click(sender, e);
                    }
                    else if (currentColumn != null && currentColumn.FieldName == "IsDefault")
                    {
                        btnSetLegislativeBodyAsDefault_Click(sender, e);
                    }
                    else
                    {
                        LegislativeBodyForm.ShowLegislativeBody((focusedRow as LegislativeBodyData));
                    }
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowWarning(ex.Message);
            }
        }

        /// <summary>
        /// Stores the focused body as the default, then binds the grid to a freshly read list so
        /// the changed default is shown.
        /// </summary>
        private void btnSetLegislativeBodyAsDefault_Click(object sender, EventArgs e)
        {
            object focusedRow = this.vLegislativeBodies.GetFocusedRow();

            if (focusedRow is LegislativeBodyData)
            {
                ConfigFile.SetLegislativeBodyAsDefault((focusedRow as LegislativeBodyData));
                gLegislativeBodies.DataSource = ConfigFile.GetLegislativeBodyDataList();
            }
        }

        /// <summary>
        /// The column of the last clicked cell. It is null until the first click and is read only
        /// by the double-click handler.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn currentColumn;

        private void vLegislativeBodies_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            currentColumn = e.Column;
        }

        /// <summary>
        /// Flips the in-memory flag and stores it. The dictionaries are then rebuilt. Clearing
        /// DataSource before assigning it again forces the grid to rebind even if
        /// LegislativeBodyList returns the same list object.
        /// </summary>
        private void btnIsBelongToUs_Click(object sender, EventArgs e)
        {
            LegislativeBodyData legislativeBodyData = this.vLegislativeBodies.GetFocusedRow() as LegislativeBodyData;

            if (legislativeBodyData != null)
            {
                legislativeBodyData.IsBelongToUs = !legislativeBodyData.IsBelongToUs;
                ConfigFile.SetLegislativeBodyAsBelongToUs(legislativeBodyData);

                ConfigFile.RefreshStaticDictionaries();
                this.gLegislativeBodies.DataSource = null;
                this.gLegislativeBodies.DataSource = ConfigFile.LegislativeBodyList;
            }
        }
        #endregion

        /// <summary>
        /// Does nothing unless the proxy tab is selected. Address, local bypass and port are
        /// enabled only when the proxy is in use and type index 1 (custom) is chosen. The type
        /// radio follows the use-proxy box alone.
        /// </summary>
        void TimerTick(object sender, EventArgs e)
        {
            if (tabs.SelectedTab != tabProxySettings)
            {
                return;
            }

            if (tabs.SelectedTab == tabProxySettings)
            {
                bool useProxy = this.proxyOptions_UseProxy.Checked;

                this.proxyOptions_Address.Enabled = (useProxy && this.proxyOptions_ProxyType.SelectedIndex == 1 ? true : false);
                this.proxyOptions_Local.Enabled = (useProxy && this.proxyOptions_ProxyType.SelectedIndex == 1 ? true : false);
                this.proxyOptions_Port.Enabled = (useProxy && this.proxyOptions_ProxyType.SelectedIndex == 1 ? true : false);
                this.proxyOptions_ProxyType.Enabled = useProxy;

                // Enables or disables the direct children of the credentials group by the
                // use-proxy box, leaving out the three text fields. Those are then enabled only
                // for credentials index 2, the "log in as" choice.
                DisableOrEnableControls(this.grProxyCredentials, this.proxyOptions_UseProxy.Checked, new Control[] { this.txtProxyCredentials_UserName, this.txtProxyCredentials_Password, this.txtProxyCredentials_Domain });
                this.txtProxyCredentials_UserName.Enabled = this.rgProxyCredentials.SelectedIndex == 2;
                this.txtProxyCredentials_Password.Enabled = this.rgProxyCredentials.SelectedIndex == 2;
                this.txtProxyCredentials_Domain.Enabled = this.rgProxyCredentials.SelectedIndex == 2;
            }
            // Processes pending window messages on each tick.
            Application.DoEvents();
        }

        #region Event btnShowPDF_Click
        /// <summary>
        /// Saves everything first, so the PDF reflects the new options. It then marks the open
        /// project as modified and shows its PDF. It needs a MainForm parent with a project open.
        /// </summary>
        void btnShowPDF_Click(object sender, EventArgs e)
        {
            SaveOptions();
            (m_ParentForm as MainForm).CurrentProjectControl.IsModified = true;
            (m_ParentForm as MainForm).CurrentProjectControl.ShowPDF();
        } 
        #endregion

        #region Metoda SelectedPageChanging
        /// <summary>
        /// Metoda odpowiedzialna za załadowanie danych dla wybranej zakładki.
        /// </summary>
        /// <param name="page"></param>
        private void SelectedPageChanging(int page, bool selectPage)
        {
            // Selects the tab only when selectPage is set and it is not already current. The data
            // loaded depends on the page index: 0 institutions, 1 bodies, 2 formatting, 3 proxy, 4
            // registration, 5 administrative data and skins. Pages 0 and 1 load when their grid
            // has no source; pages 2 to 4 load when their flag is false. Errors are shown and do
            // not propagate.
            try
            {
                if (tabs.SelectedTabIndex != page)
                {
                    if (selectPage)
                    {
                        tabs.SelectedTabIndex = page;
                    }
                }

                if (page == 0 && this.gInstitutions.DataSource == null)
                {
                    this.gInstitutions.DataSource = ConfigFile.InstitutionList;
                }

                if (page == 1 && this.gLegislativeBodies.DataSource == null)
                {
                    this.gLegislativeBodies.DataSource = ConfigFile.LegislativeBodyList;
                }

                if (page == 2 && !DocumentOptionsLoaded)
                {
                    Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData documentData = VELVENEX.Configuration.ConfigFile.GetDocumentOptionsData();
                    // A missing stored formatting set falls back to the built-in defaults, so the
                    // control is never loaded with null.
                    if (documentData == null)
                    {
                        documentData = Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData.Default;
                    }
                    this.documentOptionsControl.LoadData(documentData);
                    this.documentOptionsControl.Enabled = Program.ApplicationType != APXType.APX;
                    DocumentOptionsLoaded = true;
                }

                if (page == 3 && !ProxyOptionsLoaded)
                {
                    ProxyData proxyData = ConfigFile.GetProxyData();
                    this.proxyOptions_Address.Text = proxyData.Address;
                    this.proxyOptions_Local.Checked = proxyData.BypassProxyOnLocal;
                    this.proxyOptions_Port.Value = proxyData.Port;
                    // Index 1 of the type radio stands for a custom proxy. This is the inverse of
                    // the mapping in SaveOptions.
                    this.proxyOptions_ProxyType.SelectedIndex = proxyData.CustomProxy ? 1 : 0;
                    this.proxyOptions_UseProxy.Checked = proxyData.UseProxy;

                    ProxyOptionsLoaded = true;

                    // The credentials enum is converted to the radio index, matching the cast back
                    // in SaveOptions.
                    this.rgProxyCredentials.SelectedIndex = proxyData.CredentialsType.ToInt();
                    this.txtProxyCredentials_UserName.Text = proxyData.UserName;
                    this.txtProxyCredentials_Password.Text = proxyData.Password;
                    this.txtProxyCredentials_Domain.Text = proxyData.Domain;

                }
                if (page == 4 && !RegOptionsLoaded)
                {
                    // The system list is filled before Text is set, so the stored State can match
                    // one of the items.
                    registryData_System.Properties.Items.AddRange(UpeSystemHelper.GetSystems("sysLocation"));
                    RegistrationData regData = ConfigFile.GetRegistrationData();
                    AutoLoginData loginData = ConfigFile.GetAutoLoginData();
                    this.registryData_Login.Text = loginData.Login;
                    this.registryData_Password.Text = loginData.Password;
                    this.registryData_System.Text = regData.State;
                    this.txtLicenseCode.Text = ConfigFile.GetLicenseCode();
                                        
                    RegOptionsLoaded = true;
                }
                if (page == 5)
                {
                    // loadAdministrativeData has its own guard. LoadSkins runs on every call for
                    // page 5.
                    loadAdministrativeData();
                    LoadSkins();
                }

            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
            finally
            {
                // Only the call that selects a page hides the wait form, so during the
                // constructor's loop the wait form is hidden once that tab is reached.
                if (selectPage)
                {
                    Solmeren.WindowsForms.Splash.WaitForm.Hide();
                    Cursor.Current = Cursors.Default;
                }
            }
        }
        #endregion

        #region Dane administracji programu
        /// <summary>
        /// Runs once per form, guarded by AdminOptionsLoaded. The first run also replaces the
        /// password field with the stored value, which is why callers that change the password call
        /// this first.
        /// </summary>
        private void loadAdministrativeData()
        {
            if (!AdminOptionsLoaded)
            {
                VELVENEX.Configuration.ConfigFileElements.AdministrativeData adminData = VELVENEX.Configuration.ConfigFile.GetAdministrativeData();
                this.adminSettings_JavaParameters.Text = adminData.JavaParameters;
                this.adminSettings_DefaultDirectory.Text = adminData.DefaultDirectory;
                this.adminSettings_DefaultDirectory_SubFolders.Checked = adminData.CreateSubFolders;
                this.cbSmartItemAppending.Checked = adminData.SmartItemAppending;
                this.adminSettings_TSASerialNumber.Text = adminData.TSASerialNumber;
                this.adminSettings_TSAUrl.Text = adminData.TSAUrl;

                cbHideMK.Checked = adminData.HideMK;
                // The hide-skins box is never shown, yet its value is still loaded here and saved
                // back in saveAdminSettings.
                cbHideSkins.Visible = false;
                cbHideSkins.Checked = adminData.HideSkins;
                cbHideSignAsNORDARIAButton.Checked = adminData.HideSignAsNORDARIAButton;
                cbHideXmlButton.Checked = adminData.HideXmlButton;
                cbHidePrintButton.Checked = adminData.HidePrintButton;
                this.ShowPasteAsPanel.Checked = adminData.ShowPasteAsPanel;
                this.HideLegalBasisPanel.Checked = adminData.HideLegalBasisPanel;

                // In APX mode, index 1 is forced. In the designer's item order that is the HTML
                // viewer.
                this.cbHtmlViewersEnabled.SelectedIndex = (Program.ApplicationType != APXType.APX ? adminData.ViewerType.ToInt() : 1);
                this.UseUnqualifiedCertificates.Checked = adminData.UseUnqualifiedCertificates;
                this.DebugMode.Checked = adminData.DebugMode;

                this.SignInSeparatedProcess.Checked = adminData.SignInSeparatedProcess;
                this.GenerateXSDFile.Checked = adminData.GenerateXSDFile;
                this.DisableSpellChecker.Checked = adminData.DisableSpellChecker;
                password = adminData.AdminPassword;
                AllowGlassWindow.Checked = adminData.AllowGlassWindow;
                RunLocalCopy.Checked = adminData.RunLocalCopy;

                UseDocumentDateAsSigningDate.Checked = adminData.UseDocumentDateAsSigningDate;

                AdminOptionsLoaded = true;
            }
        }
        /// <summary>
        /// Replaces the whole parameters text with a single Java security debug switch.
        /// </summary>
        private void adminSettings_EnableJavaDebuging_Click(object sender, EventArgs e)
        {
            this.adminSettings_JavaParameters.Text = "-Djava.security.debug=all";
        }

        private void adminSettings_DefaultDirectory_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The dialog is disposed after use. The path field changes only when the user confirms
            // with OK.
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.adminSettings_DefaultDirectory.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Sets Enabled on the direct children of c only; nested controls are not visited. Controls
        /// listed in without keep their state. The comparison is by reference, and a null list
        /// excludes nothing.
        /// </summary>
        private void DisableOrEnableControls(Control c, bool enabled, params Control[] without)
        {
            bool isExcluded;
            foreach (Control cc in c.Controls)
            {
                isExcluded = false;
                if (without != null)
                {
                    foreach (Control loop in without)
                    {
                        if (loop == cc)
                        {
                            isExcluded = true;
                            break;
                        }
                    }
                }
                if (!isExcluded)
                {
                    cc.Enabled = enabled;
                }
            }
        }

        private void adminSettings_TSACertPath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Clears the local institution data and then downloads institutions and legislative bodies
        /// together. The grid is rebound from the new data at the end. Failures are logged and
        /// shown as a warning, and the wait form is closed in every case.
        /// </summary>
        private void btnRestoreInstitutions_Click(object sender, EventArgs e)
        {
            try
            {
                Solmeren.WindowsForms.Splash.WaitForm.Show();

                // Lets the wait form paint before the blocking removal and download calls run.
                Application.DoEvents();
                Solmeren.WindowsForms.Splash.WaitForm.Show("Usuwanie danych instytucji...");
                ConfigFile.RemoveInstitutionData();
                Solmeren.WindowsForms.Splash.WaitForm.Show("Pobieranie danych modułu komunikacyjnego...");
                Program.DownloadInstitutionAndLegislativeBodies();
                Solmeren.WindowsForms.Splash.WaitForm.Show("Kończenie...");
                this.gInstitutions.DataSource = ConfigFile.GetInstitutionDataList();
            }
            catch (Exception ex)
            {
                VELVENEX.Configuration.ConfigFile.LogException("Błąd podczas przywracania instytucji z modułu komunikacyjnego.", ex);
                VelvenexMessageBox.ShowWarning("Błąd podczas przywracania instytucji z modułu komunikacyjnego.\r\nOpis błędu:\r\n\r\n" + ex.Message);
            }
            finally
            {
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
            }
        }

        /// <summary>
        /// Same sequence as restoring institutions, but it clears the legislative-body data and
        /// rebinds the bodies grid.
        /// </summary>
        private void btnRestoreLegislativeBodies_Click(object sender, EventArgs e)
        {
            try
            {
                Solmeren.WindowsForms.Splash.WaitForm.Show();

                Application.DoEvents();
                Solmeren.WindowsForms.Splash.WaitForm.Show("Usuwanie danych organów...");
                ConfigFile.RemoveLegislativeBodyData();
                Solmeren.WindowsForms.Splash.WaitForm.Show("Pobieranie danych modułu komunikacyjnego...");
                Program.DownloadInstitutionAndLegislativeBodies();
                Solmeren.WindowsForms.Splash.WaitForm.Show("Kończenie...");
                this.gLegislativeBodies.DataSource = ConfigFile.GetLegislativeBodyDataList();
            }
            catch (Exception ex)
            {
                VELVENEX.Configuration.ConfigFile.LogException("Błąd podczas przywracania organów wydających z modułu komunikacyjnego.", ex);
                VelvenexMessageBox.ShowWarning("Błąd podczas przywracania organów wydających z modułu komunikacyjnego.\r\nOpis błędu:\r\n\r\n" + ex.Message);
            }
            finally
            {
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
            }
        }

        private void btnClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Copies the local configuration file over the shared one, after the user confirms the
        /// overwrite warning.
        /// </summary>
        private void btnSaveGlobals_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (VelvenexMessageBox.ShowQuestion("Uwaga!\r\nZapisanie ustawień globalnych spowoduje, że wszyscy użytkownicy wersji sieciowej będą z nich korzystać.\r\nUstawienia poszczególnych użytkowników ZOSTANĄ NADPISANE.\r\n\r\nCzy na pewno chcesz zapisać te ustawienia jako globalne?") == DialogResult.Yes)
            {
                try
                {
                    string path = string.Empty;

                    // Loads the admin tab if needed, so RunLocalCopy shows the stored setting
                    // before it is used to pick the target.
                    if (!AdminOptionsLoaded)
                        loadAdministrativeData();

                    // With RunLocalCopy, the target is the configuration file under the updates
                    // path. Otherwise it is the file next to the running assembly.
                    if (RunLocalCopy.Checked)
                    {
                        path = Path.Combine(Program.UpdatesApplicationPath, ConfigFile.DEFAULT_FILE_NAME);
                    }
                    else
                    {
                        path = Path.Combine(new AssemblyInformation(Assembly.GetExecutingAssembly()).ApplicationDir, ConfigFile.DEFAULT_FILE_NAME);
                    }

                    if (!string.IsNullOrEmpty(path))
                    {
                        // A target path that does not exist locally is converted to its UNC form.
                        if (!File.Exists(path))
                        {
                            path = NetworkShare.PathToUnc(path);
                        }

                        // The save must come before the copy, so the copied file contains the
                        // edits just made. The copy overwrites any existing file.
                        SaveOptions();
                        File.Copy(ConfigFile.DEFAULT_FILE_PATH, path, true);
                        VelvenexMessageBox.ShowInformation("Ustawienia zostały pomyslnie zapisane jako globalne.\r\n" + path);
                    }
                }
                catch (Exception ex)
                {
                    VelvenexMessageBox.ShowException(ex, "Błąd podczas zapisywania opcji globalnych programu.\r\nOpis błędu:\r\n\r\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Saves, notifies subscribers through OptionsSaved and closes the form, in that order.
        /// </summary>
        private void btnSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveOptions();
            if (m_OptionsSaved != null)
                m_OptionsSaved(this, new EventArgs());
            Close();
        }

        /// <summary>
        /// Otwarcie diretory ze swoimi opcjami
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenAppFolder_Click(object sender, EventArgs e)
        {
            // Opens the application's directory through the shell.
            string path = new AssemblyInformation(Assembly.GetExecutingAssembly()).ApplicationDir;

            System.Diagnostics.Process.Start(path);
        }
        /// <summary>
        /// Otwarcie diretory ze swoimi opcjami
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenUserFolder_Click(object sender, EventArgs e)
        {
            // The LocalApplicationData base path of the current user.
            string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Opens the per-user folder, %LOCALAPPDATA%\VELVENEX.
            path = Path.Combine(path, "VELVENEX");

            System.Diagnostics.Process.Start(path);
        }

        /// <summary>
        /// Asks for the password twice. Cancelling either prompt or leaving the first empty does
        /// nothing, and a mismatch only warns. On a match the admin tab is loaded first, so its
        /// stored password cannot overwrite the new one. The new value is stored when SaveOptions
        /// writes the administrative data.
        /// </summary>
        private void btnSetAccess_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string pass = string.Empty;
            string confirm = string.Empty;

            if (SolmerenMessageBox.InputBox("Wprowadź hasło", "Wprowadź hasło zabezpieczenia opcji programu", ref pass, true) == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(pass))
                {
                    if (SolmerenMessageBox.InputBox("Potwierdź hasło", "Potwierdź hasło zabezpieczenia opcji programu", ref confirm, true) == DialogResult.OK)
                    {
                        if (pass == confirm)
                        {
                            loadAdministrativeData();
                            password = pass;
                            getRemovePasswordButtonVisibility();
                        }
                        else
                        {
                            VelvenexMessageBox.ShowWarning("Wpisane hasła nie są identyczne!");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the password and stores the administrative data at once, without waiting for
        /// SaveOptions. The admin tab is loaded first so the other admin settings keep their stored
        /// values.
        /// </summary>
        private void btnRemovePassword_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            loadAdministrativeData();
            password = string.Empty;
            this.saveAdminSettings();
            getRemovePasswordButtonVisibility();
        }

        /// <summary>
        /// Installs root certificates using the proxy built from the stored proxy settings, not the
        /// unsaved tab. Progress text is shown only when the parent is a MainForm.
        /// </summary>
        private void btnInstallRootCertyficates_Click(object sender, EventArgs e)
        {
            try
            {
                Solmeren.WindowsForms.Splash.WaitForm.Show();

                var form = m_ParentForm as MainForm;
                if (form != null)
                    form.SetProgressText("Instalowanie certyfikatów...");

                Solmeren.Security.SBXML.Common.CertificateHelper.InstallRootCertificates(VELVENEX.Configuration.ConfigFileElements.ProxyData.GetProxy());

                VelvenexMessageBox.ShowInformation("Certyfikaty zostały zainstalowane.");
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
            finally
            {
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
            }
        }

        #region Obsługa motywów graficznych
        /// <summary>
        /// True while LoadSkins fills the combo, so txtSkins_SelectedValueChanged ignores the
        /// changes it causes.
        /// </summary>
        bool IsSkinLoading = false;

        /// <summary>
        /// Adds one combo item per skin known to the skin manager and selects the skin stored in
        /// the registration data. The flag is reset in finally even if this fails.
        /// </summary>
        private void LoadSkins()
        {
            IsSkinLoading = true;
            try
            {
                foreach (DevExpress.Skins.SkinContainer cnt in DevExpress.Skins.SkinManager.Default.Skins)
                    this.txtSkins.Properties.Items.Add(cnt.SkinName);
                this.txtSkins.EditValue = VELVENEX.Configuration.ConfigFile.GetRegistrationData().Skin;
            }
            finally
            {
                IsSkinLoading = false;
            }
        }
        /// <summary>
        /// A skin choice is stored and applied immediately, outside SaveOptions, and the wait
        /// form's colours are updated to match.
        /// </summary>
        private void txtSkins_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!IsSkinLoading)
            {
                VELVENEX.Configuration.ConfigFileElements.RegistrationData regData = VELVENEX.Configuration.ConfigFile.GetRegistrationData();
                regData.Skin = this.txtSkins.EditValue.ToString();
                VELVENEX.Configuration.ConfigFile.SetRegistrationData(regData);

                Program.SetApplicationSkinStyle();
                Solmeren.WindowsForms.Splash.WaitForm.SetColors(GetFormBackgroundColor());
            }
        }
        #endregion

        #region Wskaznik czy zakladka juz zostala zaladowana
        /// <summary>
        /// Czy zaladowane sa ustawienia okna Dokumentu
        /// </summary>
        public bool DocumentOptionsLoaded{get;private set;}
        /// <summary>
        /// Czy zaladowane sa ustawienia Modulu centralnej komunikacji
        /// </summary>
        public bool CfgOptionsLoaded{get;private set;}
        /// <summary>
        /// Czy zaladowane sa ustawienia okna Proxy
        /// </summary>
        public bool ProxyOptionsLoaded{get;private set;}
        /// <summary>
        /// Czy zaladowane sa ustawienia Rejestracji
        /// </summary>
        public bool RegOptionsLoaded{get;private set;}
        /// <summary>
        /// Czy zaladowane sa ustawienia Administratora
        /// </summary>
        public bool AdminOptionsLoaded{get;private set;} 
        #endregion
    }
}
