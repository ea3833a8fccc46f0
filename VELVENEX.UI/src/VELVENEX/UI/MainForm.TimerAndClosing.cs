/*
 * Keeps the main window's ribbon, status bar and lifetime in step with the application state. A
 * timer tick disables the timer and skips its work while the form is closing, a wait form is up,
 * or a project is opening or saving. On the start page it refreshes the update and FAQ panels. In
 * its finally block it rotates between freeing memory, showing memory use and updating the
 * connection label, then turns the timer back on. For network installations a watcher on the
 * license folder re-reads the license on each change and shuts the application down once this
 * computer is no longer listed. Closing runs through cancelCloseMainForm, which sets IsClosing,
 * stops the timer and saves the skin and recent-file list; FormClosed then deletes temporary files
 * and signs the network user out.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.WindowsForms.SolmerenSkinControl;
using System.Diagnostics;
using Solmeren.Xml.XmlEvent;
using System.Xml.Serialization;
using Solmeren.ProjectsCommon.LegalAct.Lic;
using Solmeren.Database.MsSql;
using System.Data;
using System.Data.SqlClient;
using Solmeren.Common;
using DevExpress.LookAndFeel;
using Solmeren.ProjectsCommon.VELVENEX;
using VELVENEX.Configuration;
using System.Security.Principal;
using VELVENEX.Configuration.ConfigFileElements;
using Solmeren.Security;
using VELVENEX.Project;
using VELVENEX.Project.Excel;
using Solmeren.Excel;
using System.IO;
using System.Linq.Expressions;
using System.Reflection;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Solmeren.Project.ExcelRaport;
using Solmeren.WindowsForms.Splash;
using System.Threading;
using VELVENEX.Project.ProjectStructure;
using System.Windows;
using Solmeren.Zipx;
using Microsoft.Win32;
using VELVENEX.Project.Zipx;

namespace VELVENEX.UI
{
    public partial class MainForm : VelvenexBaseRibbonForm
    {
        /// <summary>
        /// Shows the buy button only in the Standard edition and the two import buttons only
        /// outside it. Hides the communication group when the administrative data asks for it, then
        /// hands the save, close and copy buttons to RefreshRibbon_CommonButtons. The finally block
        /// pumps the message queue so the changed ribbon repaints even when a setter throws; the
        /// exception still propagates after that.
        /// </summary>
        private void RefreshRibbon_rpMainPage(APXType appType, bool showSkins)
        {
            try
            {
                btnBuyNow.Visibility = appType == APXType.Standard ? BarItemVisibility.Always : BarItemVisibility.Never;

                btnImportBestia.Visibility = appType != APXType.Standard ? BarItemVisibility.Always : BarItemVisibility.Never;
                btnImportXml.Visibility = appType != APXType.Standard ? BarItemVisibility.Always : BarItemVisibility.Never;

                // AdministrativeData is loaded lazily from the configuration on first access, so
                // this line may be the one that reads it.
                rgCommunicationModule.Visible = AdministrativeData.HideMK ? false : true;
                btnSendMessage.Visibility = Program.IsInternetConnected ? BarItemVisibility.Always : BarItemVisibility.Never;

                // konfiguracja widoczności utworzonych przycisków
                rgProjectWorkGroup.Visible = false;
                rgProject.Visible = true;

                RefreshRibbon_CommonButtons(appType, showSkins);
            }
            finally
            {
                Application.DoEvents();
            } 
        }

        /// <summary>
        /// Close, save and save-as are enabled only when both the project object and its control
        /// exist and the control is not in the middle of a save. Copying needs only the project
        /// object. The appType and showSkins parameters are not read here.
        /// </summary>
        private void RefreshRibbon_CommonButtons(APXType appType, bool showSkins)
        {
            try
            {
                btnCloseProject.Enabled = (CurrentProjectObject != null && CurrentProjectControl != null && !CurrentProjectControl.Saving ? true : false);

                btnSaveLapx.Enabled = (CurrentProjectObject != null && CurrentProjectControl != null && !CurrentProjectControl.Saving ? true : false);
                btnSaveLapx.Visibility = BarItemVisibility.Always;

                btnSaveAs.Enabled = (CurrentProjectObject != null && CurrentProjectControl != null && !CurrentProjectControl.Saving ? true : false);

                btnCopyProject.Enabled = (CurrentProjectObject == null ? false : true);
            }
            finally
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// rgOpenedProjects is visible only when DocumentsCount is positive. rpFiles is visible
        /// when there is a document window or when there are no MDI children at all, so it is
        /// hidden only when every child is some other window. Example: one ProjectFileWindow open
        /// gives count 1, so both are shown; only the start page open gives count 0 and Length 1,
        /// so rpFiles is hidden.
        /// </summary>
        private void RefreshRibbon_QuickButtons(APXType appType, bool showSkins)
        {
            try
            {
                iPaintStyle.Visibility = showSkins ? BarItemVisibility.Always : BarItemVisibility.Never;

                btnCloseProject.Enabled = (CurrentProjectObject != null && CurrentProjectControl != null && !CurrentProjectControl.Saving ? true : false);

                int count = 0;
                if (this.MdiChildren != null)
                {
                    btnCloseAllWindows.Enabled = (this.MdiChildren.Length == 0 ? false : true);

                    count = DocumentsCount;
                    rgOpenedProjects.Visible = (count > 0 ? true : false);
                    rpFiles.Visible = (count > 0 || this.MdiChildren.Length == 0 ? true : false);
                }
                else
                {
                    btnCloseAllWindows.Enabled = false;
                }
            }
            finally
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// The document options button is shown only while the active MDI child is a
        /// ProjectFileWindow. The skins group is always hidden by this method. Add-ons and the RTF
        /// editor appear only outside the Standard edition.
        /// </summary>
        private void RefreshRibbon_rpWorkgroup(APXType appType, bool showSkins)
        {
            try
            {
                // opcja pozwalająca na dostęp do ustawień na zakładce  "Narzędzia"
                btnDocumentOptions.Visibility = (this.ActiveMdiChild != null && this.ActiveMdiChild is ProjectFileWindow ? BarItemVisibility.Always : BarItemVisibility.Never);

                rgSkins.Visible = false;
                rgAddOns.Visible = (appType == APXType.Standard ? false : true);

                btnOpenRtfEditor.Visibility = appType != APXType.Standard ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
            finally
            {
                Application.DoEvents();
            }
        }

        #region MainForm Load - Timer Events

        /// <summary>
        /// DoTimer calls this first so that no second tick is dispatched while the current one
        /// pumps messages through Application.DoEvents in ShowMemoryUsage.
        /// </summary>
        internal void DisableTimer()
        {
            timer.Enabled = false;
        }

        internal void EnableTimer()
        {
            timer.Enabled = true;
        }

        private void TimerTick(object sender, EventArgs e)
        {
            DoTimer();
        }

        /// <summary>
        /// Every early return still passes through the finally block, so the memory and connection
        /// cycle advances and the timer is re-enabled on each tick, whichever branch was taken.
        /// </summary>
        private void DoTimer()
        {
            try
            {
                DisableTimer();

                // While closing or while a wait form is shown, the tick only keeps the wait cursor
                // up and does no UI work.
                if (IsClosing || WaitForm.IsVisible())
                {
                    Cursor.Current = Cursors.WaitCursor;
                    return;
                }

                // uniemożliwia kliknięcie przycisku ZAPISZ podczas otwierania projektu
                if (CurrentProjectObject != null && CurrentProjectControl == null)
                {
                    return;
                }

                if (CurrentProjectObject != null && CurrentProjectControl != null && CurrentProjectControl.Saving)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    return;
                }

                // Runs only while the start page is the active child. The update panel is filled
                // when support is available and an update image exists, and it is brought forward
                // when the update status is Ok. The FAQ tab is redrawn with the question currently
                // selected.
                if (this.ActiveMdiChild != null && this.ActiveMdiChild == StartPage)
                {
                    if (ConfigFile.GetSupport(Program.IsInternetConnected) == APXSupport.Yes && UpdateImage != null)
                    {
                        StartPage.SetUpdatePanel();
                    }

                    StartPage.SetTabFaq(StartPage.QuestionIsSelected);

                    if (ConfigFile.GetSupport(Program.IsInternetConnected) == APXSupport.Yes && UpdateStatusInfo.Status == UpdateInfo.UpdateStatus.Ok)
                    {
                        StartPage.SelectUpdatePanel();
                    }
                    return;
                }                
            }
            catch (Exception ex)
            {
                // Failures are logged instead of shown, so a tick that keeps failing does not open
                // a dialog on every interval.
                ConfigFile.LogException("Błąd w cyklu głównego zegara", ex);
            }
            finally
            {
                // MemoryPerformanceCount drives a repeating cycle. At 0 or above 15 memory is
                // cleared, the counter is reset to 0 and then incremented to 1. For values 1 to
                // 15, those not divisible by 5 refresh the memory label, while 5, 10 and 15
                // refresh the connection label. Trace: the first tick clears, ticks at 1 to 4 show
                // memory, 5 shows the connection, and so on up to 15; at 16 memory is cleared
                // again. After the first tick, memory is cleared once every 16 ticks.
                if (MemoryPerformanceCount > 15 || MemoryPerformanceCount == 0)
                {
                    // Memory is not cleared while ProjectFileWindow.IsSiging is true, but the
                    // counter is still reset, so the cycle starts over anyway.
                    if(!ProjectFileWindow.IsSiging)
                        clearMemory();
                    MemoryPerformanceCount = 0;
                }
                else
                {
                    if (MemoryPerformanceCount % 5 != 0)
                    {
                        ShowMemoryUsage();
                    }
                    else
                    {
                        SetIsConnectedLabel();
                    }
                }
                MemoryPerformanceCount++;

                EnableTimer();
            }
        }

        /// <summary>
        /// Assigns only when the value differs, so repeated calls with the current value leave the
        /// form untouched.
        /// </summary>
        private void SetControlBox(bool value)
        {
            if (this.ControlBox != value)
            {
                this.ControlBox = value;
            }
        }

        /// <summary>
        /// The break after the first match makes the result 1 when any ProjectFileWindow or
        /// WebBrowserForm child exists and 0 otherwise. RefreshRibbon_QuickButtons only compares it
        /// with zero.
        /// </summary>
        internal int DocumentsCount
        {
            get
            {
                int count = 0;
                foreach (Form frm in this.MdiChildren)
                {
                    if (frm is ProjectFileWindow || frm is WebBrowserForm)
                    {
                        count++;
                        break;
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// tm_Busy drops a tick that arrives while the previous one is still hiding the ribbon key
        /// tips. Errors from the key-tip manager are ignored, and the flag is cleared in finally so
        /// the next tick can run.
        /// </summary>
        private void tm_Tick(object sender, EventArgs e)
        {
            if (tm_Busy)
                return;
            try
            {
                tm_Busy = true;
                Ribbon.KeyTipManager.HideKeyTips();
            }          
            catch
            {
            }
            finally
            {
                tm_Busy = false;
            }
        }

        #endregion

        #region Green Desktop Memory Usage

        /// <summary>
        /// paso starts at 1024^3 = 1073741824 and is divided by 1024 for each suffix, and the first
        /// unit the value strictly exceeds is used. Example: 5242880 is not above 1073741824 but is
        /// above 1048576, so it prints "5 MB". Exactly 1024 fails the KB test because the
        /// comparison is strict and prints "1024 b". 0 and 1 fall through to "0 b". The "##.##"
        /// format keeps all integer digits and at most two decimals.
        /// </summary>
        [DebuggerStepThrough]
        private string FormatBytes(long bytes)
        {
            string[] Suffix = { "GB", "MB", "KB", "b" };                      // Longs run out around EB
            long paso = (long)(Math.Pow(1024, Suffix.Length - 1));
            foreach (string suffix in Suffix)
            {
                if (bytes > paso)
                {

                    return string.Format("{0:##.##} {1}", decimal.Divide(bytes, paso), suffix);
                }
                paso = paso / 1024;
            }
            return "0 b";
        }

        /// <summary>
        /// Skipped while a wait form is up or the form is closing. The label shows the process
        /// working set, or the managed heap size when no process object is returned. Errors are
        /// swallowed so the timer's finally block is never interrupted from here.
        /// </summary>
        private void ShowMemoryUsage()
        {
            try
            {
                if (!WaitForm.IsVisible() && !IsClosing)
                {
                    Application.DoEvents();
                    var p = Process.GetCurrentProcess();
                    if (p != null)
                    {
                        lblMemoryUsage.Caption = FormatBytes(p.WorkingSet64);
                    }
                    else
                    {
                        lblMemoryUsage.Caption = FormatBytes(GC.GetTotalMemory(false));
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The label is refreshed right after clearing so it shows the usage after
        /// Utils.ClearMemory has run.
        /// </summary>
        internal void clearMemory()
        {
            Utils.ClearMemory();
            ShowMemoryUsage();
        }

        #endregion

        #region Monitorowanie pliku licencji sieciowej

        /// <summary>
        /// Acts only for the network edition and only while LicWatcher.Path is still empty, so a
        /// second call does not subscribe the handlers twice. The whole folder of the network
        /// license file is watched, and changes, creations, deletions and renames all go to one
        /// handler. A missing folder is reported and leaves the watcher unconfigured.
        /// </summary>
        internal void InitializeLicWatcher()
        {
            if (Program.ApplicationType == APXType.Network && string.IsNullOrEmpty(LicWatcher.Path))
            {
                string licFoldestPath = Path.GetDirectoryName(Program.NetworkLicenseFilePath);
                if (Directory.Exists(licFoldestPath))
                {
                    LicWatcher.Path = licFoldestPath;
                    LicWatcher.Changed += new FileSystemEventHandler(LicWatcher_Changed);
                    LicWatcher.Created += new FileSystemEventHandler(LicWatcher_Changed);
                    LicWatcher.Deleted += new FileSystemEventHandler(LicWatcher_Changed);
                    LicWatcher.Renamed += new RenamedEventHandler(LicWatcher_Changed);
                }
                else
                {
                    VelvenexMessageBox.ShowException(new Exception("Nie znaleziono folderu:\r\n" + licFoldestPath + "\r\nW celu monitorowania pliku licencji!"));
                }
            }
        }

        /// <summary>
        /// Metoda sprawdza czy uzytkownik nie został usunięty w płynnej pracy aplikacji z pliku licencji.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LicWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            if (Program.ApplicationType == APXType.Network)
            {
                try
                {
                    // Refreshes the network user list on the start page first. Any failure there
                    // is ignored, so the license check below still runs.
                    if (StartPage != null)
                    {
                        StartPage.ShowNetworkUserList();
                    }
                }
                catch { }

                // A failed read of the license file is retried after a 500 ms pause, up to MRU_MAX
                // more times, giving a file that is briefly in use by its writer another chance.
                // After the last failure the exception is logged and the handler gives up. With
                // MRU_MAX equal to N, at most N+1 reads are made.
                int _loop = MRU_MAX;
                while (true)
                {
                    try
                    {
                        LicFile licFile = new LicFile(Program.NetworkLicenseFilePath);
                        bool computerExists = licFile.ComputerExists();
                        // The shutdown happens only when this computer is missing from the license
                        // and the form is not disposed, closing or aborting. Each open
                        // ProjectFileWindow is saved and then aborted before the main form closes.
                        if (!computerExists && !IsDisposed && !IsClosing && !AbortNow)
                        {
                            VelvenexMessageBox.ShowWarning("UWAGA!!!\r\nAdministrator usunął Cię z listy aktywnych użytkowników.\r\nWszystkie otwarte dokumenty zostaną zamknięte.\r\nAplikacja kończy pracę w trybie natychmiastowym.", this);
                            foreach (Form frm in this.MdiChildren)
                            {
                                if (frm is ProjectFileWindow)
                                {
                                    ((frm as ProjectFileWindow)).SaveLapxFile(SaveType.Save);
                                    ((frm as ProjectFileWindow)).AbortNow();
                                }
                            }
                            WaitForm.Hide();
                            Application.DoEvents();
                            // Clearing ShowCloseDialog makes cancelCloseMainForm skip the
                            // confirmation question. The close can still be refused there when
                            // IsClosing or CloseCancel is set.
                            this.ShowCloseDialog = false;
                            this.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        if (_loop > 0)
                        {
                            _loop--;
                            Thread.Sleep(500);
                            Application.DoEvents();
                            continue;
                        }
                        ConfigFile.LogException(ex);
                    }
                    // Reached after a successful pass or after the final logged failure; the loop
                    // repeats only through the continue in the catch block.
                    break;
                }
            }
        }

        #endregion

        private void btnRenewLicense_ItemClick(object sender, ItemClickEventArgs e)
        {
            RenewForm.RenewNow();
        }

        private void btnBuyNowMenu_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the offer page through the shell in the default browser.
            System.Diagnostics.Process.Start("https://www.vendor.example/OfferRequest.aspx?Name=etjxml");
        }

        private void btnBuyNow_ItemClick(object sender, ItemClickEventArgs e)
        {
            BuyNowForm.BuyNow();
        }

        private void btnDocumentation_ItemClick(object sender, ItemClickEventArgs e)
        {
            AssemblyInformations.ShowApplicationDocumentation(new Solmeren.CommonClasses.AssemblyInformation(Assembly.GetExecutingAssembly()));
        }

        /// <summary>
        /// The clicked item's Description names a file inside the Exercises folder of the
        /// application directory, which is opened through AssemblyInformations.
        /// </summary>
        private void btnDocumentation_OtherFiles_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item != null)
            {
                AssemblyInformations.RunApplicationFile(new Solmeren.CommonClasses.AssemblyInformation(Assembly.GetExecutingAssembly()), "Exercises\\" + e.Item.Description);
            }
        }

        /// <summary>
        /// Builds one ribbon button for each subfolder of Exercises next to the application. A
        /// folder counts only if it contains Exercise.pdf. The number is the folder name with the
        /// "Exercise_" prefix removed, and number "0" gets the introductory caption.
        /// </summary>
        private void getExercises()
        {
            Solmeren.CommonClasses.AssemblyInformation asi = new Solmeren.CommonClasses.AssemblyInformation(Assembly.GetExecutingAssembly());
            string exercisesPath = Path.Combine(asi.ApplicationDir, "Exercises");
            if (Directory.Exists(exercisesPath))
            {
                string[] directories = Directory.GetDirectories(exercisesPath);

                foreach (string path in directories)
                {
                    string pdfFile = Path.Combine(path, "Exercise.pdf");
                    string txtFile = Path.Combine(path, "Exercise.txt");

                    if (File.Exists(pdfFile))
                    {
                        DirectoryInfo dir = new DirectoryInfo(path);
                        string num = dir.Name.Replace("Exercise_", string.Empty);
                        string title = "Ćwiczenie " + (num == "0" ? "wprowadzające" : num);

                        DevExpress.Utils.SuperToolTip superToolTip = new DevExpress.Utils.SuperToolTip();
                        // The tooltip title is fixed from the number here. If Exercise.txt exists,
                        // its content then replaces title, so the tooltip body and the button
                        // caption use the text file while this title keeps the numbered text.
                        superToolTip.Items.AddTitle(title);
                        
                        if (File.Exists(txtFile))
                        {
                            title = File.ReadAllText(txtFile, Encoding.UTF8);
                        }

                        DevExpress.Utils.ToolTipItem item = new DevExpress.Utils.ToolTipItem
                        {
                            Text = "<b>" + title + ".</b>\r\nRozwiń menu aby otworzyć folder z plikami wejsciowymi i wyjsciowymi tego ćwiczenia.",
                            Images = (this.Ribbon.LargeImages),
                            ImageIndex = 25,
                            AllowHtmlText = DevExpress.Utils.DefaultBoolean.True,
                        };

                        superToolTip.Items.AddSeparator();
                        superToolTip.Items.Add(item);

                        BarButtonItem exercisesButton = new BarButtonItem(this.Ribbon.Manager, title);
                        exercisesButton.ImageIndex = 25;
                        exercisesButton.LargeImageIndex = 25;
                        // The button's Tag holds the PDF path and the drop-down item's Tag holds
                        // the folder path. Both share exercisesButton_ItemClick, so a click opens
                        // the PDF and the menu item opens the folder.
                        exercisesButton.Tag = pdfFile;
                        exercisesButton.ButtonStyle = BarButtonStyle.Check;
                        exercisesButton.RibbonStyle = RibbonItemStyles.SmallWithText;
                        exercisesButton.SuperTip = superToolTip;

                        PopupMenu popupMenu = new PopupMenu(this.Ribbon.Manager);
                        popupMenu.Ribbon = this.Ribbon;
                        BarButtonItem bb = new BarButtonItem(this.Ribbon.Manager, "Pliki ćwiczenia");
                        bb.ImageIndex = 26;
                        bb.LargeImageIndex = 26;
                        bb.Tag = path;
                        bb.ButtonStyle = BarButtonStyle.Default;
                        bb.RibbonStyle = RibbonItemStyles.SmallWithText;
                        bb.ItemClick += new ItemClickEventHandler(exercisesButton_ItemClick);
                        popupMenu.ItemLinks.Add(bb);
                        exercisesButton.DropDownControl = popupMenu;

                        exercisesButton.ItemClick += new ItemClickEventHandler(exercisesButton_ItemClick);
                        // The second argument begins a new link group, and only the exercise
                        // numbered "0" starts one.
                        rgExercises.ItemLinks.Add(exercisesButton, num == "0");
                    }
                }
            }
        }

        /// <summary>
        /// Hands the Tag path to the shell, which opens a PDF in its default viewer and a folder in
        /// the file browser. Items without a Tag are ignored.
        /// </summary>
        private void exercisesButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item.Tag != null)
            {
                Process.Start(e.Item.Tag.ToString());
            }
        }

        private void btnSendMessage_ItemClick(object sender, ItemClickEventArgs e)
        {
            SendMessageForm.SendMessage();
        }

        /// <summary>
        /// When true, cancelCloseMainForm refuses every close unless AbortNow is set.
        /// </summary>
        public bool CloseCancel { get; set; }

        /// <summary>
        /// Wskazuje, że wszystkie wczytane projekty zostały zamknięty i wszystkie procesy walidacji zostały zakończone,
        /// a aplikacja właśnie odbiera wybór kontynuacji zamykania aplikacji lub anulowania zamykania.
        /// </summary>
        public bool IsClosing { get; private set; }

        public bool ShowCloseDialog { get; set; }
        
        /// <summary>
        /// Set only by CloseApplication after its own call to cancelCloseMainForm has succeeded. It
        /// lets the FormClosing that follows pass without asking or saving a second time.
        /// </summary>
        public bool AbortNow { get; private set; }


        /// <summary>
        /// Keeps IsClosing and the main timer in step: closing stops the timer so DoTimer does no
        /// work during shutdown, and false restores both.
        /// </summary>
        public void setClosingAppState(bool stop)
        {
            if (stop)
            {
                IsClosing = true;
                timer.Enabled = false;
            }
            else
            {
                IsClosing = false;
                timer.Enabled = true;
            }
        }

        /// <summary>
        /// The close proceeds only when cancelCloseMainForm returns false. In that case the named
        /// window property is removed from this form's handle before it is destroyed.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool cancel = cancelCloseMainForm();
            e.Cancel = cancel;
            if (!cancel)
            {
                Solmeren.Win32.RemoveProp(this.Handle, "0500B265-0B7D-4A64-A0C3-26433A226CF3");
            }
        }

        /// <summary>
        /// Returns true to cancel the close. AbortNow bypasses every check. Once a pass has set
        /// IsClosing, any later call returns true unless AbortNow is set. CloseApplication relies
        /// on this by setting AbortNow after its own call, so the Close that follows is not
        /// refused.
        /// </summary>
        private bool cancelCloseMainForm()
        {
            if (!AbortNow)
            {
                if (IsClosing)
                {
                    return true;
                }

                if (CloseCancel)
                {
                    return true;
                }

                // The confirmation is asked only when ShowCloseDialog is true, and answering No
                // cancels the close.
                if (ShowCloseDialog && VelvenexMessageBox.ShowQuestion("Czy na pewno zakończyć działanie programu Edytora Aktów Prawnych XML ?") == DialogResult.No)
                {
                    return true;
                }

                try
                {
                    // The closing state is set before the settings are saved, so timer ticks stop
                    // while the skin and recent-file list are written.
                    setClosingAppState(true);
                    ControlBox = false;

                    Cursor.Current = Cursors.WaitCursor;
                    WaitForm.Show();

                    SetProgressText("Zapisywanie motywu...");
                    SaveSkinStyle(UserLookAndFeel.Default.ActiveSkinName);
                    SetProgressText("Zapisywanie listy otweranych plików...");
                    saveMRUList();
                    DisableTimer();
                }
                catch (Exception ex)
                {
                    // A failed save restores the control box and shows the error, but the method
                    // still returns false, so the close goes on.
                    ControlBox = true;
                    VelvenexMessageBox.ShowException(ex);
                }
                finally
                {
                    WaitForm.Hide();
                    // The "Gotowe" text hides the wait form and records the final progress text.
                    SetProgressText("Gotowe");
                    Cursor.Current = Cursors.Default;
                }
            }
            return false;
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs after the window has closed, in this order: free memory, delete the
            // application's temporary project files, sign the user out of the network license,
            // then write the closing banner to the trace log. Any error is shown in a message box.
            try
            {
                clearMemory();

                ConfigFile.Log("Kasowanie plików tymczasowych aplikacji...");
                ProjectFile.RemoveAllTempFiles();

                if (Program.ApplicationType == APXType.Network)
                {
                    ConfigFile.Log("Wypisanie użytkownika z wersji Network...");
                    Program.RemoveNetworkUserLicense();
                }

                ConfigFile.Trace("==================================================================================");
                ConfigFile.Trace(" ZAMKNIĘCIE APLIKACJI");
                ConfigFile.Trace("==================================================================================");
                ConfigFile.Trace("");
                ConfigFile.Trace("");
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
            finally
            {
                WaitForm.Hide();
                Cursor.Current = Cursors.Default;
            }
        }

        private void btnClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Asks each ProjectFileWindow to close, then counts the ones that remain. A window that
        /// refused to close keeps the application running. Only with none left and
        /// cancelCloseMainForm agreeing is AbortNow set, so the FormClosing raised by Close passes
        /// straight through.
        /// </summary>
        internal void CloseApplication()
        {
            foreach (Form item in this.MdiChildren)
            {
                if (item is ProjectFileWindow)
                {
                    (item as ProjectFileWindow).Close();
                }
            }

            int count = 0;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i] is ProjectFileWindow)
                {
                    count++;
                }
            }

            if (count == 0 && cancelCloseMainForm() == false)
            {
                AbortNow = true;
                this.Close();
            }            
        }

        /// <summary>
        /// Saves a clone through the current window. When the returned path differs from the open
        /// file, the copy is opened alongside the original. When it is the same path, the current
        /// window is aborted and the file reloaded. An empty result opens nothing. Errors are
        /// reported as a warning.
        /// </summary>
        internal void btnCopyProject_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CurrentProjectFileWindow != null && !CurrentProjectControl.Saving)
            {
                try
                {
                    string openedFilePath = CurrentFileName;
                    string resultFileName = CurrentProjectFileWindow.SaveLapxFile(SaveType.Clone);
                    if (resultFileName != openedFilePath)
                    {
                        if (!string.IsNullOrEmpty(resultFileName))   
                        {
                            LoadLapxFile(resultFileName);
                        }
                    }
                    else if (!string.IsNullOrEmpty(resultFileName))
                    {
                        CurrentProjectFileWindow.AbortNow();
                        LoadLapxFile(resultFileName);
                    }
                }
                catch (Exception ex)
                {
                    VelvenexMessageBox.ShowWarning("Błąd tworzenia kopii projektu.\r\n" + ex.Message);
                }
            }
        }

        private void btnImportNordaria_ItemClick(object sender, ItemClickEventArgs e)
        {
            ImportNordaria();
        }

        /// <summary>
        /// The import fills savedXmlProjectFilePath with the file it wrote. Only when a project
        /// came back and that file exists is the returned control closed and the saved file opened
        /// through LoadLapxFile, so a cancelled import opens nothing. The other import handlers
        /// follow the same pattern.
        /// </summary>
        internal void ImportNordaria()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // SetProgressText shows the wait form for any text other than "Gotowe", so no
                // separate WaitForm.Show is needed here.
                SetProgressText("Importwanie projektu z pliku MSWiA NORDARIA...");
                string savedXmlProjectFilePath = string.Empty;
                var projFile = ProjectFileControl.FromNORDARIA(out savedXmlProjectFilePath);
                if (projFile != null && File.Exists(savedXmlProjectFilePath))
                {
                    projFile.Close(true);
                    LoadLapxFile(savedXmlProjectFilePath);
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd podczas importowania pliku NORDARIA.\r\n" + ex.Message);
            }
            finally
            {
                WaitForm.Hide();
                SetProgressText("Gotowe");
                Cursor.Current = Cursors.Default;
            }
        }

        private void btnImportBestia_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                WaitForm.Show();
                Cursor.Current = Cursors.WaitCursor;
                SetProgressText("Importwanie projektu z pliku programu Bestia...");
                string savedXmlProjectFilePath = string.Empty;
                var projFile = ProjectFileControl.FromBestia(out savedXmlProjectFilePath);
                if (projFile != null && File.Exists(savedXmlProjectFilePath))
                {
                    projFile.Close(true);
                    LoadLapxFile(savedXmlProjectFilePath);
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd podczas importowania pliku programu Bestia.\r\n" + ex.Message);
            }
            finally
            {
                WaitForm.Hide();
                SetProgressText("Gotowe");
                Cursor.Current = Cursors.Default;
            }
        }

        private void btnImportImagesBestia_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                SetProgressText("Importowanie obrazów raportu programu Bestia...");
                string savedXmlProjectFilePath = string.Empty;
                var projFile = ProjectFileControl.FromBestiaImages(out savedXmlProjectFilePath);
                if (projFile != null && File.Exists(savedXmlProjectFilePath))
                {
                    projFile.Close(true);
                    LoadLapxFile(savedXmlProjectFilePath);
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd podczas importowania plików programu Bestia.\r\n" + ex.Message);
            }
            finally
            {
                SetProgressText("Zapisywanie projektu z pliku programu Bestia...");
                WaitForm.Hide();
                SetProgressText("Gotowe");
                Cursor.Current = Cursors.Default;
            }
        }

        private void btnImportXml_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                WaitForm.Show();
                // Pumping messages lets the wait form paint before the import blocks the UI
                // thread.
                Application.DoEvents();
                SetProgressText("Importwanie projektu z pliku XML zgodnego z NORDARIA...");
                Application.DoEvents();
                string savedXmlProjectFilePath = string.Empty;
                var projFile = ProjectFileControl.FromXML(out savedXmlProjectFilePath);
                if (projFile != null && File.Exists(savedXmlProjectFilePath))
                {
                    projFile.Close(true);
                    LoadLapxFile(savedXmlProjectFilePath);
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd podczas importowania pliku XML.\r\n" + ex.Message);
            }
            finally
            {
                SetProgressText("Zapisywanie projektu z pliku XML...");
                WaitForm.Hide();
                SetProgressText("Gotowe");
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Loaded from the configuration on first use and cached in m_AdministrativeData.
        /// frm_OptionsSaved reloads the cache after the options are saved.
        /// </summary>
        internal AdministrativeData AdministrativeData
        {
            get
            {
               if (m_AdministrativeData == null)
               {
                   m_AdministrativeData = VELVENEX.Configuration.ConfigFile.GetAdministrativeData();               
               }
               return m_AdministrativeData;  
            }
        }                

        private void btnOptions_PDF_ItemClick(object sender, ItemClickEventArgs e)
        {
            showOptionsForm(2);
        }

        internal void ShowOptionsForm()
        {
            showOptionsForm(0);
        }

        /// <summary>
        /// When an administrator password is set, the form opens only after that exact password is
        /// entered; a wrong entry or a cancelled prompt returns early. The password is checked
        /// against freshly read administrative data, not the cached property. Only one options form
        /// exists: an open one is activated and keeps its current tab, while tabIndex is used only
        /// when a new form is created.
        /// </summary>
        private void showOptionsForm(int tabIndex)
        {
            try
            {
                AdministrativeData adminData = ConfigFile.GetAdministrativeData();
                if (!string.IsNullOrEmpty(adminData.AdminPassword))
                {
                    string password = string.Empty;
                    if (SolmerenMessageBox.InputBox("Wprowadź hasło", "Wprowadź hasło dostępu do ustawień", ref password, true) == DialogResult.OK)
                    {
                        if (password != adminData.AdminPassword)
                        {
                            VelvenexMessageBox.ShowWarning("Wprowadzono niepoprawne hasło!");
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                Cursor.Current = Cursors.WaitCursor;
                WaitForm.Show();

                // The edition in use before editing is kept as a string so frm_OptionsSaved can
                // tell whether saving changed it.
                tempApplicationType = Program.ApplicationType.ToString();
                this.Ribbon.SelectedPage = rpWorkgroup;
                if (OptionsForm.Instance != null)
                {
                    OptionsForm.Instance.Activate();
                }
                else
                {
                    OptionsForm frm = new OptionsForm(this, tabIndex);
                    frm.MdiParent = this;
                    frm.OptionsSaved += new EventHandler(frm_OptionsSaved);
                    frm.Show();
                }
            }
            finally
            {
                WaitForm.Hide();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// W przypadku zmiany wersji aplikacji inicjuje ją lub ponownie inicjuje jeżeli zachodzi potrzeba
        /// </summary>
        private void frm_OptionsSaved(object sender, EventArgs e)
        {
            m_AdministrativeData = ConfigFile.GetAdministrativeData();
            if (Program.ApplicationType.ToString() != tempApplicationType && tempApplicationType == APXType.Standard.ToString())
            {
                InitializeSkins();
            }
            if (Program.ApplicationType.ToString() != tempApplicationType)
            {
                SetVersionLabel();
            }
            ConfigFile.RefreshStaticDictionaries();
            tempApplicationType = string.Empty;
        }

        #region Methods

        /// <summary>
        /// Holds the last text passed to SetProgressText, including "Gotowe".
        /// </summary>
        public string CurrentProgressText { get; set; }

        /// <summary>
        /// Jeśli text == "Gotowe" zamyka okno
        /// </summary>
        /// <param name="text"></param>
        public void SetProgressText(string text)
        {
            // A wait-form error is shown only through its inner exception; one without an inner
            // exception is swallowed. CurrentProgressText is updated either way.
            try
            {
                if (text == "Gotowe")
                {
                    WaitForm.Hide();                    
                }
                else
                {
                    WaitForm.Show(Application.ProductName, text);
                }
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                {
                    VelvenexMessageBox.ShowException(ex.InnerException);
                }
            }
            try
            {
                CurrentProgressText = text;
            }
            catch { }
        }

        #endregion
    }
}
