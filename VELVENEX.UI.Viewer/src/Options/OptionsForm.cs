/*
 * Shows the program's proxy and electronic-signature settings: the constructor copies stored
 * values from ConfigFile into the editors, and Save writes them back and closes the form. While
 * the form is open, a 500 ms timer, started on first activation, keeps the proxy editors' enabled
 * state in line with the current checkbox and radio choices. A separate button installs root
 * certificates, passing the proxy returned by ProxyData.GetProxy.
 */
using System;
using VELVENEX.Configuration;
using VELVENEX.Configuration.ConfigFileElements;
using Solmeren.CommonClasses.Networking;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using Solmeren.Security.SBXML.Common;

namespace VELVENEX.UI.Viewer.Options
{
    public partial class OptionsForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        public OptionsForm()
        {
            // The editors must exist before the load methods write stored values into them.
            InitializeComponent();
            this.Text = "Opcje programu";
            this.Icon = Viewer.Properties.Resources.VELVENEX_Viewer;
            loadProxyData();
            loadSingingSettingsData();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // State is polled on each tick, not driven by change events, and only while the proxy
            // tab is shown. Address, port and the bypass checkbox are enabled only when the proxy
            // is on and "custom" (index 1) is chosen.
            if (this.tabs.SelectedTabPage == this.tabProxy)
            {
                var useProxy = this.proxyOptions_UseProxy.Checked;

                this.proxyOptions_Address.Enabled = useProxy && this.proxyOptions_ProxyType.SelectedIndex == 1;
                this.proxyOptions_Local.Enabled = useProxy && this.proxyOptions_ProxyType.SelectedIndex == 1;
                this.proxyOptions_Port.Enabled = useProxy && this.proxyOptions_ProxyType.SelectedIndex == 1;
                this.proxyOptions_ProxyType.Enabled = useProxy;
                // Every other child of the credentials group, including the radio group and
                // labels, follows the use-proxy checkbox. The three text boxes are excluded here
                // and are set next by the credentials choice alone: index 2 enables them, whatever
                // the checkbox says.
                this.DisableOrEnableControls(this.grProxyCredentials, this.proxyOptions_UseProxy.Checked,
                    this.txtProxyCredentials_UserName,
                    this.txtProxyCredentials_Password,
                    this.txtProxyCredentials_Domain);
                this.txtProxyCredentials_UserName.Enabled = this.rgProxyCredentials.SelectedIndex == 2;
                this.txtProxyCredentials_Password.Enabled = this.rgProxyCredentials.SelectedIndex == 2;
                this.txtProxyCredentials_Domain.Enabled = this.rgProxyCredentials.SelectedIndex == 2;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Walks only the direct children of c, not nested ones. Exclusion is by reference, and a
        /// null list excludes nothing.
        /// </summary>
        private void DisableOrEnableControls(System.Windows.Forms.Control c, bool enabled, params System.Windows.Forms.Control[] without)
        {
            foreach (System.Windows.Forms.Control control in c.Controls)
            {
                bool isExcluded = false;

                if (without != null)
                {
                    foreach (System.Windows.Forms.Control control2 in without)
                    {
                        if (control2 == control)
                        {
                            isExcluded = true;
                            break;
                        }
                    }
                }

                if (!isExcluded)
                {
                    control.Enabled = enabled;
                }
            }
        }

        private void OptionsForm_Activated(object sender, EventArgs e)
        {
            // Activated fires on every focus gain; the guard starts the timer on the first one and
            // leaves it running after that.
            if (!timer.Enabled)
            {
                this.timer.Enabled = true;
            }
        }

        private void loadProxyData()
        {
            var proxyData = ConfigFile.GetProxyData();
            // With no stored proxy data, the designer defaults remain: port 80 and both checkboxes
            // cleared.
            if (proxyData != null)
            {
                this.proxyOptions_Address.Text = proxyData.Address;
                this.proxyOptions_Local.Checked = proxyData.BypassProxyOnLocal;
                this.proxyOptions_Port.Value = proxyData.Port;
                // CustomProxy true maps to the second radio item, index 1, and false to index 0.
                this.proxyOptions_ProxyType.SelectedIndex = proxyData.CustomProxy ? 1 : 0;
                this.proxyOptions_UseProxy.Checked = proxyData.UseProxy;
                // The credentials type is shown as a radio index, so the enum's order must match
                // the three radio items.
                this.rgProxyCredentials.SelectedIndex = proxyData.CredentialsType.ToInt();
                this.txtProxyCredentials_UserName.Text = proxyData.UserName;
                this.txtProxyCredentials_Password.Text = proxyData.Password;
                this.txtProxyCredentials_Domain.Text = proxyData.Domain;
            }
        }

        private void loadSingingSettingsData()
        {
            var administrativeData = ConfigFile.GetAdministrativeData();
            // With no administrative data, the checkbox stays cleared.
            if (administrativeData.IsNotNull())
            {
                this.cbUseDocumentDate.Checked = administrativeData.UseDocumentDateAsSigningDate;
            }
        }

        private void saveProxyData()
        {
            // When no file exists at the default path, a registration record with an empty
            // database name and skin and Registered false is written before the proxy data.
            if (!System.IO.File.Exists(ConfigFile.DEFAULT_FILE_PATH))
            {
                ConfigFile.SetRegistrationData(new RegistrationData
                {
                    DbName = String.Empty,
                    Registered = false,
                    Skin = String.Empty
                });
            }

            ConfigFile.SetProxyData(new ProxyData
            {
                Address = this.proxyOptions_Address.Text,
                CustomProxy = this.proxyOptions_ProxyType.SelectedIndex == 1,
                BypassProxyOnLocal = this.proxyOptions_Local.Checked,
                Port = this.proxyOptions_Port.Value.ToInt(),
                UseProxy = this.proxyOptions_UseProxy.Checked,
                CredentialsType = (ProxyCredentialsType)this.rgProxyCredentials.SelectedIndex,
                UserName = this.txtProxyCredentials_UserName.Text,
                Password = this.txtProxyCredentials_Password.Text,
                Domain = this.txtProxyCredentials_Domain.Text
            });
        }

        private void btnSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            // If either save throws, Close is not reached and the form stays open.
            this.saveProxyData();
            this.saveSigningSettingsData();
            this.Close();
        }

        private void saveSigningSettingsData()
        {
            // The stored record is read, changed and written back, so its other fields keep their
            // values. Only when no record exists is a new one written, holding just this flag.
            var administrativeData = ConfigFile.GetAdministrativeData();
            if (administrativeData.IsNotNull())
            {
                administrativeData.UseDocumentDateAsSigningDate = this.cbUseDocumentDate.Checked;
                ConfigFile.SetAdministrativeData(administrativeData);
            }
            else
            {
                ConfigFile.SetAdministrativeData(new AdministrativeData
                {
                    UseDocumentDateAsSigningDate = this.cbUseDocumentDate.Checked
                });
            }
        }

        private void btnInstallRootCertyficates_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // The button stays disabled and the wait cursor stays on while the install runs.
                this.btnInstallRootCertyficates.Enabled = false;

                CertificateHelper.InstallRootCertificates (ProxyData.GetProxy());

                VelvenexMessageBox.ShowInformation("Certyfikaty zostały zainstalowane.");
            }
            catch (Exception ex)
            {
                // Any failure, including one from the proxy lookup, is shown in a message box
                // rather than thrown.
                VelvenexMessageBox.ShowException(ex);
            }
            finally
            {
                // The finally block re-enables the button and restores the cursor after success or
                // failure.
                this.btnInstallRootCertyficates.Enabled = true;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }
    }
}
