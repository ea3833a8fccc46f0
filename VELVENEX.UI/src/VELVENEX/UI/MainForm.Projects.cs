/*
 * Handles project files for the main MDI window: it creates new projects, opens them from dialogs,
 * drag and drop, the command line or another process, saves them, and keeps the recently used
 * files list and the ribbon in step. Every opening path ends in LoadLapxFile, which shows the wait
 * form, reuses an already open ProjectFileWindow or creates one, and then records the path in the
 * recent list. The recent list lives in MRUList and in VELVENEX.UI.MRU.XML; reloadMRUList adds a
 * path, saves the file and rebuilds the menu buttons from it. The two pending flags and
 * isRibbonRefresh stop re-entry while Application.DoEvents processes queued clicks.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using System.IO;
using System.Diagnostics;
using Solmeren.WindowsForms.Splash;
using System.Runtime.InteropServices;
using Solmeren.Win32;
using VELVENEX.Configuration.ConfigFileElements;
using DevExpress.XtraReports.UI;
using System.Reflection;
using Solmeren.Core.TransferService;
using VELVENEX.Project.ExcelLibrary.Domain;
using VELVENEX.Configuration;
using VELVENEX.BlogEngine;
using VELVENEX.Project;
using VELVENEX.Project.Zipx;
using Solmeren.Security;
using Solmeren.Zipx;
using Solmeren.ProjectsCommon;
using Solmeren.ProjectsCommon.VELVENEX;
using System.Xml.Linq;
using VELVENEX.Project.Excel;
using VELVENEX.Project.Services;
using Solmeren.Zipx.Common;
using Solmeren.Extensions;
using Solmeren.CommonClasses;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Export;
using VELVENEX.Export;
using Solmeren.Zipx.Package;
using Solmeren.ProjectsCommon.Forms;
using System.Runtime.CompilerServices;
using Solmeren.ProjectsCommon.Forms.ProjectEvents;
using Solmeren.Zipx.Package.Properties.ProgramPropertyElements;
using Solmeren.Zipx.Package.Properties.FileProperiesElements;
using Solmeren.ProjectsCommon.Forms.Args;
using VELVENEX.Configuration.ConfigFileElements.User;
using VELVENEX.Export.Controls;
using DevExpress.Utils;

namespace VELVENEX.UI
{
    public partial class MainForm : VelvenexBaseRibbonForm
    {
        /// <summary>
        /// Closing goes through the active project window, so its own closing logic runs; nothing
        /// happens when no project window is active.
        /// </summary>
        private void btnCloseProject_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.CurrentProjectFileWindow != null)
            {
                this.CurrentProjectFileWindow.Close();
            }
        }

        /// <summary>
        /// True only while CreateProject runs from NewProject, so a second request arriving through
        /// Application.DoEvents is ignored instead of opening a second creation dialog.
        /// </summary>
        public bool ProjectCreatePending
        {
            get;
            private set;
        }
        /// <summary>
        /// True while OpenLegalActFileDialog shows its dialog and loads the chosen file; a call
        /// made while it is set does nothing.
        /// </summary>
        public bool ProjectLoadPending
        {
            get;
            private set;
        }

        private void btnNewProject_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The button stays disabled for the whole creation and is enabled again in the
                // finally block even if creation throws.
                btnNewProject.Enabled = false;
                NewProject();
            }
            finally
            {
                btnNewProject.Enabled = true;
            }
        }

        internal void NewProject()
        {
            // Skips the call when a creation is already in progress; the finally block clears the
            // flag whether CreateProject returns or throws.
            if (!this.ProjectCreatePending)
            {
                try
                {
                    this.ProjectCreatePending = true;
                    this.CreateProject();
                }
                finally
                {
                    this.ProjectCreatePending = false;
                }
            }
        }
        /// <summary>
        /// Checks that the configuration has at least one institution and one legislative body,
        /// shows the ProjectFileMetric dialog, writes the new package to a unique file in the temp
        /// VELVENEX folder and opens it. Any failure, including the two configuration checks, is
        /// logged and shown to the user, never passed to the caller.
        /// </summary>
        public void CreateProject()
        {
            try
            {
                Application.DoEvents();

                if (VELVENEX.Configuration.ConfigFile.InstitutionList.Count == 0)
                {
                    throw new Exception("Nie zdefiniowano żadnej instytucji przekazującej.");
                }
                if (VELVENEX.Configuration.ConfigFile.LegislativeBodyList.Count == 0)
                {
                    throw new Exception("Nie zdefiniowano żadnego organu wydającego.");
                }

                using (ProjectFileMetric p = new ProjectFileMetric(true, Program.ApplicationType))
                {
                    // The wait form is hidden before the modal dialog so it does not cover it.
                    WaitForm.Hide();
                    Application.DoEvents();
                    if (p.ShowDialog() == DialogResult.OK)
                    {
                        // New projects start in the temp VELVENEX folder, and paths there are
                        // never added to the recent files list by AddToMRUList.
                        string tempDir = Path.Combine(Path.GetTempPath(), "VELVENEX");
                        if (!Directory.Exists(tempDir)) { Directory.CreateDirectory(tempDir); }
                        // GenerateId gives each new package its own name, so earlier temporary
                        // projects are not overwritten.
                        string newFileName = Path.Combine(tempDir, StringExtensions.GenerateId() + ".zipx");

                        IZipxFile zipxFile = p.CreateNewLapx(newFileName);
                        // The file is opened only when CreateNewLapx returns a package; a null
                        // result ends the creation without a message.
                        if (zipxFile != null)
                        {
                            this.LoadLapxFile(newFileName);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                VELVENEX.Configuration.ConfigFile.LogException("Nie można utworzyć projektu aktu prawnego.", e);
                VelvenexMessageBox.ShowException(e, "Nie można utworzyć projektu aktu prawnego.\r\nOpis błędu:\r\n\r\n" + e.ToString());
            }
        }
        
        /// <summary>
        /// Builds a new project from an existing .zipx: the chosen file is copied under a new
        /// generated name into the default temp directory, the copy loses its signatures, and the
        /// copy is opened. The source file stays unchanged; any error is shown as a warning with
        /// its message only.
        /// </summary>
        private void btnCreateProjectFrom_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.SetInitialDirectory();
                    dialog.Title = "Utwórz plik projektu na podstawie ...";
                    dialog.DefaultExt = "*.zipx";
                    dialog.Filter = "Plik VELVENEX Legislator (*.zipx)|*.zipx";

                    // Remembers whether the wait form was visible so it is shown again only if it
                    // was up before the dialog hid it.
                    bool waitFormVisible = WaitForm.IsVisible();
                    WaitForm.Hide();
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        if (waitFormVisible)
                        {
                            WaitForm.Show();
                        }
                        string fileName = Path.Combine(ConfigFile.DEFAULT_TEMP_DIRECTORY, StringExtensions.GenerateId() + ".zipx");
                        // Overwrite is allowed, although the generated name makes an existing
                        // target unlikely.
                        File.Copy(dialog.FileName, fileName, true);
                        // The package is disposed before LoadLapxFile opens the same file again.
                        using (IZipxFile zipxFile = ZipxController.Open(fileName))
                        {
                            zipxFile.RemoveSignatures();
                        }
                        this.LoadLapxFile(fileName);
                    }
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowWarning(ex.Message);
            }
        }

        /// <summary>
        /// Adds a path to MRUList and adds a menu button for it to every non-null container. Empty
        /// paths, missing files and files in the temp VELVENEX folder are ignored. A path already
        /// in the list only gets its Date set to now and returns early, so no second button is
        /// added.
        /// </summary>
        private void AddToMRUList(string filePath, params Control[] containers)
        {
            if (string.IsNullOrEmpty(filePath)) { return; }
            if (!File.Exists(filePath)) { return; }
            if (filePath.Contains(Path.Combine(Path.GetTempPath(), "VELVENEX"))) { return; }

            try
            {
                // sprawdzamy czy na liście jest już ten element
                foreach (MRUListItem item in MRUList)
                {
                    if (filePath == item.FilePath)
                    {
                        item.Date = DateTime.Now;
                        return;
                    }
                }

                // jeżeli nie stwórz element
                MRUListItem newItem = new MRUListItem() { FilePath = filePath, FileName = Path.GetFileName(filePath), Date = new FileInfo(filePath).LastWriteTime };

                // wstaw go do listy
                MRUList.Insert(0, newItem);

                // utwórz element listy
                SuperToolTip toolTip = new SuperToolTip();
                // The tooltip text uses the simple HTML tags allowed by AllowHtmlText; signature,
                // block state and creator/modifier details are appended only when the file can be
                // opened.
                string toolTipStr = "Plik zapisany w katalogu: " + Path.GetDirectoryName(filePath);
                try
                {
                    // Any error while reading the package is swallowed, so an unreadable file
                    // still gets a button whose tooltip shows only the directory.
                    using (Solmeren.Zipx.Package.IZipxFile zipxFile = ZipxController.Open(filePath))
                    {
                        if (zipxFile.IsSigned)
                        {
                            toolTipStr += "<br><br><color=red><b>DOKUMENT PODPISANY</b></color>";
                        }

                        if (zipxFile.IsBlocked) { toolTipStr += "<br><br><color=gray><b>DOKUMENT ZABLOKOWANY</b></color>"; }
                        FileProperties program = zipxFile.GetProperties();
                        if (program != null)
                        {
                            toolTipStr += "<br><br>Projekt aktu prawnego utworzony <b>" + program.Created.ToShortDateTimeStringPL()
                                + "</b> przez <b>" + program.Creator.GetUserName()
                                + " </b> ostatnio modyfikowany przez <b>" + program.Modifier.GetUserName()
                                + "</b> dnia <b>" + program.Modified.ToShortDateTimeStringPL() + "</b>";
                        }
                    }
                }
                catch { }

                ToolTipItem tip = new ToolTipItem()
                {
                    Text = toolTipStr,
                    Images = this.Ribbon.Images,
                    ImageIndex = 123,
                    AllowHtmlText = DevExpress.Utils.DefaultBoolean.True
                };
                toolTip.Items.AddTitle("Ścieżka pliku");
                toolTip.Items.AddSeparator();
                toolTip.Items.Add(tip);

                // The Tag holds the MRUListItem, which btn_Click reads to find the path to open.
                AppMenuFileLabel btn = new AppMenuFileLabel()
                {
                    ShowCheckButton = false,
                    Tag = newItem,
                    Text = newItem.FileName,
                    Checked = false,
                    AutoHeight = false,
                    Dock = DockStyle.Top,
                    Image = imageCollectionRecentProjectsMenu.Images[1],
                    SelectedImage = imageCollectionRecentProjectsMenu.Images[0],
                    SuperTip = toolTip,
                    Glyph = smallImages.Images[36],
                    Height = 25
                };
                btn.Click += new EventHandler(btn_Click);

                // dodaj element listy do kontenera
                foreach (Control container in containers)
                {
                    if (container != null)
                    {
                        container.Controls.Add(btn);
                    }
                }               
            }
            catch (Exception e2)
            {
                VelvenexMessageBox.ShowException(e2);
            }
        }

        // odpowiedlana za ustawianie numenów MRUList
        private void setElementsRange(Control container)
        {
            int i = 0;
            foreach (AppMenuFileLabel ctrl in container.Controls)
            {
                ctrl.Caption = string.Format("&{0}", container.Controls.Count - i);
                i++;
            }
        }

        // Obsługa kliknięcia w element listy ostatnio otwieranych plików
        private void btn_Click(object sender, EventArgs e)
        {
            try
            {
                // zamknij menu aplikacji (MainMenu się nie zmieni, wszystkie elementy menu nadal istnieją)
                MainMenu.HideMenu();
                Application.DoEvents();

                // załaduj plik wybrany z MRUList
                this.LoadLapxFile((((sender as AppMenuFileLabel).Tag) as MRUListItem).FilePath);
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
            finally
            {
                this.Ribbon.EnabledRibbon(false);
            }
        }

        public void LoadMRUList()
        {
            LoadMRUList(MainMenu.MruContainer);
        }

        /// <summary>
        /// Rebuilds the recent list from the saved XML: it clears MRUList and the containers, reads
        /// every element ordered by ascending Date, and adds each existing .zipx path until MRU_MAX
        /// entries have been added. Because AddToMRUList inserts at the front, the newest entry
        /// ends up first. Paths that no longer exist or lack the .zipx extension are skipped and
        /// not counted.
        /// </summary>
        public void LoadMRUList(params Control[] containers)
        {
            MRUList.Clear();

            // wyczyść kontenery
            foreach (Control container in containers)
            {
                if (container != null)
                {
                    container.Controls.Clear(); 
                }
            }

            string fileName = Path.Combine(ConfigFile.DEFAULT_DIRECTORY, "VELVENEX.UI.MRU.XML");

            if (File.Exists(fileName))
            {
                // załaduj listę
                var items = XElement.Load(fileName).Descendants().OrderBy(xe => Convert.ToDateTime(xe.Attribute("Date").Value));
                int count = 0;
                foreach (XElement xe in items)
                {
                    if (count == MRU_MAX)
                    {
                        break;
                    }
                    // The .zipx check ignores case, so FILE.ZIPX is accepted.
                    if (File.Exists(xe.Attribute("FilePath").Value) && xe.Attribute("FilePath").Value.ToLower().EndsWith(".zipx"))
                    {
                        AddToMRUList(xe.Attribute("FilePath").Value, containers);
                        count++;
                    }
                }
            }

            // ustaw elementy listy
            foreach (Control container in containers)
            {
                if (container != null)
                {
                    setElementsRange(container); 
                }
            }
        }

        /// <summary>
        /// Writes at most MRU_MAX entries, in MRUList order, to VELVENEX.UI.MRU.XML in the default
        /// directory, replacing the previous file; LoadMRUList reads the FileName, FilePath and
        /// Date attributes back.
        /// </summary>
        private void saveMRUList()
        {
            int i = 0;
            XElement items = new XElement("MRUList");
            foreach (MRUListItem item in MRUList)
            {
                if (i == MRU_MAX)
                {
                    break;
                }
                items.Add(new XElement("MRUListItem",
                    new XAttribute("FileName", item.FileName),
                    new XAttribute("FilePath", item.FilePath),
                    new XAttribute("Date", item.Date)));
                i++;
            }
            items.Save(Path.Combine(ConfigFile.DEFAULT_DIRECTORY, "VELVENEX.UI.MRU.XML"));
        }

        public void ReloadMRUList(string fileName)
        {
            this.reloadMRUList(fileName, MainMenu.MruContainer);
        }

        /// <summary>
        /// Empties and saves the list first, so each LoadMRUList call then finds an empty file and
        /// leaves its container without buttons.
        /// </summary>
        public void ClearMRUList(params Control[] containers)
        {
            this.MRUList.Clear();
            this.saveMRUList();

            foreach (Control container in containers)
            {
                LoadMRUList(container);
            }
        }

        public void ClearMRUList(Control container)
        {
            this.ClearMRUList(MainMenu.MruContainer, container);
        }

        /// <summary>
        /// Adds the path, saves the list, then rebuilds each container from the saved file, so the
        /// final buttons come from the XML rather than from the AddToMRUList call. Opening the same
        /// path twice in a row only refreshes its date to now.
        /// </summary>
        private void reloadMRUList(string fileName, params Control[] containers)
        {
            this.AddToMRUList(fileName, containers);
            this.saveMRUList();

            foreach (Control container in containers)
            {
                this.LoadMRUList(container);
            }
        }

        /// <summary>
        /// Opens the file held in Program.FileName under a splash message and returns its window,
        /// or null when no file was given or loading failed with a warning.
        /// </summary>
        private ProjectFileWindow LoadLapxFileFromArgs()
        {
            ProjectFileWindow frm = null;
            if (Program.FileName != null)
            {
                try
                {
                    Program.ShowSplashProgress("Otwieranie wskazanego pliku...");
                    frm = this.LoadLapxFile(Program.FileName);
                }
                catch (Exception ex)
                {
                    // The splash is hidden before the warning is shown so it does not cover the
                    // message; the finally block hides it again.
                    Program.HideSplashProgress();
                    VelvenexMessageBox.ShowWarning(ex.Message);
                }
                finally
                {
                    Program.HideSplashProgress();
                }
            }
            return frm;
        }

        /// <summary>
        /// Lets another process ask this window to open a file through WM_COPYDATA: lpData is read
        /// as an ANSI string and the file is opened only if it exists. The wait form is hidden for
        /// every message that reaches this method, and every message, including WM_COPYDATA, still
        /// goes on to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            Solmeren.WindowsForms.Splash.WaitForm.Hide();
            switch (msg.Msg)
            {
                case User32.WM_COPYDATA:
                    {
                        try
                        {
                            string ret = string.Empty;

                            COPYDATASTRUCT cds = new COPYDATASTRUCT();
                            cds = (COPYDATASTRUCT)Marshal.PtrToStructure(msg.LParam, typeof(COPYDATASTRUCT));
                            // An empty payload is ignored; for a non-empty one the string is read
                            // up to its terminating zero, not up to cbData bytes.
                            if (cds.cbData > 0)
                            {
                                ret = Marshal.PtrToStringAnsi(cds.lpData);

                                ConfigFile.Log("Otwieranie: " + ret);

                                if (!string.IsNullOrEmpty(ret) && File.Exists(ret))
                                {
                                    this.Activate();
                                    this.LoadLapxFile(ret);
                                }
                            }
                        }
                        catch (Exception exx)
                        {
                            // Errors here are only logged, because a message box inside message
                            // handling would block the sending process.
                            ConfigFile.LogException("Błąd otwierania pliku w metodzie WndProc", exx);
                        }
                    }
                    break;
            }
            base.WndProc(ref msg);
        }

        internal ProjectFileWindow LoadProjectFileControl(string fileName)
        {
            return this.LoadProjectFileControl(fileName, true);
        }

        /// <summary>
        /// Returns the open window whose project has exactly the same OriginalFileName, in ordinal
        /// and case-sensitive comparison, after activating it. Otherwise it creates a
        /// ProjectFileWindow, wires its events and initializes it. If Initialize fails, the window
        /// is aborted and null is returned.
        /// </summary>
        internal ProjectFileWindow LoadProjectFileControl(string fileName, bool doShow)
        {
            if (fileName != string.Empty)
            {
                foreach (Form childForm in this.MdiChildren)
                {
                    if ((childForm is ProjectFileWindow) && (childForm as ProjectFileWindow).CurrentProject != null &&
                        (childForm as ProjectFileWindow).CurrentProject.OriginalFileName == fileName)
                    {
                        childForm.Activate();
                        return (childForm as ProjectFileWindow);
                    }
                }
            }

            ProjectFileWindow frm = new ProjectFileWindow();
            // Handlers are attached before Initialize so that events raised while the file loads
            // already reach this form.
            frm.TurnOnTimers += new EventHandler(frm_TurnOnTimers);
            frm.TurnOffTimers += new EventHandler(frm_TurnOffTimers);
            frm.EditorElementClick += new EditorElementClickHandler(frm_EditorElementClick);
            frm.AppCloseStateChanged += new AppCloseStateChangedHandler(frm_AppCloseStateChanged);
            frm.FormClosed += new FormClosedEventHandler(frm_FormClosed);
            frm.MruListMustByRefreshed += new MruListMustByRefreshedHandler(frm_MruListMustByRefreshed);
            frm.ProjectMustByOpen += new ProjectMustByOpenHandler(frm_ProjectMustByOpen);
            frm.ProjectButtonAdded += new ProjectButtonAddedHandler(frm_ProjectButtonAdded);
            frm.ViewerLinkClick += new EventHandler<EventArgs<VELVENEX.Export.Controls.LinkClickedArgs>>(frm_ViewerLinkClick);

            if (frm.Initialize(this, fileName))
            {
                Application.DoEvents();
                // Progress text is wired only after a successful Initialize, so this form's
                // progress label does not receive progress reported during initialization.
                frm.ProgressTextChanged += new EventHandler<EventArgs<string>>(frm_Progress);
                if (doShow)
                {
                    frm.Show();
                }
                return frm;
            }
            else
            {
                frm.AbortNow();
                return null;
            }
        }

        /// <summary>
        /// Runs on the form through SafeInvoke: Interpreter links are started as a process, Web
        /// links open in WebBrowserForm, and other link types are ignored. Errors are shown to the
        /// user.
        /// </summary>
        private void frm_ViewerLinkClick(object sender, EventArgs<LinkClickedArgs> e)
        {
            this.SafeInvoke((MainForm x) =>
            {
                try
                {
                    switch (e.Entity.Type)
                    {
                        case VELVENEX.Export.Controls.LinkType.Interpreter:
                            System.Diagnostics.Process.Start(e.Entity.Uri);
                            break;
                        case VELVENEX.Export.Controls.LinkType.Web:
                            WebBrowserForm.ShowBrowser(e.Entity.Uri, x);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    VelvenexMessageBox.ShowException(ex);
                }
            });
        }

        private void frm_ProjectButtonAdded(object sender, BarButtonItemEventArgs e)
        {
            this.AddProjectButton(e.Button);
        }

        /// <summary>
        /// Opens the requested project only when the file exists; the wait form is hidden
        /// afterwards even if loading throws.
        /// </summary>
        private void frm_ProjectMustByOpen(object sender, ProjectEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(e.FileName) && File.Exists(e.FileName))
                {
                    this.LoadLapxFile(e.FileName, true);
                }
            }
            finally
            {
                WaitForm.Hide();
            }
        }

        /// <summary>
        /// Adds the window's file to the recent list only when it is not a temporary file, then
        /// rebuilds the menu and the start page. The recent list is rebuilt even when the sender is
        /// not a ProjectFileWindow.
        /// </summary>
        private void frm_MruListMustByRefreshed(object sender, EventArgs e)
        {
            if (sender is ProjectFileWindow)
            {
                ProjectFileWindow childForm = sender as ProjectFileWindow;
                if (!childForm.CurrentProject.IsTemporaryFile)
                {
                    this.AddToMRUList(childForm.CurrentProject.OriginalFileName, MainMenu.MruContainer);
                    this.saveMRUList();
                }
            }
            this.LoadMRUList();

            if (this.StartPage != null)
			{
			   this.StartPage.SetLastOpenedProjects();
			}

            try
            {
                // Appearance errors are only logged so that a failed restyle does not undo the
                // list refresh.
                UpdateApperance();
            }
            catch (Exception ex)
            {
                ConfigFile.LogException(ex);
            }
        }

        private void frm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Text = Application.ProductName;
        }

        private void frm_AppCloseStateChanged(object sender, AppCloseStateEventArgs e)
        {
            // A child window that cannot close sets CloseCancel to true, which is the inverse of
            // e.CanClose.
            this.CloseCancel = !e.CanClose;
            this.IsClosing = e.IsClosing;
        }

        private void frm_EditorElementClick(object sender, EditorElementClickArgs e)
        {
        }

        private void frm_Progress(object sender, EventArgs<string> e)
        {
            this.SetProgressText(e.Entity);
        }

        private void frm_TurnOffTimers(object sender, EventArgs e)
        {
            this.DisableTimer();
        }

        private void frm_TurnOnTimers(object sender, EventArgs e)
        {
            this.EnableTimer();
        }

        public void AddProjectButton(BarButtonItem btn)
        {
            this.rgOpenedProjects.ItemLinks.Add(btn);
        }

        public void OpenLegalActFileDialog()
        {
            this.OpenLegalActFileDialog(false);
        }

        /// <summary>
        /// Opens a .zipx file, or with lapxFilter a .lapx file that ZipxController converts to
        /// .zipx first, and adds the result to the recent list. The pending flag blocks overlapping
        /// calls, and the finally block always clears it and resets the wait form and cursor.
        /// </summary>
        public void OpenLegalActFileDialog(bool lapxFilter)
        {
            // Declared outside the try block so the EndOfStreamException handler can still see
            // which file failed.
            string file = string.Empty;
            try
            {
                Application.DoEvents();
                if (!this.ProjectLoadPending)
                {
                    this.ProjectLoadPending = true;
                    using (OpenFileDialog dialog = new OpenFileDialog())
                    {
                        dialog.SetInitialDirectory("Dokumenty", null);
                        dialog.Title = "Otwórz plik aktu prawnego";
                        dialog.DefaultExt = "*.zipx";
                        dialog.Filter = lapxFilter ? "Plik VELVENEX XML  (*.lapx)|*.lapx" : "Plik VELVENEX Legislator (*.zipx)|*.zipx";
                        bool waitFormVisible = WaitForm.IsVisible();
                        WaitForm.Hide();
                        Application.DoEvents();
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            if (waitFormVisible)
                            {
                                WaitForm.Show();
                                Application.DoEvents();
                            }
                            // The extension check ignores case and decides whether the file has to
                            // be converted before it is loaded.
                            if (dialog.FileName.ToLower().EndsWith(".lapx"))
                            {
                                file = ZipxController.ConvertToZipx(dialog.FileName, null, new InternalFilesController()).FileName;
                            }
                            else
                            {
                                file = dialog.FileName;
                            }
                            this.LoadLapxFile(file);
                            this.reloadMRUList(file, MainMenu.MruContainer);
                        }
                    }
                }
            }
            catch (EndOfStreamException exz)
            {
                try
                {
                    VelvenexMessageBox.ShowException(exz, "Plik jest uszkodzony. Program podejmie próbę jego naprawienia.");
                    WaitForm.Show();
                    Cursor.Current = Cursors.WaitCursor;
                    Application.DoEvents();

                    if (File.Exists(file))
                    {
                        string newFile = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + "_NAPRAWIONY.zipx");
                        this.LoadLapxFile(newFile);
                        this.reloadMRUList(newFile, MainMenu.MruContainer);
                    }
                }
                catch (Exception eiu)
                {
                    VelvenexMessageBox.ShowException(eiu, "Próba naprawienia pliku zakończyła się niepowodzeniem.\r\n" + eiu.Message);
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
            finally
            {
                this.ProjectLoadPending = false;
                WaitForm.Hide();
                Cursor.Current = Cursors.Default;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Same as LoadLapxFile(fileName, true), but it always hides the wait form afterwards, even
        /// when loading throws.
        /// </summary>
        public ProjectFileWindow LoadLapxFile(string fileName)
        {
            try
            {
                return this.LoadLapxFile(fileName, true);
            }
            finally
            {
                WaitForm.Hide();
            }
        }

        // metoda wstawia w root "MainForm" nowy element "ProjectFileWindow"
        public ProjectFileWindow LoadLapxFile(string fileName, bool doShow)
        {
            ProjectFileWindow childForm = null;
            // w przypadku braku tego splasha nie widać postępu w
            // ładowaniu pliku: poprzedni stan okna jest zachowany do czasu załadowania pliku
            WaitForm.Show();
            Application.DoEvents();
            // An empty name opens nothing and returns null, although the wait form has already
            // been shown.
            if (!string.IsNullOrEmpty(fileName))
            {
                try
                {
                    // Setting only Archive replaces all other attributes, so a read-only or hidden
                    // file loses those flags; failures are ignored.
                    File.SetAttributes(fileName, FileAttributes.Archive);
                }
                catch { }

                childForm = this.LoadProjectFileControl(fileName, doShow);
                // Files under the system temp path are opened but never added to the recent list.
                if (!string.IsNullOrEmpty(fileName) && !fileName.Contains(Path.GetTempPath()))
                {
                    this.reloadMRUList(fileName, MainMenu.MruContainer);
                }
            }
            return childForm;
        }

        private void rgProject_CaptionButtonClick(object sender, RibbonPageGroupEventArgs e)
        {
            this.OpenLegalActFileDialog();
        }

        private void btnLoadZipx_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                btnOpenZipx.Enabled = false;
                this.OpenLegalActFileDialog();
            }
            finally
            {
                btnOpenZipx.Enabled = true;
            }
        }

        /// <summary>
        /// Accepts drags that carry file paths and shows the copy effect; any other data is
        /// refused.
        /// </summary>
        private void MainForm_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Converts dropped .lapx and .zip files to .zipx and then opens each .zipx file. Other
        /// files are ignored. Any exception is swallowed, which also skips the remaining dropped
        /// files.
        /// </summary>
        private void MainForm_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try
            {
                Array aFiles = (Array)e.Data.GetData(DataFormats.FileDrop);
                if (aFiles != null)
                {
                    foreach (object oFile in aFiles)
                    {
                        string file = oFile.ToString();

                        if (Path.GetExtension(file).ToLower().EndsWith(".lapx") || Path.GetExtension(file).ToLower().EndsWith(".zip"))
                        {
                            // The converted package is disposed once its file name is known, so
                            // LoadLapxFile can open the file again.
                            using (IZipxFile zipxFile = ZipxController.ConvertToZipx(file, null, new InternalFilesController()))
                            {
                                file = zipxFile.FileName;
                            }
                        }
                        if (Path.GetExtension(file).ToLower().EndsWith(".zipx"))
                        {
                            this.Activate();
                            this.LoadLapxFile(file);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Saves the current project through its control, then rebuilds the recent list and the
        /// start page. The second Save argument is true whenever the selected tab is not Basic. The
        /// wait form and cursor are reset in the finally block.
        /// </summary>
        private void btnSaveProject_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.clearMemory();
                WaitForm.Show();
                if ((this.CurrentProjectObject != null) && (this.CurrentProjectObject != null) && (this.CurrentProjectControl != null))
                {
                    this.CurrentProjectControl.Save(false, !((this.CurrentProjectFileWindow.SelectedTab == ProjectControlTabs.Basic)), false, false);

                    this.LoadMRUList(MainMenu.MruContainer);

                    if (this.StartPage != null)
                    {
                        this.StartPage.SetLastOpenedProjects();
                    }
                }
            }
            finally
            {
                WaitForm.Hide();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Saves under a name chosen by the user; when the returned name differs from the name
        /// before saving, the old window is aborted and the new file is opened in its place. An
        /// empty result means nothing was saved and the window stays as it is.
        /// </summary>
        internal void btnSaveAs_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.CurrentProjectFileWindow != null)
            {
                try
                {
                    this.clearMemory();
                    string tempFileName = this.CurrentFileName;
                    string newfileName = this.CurrentProjectFileWindow.SaveLapxFile(SaveType.SaveAs);
                    if (!string.IsNullOrEmpty(newfileName) && tempFileName != newfileName)
                    {
                        this.CurrentProjectFileWindow.AbortNow();
                        this.LoadLapxFile(newfileName);
                    }
                }
                catch (Exception ex)
                {
                    VelvenexMessageBox.ShowWarning(ex.Message);
                }
                finally
                {
                    WaitForm.Hide();
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Saves the current window's package under its existing name; with no project window only
        /// the wait form flashes.
        /// </summary>
        private void btnSaveLapx_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                WaitForm.Show();
                this.clearMemory();
                if (CurrentProjectFileWindow != null)
                {
                    CurrentProjectFileWindow.SaveLapxFile(SaveType.Save);
                }
            }
            finally
            {
                WaitForm.Hide();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Refreshes the main ribbon first and then the active project window's ribbon, if the
        /// active child is a ProjectFileWindow.
        /// </summary>
        private void ribbonSelectedPageChanged(object sender, EventArgs e)
        {
            this.RefreshRibbon();

            if (this.ActiveMdiChild != null && this.ActiveMdiChild is ProjectFileWindow)
            {
                (this.ActiveMdiChild as ProjectFileWindow).RefreshRibbon();
            }
        }

        /// <summary>
        /// Sets button visibility from Program.ApplicationType: the quick buttons are always
        /// refreshed, and the main page or workgroup page only when it is the selected page.
        /// isRibbonRefresh makes a nested call, for example one triggered by Application.DoEvents,
        /// return at once. Errors are logged, and the flag is cleared in the finally block.
        /// </summary>
        public void RefreshRibbon()
        {
            if (this.isRibbonRefresh) { return; }
            try
            {
                isRibbonRefresh = true;

                #region Inicjalizacje
                if (btnUpeProposal.Visibility != BarItemVisibility.Never) { btnUpeProposal.Visibility = BarItemVisibility.Never; }

                var aType = Program.ApplicationType;
                btnUpeProposal4.Visibility = aType != APXType.NONE ? BarItemVisibility.Always : BarItemVisibility.Never;

                #endregion

                // Skins are used only for a set application type and only when
                // AdministrativeData.HideSkins is false.
                bool useSkins = aType != APXType.NONE && !AdministrativeData.HideSkins;
                this.RefreshRibbon_QuickButtons(aType, useSkins);

                // zakładka Strona Główna
                if (this.Ribbon.SelectedPage == this.rpMainPage)
                {
                    this.RefreshRibbon_rpMainPage(aType, useSkins);
                }

                // zakładka Workgroup
                if (this.Ribbon.SelectedPage == this.rpWorkgroup)
                {
                    this.RefreshRibbon_rpWorkgroup(aType, useSkins);
                }

                Application.DoEvents();
            }
            catch (Exception e)
            {
                ConfigFile.LogException("Błąd podczas odźwieżania zakładek wstążki.", e);
            }
            finally
            {
                Application.DoEvents();
                this.isRibbonRefresh = false;
            }
        }

        /// <summary>
        /// Remembers the child window that was active when the application button was pressed. If
        /// no menu button is selected, it reloads the recent list and selects the Open panel before
        /// refreshing the common buttons.
        /// </summary>
        private void ribbonApplicationButtonClick(object sender, EventArgs e)
        {
            this.FormBeforeApplicationButtonClick = this.ActiveMdiChild;
            if (!MainMenu.IsButtonSelected)
            {
                MainMenu.UpdateApperance();
                this.LoadMRUList(MainMenu.MruContainer);
                MainMenu.SelectOpenPanel();
            }
            else
            {
                MainMenu.UpdateApperance();
            }
            try
            {
                var aType = Program.ApplicationType;
                bool useSkins = aType != APXType.NONE && !AdministrativeData.HideSkins;
                this.RefreshRibbon_CommonButtons(aType, useSkins);
            }
            finally
            {
                Application.DoEvents();
            }
        }
    }
}
