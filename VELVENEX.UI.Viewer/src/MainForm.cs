/*
 * Runs the viewer's MDI main window. It opens legal-act files in four formats (zipx, lapx
 * converted to zipx, zip, xsp) into child forms and keeps single instances of the start, about and
 * options pages. It also keeps a most-recently-used file list in MRUList, saved as XML in a
 * per-user local application data folder and shown as clickable labels in a container that the
 * start page supplies. Ribbon, backstage and panel buttons all lead to
 * OpenFile(LegalDocumentType), which asks for a path and passes it to OpenFile(string); that
 * method adds the file to the MRU list, and FormClosing saves the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTabbedMdi;
using VELVENEX.UI.Viewer.Home;
using VELVENEX.UI.Viewer.LegalDocuments;
using Solmeren.WindowsForms.ControlLibrary.Controls;
using Solmeren.WindowsForms.Splash;
using Solmeren.WindowsForms.Splash.Common;
using Solmeren.CommonClasses;
using VELVENEX.UI.Viewer.LegalDocuments.LapxDocument;
using VELVENEX.UI.Viewer.Options;
using System.Runtime.InteropServices;
using DevExpress.XtraEditors;
using Solmeren.Zipx;
using Solmeren.Zipx.Package;

namespace VELVENEX.UI.Viewer
{
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Set by the constructor and cleared in Dispose, so Instance returns the most recently
        /// constructed form or null once it is disposed.
        /// </summary>
        private static MainForm m_Instance;
        /// <summary>
        /// Per-user folder under LocalApplicationData that holds the MRU file; every read of the
        /// property creates the folder if it is missing, so callers can write into it at once.
        /// </summary>
        public static string DirectoryName
        {
            get
            {
                string dir = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VELVENEX");
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                return dir;
            }
        }
        /// <summary>
        /// Win32 call that ClearMemory uses; passing -1 for both sizes asks Windows to trim the
        /// process working set as far as it can.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint="SetProcessWorkingSetSize", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern bool SetProcessWorkingSetSize(IntPtr pProcess,int dwMinimumWorkingSetSize, int dwMaximumWorkingSetSize);

        /// <summary>
        /// Upper bound on entries, used both when loading and when saving the MRU list.
        /// </summary>
        private const int MRU_MAX = 20;
        private const string MRU_FILENAME = "VELVENEX.UI.VIEWER.MRU.XML";
        /// <summary>
        /// In-memory MRU entries, newest first, because AddToMRUList inserts at index 0; each entry
        /// also backs one label in the container.
        /// </summary>
        private Collection<MRUListItem> MRUList = new Collection<MRUListItem>();

        /// <summary>
        /// Rebuilds both MRUList and the container's labels from the XML file. If the file is
        /// absent, both are left empty.
        /// </summary>
        public void LoadMRUList(Control container)
        {
            MRUList.Clear();
            container.Controls.Clear();
            string path = Path.Combine(DirectoryName, MRU_FILENAME);

            if (File.Exists(path))
            {
                // XElement.Load throws if the file exists but is not valid XML; this method does
                // not catch that.
                XElement root = XElement.Load(path);

                // Sorting descending and then reversing yields ascending date order, so the oldest
                // entries are added first and each later AddToMRUList call pushes a newer one to
                // the front of MRUList.
                IEnumerable<XElement> descendants = root.Descendants().OrderByDescending(xe => Convert.ToDateTime(xe.Attribute("Date").Value)).Reverse();

                int j = 0;
                foreach (XElement de in descendants)
                {
                    // j counts only entries whose file still exists, so missing files neither
                    // appear nor use up one of the MRU_MAX places.
                    if (j == MRU_MAX)
                    {
                        break;
                    }
                    if (File.Exists(de.Attribute("FilePath").Value))
                    {
                        AddToMRUList(de.Attribute("FilePath").Value, container);
                        j++;
                    }
                }
                // Numbers the labels only after all of them are added, because each caption
                // depends on the final control count.
                setElementsRange(container);
            }
        }

        /// <summary>
        /// Empties the list, writes an empty MRUList root to disk, then reloads each container; the
        /// reload finds no items, so every container ends up with no labels.
        /// </summary>
        public void ClearMRUList(params Control[] containers)
        {
            MRUList.Clear();
            saveMRUList();
            foreach (Control c in containers)
                LoadMRUList(c);
        }

        /// <summary>
        /// Adds one file to the front of MRUList and appends a matching label to the container. A
        /// missing file or a path already in the list (exact, case-sensitive string match) adds
        /// nothing.
        /// </summary>
        private void AddToMRUList(string filePath, Control container)
        {
            if (!File.Exists(filePath))
                return;

            try
            {
                foreach (MRUListItem mruListItem in MRUList)
                {
                    if (filePath == mruListItem.FilePath)
                    {
                        return;
                    }
                }
                // Date is the file's last write time, not the time it was opened, and it is the
                // value the load step later sorts by.
                MRUListItem _MRUListItem = new MRUListItem
                {
                    FilePath = filePath,
                    FileName = Path.GetFileName(filePath),
                    Date = (new FileInfo(filePath)).LastWriteTime
                };
                MRUList.Insert(0, _MRUListItem);

                SuperToolTip superTip = new SuperToolTip();
                ToolTipItem hintbezpodpisu = new ToolTipItem()
                {
                    Text = "Plik zapisany w lokalizacji " + filePath,
                    Images = Ribbon.Images,
                    ImageIndex=1
                };
                superTip.Items.AddTitle("Ścieżka pliku");
                superTip.Items.AddSeparator();
                superTip.Items.Add(hintbezpodpisu);

                // Tag holds the MRUListItem so btn_Click can recover the path; the two
                // recent-project images are the normal and selected states.
                AppMenuFileLabel afile = new AppMenuFileLabel()
                {
                    ShowCheckButton = false,
                    Tag = _MRUListItem,
                    Text = _MRUListItem.FileName,
                    Checked = false,
                    AutoHeight = true,
                    Dock = DockStyle.Top,
                    Image = imageCollectionRecentProjectsMenu.Images[1],
                    SelectedImage = imageCollectionRecentProjectsMenu.Images[0],
                    SuperTip = superTip,
                };
                afile.Click += new EventHandler(btn_Click);
                container.Controls.Add(afile);
            }
            catch (Exception ex)
            {
                // Any failure while building the entry or the label is shown to the user instead
                // of being thrown to the caller.
                VelvenexMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Writes at most MRU_MAX entries in MRUList order (newest first) with FileName, FilePath
        /// and Date attributes. Errors are only logged, so a failed save never interrupts the
        /// caller.
        /// </summary>
        private void saveMRUList()
        {
            try
            {
                int i = 0;
                XElement root = new XElement("MRUList");
                foreach (MRUListItem mruListItem in this.MRUList)
                {
                    if (i == MRU_MAX)
                    {
                        break;
                    }
                    root.Add(new XElement("MRUListItem",
                        new XAttribute("FileName", mruListItem.FileName),
                        new XAttribute("FilePath", mruListItem.FilePath),
                        new XAttribute("Date", mruListItem.Date)));
                    i++;
                }
                root.Save(Path.Combine(DirectoryName, MRU_FILENAME));
            }
            catch (Exception ex)
            {
                VELVENEX.Configuration.ConfigFile.LogException(ex);
            }
        }

        /// <summary>
        /// Adds the file, saves, then rebuilds the container from disk, so the labels match exactly
        /// what was persisted.
        /// </summary>
        private void reloadMRUList(string fileName, Control container)
        {
            AddToMRUList(fileName, container);
            saveMRUList();
            LoadMRUList(container);
        }

        /// <summary>
        /// Captions count down from the container's control count: with three labels, the first
        /// control gets "&amp;3", the next "&amp;2" and the last "&amp;1". j advances for every
        /// control, so labels keep their position-based number even if other controls are present.
        /// </summary>
        private void setElementsRange(Control container)
        {
            int j = 0;
            foreach (Control control in container.Controls)
            {
                if (control is AppMenuFileLabel)
                {
                    AppMenuFileLabel afile = control as AppMenuFileLabel;
                    afile.Caption = String.Format("&{0}", container.Controls.Count - j);
                }
                j++;
            }
        }

        /// <summary>
        /// Closes the application menu popup first, then opens the path stored in the clicked
        /// label's Tag; errors, including a label without an MRUListItem tag, go to the message
        /// box.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            try
            {
                applicationMenu.HidePopup();
                OpenFile((((Control)sender as AppMenuFileLabel).Tag as MRUListItem).FilePath);
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
        }
        public static MainForm Instance
        {
            get
            {
                return m_Instance;
            }
        }

        #region Konstruktor

        /// <summary>
        /// InitializeComponent must run first because the lines below use the designer-created
        /// ribbon and lblCopyright; this sets m_Instance before the start page is created and
        /// opened.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            Solmeren.WindowsForms.Splash.WaitForm.SetColors(GetFormBackgroundColor());
            // Replaces the title that the designer set.
            this.Text = "Przeglądarka Aktów Prawnych XML";
            this.Icon = VELVENEX.UI.Viewer.Properties.Resources.VELVENEX_Viewer;
            ribbon.Paint += new PaintEventHandler(OnRibbonControlPaint);
            AssemblyInformation info = new AssemblyInformation(System.Reflection.Assembly.GetExecutingAssembly());
            lblCopyright.Caption = info.Copyright+ ". " + info.Trademark;
            this.WindowState = FormWindowState.Maximized;
            m_Instance = this;
            ShowStartPage();
        }

        /// <summary>
        /// Reads the current skin's system color for the Control color, so the wait form matches
        /// the skin.
        /// </summary>
        public Color GetFormBackgroundColor()
        {
            Skin currentSkin = CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
            Color col = currentSkin.GetSystemColor( Color.FromKnownColor( KnownColor.Control));
            return col;
        }
        

        /// <summary>
        /// Draws the logo at the right edge of the ribbon panel, centered vertically. It draws
        /// nothing if the panel is shorter than the logo or if the logo would overlap the last page
        /// group. Example: panel 1048x100 and logo 85x40 give imageWidth 100, x = 948 and yOffset
        /// 60, so the logo's top is 30 px below the panel top.
        /// </summary>
        private void OnRibbonControlPaint(object sender, PaintEventArgs e)
        {
            //to determine the area we operate on  
            var viewInfo = ribbon.ViewInfo;

            //panel
            if (viewInfo == null)
                return;
            var panel = viewInfo.Panel;
            if (panel == null)
                return;

            //groups
            var groups = panel.Groups;
            if (groups == null)
                return;


            Rectangle bounds = panel.Bounds;

            Image logo = VELVENEX.UI.Viewer.Properties.Resources.logo_abcpro_high_40;
            int logoHeight = logo.Height;

            int yOffset = bounds.Height - logoHeight;
            if (yOffset < 0)
                return;

            int left;
            if (groups.Count > 0)
                left = groups[groups.Count - 1].Bounds.Right;
            else
                left = bounds.X;

            // The 15 extra pixels leave a right margin, because x is measured back from the panel
            // width.
            int imageWidth = logo.Width + 15;
            int x = bounds.Width - imageWidth;
            if (x < left)
                return;

            bounds.X = x;
            bounds.Y += yOffset / 2;
            bounds.Width = imageWidth;
            bounds.Height = logoHeight;
             e.Graphics.DrawImage(logo, bounds.Location);
        }
        #endregion Konstruktor
        #region Funkcja ShowStartPage - Otwiera Stronę Startową

        /// <summary>
        /// Keeps one start page: it activates and returns an existing one, or creates, shows and
        /// returns a new child.
        /// </summary>
        public StartPageForm ShowStartPage()
        {
            foreach (Form frm in MdiChildren)
            {
                if (frm is StartPageForm)
                {
                    frm.Activate();
                    return frm as StartPageForm; ;
                }
            }

            StartPageForm newMdiChild = new StartPageForm();
            newMdiChild.MdiParent = this;
            newMdiChild.Show();
            return newMdiChild;
        }

        #endregion Funkcja ShowStartPage - Otwiera Stronę Startową

        #region About - O programie

        /// <summary>
        /// Same single-instance pattern as ShowStartPage, for the about form.
        /// </summary>
        private void showAboutForm()
        {
            foreach (Form frm in MdiChildren)
            {
                if (frm is VELVENEX.UI.Viewer.Home.AboutForm)
                {
                    frm.Activate();
                    return;
                }
            }

            VELVENEX.UI.Viewer.Home.AboutForm newMdiChild = new VELVENEX.UI.Viewer.Home.AboutForm();
            newMdiChild.MdiParent = this;
            newMdiChild.Show();
        }

        /// <summary>
        /// HideMenu runs first so the backstage view is closed before the child form appears.
        /// </summary>
        private void btnAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            HideMenu();
            showAboutForm();
        }
        #endregion About - O programie

        #region Zamknij

        private void btnCloseApplication_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }
        #endregion Zamknij

        #region Czyszczenie pamięci

        /// <summary>
        /// Trims the working set, ignoring any failure, and then always forces a full collection
        /// and waits for finalizers.
        /// </summary>
        public static void ClearMemory()
        {
            try
            {
                System.Diagnostics.Process myProcess = System.Diagnostics.Process.GetCurrentProcess();
                if (myProcess != null)
                {
                    IntPtr myProcessHandle = myProcess.Handle;
                    if (myProcessHandle != IntPtr.Zero)
                    {
                        SetProcessWorkingSetSize(myProcessHandle, -1, -1);
                    }
                }
            }
            catch
            {
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        #endregion Czyszczenie pamięci

        #region MainForm_FormClosing

        /// <summary>
        /// Saves the MRU list on every close attempt; exceptions are swallowed so saving can never
        /// block or cancel closing.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                saveMRUList();
            }
            catch { }
        }
        #endregion MainForm_FormClosing

        #region Otwarcie aktu prawnego

        private void btnOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenFile(LegalDocumentType.All);
        }
        private void btnOpenZipx_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenFile(LegalDocumentType.ZIPX);
        }
        private void btnOpenXSP_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenFile(LegalDocumentType.XSP);
        }
        private void btnOpenZIP_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenFile(LegalDocumentType.ZIP);
        }

        private void btnImportLapx_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenFile(LegalDocumentType.LAPX);
        }


        /// <summary>
        /// Chooses the dialog filter and title for the requested format. A type not listed in the
        /// switch leaves both empty. The dialog is disposed in every case.
        /// </summary>
        private void OpenFile(LegalDocumentType type)
        {
            String filter = String.Empty;
            String title = String.Empty;
            switch (type)
            {
                case LegalDocumentType.All:
                    filter = "Plik VELVENEX Legislator (*.zipx)|*.zipx|Plik NORDARIA (*.zip)|*.zip|Plik Ustawy Sejmu RP (*.xsp)|*.xsp";
                    title = "Otwórz plik aktu prawnego";
                    break;
                case LegalDocumentType.LAPX:
                    filter = "Plik VELVENEX XML  (*.lapx)|*.lapx";
                    title = "Otwórz plik aktu prawnego";
                    break;
                case LegalDocumentType.ZIPX:
                    filter = "Plik VELVENEX Legislator (*.zipx)|*.zipx";
                    title = "Otwórz plik aktu prawnego";
                    break;
                case LegalDocumentType.XSP:
                    filter = "Plik Ustawy Sejmu RP (*.xsp)|*.xsp";
                    title = "Otwórz plik aktu prawnego w formacie XSP";
                    break;
                case LegalDocumentType.ZIP:
                    filter = "Plik NORDARIA (*.zip)|*.zip";
                    title = "Otwórz plik aktu prawnego w formacie NORDARIA";
                    break;
                
            }

            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = filter,
                Title = title,
                Multiselect = false
            };
            try
            {
                // Cancel or an empty name does nothing; otherwise the chosen path goes to the
                // string overload.
                if (openFileDialog.ShowDialog() == DialogResult.OK &&
                    !String.IsNullOrEmpty(openFileDialog.FileName))
                {
                    OpenFile(openFileDialog.FileName);
                }
            }
            finally
            {
                openFileDialog?.Dispose();
            }
        }

        /// <summary>
        /// Opens a file into an MDI child chosen by its extension. A path that does not exist does
        /// nothing, and a file already open in an ILegalDocument child (exact path match) is only
        /// activated. The finally block always hides the wait form, even on early return or
        /// exception.
        /// </summary>
        public void OpenFile(String filename)
        {
            try
            {


                if (File.Exists(filename))
                {
                    foreach (Form frm in MdiChildren)
                    {

                        if (frm is ILegalDocument &&
                            (frm as ILegalDocument).FileName == filename)
                        {
                            frm.Activate();
                            return;
                        }
                    }
                    WaitForm.Show("Proszę czekać...", "Trwa otwieranie pliku " + filename.FileGetName() + "...", WaitFormPosition.DockCenter);
                    // Lowercased extension without the dot, to match the case labels; for example
                    // "Act.ZIPX" becomes "zipx". An extension outside the four cases opens no form
                    // but still reaches the MRU step below.
                    string ext = Path.GetExtension(filename).ToLower().Remove(new[] { "." }).Trim();
                    switch (ext)
                    {
                        case "lapx":
                            // Converts the lapx file to zipx and switches filename to the
                            // converted file before disposing the converter's result, so the zipx
                            // is opened and recorded in the MRU list.
                            using (IZipxFile zipx = ZipxController.ConvertToZipx(filename))
                            {
                                filename = zipx.FileName;
                            }
                            OpenFileZipx(filename);
                            break;
                        case "zipx":
                            OpenFileZipx(filename);
                            break;
                        case "zip":
                            var nordariaForm = new NordariaForm(filename);
                            nordariaForm.MdiParent = this;
                            nordariaForm.Show();

                            // A child that sets AbortLoad during loading is closed right after
                            // Show.
                            if (nordariaForm.AbortLoad)
                                nordariaForm.Close();
                            // Child ribbons get the main form's image collections so their image
                            // indexes point to the same icons.
                            nordariaForm.Ribbon.Images = Ribbon.Images;
                            nordariaForm.Ribbon.LargeImages = Ribbon.LargeImages;
                            break;
                        case "xsp":
                            var xsp = new SetForm(filename);
                            xsp.MdiParent = this;
                            xsp.Show();

                            if (xsp.AbortLoad)
                                xsp.Close();

                            xsp.Ribbon.Images = Ribbon.Images;
                            xsp.Ribbon.LargeImages = Ribbon.LargeImages;
                            break;
                    }
                    // The opened file enters the MRU list only while a start page exists, since
                    // its MRUControl is the only container updated here.
                    foreach (Form frm in MdiChildren)
                    {
                        if (frm is StartPageForm)
                        {
                            AddToMRUList(filename,((frm as StartPageForm).MRUControl));
                            setElementsRange((frm as StartPageForm).MRUControl);
                            break;
                        }
                    }

                }
            }
            finally
            {
                WaitForm.Hide();
            }
        }

        /// <summary>
        /// The progress handler is attached before Initialize so messages raised while loading
        /// reach the wait form.
        /// </summary>
        private void OpenFileZipx(string filename)
        {
            LapxForm lapx = new LapxForm();
            lapx.OnProgress += new EventHandler<EventArgs<string>>(frm_OnProgress);
            lapx.Initialize(filename);
            lapx.MdiParent = this;
            lapx.Show();

            if (lapx.AbortLoad)
                lapx.Close();

            lapx.Ribbon.Images = Ribbon.Images;
            lapx.Ribbon.LargeImages = Ribbon.LargeImages;
        }

        /// <summary>
        /// An empty message hides the wait form and any other text is shown; DoEvents lets the UI
        /// repaint, since loading runs on the UI thread.
        /// </summary>
        private void frm_OnProgress(object sender, EventArgs<string> e)
        {
            if (e.Entity != "")
            {
                WaitForm.Show(e.Entity);
            }
            else
            {
                WaitForm.Hide();
            }
            Application.DoEvents();
        }
        #endregion Otwarcie aktu prawnego

        /// <summary>
        /// With the ribbon set to MdiMergeStyle.Always, a child's pages appear in the main ribbon;
        /// this selects the first page of the activated child's ribbon. Any failure, such as a
        /// ribbon without pages, is ignored.
        /// </summary>
        private void MainForm_MdiChildActivate(object sender, EventArgs e)
        {
            try
            {
                if (ActiveMdiChild is ILegalDocument)
                {
                    Ribbon.SelectedPage = (ActiveMdiChild as ILegalDocument).Ribbon.Pages[0];
                }
                if (ActiveMdiChild is VELVENEX.UI.Viewer.Home.XSPCreatorForm ||
                    ActiveMdiChild is VELVENEX.UI.Viewer.Options.OptionsForm)
                {
                    Ribbon.SelectedPage = (ActiveMdiChild as RibbonForm).Ribbon.Pages[0];
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Gives each new tab a 16x16 image made from its child form's icon.
        /// </summary>
        private void xtraTabbedMdiManager_PageAdded(object sender, MdiTabPageEventArgs e)
        {
            e.Page.Image = ResizeBitmap (e.Page.MdiChild.Icon.ToBitmap(), new Size(16, 16));
        }

        /// <summary>
        /// Returns a new bitmap scaled to size with bicubic interpolation; the source is left
        /// untouched and the caller owns both.
        /// </summary>
        public static Bitmap ResizeBitmap(Bitmap b, Size size)
        {
            Bitmap result = new Bitmap(size.Width, size.Height);
            using (Graphics graphics = Graphics.FromImage(result))
            {
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(b, 0, 0, size.Width, size.Height);
            }
            return result;
        }

        /// <summary>
        /// Closes the backstage view, which the designer sets as the application button's
        /// drop-down, and pumps messages so it is repainted away before slower work starts.
        /// </summary>
        private void HideMenu()
        {
            Ribbon.HideApplicationButtonContentControl();
            Application.DoEvents();
        }
        
        private void btnCreateXSP_ItemClick(object sender, ItemClickEventArgs e)
        {
            CreateXSPForm();
        }



        /// <summary>
        /// Unlike the other pages, this creates a new creator form on every call, with no check for
        /// an existing one.
        /// </summary>
        private void CreateXSPForm()
        {
            VELVENEX.UI.Viewer.Home.XSPCreatorForm newMdiChild = new VELVENEX.UI.Viewer.Home.XSPCreatorForm();
            newMdiChild.MdiParent = this;
            newMdiChild.Show();
            newMdiChild.Ribbon.Images = Ribbon.Images;
            newMdiChild.Ribbon.LargeImages = Ribbon.LargeImages;
        }

        private void btnOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowOptions();
        }

        /// <summary>
        /// Single-instance pattern again, for the options form.
        /// </summary>
        private void ShowOptions()
        {
            foreach (Form frm in MdiChildren)
            {
                if (frm is OptionsForm)
                {
                    frm.Activate();
                    return;
                }
            }

            OptionsForm newMdiChild = new OptionsForm();
            newMdiChild.MdiParent = this;
            newMdiChild.Show();
        }

        /// <summary>
        /// The item's Tag holds the target. A leading "~" means the link is started as an external
        /// process after the marker is removed; any other tag is loaded in the start page, which is
        /// opened or activated first.
        /// </summary>
        private void LinkClick(object sender, ItemClickEventArgs e)
        {
            String link = e.Item.Tag.ToString();

            if (link.StartsWith("~"))
            {
                System.Diagnostics.Process.Start(link.Remove(new[] { "~" }));
                return;
            }

            var form = ShowStartPage();
            if ((form as RibbonForm).IsNotNull())
                form.Navigate(link);
        }

        private void btnCreateXSPFile_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            HideMenu();
            CreateXSPForm();
        }

        private void btnHelp_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            HideMenu();
            showAboutForm();
        }

        private void btnProgramOptions_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            HideMenu();
            ShowOptions();
        }

        /// <summary>
        /// Backstage exit: the menu is hidden first, then the form is closed the same way as the
        /// ribbon's close button.
        /// </summary>
        private void btnClose_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            HideMenu();
            // Closed as Zamknij closes it: Mono's Application.Exit holds its list of forms while the windows' FormClosing
            // runs, and a form's finalizer that SetForm's ClearMemory waits for needs that list.
            this.Close();
        }

        /// <summary>
        /// The four backstage panel boxes mirror the ribbon's open commands; each one hides the
        /// backstage view before its file dialog appears.
        /// </summary>
        private void btnOpenZipxFile_Click(object sender, EventArgs e)
        {
            HideMenu();
            OpenFile(LegalDocumentType.ZIPX);
        }

        private void btnImportLapxFile_Click(object sender, EventArgs e)
        {
            HideMenu();
            this.OpenFile(LegalDocumentType.LAPX);
        }

        private void btnOpenXSPFile_Click(object sender, EventArgs e)
        {
            HideMenu();
            OpenFile(LegalDocumentType.XSP);
        }
        
        private void btnOpenZipFile_Click(object sender, EventArgs e)
        {
            HideMenu();
            OpenFile(LegalDocumentType.ZIP);
        }

    }





}
