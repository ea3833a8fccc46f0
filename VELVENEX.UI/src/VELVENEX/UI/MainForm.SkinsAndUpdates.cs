/*
 * Adds skin helpers, a background update check, the about box and the office-mailbox wizard launch
 * to the main ribbon form. The check runs on a BackgroundWorker. DoWork asks the update service
 * for the status and download addresses, and RunWorkerCompleted turns the result into display
 * texts, image and colours and stores it in UpdateStatusInfo. UpdateNow later relies on that
 * stored result to start the updater and close the program. A wait-form handler pauses and resumes
 * the timers of the main form and its document windows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Solmeren.Common;
using Solmeren.CommonClasses;
using Solmeren.CommonClasses.Networking;
using Solmeren.CommonClasses.Xml;
using Solmeren.OfficeMailbox.Forms;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using Solmeren.OfficeMailbox.Services;
using Solmeren.ProjectsCommon.VELVENEX;
using Solmeren.Zipx;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Drawing;
using DevExpress.XtraEditors;
using VELVENEX.Configuration;
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Configuration.Export;
using VELVENEX.Export;
using VELVENEX.UI.Properties;
using DevExpress.Utils.Paint;
using Process = System.Diagnostics.Process;
using Size = System.Drawing.Size;

namespace VELVENEX.UI
{
    public partial class MainForm : VelvenexBaseRibbonForm
    {
        /// <summary>
        /// Runs when the wait form is shown or hidden, and ToBool of the sender picks the branch.
        /// While the wait form is shown, the timers of this form and of every ProjectFileWindow
        /// child are stopped. When it is hidden, the timers restart and the ribbons are re-enabled
        /// and refreshed.
        /// </summary>
        private void WaitForm_VisibleChanged(object sender, EventArgs e)
        {
            if (sender.ToBool())
            {
                DisableTimer();
                foreach (var form in MdiChildren)
                {
                    if (form is ProjectFileWindow)
                    {
                       (form as ProjectFileWindow).DisableTimer();;
                    }
                }
                // DoEvents processes the queued window messages at once, so the change is painted
                // before the caller continues.
                Application.DoEvents();
            }
            else
            {
                EnableTimer();
                foreach (var form in MdiChildren)
                {
                    if (form is ProjectFileWindow)
                    {
                        (form as ProjectFileWindow).EnableTimer();
                    }
                }

                // The current document window has its own ribbon, so that ribbon is re-enabled and
                // refreshed separately, and only when such a window exists.
                Ribbon.EnabledRibbon();
                if (CurrentProjectFileWindow != null)
                    CurrentProjectFileWindow.Ribbon.EnabledRibbon();


                RefreshRibbon();

                if (CurrentProjectFileWindow != null)
                    CurrentProjectFileWindow.RefreshRibbon();


                Application.DoEvents();
            }
        }

        #region skin methods

        public override void UpdateApperance()
        {
            base.UpdateApperance();
        }

        /// <summary>
        /// Takes the colour of the dock window skin element from the top-left pixel of its image.
        /// If the image is missing, is not a bitmap, or reading it fails, the colour falls back to
        /// white.
        /// </summary>
        public Color GetSkinColor()
        {
            Skin color = DockingSkins.GetSkin((ISkinProvider)LookAndFeel);

            SkinElement skinElement;
            string dockWindow = DockingSkins.SkinDockWindow;
            skinElement = color[dockWindow];

            try
            {
                Bitmap image = skinElement.Image.Image as Bitmap;
                if (image != null)
                    return image.GetPixel(0, 0);
            }
            catch
            {
            }

            return Color.White;
        }
        /// <summary>
        /// Compares names with exact, case-sensitive equality against every registered skin.
        /// </summary>
        public static bool SkinExists(string name)
        {
            foreach (SkinContainer skin in SkinManager.Default.Skins)
                if (skin.SkinName == name)
                {
                    return true;
                }
            return false;
        }

        private void InitializeSkins()
        {
        }

        private void InitSkinGallery()
        {
        }

        
        /// <summary>
        /// Paints a preview of the button's current skin. The group panel and border fill the whole
        /// bitmap, then the button face is drawn inset by indent on every side. For width 100,
        /// height 40 and indent 4, the face sits at (4,4) with size 92 by 32. The returned bitmap
        /// is not disposed here.
        /// </summary>
        private Bitmap GetSkinImage(SimpleButton button, int width, int height, int indent)
        {
            Bitmap skinImage = new Bitmap(width, height);
            using (Graphics gr = Graphics.FromImage(skinImage))
            {
                StyleObjectInfoArgs ee = new StyleObjectInfoArgs(new GraphicsCache(gr));
                ee.Bounds = new Rectangle(0, 0, width, height);
                button.LookAndFeel.Painter.GroupPanel.DrawObject(ee);


                button.LookAndFeel.Painter.Border.DrawObject(ee);

                ee.Bounds = new Rectangle(indent, indent, width - (2 * indent), height - (2 * indent));

                button.LookAndFeel.Painter.Button.DrawObject(ee);
            }
            return skinImage;
        }
        /// <summary>
        /// Changes only the Skin field of the registration data and writes the whole record back
        /// through ConfigFile.
        /// </summary>
        private void SaveSkinStyle(string skinName)
        {
            var loginData = ConfigFile.GetRegistrationData();
            loginData.Skin = skinName;

            ConfigFile.SetRegistrationData(loginData);
        }

        private void OnPaintStyleClick(object sender, ItemClickEventArgs e)
        {
        }
        private void iPaintStyle_Popup(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The steps run in a fixed order. The skin is applied globally first. Then the default
        /// look-and-feel flags are set so controls follow it instead of the Windows XP theme. Next
        /// the name is saved, and only after that does RaiseSkinChanged notify listeners.
        /// </summary>
        private void SetApplicationSkinStyle(string skinName)
        {
            SetProgressText("Ustawianie stylu...");
            UserLookAndFeel.Default.SetSkinStyle(skinName);

            SetProgressText("Ustawianie stylu okna...");

            SetProgressText("Ustawianie stylu menu plik...");

            UserLookAndFeel.Default.UseDefaultLookAndFeel = true;
            UserLookAndFeel.Default.UseWindowsXPTheme = false;


            SetProgressText("Zapisanie stylu...");
            SaveSkinStyle(skinName);

            SetProgressText("Aktualizacja interfejsu użytkownika...");
            RaiseSkinChanged();
        }

        
        #endregion
        #region UpdateData

        /// <summary>
        /// These display values are filled in by CheckForUpdatesWorker_RunWorkerCompleted and keep
        /// their default values until the first check finishes.
        /// </summary>
        public string UpdateHeader { get; private set; }
        public string UpdateInfo { get; private set; }
        public Bitmap UpdateImage { get; private set; }
        public Color UpdateColor1 { get; private set; }
        public Color UpdateColor2 { get; private set; }
        /// <summary>
        /// Holds the last completed check, including the download addresses. UpdateNow reads it, so
        /// it has no value before a check has finished.
        /// </summary>
        internal VelvenexUpdateInfo UpdateStatusInfo { get; private set; }
        private void InitializeCheckForUpdatesWorker()
        {
            // The worker is created and wired only once, and later calls reuse it.
            if (CheckForUpdatesWorker == null)
            {
                CheckForUpdatesWorker = new BackgroundWorker();
                CheckForUpdatesWorker.WorkerReportsProgress = true;
                CheckForUpdatesWorker.WorkerSupportsCancellation = true;
                CheckForUpdatesWorker.DoWork += CheckForUpdatesWorker_DoWork;
                CheckForUpdatesWorker.RunWorkerCompleted += CheckForUpdatesWorker_RunWorkerCompleted;
                CheckForUpdatesWorker.ProgressChanged += CheckForUpdatesWorker_ProgressChanged;
            }
        }

        private void CheckForUpdatesWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            
        }

        private void CheckForUpdatesWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Result is the VelvenexUpdateInfo built by DoWork. Status None has no case here and
            // would leave the previous texts in place, but DoWork never produces it.
            UpdateStatusInfo = (VelvenexUpdateInfo)e.Result;

            switch (UpdateStatusInfo.Status)
            {
                case VelvenexUpdateStaus.NeedToUpdate:
                    UpdateHeader = "Pobierz i zainstaluj aktualizacje";
                    UpdateInfo = "Dostępna jest aktualizacja Edytora Aktów Prawnych XML. Kliknij link \"Aktualizuj teraz...\" i zaktualizuj Edytor Aktów Prawnych XML do najnowszej wersji";
                    UpdateImage = Resources.NeedToUpdate;
                    UpdateColor1 = Color.FromArgb(240, 169, 1);
                    UpdateColor2 = Color.FromArgb(254, 199, 61); 
                    break;
                case VelvenexUpdateStaus.ActualVersion:
                    UpdateHeader = "Edytor Aktów Prawnych XML jest aktualny";
                    UpdateInfo = "Nie ma do pobrania żadnych nowych aktualizacji. Pracujesz na najnowszej wersji tego oprogramowania.";
                    UpdateImage = Resources.NeedToUpdate2;
                    UpdateColor1 = Color.FromArgb(22, 118, 20);
                    UpdateColor2 = Color.FromArgb(64, 177, 60);
                    break;
                case VelvenexUpdateStaus.Error:
                    UpdateHeader = "Nie można pobrać informacji o aktualizacji";
                    UpdateInfo = "Usługa aktualizacji nie jest dostępna. Prawdopodobnie ten komputer nie jest podłaczony do internetu, lub nie ustawionio opcji serwera Proxy.";
                    UpdateImage = Resources.NeedToUpdate3;
                    UpdateColor1 = Color.FromArgb(172, 1, 0);
                    UpdateColor2 = Color.FromArgb(220, 1, 0);
                    break;
            }
        }

        private void CheckForUpdatesWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so it only builds a result object and touches no
            // controls.
            VelvenexUpdateInfo info = new VelvenexUpdateInfo();
            string error = string.Empty;
            info.Status = getUpdateStatus();
            // Both addresses are requested with showMessages false, so no message box is shown
            // from this thread and a failed address is null. Error keeps the value from the
            // second, ZIP, call.
            info.MSI = getUpdateUrl(info.Status, VelvenexUpdateInstallerType.MSI, false, out error);
            info.ZIP = getUpdateUrl(info.Status, VelvenexUpdateInstallerType.ZIP, false, out error);
            info.Error = error;
            e.Result = info;
        }



        public enum VelvenexUpdateStaus
        {
            None = -1,
            NeedToUpdate = 0,
            ActualVersion = 1,
            Error = 100
        }

        #region getUpdateStatus
        private VelvenexUpdateStaus getUpdateStatus()
        {
            try
            {
                using (UpdateServer.UpdateService service = new VELVENEX.UI.UpdateServer.UpdateService())
                {
                    service.Proxy = ProxyData.GetProxy();

                    var updateInfo = new AssemblyInformation(Assembly.GetExecutingAssembly()).Version + "|" + Program.ApplicationType.GetDescription().Replace(" ", ".");
                    updateInfo = Convert.ToBase64String(Encoding.UTF8.GetBytes(updateInfo));

                    var xml = string.Empty;
                    // The xml reply is not used here; only the boolean result decides the status.
                    if (service.NeedToUpdate(updateInfo, out xml))
                    {
                        return VelvenexUpdateStaus.NeedToUpdate;
                    }
                    return VelvenexUpdateStaus.ActualVersion;
                }
            }
            catch
            {
                return VelvenexUpdateStaus.Error;
            }
        }
        #endregion

        #region getUpdateURL
        /// <summary>
        /// Builds the download address for the chosen installer type. An up-to-date program needs
        /// no service call, because the address is made from its own version. For any other status
        /// the service is asked for the newest address, and a new address is built from it with the
        /// requested extension. Errors end in null, with a message box only when showMessages is
        /// true.
        /// </summary>
        private string getUpdateUrl(VelvenexUpdateStaus status, VelvenexUpdateInstallerType type, bool showMessages, out string error)
        {
            error = string.Empty;

            if (status == VelvenexUpdateStaus.ActualVersion)
            {
                return
                    "http://download.vendor.example/velvenex." + new AssemblyInformation(Assembly.GetExecutingAssembly()).Version +
                    (type == VelvenexUpdateInstallerType.ZIP ? ".zip" : ".msi");
            }

            try
            {
                using (var service = new VELVENEX.UI.UpdateServer.UpdateService())
                {
                    service.Proxy = ProxyData.GetProxy();
                    // Unlike getUpdateStatus, this request always sends APXType.XmlEditorPlus as
                    // the type, whatever Program.ApplicationType is.
                    var updateInfo = new AssemblyInformation(Assembly.GetExecutingAssembly()).Version + "|" +
                                     APXType.XmlEditorPlus.GetDescription().Replace(" ", ".");
                    updateInfo = Convert.ToBase64String(Encoding.UTF8.GetBytes(updateInfo));

                    var xml = service.Download(updateInfo, out error);
                    // A non-empty error text from the service becomes an exception, so every
                    // failure goes through the same catch.
                    if (!string.IsNullOrEmpty(error))
                    {
                        throw new Exception(error);
                    }

                    if (string.IsNullOrEmpty(xml))
                        throw new Exception("ERR:Nie udało się pobrać najnowszej wersji programu!");

                    // Remove is given the reply together with the fixed address prefix and both
                    // extensions. An empty result counts as an unknown version and is treated as a
                    // failure.
                    var newestVersion = xml
                        .Remove(
                        "http://download.vendor.example/velvenex.",
                        ".zip", ".msi");
                    if (string.IsNullOrEmpty(newestVersion))
                        throw new Exception("ERR:Nie można ustalić najnowszej wersji aplikacji!");

                    // A reply that contains .exe is returned as it is, so the requested installer
                    // type has no effect on it.
                    if (xml.Contains(".exe"))
                        return xml;

                    return
                        "http://download.vendor.example/velvenex." + newestVersion +
                        (type == VelvenexUpdateInstallerType.ZIP ? ".zip" : ".msi");
                }
            }
            catch (Exception ex)
            {
                if (showMessages)
                {
                    VelvenexMessageBox.ShowException(ex);
                }
            }
            return null;
        }
        #endregion

        #region CheckForUpdates
        /// <summary>
        /// Starts a run only when the worker is idle, because RunWorkerAsync throws while a run is
        /// in progress. A call made during a check is dropped.
        /// </summary>
        private void CheckForUpdates()
        {
            InitializeCheckForUpdatesWorker();
            if (!CheckForUpdatesWorker.IsBusy)
                CheckForUpdatesWorker.RunWorkerAsync();
        }



        /// <summary>
        /// Any value other than ZIP, MSI included, gives the .msi extension in getUpdateUrl.
        /// </summary>
        public enum VelvenexUpdateInstallerType
        {
            ZIP = 1,
            MSI = 0
        }

        /// <summary>
        /// Carries the check result from the worker thread to the completed handler.
        /// </summary>
        internal class VelvenexUpdateInfo
        {
            public VelvenexUpdateStaus Status { get; set; }
            public string ZIP { get; set; }
            public string MSI { get; set; }
            public string Error { get; set; }
        }
        #endregion

        #endregion

        private void btnHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowAboutBox();
        }
        
        /// <summary>
        /// Keeps a single About window: if one is already open it is activated instead of creating
        /// another.
        /// </summary>
        internal void ShowAboutBox()
        {
            if (MdiChildren != null)
            {
                foreach (Form form in MdiChildren)
                {
                    if (form is About)
                    {
                        form.Activate();
                        return;
                    }
                }
            }
            About about = new About();
            about.MdiParent = this;
            about.Show();
        }

        /// <summary>
        /// Needs a finished update check in UpdateStatusInfo and refuses to run while documents are
        /// open. It writes the embedded updater executable to the default configuration directory.
        /// It then starts the updater with two quoted arguments, the ZIP address and this
        /// assembly's folder, and closes the main form.
        /// </summary>
        public void UpdateNow()
        {
            if (DocumentsCount > 0)
            {
                VelvenexMessageBox.ShowInformation("Przed rozpoczęciem aktualizacji, zamknij wszystkie otwarte dokumenty.");
                return;
            }

            try
            {
                var _executePath = Path.Combine(ConfigFile.DEFAULT_DIRECTORY, "VELVENEX.Update.UI.exe");
                StreamExtension.ToFile(_executePath, Resources.VELVENEX_Update_UI);
                if (!string.IsNullOrEmpty(UpdateStatusInfo.Error)) throw new Exception(UpdateStatusInfo.Error);
                var updateUrl = UpdateStatusInfo.ZIP;

                if (string.IsNullOrEmpty(updateUrl)) throw new Exception("ERR:Nie można pobrać informacji o pliku aktualizacji!");
                Process.Start(new ProcessStartInfo(_executePath)
                {
                    Arguments = "\"" + updateUrl + "\" \"" + Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\""

                });
                // ShowCloseDialog is cleared before Close is called.
                this.ShowCloseDialog = false;
                Close();

            }
            catch (Exception ex)
            {
                // The text before the first colon selects the message box. ERR shows the exception
                // with the text after the colon, INFO shows that text as information, and anything
                // else shows the whole exception. For ERR:No file the box shows No file, and any
                // text after a second colon is cut off.
                var _message = ex.Message.Split(':');
                if (_message != null)
                {
                    if (_message.Length > 1)
                    {
                        if(_message[0] == "ERR")
                            VelvenexMessageBox.ShowException(ex, _message[1]);
                        else if (_message[0] == "INFO")
                            VelvenexMessageBox.ShowInformation(_message[1]);
                        else VelvenexMessageBox.ShowException(ex);

                    }
                    else VelvenexMessageBox.ShowException(ex);

                }
                else VelvenexMessageBox.ShowException(ex);
            }
        }

        private void btnMINERO_ItemClick(object sender, ItemClickEventArgs e)
        {
            runMINERO();
        }
        private void runMINERO()
        {
            Process.Start("http://vendor.example/Login.aspx");
        }

        /// <summary>
        /// Only ProjectFileWindow children count, so an open About window does not make this true.
        /// </summary>
        public bool HasOpenedDocuments
        {
            get
            {
                foreach (Form form in MdiChildren)
                {
                    if (form is ProjectFileWindow)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private void ribbonPageGroup9_CaptionButtonClick(object sender, RibbonPageGroupEventArgs e)
        {
            runMINERO();
        }

        /// <summary>
        /// Starts the office-mailbox wizard only when no document windows are open. The running
        /// flag blocks a second start while this handler runs, and finally clears it even after an
        /// error.
        /// </summary>
        private void btnMineroProposal4_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (btnMineroProposal4_Running) return;
            if (HasOpenedDocuments)
            {
                VelvenexMessageBox.ShowWarning("Istnieją otwarte dokumenty aktów prawnych.\r\nZamknij wszystkie dokumenty i spróbuj ponownie.");
                return;
            }

            try
            {
                btnMineroProposal4_Running = true;
                // Log files go to a folder under the user's local application data.
                SolmerenLogger.DirectoryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VELVENEX");

                var legislativebodies = new System.Collections.Generic.List<LegislativeBody>();
                foreach (var legislativeBodyData in ConfigFile.LegislativeBodyList)
                {
                    // Only bodies with both a nominative and a genitive name are passed on;
                    // incomplete entries are skipped.
                    if (!string.IsNullOrEmpty(legislativeBodyData.NameGenitive) &&
                        !string.IsNullOrEmpty(legislativeBodyData.NameNominative))
                    {
                        legislativebodies.Add(new LegislativeBody(legislativeBodyData.NameNominative, legislativeBodyData.NameGenitive));
                    }
                }

                var regData = ConfigFile.GetRegistrationData();
                var autoLogin = ConfigFile.GetAutoLoginData();
                var proxi = ConfigFile.GetProxyData();

                var authData = new ServiceAuthorizationData(regData.DbName, autoLogin.Login, autoLogin.EncryptedPassword);
                // Copies the stored proxy data field by field into the wizard's own settings type,
                // with CustomProxy mapped to UseCustomProxy.
                var proxySettings = new ProxySettings
                {
                    Address = proxi.Address,
                    BypassProxyOnLocal = proxi.BypassProxyOnLocal,
                    CredentialsType = proxi.CredentialsType,
                    Domain = proxi.Domain,
                    Password = proxi.Password,
                    Port = proxi.Port,
                    UseCustomProxy = proxi.CustomProxy,
                    UseProxy = proxi.UseProxy,
                    UserName = proxi.UserName
                };

                // The wizard is given the active skin name.
                var controller = new OfficeMailboxController(authData, legislativebodies, proxySettings)
                {
                    SkinStyle = DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName
                };
                controller.ShowWizard();
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
            finally
            {
                btnMineroProposal4_Running = false;
            }
           
        }

        private void btnMineroProposal_ItemClick(object sender, ItemClickEventArgs e)
        {

        }


    }
}
