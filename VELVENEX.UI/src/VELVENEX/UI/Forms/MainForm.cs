/*
 * Hosts the main ribbon window, an MDI container in which document editors, the start page,
 * options, help, preview and SOLLALOR forms open as tabbed children. Commands reach it from the
 * File backstage menu, ribbon buttons, dropped files, WM_COPYDATA messages carrying a path,
 * command-line inputs read on load, and plugin events routed through LegislatorEvents to the
 * active EditorForm. Most open, create and import paths follow one sequence: check the license
 * type, show the status-bar loading text, get a form from EditorController, attach link and
 * recent-file handlers, open the file, parent the form to this window, show it, reveal the Okna
 * ribbon page, and clear the loading text in a finally block. The currentMdiChild field is
 * captured when the File button is clicked and decides which child Save, Save As, Close and the
 * menu-hidden handler act on. When a tab closes, OnChidClose hides the Okna page once no file
 * editor remains and can bring back the start page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.InteropServices;
using DevExpress.XtraRichEdit;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Calendar;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Controls;
using Solmeren.OfficeMailbox.Forms;
using Solmeren.WindowsForms.ControlLibrary.Controls;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using Solmeren.CommonClasses;
using Solmeren.CommonClasses.Networking;
using Solmeren.Common;
using Solmeren.WindowsForms.ControlLibrary.Utils;
using Solmeren.WindowsForms.ControlLibrary.Forms.WaitForms;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Common.Enumerations.LegalAct;
using VELVENEX.Data;
using VELVENEX.Editor.Common;
using VELVENEX.Editor.Sollalor;
using VELVENEX.Editor.Sollalor.Forms;
using VELVENEX.Editor.Core;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.UI;
using VELVENEX.Editor.UI.Forms;
using VELVENEX.Editor.ZALNOLIO;
using VELVENEX.Configuration;
using VELVENEX.Configuration.Export;
using VELVENEX.UI.Controls;
using VELVENEX.Security;
using Services = Solmeren.OfficeMailbox.Services;
using Solmeren.OfficeMailbox.Services;
using Solmeren.Core.UI.Views;
using VELVENEX.UI.Com.Helpers;
using VELVENEX.Editor.UI.Com;
using VELVENEX.Editor.Plugins.Managment;
using VELVENEX.Editor.Plugins;
using VELVENEX.Editor.Plugins.API;

namespace VELVENEX.UI.Forms {
  /// <summary>
  /// Main MDI window of the program. Its ribbon and status bar are built in InitializeComponent,
  /// and child forms are shown as tabs by documentManager.
  /// </summary>
  public class MainForm : RibbonForm, IRibbonFormView {
    /// <summary>
    /// Child captured by ribbon_ApplicationButtonClick when the File menu opens. Save, Save As and
    /// Close use ActiveMdiChild only while this is still null. The value is kept until the next
    /// File button click replaces it.
    /// </summary>
    Form currentMdiChild = null;
    /// <summary>
    /// Set when a recently used file is opened from the menu. The next MenuHidden call then clears
    /// it instead of reactivating the previously current child.
    /// </summary>
    bool isRecentlyOpened = false;
    /// <summary>
    /// Password typed for the SOLLALOR module. It is kept between clicks, so the prompt appears
    /// only while it is null. Each failed check or failed connection resets it to null.
    /// </summary>
    string pwd;

    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
    private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
    private DevExpress.XtraBars.Ribbon.RibbonPage rpStart;
    private DevExpress.XtraBars.BarButtonItem btnHelp;
    private DevExpress.XtraBars.BarButtonItem btnNewLapx;
    private DevExpress.XtraBars.BarStaticItem lblFileLoadText;
    private DevExpress.XtraBars.BarButtonItem btnOpenLapx;
    private DevExpress.XtraBars.BarStaticItem lblSpeechEnabled;
    private DevExpress.XtraBars.BarMdiChildrenListItem btnWindows;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgOpenedDocuments;
    private DevExpress.XtraBars.BarButtonItem btnWindowsClose;
    private DevExpress.XtraBars.BarButtonItem btnCloseWindow;
    private DevExpress.XtraBars.BarButtonItem btnOptions;
    private DevExpress.XtraBars.BarStaticItem txtUser;
    private DevExpress.XtraBars.BarStaticItem txtLicenseInfo;
    private DevExpress.XtraTabbedMdi.XtraTabbedMdiManager documentManager;
    private DevExpress.XtraBars.BarStaticItem lblSOLLALORAddress;

    /// <summary>
    /// Set to the window when it is constructed, so other code can reach the main form through it.
    /// </summary>
    public static MainForm Instance { get; private set; }

    /// <summary>
    /// Filled once from PluginManager.GetPlugins during construction.
    /// </summary>
    public IEnumerable<IPluginLegislatorInfo> Plugins { get; private set; }

    /// <summary>
    /// Created in MainForm_Load and made an MDI child even when it starts hidden. Most methods test
    /// it for null and IsDisposed before using it.
    /// </summary>
    public StartPageForm StartPage { get; private set; }

    #region Konstruktor

    /// <summary>
    /// InitializeComponent must run first because every step after it writes to ribbon and
    /// status-bar items that it creates.
    /// </summary>
    public MainForm() {
      InitializeComponent();
      Instance = this;
      this.Text = Program.AssemblyInformation.Product;
      this.Icon = Program.ProgramIcon;
      // Plugin command routing is set up before the File backstage menu is built, and the menu is
      // given the Ribbon created above.
      initializePlugins();

      initializeMenuFile();

      #region Użytkownik
      // The status bar shows the user name from the auto-login data.
      VELVENEX.Configuration.ConfigFileElements.AutoLoginData login = ConfigFile.GetAutoLoginData();
      txtUser.Caption = login.Login;
      #endregion

      #region Licencja

      // The license key from configuration drives the status-bar text. It contains the license
      // type description in upper case, the entry assembly version, the user limit and the expiry
      // date. The dd MMMM yyyy format spells the month name in the current culture.
      string rk = ConfigFile.GetLegislatorLicenseKey();
      Licensing l = new Licensing(rk);
      AssemblyInformation ai = new AssemblyInformation(Assembly.GetEntryAssembly());
      LicenseInfo = string.Format("{0}, {1} (Ilość licencji: {2}, Ważna do {3})",
        l.LicenceType.GetDescription().ToUpper(),
        ai.Version,
        l.UserLimit,
        l.ExpirationDate.ToString("dd MMMM yyyy")
        );
      txtLicenseInfo.Caption = LicenseInfo;

      #endregion

      // The SOLLALOR server address appears in the status bar only after the proxy raises
      // ServiceConnected. Until then the label stays empty.
      JoinServiceProxy.ServiceConnected += new EventHandler(SOLLALORServiceProxy_ServiceConnected);
    }

    /// <summary>
    /// Subscribes to the three static LegislatorEvents command events, then loads the plugins. Each
    /// handler forwards the command to the active EditorForm. The command is ignored when another
    /// kind of child, or no child, is active.
    /// </summary>
    private void initializePlugins() {
      LegislatorEvents.DocumentCommandExecute += new EventHandler<Solmeren.CommonClasses.EventArgs<VELVENEX.Editor.Common.Commands.DocumentCommandId, object[]>>(LegislatorEvents_DocumentCommandExecute);
      LegislatorEvents.EditorCommandExecute += new EventHandler<EventArgs<EditorCommandId>>(LegislatorEvents_EditorCommandExecute);
      LegislatorEvents.RichEditCommandExecute += new EventHandler<EventArgs<RichEditCommandId>>(LegislatorEvents_RichEditCommandExecute);
      this.Plugins = PluginManager.GetPlugins();
    }

    private void LegislatorEvents_RichEditCommandExecute(object sender, EventArgs<RichEditCommandId> e) {
      if (this.ActiveMdiChild is EditorForm) {
        (this.ActiveMdiChild as EditorForm).ExecuteCommand(e.Entity);
      }
    }

    private void LegislatorEvents_EditorCommandExecute(object sender, EventArgs<EditorCommandId> e) {
      if (this.ActiveMdiChild is EditorForm) {
        (this.ActiveMdiChild as EditorForm).ExecuteCommand(e.Entity);
      }
    }

    private void LegislatorEvents_DocumentCommandExecute(object sender, EventArgs<DocumentCommandId, object[]> e) {
      if (this.ActiveMdiChild is EditorForm) {
        (this.ActiveMdiChild as EditorForm).ExecuteDocumentCommand(e.Entity, e.Entity2);
      }
    }

    private void  SOLLALORServiceProxy_ServiceConnected(object sender, EventArgs e) {
      this.lblSOLLALORAddress.Caption = JoinServiceProxy.SOLLALORServiceAddress;
    }

    #endregion

    #region Zdarzenia

    #region OnLoad + OnActivate

    /// <summary>
    /// Runs once the window handle exists. A window property is stored under a fixed GUID string,
    /// and MainForm_FormClosing removes it again. Command-line inputs are then handled in priority
    /// order: argument files, a UPE request file, the RunUpeAtStartup flag, a file to publish, and
    /// a file to sign. Only the first matching branch runs. Any exception is shown to the user and
    /// ends the rest of start-up.
    /// </summary>
    private void MainForm_Load(object sender, EventArgs e) {
      try {
        // A zero result from SetProp means the property was not stored. The exception then skips
        // the start page and all command-line handling.
        if (Solmeren.Win32.SetProp(this.Handle, "44D0F875-ECCE-4491-966F-C9B88B050401", this.Handle.ToInt32()) == 0) {
          throw new ApplicationException("Nie można ustawić Id aplikacji.");
        }

        // DoEvents lets pending window messages run before the start page is created. The same
        // pattern follows most later steps so the window stays responsive between them.
        System.Windows.Forms.Application.DoEvents();

        // The start page is shown only when no command-line input was passed, so a file to sign,
        // for example, keeps it hidden. An empty ArgFiles array also counts as input here, yet it
        // fails the first branch below and falls through to the others.
        bool showStartPage = Program.ArgFiles == null && Program.UpeRequestFile == null && Program.FileToSign == null && Program.FileToPublish == null;
        CreateStartPage(showStartPage);

        System.Windows.Forms.Application.DoEvents();

        #region ArgFiles
        if (Program.ArgFiles != null && Program.ArgFiles.Length > 0) {
          foreach (string file in Program.ArgFiles) {
            open(file);
            System.Windows.Forms.Application.DoEvents();
          }
        }
        #endregion

        #region UPE request
        else if (Program.UpeRequestFile != null && File.Exists(Program.UpeRequestFile)) {
          // Both UPE branches reuse the menu handler, which reads Program.UpeRequestFile itself. A
          // request file that does not exist falls through to the RunUpeAtStartup test.
          MenuFile_UPEButtonClicked(sender, e);
        }
        #endregion

        #region RunUpeAtStartup
        else if (Program.RunUpeAtStartup) {
          MenuFile_UPEButtonClicked(sender, e);
        }
        #endregion

        #region FileToPublish
        else if (Program.FileToPublish != null && File.Exists(Program.FileToPublish)) {
          MenuFile_SOLLALORButtonClicked(sender, e);
        }
        #endregion

        #region FileToSign
        else if (Program.FileToSign != null && File.Exists(Program.FileToSign)) {
          // open returns null when opening failed or the license type blocked it, and in that case
          // signing does not start.
          Form child = open(Program.FileToSign);
          System.Windows.Forms.Application.DoEvents();
          if (child != null) {
            // Zdarzenie OnActivate powoduje wyświetlenie kopii pliku o rozszerzeniu 
            // LAPX, który zostanie usunięty, co powoduje zgłoszenie wyjątku. 
            // Dlatego Procedura podpisywania nie może być uruchomiona w metodzie załadowania formatki

            EditorForm frm = child as EditorForm;
            if (frm != null) {
              frm.Sign();
            }
          }
        }
        #endregion
      } catch (Exception ex) {
        VelvenexMessageBox.ShowException(ex);
      } finally {
        // Runs whether start-up succeeded or failed.
        Solmeren.Common.Utils.ClearMemory();
      }
    }

    /// <summary>
    /// Closes the splash screen on every activation. DoEvents first lets the main window finish
    /// appearing.
    /// </summary>
    private void MainForm_Activated(object sender, System.EventArgs e) {
      System.Windows.Forms.Application.DoEvents();
      SplashForm.CloseSplash();
    }

    #endregion

    #region FormClosing / FormClosed

    /// <summary>
    /// Removes the window property set in MainForm_Load under the same GUID string. A wait cursor
    /// shows while pending messages run, and the cursor is restored even if the removal throws.
    /// </summary>
    private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
      try {
        Cursor.Current = Cursors.WaitCursor;
        System.Windows.Forms.Application.DoEvents();
        Solmeren.Win32.RemoveProp(this.Handle, "44D0F875-ECCE-4491-966F-C9B88B050401");

      } finally {
        Cursor.Current = Cursors.Default;
      }
    }

    /// <summary>
    /// Empties the Legislator folder under the user's temp path, but only when exactly one process
    /// whose name contains VELVENEX.UI is running. Files in all subfolders are deleted first, then
    /// each top-level subfolder. Directory.Delete without the recursive flag removes only folders
    /// that are empty by then. Errors on single items and on the whole cleanup, such as a missing
    /// folder, are ignored.
    /// </summary>
    private void MainForm_FormClosed(object sender, FormClosedEventArgs e) {
      try {
        // Usunąć wszystkie pliki z lokalizacji tymczasowej
        IEnumerable<Process> processes = Process.GetProcesses().Where(xe => xe.ProcessName.Contains("VELVENEX.UI"));
        if (processes.Count() == 1) { // Edycja dokumentu kończy się tylko po zamknięciu ostatniej instancji okna programu.
          string dir = Path.Combine(Path.GetTempPath(), "Legislator");
          foreach (string file in Directory.GetFiles(dir, "*.*", SearchOption.AllDirectories)) {
            try {
              File.Delete(file);
            } catch { }
          }
          foreach (string directory in Directory.GetDirectories(dir)) {
            try {
              Directory.Delete(directory);
            } catch { }
          }
        }
      }
      catch { }
    }

    #endregion

    #region Przycisk Plik / Międzyplikowe zmiany w dokumencie i MouseClick

    #region Wykonanie polecenia dla obiektu RichEdit

    /// <summary>
    /// Both overloads forward a command to the active EditorForm. They do nothing when another kind
    /// of child, or no child, is active.
    /// </summary>
    private void executeCommad(EditorCommandId id) {
      if (this.ActiveMdiChild is EditorForm) {
        EditorForm frm = this.ActiveMdiChild as EditorForm;
        frm.ExecuteCommand(id);
      }
    }

    private void executeCommad(RichEditCommandId id) {
      if (this.ActiveMdiChild is EditorForm) {
        EditorForm frm = this.ActiveMdiChild as EditorForm;
        frm.ExecuteCommand(id);
      }
    }

    #endregion

    /// <summary>
    /// Creates a new start page each time Load runs and makes it an MDI child even when hidden, so
    /// later code can Show it without recreating it. With the skin named SOLMEREN 2010 Visual
    /// Studio, the page is sized to the window less 20 by 90 pixels, anchored on all sides and
    /// placed at 2,60. For example, a 1050 by 720 window gives a 1030 by 630 page.
    /// </summary>
    private void CreateStartPage(bool show) {
      StartPage = new StartPageForm();
      Skin defaultSkin = DockingSkins.GetSkin(UserLookAndFeel.Default);
      if (defaultSkin.Name == "SOLMEREN 2010 Visual Studio") {
        StartPage.Width = this.Width - 20;
        StartPage.Height = this.Height - 90;
        StartPage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        StartPage.Location = new Point(2, 60);
      }
      StartPage.MdiParent = this;
      if (show) {
        StartPage.Show();
      }
    }

    #region

    private void SipPreviewForm_OnAddComment(object sender, EventArgs e) {
      LegalActPreview lp = sender as LegalActPreview;
      CreateComment(lp);
    }

    /// <summary>
    /// Creates a new comment document. The configuration dialog is prefilled with a project of type
    /// Comment, with the comment collection from the server when one is returned, and, when a
    /// preview is given, with an external link to the previewed act. A null configuration from the
    /// dialog opens nothing. Errors are shown to the user.
    /// </summary>
    private void CreateComment(LegalActPreview preview) {
      try {
        // The InterpretacjaIndywidualna license type blocks document work, and the warning text
        // comes from that enum value's category. Most entry points below start with the same
        // guard.
        if (Program.LicenseType == LicenseType.InterpretacjaIndywidualna) {
          VelvenexMessageBox.ShowWarning(LicenseType.InterpretacjaIndywidualna.GetCategory());
          return;
        }
        // Starts from the default settings and changes only the mark and relations. The code
        // creates the collections and external relations containers whenever they are null.
        Solmeren.Zipx.Package.Properties.ZipxConfiguration ca = Solmeren.Zipx.Package.Properties.ZipxConfiguration.GetDefaultSettings();
        ca.Mark.DocType = LegalActDocumentType.Project;
        ca.Mark.FullTitle.Type = LegalActType.Comment;

        LegalActCollection collection = SOLLALORServerProxyHelper.GetCollectionComment();
        if (collection != null) {
          if (ca.Mark.Collections == null) {
            ca.Mark.Collections = new Solmeren.Zipx.Package.Properties.MarkElements.MarkCollections();
          }
          ca.Mark.Collections.Add(collection.Id, collection.DisplayName);
        }

        if (preview != null) {
          if (ca.ExternalRelations == null) {
            ca.ExternalRelations = new Solmeren.Zipx.Package.Properties.RelationsElements.ExternalRelations() { Id = ca.Mark.Id };
          }
          if (ca.ExternalRelations.Links == null) {
            ca.ExternalRelations.Links = new ExternalLinks();
          }
          // The previewed act is linked as Superior with relation type Suspens and identified by
          // its Id text and full title. A newly created ExternalRelations takes its Id from the
          // new document's mark.
          ca.ExternalRelations.Links.Add(SuperiorityType.Superior, LegalActRelationType.Suspens, preview.Id.ToString(), preview.FullTitle);
        }

        bool showNewProjectAttachmentForm;
        Solmeren.Zipx.Package.Properties.ZipxConfiguration conf = ZipxConfigurationForm.ShowConfiguration(ca, false, out showNewProjectAttachmentForm);
        if (conf != null) {
          EditorForm frm = new EditorForm(conf, Program.LicenseType);
          if (frm != null) {
            frm.LinkClicked += new HyperlinkClikedEventHandler(frm_LinkClicked);
            frm.LegalisLinkClicked += new EventHandler<Solmeren.CommonClasses.EventArgs<string>>(frm_LegalisLinkClicked);
            System.Windows.Forms.Application.DoEvents();
            frm.MdiParent = this;
            System.Windows.Forms.Application.DoEvents();
            frm.Show();
            System.Windows.Forms.Application.DoEvents();

            // Showing a document makes the Okna ribbon page visible and expands the ribbon.
            // OnChidClose reverses both when no file editor is left.
            if (!this.rpStart.Visible) this.rpStart.Visible = true;
            Ribbon.Minimized = false;

            System.Windows.Forms.Application.DoEvents();
          }
        }
      } catch (Exception ex) {
        VelvenexMessageBox.ShowException(ex);
      }
    }

    #endregion



    #endregion

    #region Obsługa komunikatu WM_COPYDATA

    /// <summary>
    /// Message 74 is WM_COPYDATA. Its payload is read as an ANSI string naming a file. An existing
    /// file brings this window forward and is opened through open like any other path. An empty or
    /// missing path is only logged, and read errors are logged. base.WndProc runs afterwards for
    /// every message, this one included.
    /// </summary>
    protected override void WndProc(ref Message msg) {
      try {
        switch (msg.Msg) {
          case 74:
            string cmd = string.Empty;
            Solmeren.Win32.COPYDATASTRUCT cds = new Solmeren.Win32.COPYDATASTRUCT();
            // LParam points to a COPYDATASTRUCT that is valid only during the sender's SendMessage
            // call, so the path is copied into a managed string here.
            cds = (Solmeren.Win32.COPYDATASTRUCT)Marshal.PtrToStructure((IntPtr)msg.LParam, typeof(Solmeren.Win32.COPYDATASTRUCT));
            if (cds.cbData > 0) {
              // cbData is only tested for being positive. The string itself ends at the first zero
              // byte in lpData.
              cmd = Marshal.PtrToStringAnsi(cds.lpData);
              string arg = cmd;
              ConfigFile.Log("Otwieranie: " + arg);
              if (!String.IsNullOrEmpty(arg) && File.Exists(arg)) {
                this.Activate();
                open(arg);
              }
            }
            break;
        }
      }
      catch (Exception ex) {
        ConfigFile.LogException("Błąd otwierania pliku w metodzie WndProc", ex);
      }
      base.WndProc(ref msg);
    }

    #endregion

    #endregion

    #region Metody prywatne (procedury)

    public string LicenseInfo { get; private set; }

    public Controls.MenuFileBackstageViewControl MenuFile { get; private set; }
    /// <summary>
    /// Builds the File backstage menu once. The null check keeps a repeated call from subscribing
    /// every handler again, which would make each button fire its handler twice.
    /// </summary>
    void initializeMenuFile() {
      if (MenuFile == null) {
        MenuFile = new Controls.MenuFileBackstageViewControl(Ribbon) {
          FileHandlingButtonsVisibility = true,
          ShowNews = false
        };

        MenuFile.SaveAsButtonClicked += new EventHandler(MenuFile_SaveAsButtonClicked);
        MenuFile.SaveButtonClicked += new EventHandler(MenuFile_SaveButtonClicked);
        MenuFile.OpenButtonClicked += new EventHandler(MenuFile_OpenButtonClicked);
        MenuFile.OpenRecentlyUsedFile += new EventHandler(MenuFile_OpenRecentlyUsedFile);
        MenuFile.CloseButtonClicked += new EventHandler(MenuFile_CloseButtonClicked);
        MenuFile.OptionsButtonClicked += new EventHandler(MenuFile_OptionsButtonClicked);
        MenuFile.ExitButtonClicked += new EventHandler(MenuFile_ExitButtonClicked);
        MenuFile.NewButtonClicked += new EventHandler(MenuFile_NewButtonClicked);
        MenuFile.StartPageButtonClicked += new EventHandler(MenuFile_StartButtonClicked);
        MenuFile.MenuHidden += new EventHandler(MenuFile_MenuHidden);
        MenuFile.ImportBudgetResolutionClicked += new EventHandler(MenuFile_ImportBudgetResolutionClicked);
        MenuFile.ImportNordaria += new EventHandler(MenuFile_ImportNordaria);
        MenuFile.ImportLapx += new EventHandler(MenuFile_ImportLapx);
        MenuFile.ImportXml += new EventHandler(MenuFile_ImportXml);
        MenuFile.NewAmendmentLegalActButtonClicked += new EventHandler(MenuFile_NewAmendmentLegalActButtonClicked);
        MenuFile.NewTjButtonClicked += new EventHandler(MenuFile_NewTjButtonClicked);
        MenuFile.UPEButtonClicked += new EventHandler(MenuFile_UPEButtonClicked);
        MenuFile.SOLLALORButtonClicked += new EventHandler(MenuFile_SOLLALORButtonClicked);

        MenuFile.PluginLegislatorActionExecute += new EventHandler<Solmeren.CommonClasses.EventArgs<IPluginLegislatorAction>>(MenuFile_PluginLegislatorActionExecute);
      }
    }

    /// <summary>
    /// Runs the plugin action chosen in the File menu.
    /// </summary>
    private void MenuFile_PluginLegislatorActionExecute(object sender, Solmeren.CommonClasses.EventArgs<IPluginLegislatorAction> e) {
      e.Entity.Execute();
    }

    /// <summary>
    /// Przycisk Uruchom SOLLALOR
    /// </summary>
    internal void MenuFile_SOLLALORButtonClicked(object sender, EventArgs e) {
      // Opens the SOLLALOR module as a single instance: if a SollalorMainForm already exists, it
      // is activated instead. Otherwise the password is checked against the auto-login password
      // before the connection is tested. The finally block clears the wait form and the loading
      // text on every path.
      try {
        showFileLoadText("Trwa uruchamianie modułu Baza Aktów Własnych...");
        foreach (Form frm in this.MdiChildren) {
          if (frm is Editor.Sollalor.Forms.SollalorMainForm) {
            frm.Activate();
            return;
          }
        }

        VELVENEX.Configuration.ConfigFileElements.RegistrationData rd = ConfigFile.GetRegistrationData();
        VELVENEX.Configuration.ConfigFileElements.AutoLoginData login = ConfigFile.GetAutoLoginData();

        // pwdResult starts as OK, so a password kept from an earlier successful check skips the
        // prompt. Trace: on the first click the user types the right password, pwd is kept, and
        // the second click shows no prompt. If the user types a wrong one, a warning appears and
        // pwd is reset, so the next click prompts again.
        System.Windows.Forms.DialogResult pwdResult = System.Windows.Forms.DialogResult.OK;
        if (pwd == null) {
          pwdResult = DevExpress.XtraEditors.SolmerenMessageBox.InputBox("Baza Aktów Własnych", "Wprowadź hasło dostępu do Urzędowej Poczty Elektronicznej", ref pwd, true /* maskedEditing */);
        }
        if (pwdResult == System.Windows.Forms.DialogResult.OK && pwd == login.Password) {
          WaitForm.ShowWaitForm("Baza Aktów Własnych", "Łączenie z Bazą Aktów Własnych.\r\nProszę czekać...");
          // A failed connection also forgets the password, so the user is asked for it again next
          // time.
          if (!JoinServiceProxy.Instance.IsConnected) {
            WaitForm.HideWaitForm();
            VelvenexMessageBox.ShowWarning("Błąd połączenia z serwerem SOLLALOR!");
            pwd = null;
          } else {
            // Program.FileToPublish is handed to the module, which reports long work through
            // BeginProgress and EndProgress. Those events drive the shared wait form.
            SollalorMainForm sollalor = new SollalorMainForm(Program.FileToPublish);
            sollalor.MdiParent = this;
            sollalor.BeginProgress += new EventHandler<Solmeren.CommonClasses.EventArgs<string, string>>(sollalorMainForm_BeginProgess);
            sollalor.EndProgress += new EventHandler<System.EventArgs>(sollalorMainForm_EndProgess);
            sollalor.Show();
          }
        } else if (pwdResult == System.Windows.Forms.DialogResult.OK && pwd != login.Password) {
          WaitForm.HideWaitForm();
          VelvenexMessageBox.ShowWarning("Nieprawidłowy login lub hasło!");
          pwd = null;
        } else if (pwd != login.Password) {
          pwd = null;
        }
      } catch (Exception ex) {
        WaitForm.HideWaitForm();
        VelvenexMessageBox.ShowException(ex);
        // After an error, the first SollalorMainForm child is closed if one was already added. The
        // return only leaves the loop, and finally still runs.
        try {
          foreach (Form frm in this.MdiChildren) {
            if (frm is SollalorMainForm) {
              frm.Close();
              return;
            }
          }
        } catch { }
      } finally {
        WaitForm.HideWaitForm();
        hideFileLoadText();
      }
    }

    /// <summary>
    /// Przycisk Otwórz UPE
    /// </summary>
    internal void MenuFile_UPEButtonClicked(object sender, EventArgs e) {
      // Builds the UPE wizard inputs from configuration: the legislative bodies, the database name
      // and auto-login credentials, and proxy settings copied field by field.
      // Program.UpeRequestFile, which may be null, is passed to the wizard. OnChidClose runs
      // afterwards in every case to restore the ribbon and start page state.
      try {
        if (Program.LicenseType == LicenseType.InterpretacjaIndywidualna) {
          VelvenexMessageBox.ShowWarning(LicenseType.InterpretacjaIndywidualna.GetCategory());
          return;
        }
        // The body list is loaded only if it has never been read. Bodies missing either the
        // nominative or the genitive name are left out of the wizard.
        if (ConfigFile.LegislativeBodyList == null) {
          ConfigFile.RefreshStaticDictionaries();
        }
        List<LegislativeBody> sources = new List<LegislativeBody>();
        foreach (VELVENEX.Configuration.ConfigFileElements.LegislativeBodyData lbd in ConfigFile.LegislativeBodyList) {
          if (!String.IsNullOrEmpty(lbd.NameGenitive) && !String.IsNullOrEmpty(lbd.NameNominative)) {
            sources.Add(new LegislativeBody(lbd.NameNominative, lbd.NameGenitive));
          }
        }

        VELVENEX.Configuration.ConfigFileElements.RegistrationData rd = ConfigFile.GetRegistrationData();
        VELVENEX.Configuration.ConfigFileElements.AutoLoginData login = ConfigFile.GetAutoLoginData();
        VELVENEX.Configuration.ConfigFileElements.ProxyData pd = ConfigFile.GetProxyData();
        // Only the encrypted form of the password is passed to the mailbox service.
        ServiceAuthorizationData sad = new ServiceAuthorizationData(rd.DbName, login.Login, login.EncryptedPassword);
        ProxySettings proxySettings = new ProxySettings() {
          Address = pd.Address,
          BypassProxyOnLocal = pd.BypassProxyOnLocal,
          CredentialsType = pd.CredentialsType,
          Domain = pd.Domain,
          Password = pd.Password,
          Port = pd.Port,
          UseCustomProxy = pd.CustomProxy,
          UseProxy = pd.UseProxy,
          UserName = pd.UserName
        };
        OfficeMailboxController controller = new OfficeMailboxController(sad, sources, proxySettings) {
          SkinStyle = UserLookAndFeel.Default.ActiveSkinName
        };
        controller.ShowWizard(Program.UpeRequestFile);

      } catch (Exception ex) {
        VelvenexMessageBox.ShowException(ex);
      } finally {
        OnChidClose();
      }
    }

    /// <summary>
    /// Przycisk Nowy tekst jednolity
    /// </summary>
    internal void MenuFile_NewTjButtonClicked(object sender, EventArgs e) {
      // Needs Program.IsZalnolioEnabled; without it, a dialog shows the PrawoKrajowe category
      // text.
      if (!Program.IsZalnolioEnabled) {
        BetterDialog.ShowDialog("Uwaga!", LicenseType.PrawoKrajowe.GetCategory(), System.Windows.Forms.MessageBoxButtons.OK, global::VELVENEX.UI.Properties.Resources.MagicIcon);
        return;
      }
      try {
        // The controller is disposed after use. Its Process and ProcessEnd events show and hide
        // the wait form while the document is created. A file name that is empty, or names no
        // existing file, opens nothing.
        using (ZalnolioController zalnolio = new ZalnolioController()) {
          zalnolio.ClearEvents();
          zalnolio.Process += new EventHandler<Solmeren.CommonClasses.EventArgs<string>>(zalnolio_Process);
          zalnolio.ProcessEnd += new EventHandler(zalnolio_ProcessEnd);
          string fileName = zalnolio.CreateConsolidation();
          if (!String.IsNullOrEmpty(fileName) && File.Exists(fileName)) {
            open(fileName);
          }
        }
      } catch (Exception ex) {
        VelvenexMessageBox.ShowException(ex);
      }
    }

    /// <summary>
    /// Przycisk Nowa zmiana z uwzględnieniem zmian międzyplikowych
    /// </summary>
    internal void MenuFile_NewTrackingChangesAmendmentLegalActButtonClicked(object sender, EventArgs e) {
      // Same flow as the consolidated text command, except that the resulting file opens in a new
      // TrackingChangesEditorForm through openTrackingChangesEditor.
      if (!Program.IsZalnolioEnabled) {
        BetterDialog.ShowDialog("Uwaga!", LicenseType.PrawoKrajowe.GetCategory(), System.Windows.Forms.MessageBoxButtons.OK, global::VELVENEX.UI.Properties.Resources.MagicIcon);
        return;
      }
      try {
        using (ZalnolioController zalnolio = new ZalnolioController()) {
          zalnolio.ClearEvents();
          zalnolio.Process += new EventHandler<Solmeren.CommonClasses.EventArgs<string>>(zalnolio_Process);
          zalnolio.ProcessEnd += new EventHandler(zalnolio_ProcessEnd);
          string fileName = zalnolio.CreateNewTrackingChangesAmendment();

          if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName)) {
            openTrackingChangesEditor(fileName);
          }
        }
      } catch (Exception ex) {
        VelvenexMessageBox.ShowException(ex);
      }
    }

    /// <summary>
    /// Przycisk Utwórz nową zmianę w akcie prawnym
    /// </summary>
    internal void MenuFile_NewAmendmentLegalActButtonClicked(object sender, EventArgs e) {
      if (!Program.IsZalnolioEnabled) {
        BetterDialog.ShowDialog("Uwaga!", LicenseType.PrawoKrajowe.GetCategory(), System.Windows.Forms.MessageBoxButtons.OK, global::VELVENEX.UI.Properties.Resources.MagicIcon);
        return;
      }
      try {
        // The outer finally hides the wait form even when the connection test throws, because that
        // exception skips the HideWaitForm call inside.
        try {
          WaitForm.ShowWaitForm("Łączenie z serwerem SOLLALOR...");
          if (!JoinServiceProxy.Instance.IsConnected) {
            throw new Exception("Nie można połączyć się z serwerem SOLLALOR!");
          }
          WaitForm.HideWaitForm();

          using (ZalnolioController zalnolio = new ZalnolioController()) {
            zalnolio.ClearEvents();
            zalnolio.Process += new EventHandler<Solmeren.CommonClasses.EventArgs<string>>(zalnolio_Process);
            zalnolio.ProcessEnd += new EventHandler(zalnolio_ProcessEnd);
            string fileName = zalnolio.CreateNewAmendment();

            if (!String.IsNullOrEmpty(fileName) && File.Exists(fileName)) {
              open(fileName);
            }
          }
        } catch (Exception ex) {
          VelvenexMessageBox.ShowException(ex);
        }
      } finally {
        WaitForm.HideWaitForm();
      }
    }

    /// <summary>
    /// Handlers shared by every ZalnolioController use. Each progress message replaces the wait
    /// form text, and DoEvents lets the form repaint between steps.
    /// </summary>
    void zalnolio_ProcessEnd(object sender, EventArgs e) {
      System.Windows.Forms.Application.DoEvents();
      WaitForm.HideWaitForm();
    }

    void zalnolio_Process(object sender, Solmeren.CommonClasses.EventArgs<string> e) {
      System.Windows.Forms.Application.DoEvents();
      WaitForm.ShowWaitForm("Edytor Tekstów Jednolitych", e.Entity);
      System.Windows.Forms.Application.DoEvents();
    }

    /// <summary>
    /// Przycisk Importuj plik LAPX (XML)
    /// </summary>
    internal void MenuFile_ImportXml(object sender, EventArgs e) {
      importXml();
    }

    /// <summary>
    /// Przycisk Importuj plik NORDARIA (XML)
    /// </summary>
    internal void MenuFile_ImportNordaria(object sender, EventArgs e) {
      importNordaria();
    }

    /// <summary>
    /// Przycisk Importuj plik LAPX (Binary)
    /// </summary>
    internal void MenuFile_ImportLapx(object sender, EventArgs e) {
      openLapx();
    }

    /// <summary>
    /// Przycisk Uchwała budżetowa
    /// </summary>
    internal void MenuFile_ImportBudgetResolutionClicked(object sender, EventArgs e) {
      importBudgetResolution();
    }

    /// <summary>
    /// Ostatnio używane pliki
    /// </summary>
    internal void MenuFile_OpenRecentlyUsedFile(object sender, EventArgs e) {
      // Opens a file chosen from the recent list. The sender carries the path as a string, not a
      // control.
      try {
        if (Program.LicenseType == LicenseType.InterpretacjaIndywidualna) {
          VelvenexMessageBox.ShowWarning(LicenseType.InterpretacjaIndywidualna.GetCategory());
          return;
        }
        // Do poprawnego funkcjonowania aplikacji bardzo istotne jest ustawienie flagi
        // OpenRecently.
        // Zdarzenie MenuHidden, które zmienia parametr OpenRecently na false
        // jest uruchamiane po kliknięciu Otwórz, ale przed zdarzeniem OnActivate.
        // Bez tego flaga zostałaby przestawiona z true na false.
        // Nie dałoby się rozróżnić otwarcia ostatnio otwieranego pliku od otwarcia
        // strony początkowej.
        isRecentlyOpened = true;
        string f = (string)sender;
        // An open editor whose file name matches is activated instead of opening a second copy.
        // Only the names are compared, not the folders, so C:\a\act.zipx and D:\b\act.zipx count
        // as the same file. The comparison is case-sensitive.
        foreach (Form frm in this.MdiChildren) {
          EditorForm ef = frm as EditorForm;
          if (ef != null) {
            string filename = ef.FileName;
            if (!string.IsNullOrEmpty(filename) && Path.GetFileName(filename) == Path.GetFileName(f)) {
              frm.Activate();
              return;
            }
          }
        }

        showFileLoadText("Trwa ładowanie pliku...");

        // f is passed by ref and may come back as a different path. Any path returned there is the
        // one used to open the editor.
        Form child = VELVENEX.Editor.UI.EditorController.OpenLegalActFromFile(ref f, Program.LicenseType);
        if (child != null) {

          #region EditorForm
          if (child is EditorForm) {
            OpenEditorForm(f, child);
          }
          #endregion

          #region TrackingChangesEditorForm
          // The else below pairs only with this TrackingChangesEditorForm test. An EditorForm
          // already opened by OpenEditorForm therefore passes through it too and gets MdiParent
          // and Show a second time.
          if (child is TrackingChangesEditorForm) {
            openTrackingChangesEditor(f, (TrackingChangesEditorForm)child, true);
          }
          #endregion

          else {
            child.MdiParent = this;
            child.Show();
          }
          if (!this.rpStart.Visible) this.rpStart.Visible = true;
          Ribbon.Minimized = false;
        }
        System.Windows.Forms.Application.DoEvents();
      } catch (Exception ex) {
        VelvenexMessageBox.ShowException(ex);
      } finally {
        hideFileLoadText();
      }
    }

    /// <summary>
    /// Przycisk Nowy
    /// </summary>
    internal void MenuFile_NewButtonClicked(object sender, EventArgs e) {
      createLegalAct();
    }

    /// <summary>
    /// Shows the start page only if it still exists. It is never recreated here.
    /// </summary>
    private void MenuFile_StartButtonClicked(object sender, EventArgs e) {
      if (StartPage != null && !StartPage.IsDisposed) {
        StartPage.Show();        
      }
    }

    /// <summary>
    /// Przycisk Nowy (z ikony głównej)
    /// </summary>
    private void btnNewLapx_ItemClick(object sender, ItemClickEventArgs e) {
      createLegalAct();
    }

    /// <summary>
    /// Runs when the backstage menu closes. If a document child is current, focus returns to it,
    /// unless a recent file was just opened; in that case only the flag is cleared, so the new file
    /// keeps focus. If no live child is current, or the start page is, the start page is hidden.
    /// </summary>
    internal void MenuFile_MenuHidden(object sender, EventArgs e) {
      if (currentMdiChild != null && !currentMdiChild.IsDisposed && !(currentMdiChild is StartPageForm)) {        
        if (isRecentlyOpened) {
          isRecentlyOpened = false;
        } else {
          currentMdiChild.Activate();
        }
      } else {
        hideStartPage();        
      }
    }

    /// <summary>
    /// Przycisk Zakończ
    /// </summary>
    internal void MenuFile_ExitButtonClicked(object sender, System.EventArgs e) {
      this.Close();
    }

    /// <summary>
    /// Przycisk Opcje
    /// </summary>
    internal void MenuFile_OptionsButtonClicked(object sender, EventArgs e) {
      ShowOptions();
    }

    /// <summary>
    /// Przycisk Opcje (z ikony głównej)
    /// </summary>
    private void btnOptions_ItemClick(object sender, ItemClickEventArgs e) {
      ShowOptions();
    }

    /// <summary>
    /// If the configuration holds an admin password, it must be typed before the options open; a
    /// wrong entry or Cancel stops there. Only one OptionsForm exists at a time, and an open one is
    /// activated instead.
    /// </summary>
    private void ShowOptions() {
      try {
        string ap = ConfigFile.GetAdministrativeData().AdminPassword;
        if (!String.IsNullOrEmpty(ap)) {
          string input = string.Empty;
          if (DevExpress.XtraEditors.SolmerenMessageBox.InputBox("Wprowadź hasło", "Wprowadź hasło zabezpieczenia opcji programu", ref input, true) == System.Windows.Forms.DialogResult.OK) {
            if (input != ap) {
              VelvenexMessageBox.ShowWarning("Wpisane hasło nie jest poprawne!");
              return;
            }
          } else {
            return;
          }
        }
        showFileLoadText("Trwa ładowanie opcji programu...");
        foreach (Form child in this.MdiChildren) {
          if (child is OptionsForm) {
            child.Activate();
            return;
          }
        }
        OptionsForm options = new OptionsForm();
        options.MdiParent = this;
        options.Show();
      } finally {
        showFileLoadText(String.Empty);
      }
    }

    /// <summary>
    /// Przycisk Zamknij
    /// </summary>
    internal void MenuFile_CloseButtonClicked(object sender, EventArgs e) {
      CloseMdiChild();
    }

    /// <summary>
    /// Closes the child captured at the last File button click, or the active child when none was
    /// captured. The start page is never closed. Afterwards both close buttons are enabled only if
    /// a child other than the start page is active.
    /// </summary>
    private void CloseMdiChild() {
      if (currentMdiChild == null) {
        currentMdiChild = this.ActiveMdiChild;
      }
      if (currentMdiChild != null && currentMdiChild != StartPage) {
        currentMdiChild.Close();
      }
      MenuFile.CloseButtonEnabled = ActiveMdiChild != null && ActiveMdiChild != StartPage;
      btnCloseWindow.Enabled = ActiveMdiChild != null && ActiveMdiChild != StartPage;
      OnChidClose();
    }

    /// <summary>
    /// Przycisk Otwórz plik LAPX (Binary)
    /// </summary>
    private void openLapx() {
      // Opens a .lapx file chosen in a dialog that starts in the configured default folder. A
      // .zipx with the same name next to it is deleted only if the user agrees to reconvert. open
      // is called with the .lapx path either way. Example: choosing C:\docs\act.lapx checks for
      // C:\docs\act.zipx.
      OpenFileDialog dlg = new OpenFileDialog();
      dlg.InitialDirectory = Configuration.ConfigFile.GetAdministrativeData().DefaultDirectory;
      dlg.Filter = "Plik systemu Legislator (*.lapx)|*.lapx";
      try {
        if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
          string lapxFile = dlg.FileName;
          string zipxFile = Path.Combine(Path.GetDirectoryName(lapxFile), Path.GetFileNameWithoutExtension(lapxFile) + ".zipx");
          if (File.Exists(zipxFile)) {
            if (VelvenexMessageBox.ShowQuestion("Plik ZIPX już istnieje. Czy ponownie przekonwertować plik LAPX i napisać istniejący plik ZIPX?") == System.Windows.Forms.DialogResult.Yes) {
              File.Delete(zipxFile);
            }
          }
          open(lapxFile);
        }
      } finally {
        if (dlg != null) dlg.Dispose();
      }
    }

    /// <summary>
    /// Przycisk Otwórz / Open
    /// </summary>
    internal void MenuFile_OpenButtonClicked(object sender, System.EventArgs e) {
      open();
    }

    private void btnOpen_ItemClick(object sender, ItemClickEventArgs e) {
      open();
    }

    /// <summary>
    /// Without a path, open lets the user pick a file through EditorController.
    /// </summary>
    private void open() {
      open(null);
    }

    /// <summary>
    /// Operacja otwarcia pliku
    /// </summary>
    /// <param name="arg">Ścieżka do otwieranego pliku</param>
    private Form open(string arg) {
      // Shared open routine for the menu, drag-and-drop, WM_COPYDATA, command-line and
      // document-creation flows. A missing, empty or nonexistent path means the user picks the
      // file; otherwise the given file is opened. Errors are shown to the user and give null, and
      // so does the license guard. MainForm_Load uses the returned form to start signing.
      try {
        if (Program.LicenseType == LicenseType.InterpretacjaIndywidualna) {
          VelvenexMessageBox.ShowWarning(LicenseType.InterpretacjaIndywidualna.GetCategory());
          return null;
        }
        showFileLoadText("Trwa ładowanie pliku...");
        string path = !string.IsNullOrEmpty(arg) && File.Exists(arg) ? arg : string.Empty;

        // Both calls report the final path through out or ref, and OpenEditorForm needs that path.
        // If the path stays empty, OpenEditorForm does nothing.
        Form child = path == string.Empty ? EditorController.OpenLegalAct(Program.LicenseType, out path) : EditorController.OpenLegalActFromFile(ref path, Program.LicenseType);

        if (child != null) {
          if (child is EditorForm) {
            OpenEditorForm(path, child);
          }
          else if (child is TrackingChangesEditorForm) {
            TrackingChangesEditorForm frm = child as TrackingChangesEditorForm;
            openTrackingChangesEditor(path, frm, false);
          }

          // Parenting and Show run for every child type, including forms that the helpers above
          // have already shown.
          child.MdiParent = this;
          child.Show();

          if (!this.rpStart.Visible) this.rpStart.Visible = true;
          Ribbon.Minimized = false;
        }
        System.Windows.Forms.Application.DoEvents();
        return child;
      } catch (Exception ex) {
        VelvenexMessageBox.ShowException(ex);
      } finally {
        hideFileLoadText();
      }
      return null;
    }

    /// <summary>
    /// Creates a tracking-changes viewer for the file, hides the start page, then opens the file
    /// and shows the viewer.
    /// </summary>
    private void openTrackingChangesEditor(string arg) {
      if (Program.LicenseType == LicenseType.InterpretacjaIndywidualna) {
        VelvenexMessageBox.ShowWarning(LicenseType.InterpretacjaIndywidualna.GetCategory());
        return;
      }
      hideStartPage();
      showFileLoadText("Trwa ładowanie pliku...");
      TrackingChangesEditorForm viewer = new TrackingChangesEditorForm(Program.LicenseType);
      System.Windows.Forms.Application.DoEvents();
      openTrackingChangesEditor(arg, viewer, true);
    }

    /// <summary>
    /// LapxMustByOpen is subscribed before OpenFile so the event is handled if the viewer raises it
    /// while opening. Its handler opens the requested EditorForm. With showEditor false, parenting
    /// and showing are left to the caller, as open does.
    /// </summary>
    private void openTrackingChangesEditor(string arg, TrackingChangesEditorForm form, bool showEditor) {
      showFileLoadText("Trwa ładowanie pliku " + Path.GetFileName(arg) + "...");
      form.LapxMustByOpen += new EventHandler<Solmeren.CommonClasses.EventArgs<Form, string>>(viewer_LapxMustByOpen);
      form.OpenFile(arg);
      System.Windows.Forms.Application.DoEvents();
      if (showEditor) {
        form.MdiParent = this;
        System.Windows.Forms.Application.DoEvents();
        form.Show();
        System.Windows.Forms.Application.DoEvents();
      }
    }

    /// <summary>
    /// Ukrycie strony początkowej w oknach potomnych
    /// </summary>
    private void hideStartPage() {
      // Hides the start page rather than closing it, so the same form can be shown again.
      if (StartPage != null && !StartPage.IsDisposed && StartPage.Visible) {
        StartPage.Hide();
      }
    }

    /// <summary>
    /// Otworzenie pliku z wykorzystaniem formatki EditorForm
    /// </summary>
    /// <param name="fileName">Ścieżka do otwieranego pliku</param>
    /// <param name="form">Referencja do formatki</param>
    private void OpenEditorForm(string fileName, Form form) {
      // Wires the link and recent-file handlers on an EditorForm, opens the file, then parents and
      // shows the form. Nothing happens when the form is not an EditorForm or the path is empty.
      // The file is opened before MdiParent is set.
      EditorForm frm = form as EditorForm;
      if (frm != null && fileName != string.Empty) {
        hideStartPage();
        showFileLoadText("Trwa ładowanie pliku " + Path.GetFileName(fileName) + "...");
        System.Windows.Forms.Application.DoEvents();
        frm.LinkClicked += new HyperlinkClikedEventHandler(frm_LinkClicked);
        frm.LegalisLinkClicked += new EventHandler<Solmeren.CommonClasses.EventArgs<string>>(frm_LegalisLinkClicked);
        frm.MruMustByReload += new EventHandler(frm_MruMustByReload);
        (frm as IFileEditorForm).OpenFile(fileName);
        System.Windows.Forms.Application.DoEvents();
        frm.MdiParent = this;
        System.Windows.Forms.Application.DoEvents();
        frm.Show();
        System.Windows.Forms.Application.DoEvents();
      }
    }

    /// <summary>
    /// Reloads the recent file lists in both the backstage menu and the start page's own menu so
    /// the two stay in step. Errors are shown to the user.
    /// </summary>
    void frm_MruMustByReload(object sender, EventArgs e) {
      try {
        this.MenuFile.ReloadRecentlyUsed();

        if (StartPage != null && !StartPage.IsDisposed) {
          StartPage.MenuFile.ReloadRecentlyUsed();
        }
      } catch (Exception ex) {
        VelvenexMessageBox.ShowException(ex);
      }
    }

    /// <summary>
    /// A tracking-changes viewer asks for a plain editor: Entity is the form and Entity2 the path.
    /// </summary>
    private void viewer_LapxMustByOpen(object sender, Solmeren.CommonClasses.EventArgs<Form, string> e) {
      OpenEditorForm(e.Entity2, e.Entity);
      showFileLoadText(String.Empty);
    }

    /// <summary>
    /// Przycisk Zapisz
    /// </summary>
    internal void MenuFile_SaveButtonClicked(object sender, EventArgs e) {
      // Save and Save As act on the captured child only when it implements IFileEditorForm. Other
      // children are ignored.
      if (currentMdiChild == null) {
        currentMdiChild = this.ActiveMdiChild;
      }
      if (currentMdiChild is IFileEditorForm) {
        (currentMdiChild as IFileEditorForm).Save();
      }
    }

    /// <summary>
    /// Przycisk Zapisz jako
    /// </summary>
    internal void MenuFile_SaveAsButtonClicked(object sender, EventArgs e) {
      if (currentMdiChild == null) {
        currentMdiChild = this.ActiveMdiChild;
      }
      if (currentMdiChild is IFileEditorForm) {
        (currentMdiChild as IFileEditorForm).SaveAs();
      }
    }

    /// <summary>
    /// Zdarzenie wywoływane po kliknięciu przycisku Plik
    /// </summary>
    private void ribbon_ApplicationButtonClick(object sender, EventArgs e) {
      // Captures the active child each time the File button opens the backstage menu and sets the
      // button states from it. Save is disabled for an EditorForm whose mark is locked, while Save
      // As stays enabled, so a locked act can still be saved under a new name. The Start button
      // appears only while the start page is hidden.
      currentMdiChild = this.ActiveMdiChild;
      bool IFileEditorForm = currentMdiChild != null && currentMdiChild is IFileEditorForm;
      bool IsLocked = false;
      if (IFileEditorForm) {
        EditorForm ef = currentMdiChild as EditorForm;
        if (ef != null) {
          IsLocked = ef.ZipxConf.Mark.IsLocked;
        }
      }
      MenuFile.CloseButtonEnabled = currentMdiChild != null && currentMdiChild != StartPage;
      MenuFile.SaveButtonEnabled = IFileEditorForm && !IsLocked;
      MenuFile.SaveAsButtonEnabled = IFileEditorForm;
      MenuFile.StartButtonVisible = StartPage != null && !StartPage.Visible; 
    }

    /// <summary>
    /// Wyświetl tekst informacyjny o ładowaniu pliku
    /// </summary>
    private void showFileLoadText(string text) {
      // Shows a status-bar message with a wait cursor and pumps messages so the text appears
      // before long work starts. hideFileLoadText undoes each of these steps, and callers call it
      // in finally blocks.
      Cursor.Current = Cursors.WaitCursor;
      lblFileLoadText.Visibility = BarItemVisibility.Always;
      lblFileLoadText.Caption = text;
      lblFileLoadText.Refresh();
      System.Windows.Forms.Application.DoEvents();
    }

    /// <summary>
    /// Ukryj tekst informacyjny o ładowaniu pliku
    /// </summary>
    private void hideFileLoadText() {
      lblFileLoadText.Caption = String.Empty;
      lblFileLoadText.Refresh();
      lblFileLoadText.Visibility = BarItemVisibility.Never;
      Cursor.Current = Cursors.Default;
    }

    #region Tworzenie dokumentu

    /// <summary>
    /// Procedura tworzenia nowego dokumentu (wykorzystywana przez przycisk Nowy na dwóch ikonach)
    /// </summary>
    private void createLegalAct() {
      // Creating a document needs at least one legislative body. The dictionaries are reloaded
      // from configuration on each call, and an empty list stops with a hint to add bodies in the
      // options. The import routines below use the same check.
      try {
        if (Program.LicenseType == LicenseType.InterpretacjaIndywidualna) {
          VelvenexMessageBox.ShowWarning(LicenseType.InterpretacjaIndywidualna.GetCategory());
          return;
        }
        ConfigFile.RefreshStaticDictionaries();
        if (ConfigFile.LegislativeBodyList.Count == 0) {
          VelvenexMessageBox.ShowInformation("Nie zdefiniowano organów wydających." +
            Environment.NewLine + Environment.NewLine +
            "W opcjach programu możesz pobrać je z modułu komunikacyjnego lub samodzielnie dodać swoje.");
          return;
        }
        showFileLoadText("Tworzenie nowego dokumentu...");

        // A null form from EditorController means nothing was created, so nothing is shown.
        EditorForm f = EditorController.CreateLegalAct(Program.LicenseType);

        if (f != null) {
          f.LinkClicked += new HyperlinkClikedEventHandler(frm_LinkClicked);
          f.LegalisLinkClicked += new EventHandler<Solmeren.CommonClasses.EventArgs<string>>(frm_LegalisLinkClicked);
          f.MruMustByReload += new EventHandler(frm_MruMustByReload);
          System.Windows.Forms.Application.DoEvents();
          f.MdiParent = this;
          System.Windows.Forms.Application.DoEvents();
          f.Show();
          System.Windows.Forms.Application.DoEvents();

          if (!this.rpStart.Visible) this.rpStart.Visible = true;
          Ribbon.Minimized = false;
          System.Windows.Forms.Application.DoEvents();
        }
      } catch (Exception ex) {
        VelvenexMessageBox.ShowException(ex);
      } finally {
        hideFileLoadText();
      }
    }

    /// <summary>
    /// Procedura importowania pliku NORDARIA
    /// </summary>
    private void importNordaria() {
      try {
        if (Program.LicenseType == LicenseType.InterpretacjaIndywidualna) {
          VelvenexMessageBox.ShowWarning(LicenseType.InterpretacjaIndywidualna.GetCategory());
          return;
        }
        ConfigFile.RefreshStaticDictionaries();
        if (ConfigFile.LegislativeBodyList.Count == 0) {
          VelvenexMessageBox.ShowInformation("Nie zdefiniowano organów wydających." +
            Environment.NewLine + Environment.NewLine +
            "W opcjach programu możesz pobrać je z modułu komunikacyjnego lub samodzielnie dodać swoje.");
          return;
        }
        showFileLoadText("Importowanie dokumentu NORDARIA...");
        string fileName = string.Empty;
        // The import returns both a form and a file name, and both must be present. The file is
        // opened in the form before the form is parented and shown.
        EditorForm f = EditorController.ImportNordariaFile(Program.LicenseType, out fileName);
        if (f != null && !string.IsNullOrEmpty(fileName)) {
          f.LinkClicked += new HyperlinkClikedEventHandler(frm_LinkClicked);
          f.LegalisLinkClicked += new EventHandler<Solmeren.CommonClasses.EventArgs<string>>(frm_LegalisLinkClicked);
          System.Windows.Forms.Application.DoEvents();
          (f as IFileEditorForm).OpenFile(fileName);
          System.Windows.Forms.Application.DoEvents();
          f.MdiParent = this;
          System.Windows.Forms.Application.DoEvents();
          f.Show();
          System.Windows.Forms.Application.DoEvents();

          if (!this.rpStart.Visible) this.rpStart.Visible = true;
          Ribbon.Minimized = false;
          System.Windows.Forms.Application.DoEvents();
        }
      } catch (Exception ex) {
        VelvenexMessageBox.ShowException(ex);
      } finally {
        hideFileLoadText();
      }
    }

    /// <summary>
    /// Procedura importowania pliku XML
    /// </summary>
    private void importXml() {
      try {
        if (Program.LicenseType == LicenseType.InterpretacjaIndywidualna) {
          VelvenexMessageBox.ShowWarning(LicenseType.InterpretacjaIndywidualna.GetCategory());
          return;
        }
        ConfigFile.RefreshStaticDictionaries();
        if (ConfigFile.LegislativeBodyList.Count == 0) {
          VelvenexMessageBox.ShowInformation("Nie zdefiniowano organów wydających." +
            Environment.NewLine + Environment.NewLine +
            "W opcjach programu możesz pobrać je z modułu komunikacyjnego lub samodzielnie dodać swoje.");
          return;
        }
        showFileLoadText("Importowanie dokumentu XML...");
        string fileName = string.Empty;
        EditorForm f = EditorController.ImportXmlFile(Program.LicenseType, out fileName);
        if (f != null && !string.IsNullOrEmpty(fileName)) {
          f.LinkClicked += new HyperlinkClikedEventHandler(frm_LinkClicked);
          f.LegalisLinkClicked += new EventHandler<Solmeren.CommonClasses.EventArgs<string>>(frm_LegalisLinkClicked);
          System.Windows.Forms.Application.DoEvents();
          (f as IFileEditorForm).OpenFile(fileName);
          System.Windows.Forms.Application.DoEvents();
          f.MdiParent = this;
          System.Windows.Forms.Application.DoEvents();
          f.Show();
          System.Windows.Forms.Application.DoEvents();

          if (!this.rpStart.Visible) this.rpStart.Visible = true;
          Ribbon.Minimized = false;
          System.Windows.Forms.Application.DoEvents();
        }
      } catch (Exception ex) {
        VelvenexMessageBox.ShowException(ex);
      } finally {
        hideFileLoadText();
      }
    }

    /// <summary>
    /// Procedura pobrania i importowania uchwały budżetowej
    /// </summary>
    private void importBudgetResolution() {
      // Checks that the configured SQL Server database can be reached before importing. A missing
      // server name or a failed connection shows the error and stops.
      if (Program.LicenseType == LicenseType.InterpretacjaIndywidualna) {
        VelvenexMessageBox.ShowWarning(LicenseType.InterpretacjaIndywidualna.GetCategory());
        return;
      }

      #region Próbuje się połączyć z bazą danych Besti@

      try {
        VELVENEX.Configuration.ConfigFileElements.EditorSettingsData settings = ConfigFile.GetEditorSettingsData();
        if (String.IsNullOrEmpty(settings.BestiaDatabaseServer)) {
          throw new Exception("Nie ustawiono opcji połączenia z bazą danych programu Besti@. Przejdź do menu Plik -> Opcje -> Besti@ i ustaw dane połączenia z bazą danych Besti@.");
        }
        // A null database name, user or password becomes an empty string. ConnectTimeout of 5
        // seconds keeps the check short, and UserID with Password selects SQL Server
        // authentication.
        SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder {
          DataSource = settings.BestiaDatabaseServer,
          InitialCatalog = settings.BestiaDatabaseName ?? string.Empty,
          UserID = settings.BestiaDatabaseUserId ?? string.Empty,
          Password = settings.BestiaDatabasePassword ?? string.Empty,
          ConnectTimeout = 5
        };
        // The connection is opened only as a test, and the using block closes it at once.
        using (SqlConnection conn = new SqlConnection(csb.ConnectionString)) {
          conn.Open();
        }
      } catch (Exception ex) {
        VelvenexMessageBox.ShowException(ex);
        return;
      }

      #endregion

      // If the import returns no form or no path, nothing opens. The loading text is cleared in
      // finally.
      try {
        showFileLoadText("Trwa importowanie uchwały budżetowej...");
        string filePath = null;
        EditorForm frm = EditorController.ImportBudgetResolution(Program.LicenseType, out filePath);
        if (frm != null && !String.IsNullOrEmpty(filePath)) {
          showFileLoadText("Trwa ładowanie pliku " + Path.GetFileName(filePath) + "...");
          System.Windows.Forms.Application.DoEvents();
          frm.LinkClicked += new HyperlinkClikedEventHandler(frm_LinkClicked);
          frm.LegalisLinkClicked += new EventHandler<Solmeren.CommonClasses.EventArgs<string>>(frm_LegalisLinkClicked);
          (frm as IFileEditorForm).OpenFile(filePath);
          System.Windows.Forms.Application.DoEvents();
          frm.MdiParent = this;
          System.Windows.Forms.Application.DoEvents();
          frm.Show();
          System.Windows.Forms.Application.DoEvents();

          if (!this.rpStart.Visible) this.rpStart.Visible = true;
          Ribbon.Minimized = false;
          System.Windows.Forms.Application.DoEvents();
        }
      } catch (Exception ex) {
        VelvenexMessageBox.ShowException(ex);
      } finally {
        hideFileLoadText();
      }
    }

    #endregion

    #region LegalisLinkClicked

    private void frm_LegalisLinkClicked(object sender, Solmeren.CommonClasses.EventArgs<string> e) {
      if (e.Entity.StartsWith("velvenex://")) {
        VelvenexBaseXtraForm preview = new VelvenexBaseXtraForm();
        preview.Text = "Proszę czekać...";
        preview.Icon = VELVENEX.UI.Properties.Resources.galdavel;
        // The link is kept in Tag; frm_Activated reads it on the first activation and clears it.
        preview.Tag = e.Entity;
        preview.Paint += new PaintEventHandler(frm_Paint);
        // The preview control starts hidden. frm_Paint draws a waiting message until
        // PreviewCompleted makes the control visible.
        LegalBasisPreviewControl c = new LegalBasisPreviewControl {
          Dock = DockStyle.Fill,
          Visible = false
        };
        c.PreviewCompleted += new EventHandler<System.EventArgs>(LegalBasis_PreviewCompleted);
        preview.Activated += new EventHandler(frm_Activated);
        preview.Load += new EventHandler(frm_Load);
        preview.Controls.Add(c);
        preview.MdiParent = this;
        System.Windows.Forms.Application.DoEvents();
        preview.Show();
        System.Windows.Forms.Application.DoEvents();

        return;
      } else if (isExternalLink(e.Entity)) {
        Process.Start(e.Entity);
      }
    }

    private static bool isExternalLink(string uri) {
      Uri parsed;
      return Uri.TryCreate(uri, UriKind.Absolute, out parsed) &&
        (parsed.Scheme == Uri.UriSchemeHttp || parsed.Scheme == Uri.UriSchemeHttps || parsed.Scheme == Uri.UriSchemeMailto);
    }

    /// <summary>
    /// Parses the link in Tag the same way as frm_Activated, but drives a LegalisBrowserControl
    /// through Navigate.
    /// </summary>
    private void browserWindow_Activated(object sender, EventArgs e) {
      System.Windows.Forms.Application.DoEvents();
      if ((sender as Form).Tag != null) {
        string link = (sender as Form).Tag.ToString();
        if (!string.IsNullOrEmpty(link)) {
          link = link.Remove("velvenex://");
          string[] items = link.Split('.');
          if (items.Length > 0) {
            (sender as Form).Tag = null;
            IEnumerable<LegalisBrowserControl> browsers = (sender as Form).GetControls<LegalisBrowserControl>();
            if (browsers.Count() > 0) {
              LegalisBrowserControl browser = browsers.First();
              if (browser != null) {
                (sender as Form).Text = string.Format("Dz.U. z {0} r. Nr {1} poz. {2}", items[0], items[1], items[2]);
                browser.Navigate("Dz.U.", items[0].ToInt(), items[2].ToInt(), items.Length > 3 ? items[3] : string.Empty);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Makes the sender's parent and grandparent visible once its document has finished loading.
    /// </summary>
    private void c_DocumentCompleted(object sender, Solmeren.CommonClasses.EventArgs<WebBrowserDocumentCompletedEventArgs> e) {
      try {
        (sender as Control).Parent.Visible = true;
        (sender as Control).Parent.Parent.Visible = true;
      }
      catch { }
    }

    /// <summary>
    /// Draws the waiting text while the first LegalisBrowserControl on the form is still hidden.
    /// </summary>
    private void browserWindow_Paint(object sender, PaintEventArgs e) {
      IEnumerable<LegalisBrowserControl> browsers = (sender as Control).GetControls<LegalisBrowserControl>();
      if (browsers.Count() > 0 && !browsers.First().Visible) {
        e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        e.Graphics.DrawString("Trwa ładowanie aktu prawnego stanowiącego podstawę prawną. Proszę czekać...", this.Font, new SolidBrush(Color.FromKnownColor(KnownColor.WindowText)), new PointF(10, 10));
      }
    }

    #endregion

    #region LinkClicked

    private void frm_LinkClicked(object sender, HyperlinkType type, DevExpress.XtraRichEdit.HyperlinkClickEventArgs e) {
      if (type == HyperlinkType.Bookmark) return;
      if (type == HyperlinkType.LegalDoc) {
        VelvenexBaseXtraForm preview = new VelvenexBaseXtraForm();
        preview.Text = "Proszę czekać...";
        preview.Icon = VELVENEX.UI.Properties.Resources.galdavel;
        preview.Tag = e.Hyperlink.NavigateUri;
        preview.Paint += new PaintEventHandler(frm_Paint);
        LegalBasisPreviewControl c = new LegalBasisPreviewControl {
          Dock = DockStyle.Fill,
          Visible = false
        };
        c.PreviewCompleted += new EventHandler<System.EventArgs>(LegalBasis_PreviewCompleted);
        preview.Activated += new EventHandler(frm_Activated);
        preview.Load += new EventHandler(frm_Load);
        preview.Controls.Add(c);
        preview.MdiParent = this;
        System.Windows.Forms.Application.DoEvents();
        preview.Show();
        System.Windows.Forms.Application.DoEvents();
      } else if (isExternalLink(e.Hyperlink.NavigateUri)) {
        System.Diagnostics.Process.Start(e.Hyperlink.NavigateUri);
      }
    }

    /// <summary>
    /// Paints the waiting message at 10,10 in the window text colour while the first
    /// LegalBasisPreviewControl is still hidden. Once that control is visible, it fills the form
    /// and nothing is drawn.
    /// </summary>
    private void frm_Paint(object sender, PaintEventArgs e) {
      IEnumerable<LegalBasisPreviewControl> browsers = (sender as Control).GetControls<LegalBasisPreviewControl>();
      if (browsers.Count() > 0 && !browsers.First().Visible) {
        e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        e.Graphics.DrawString("Trwa ładowanie aktu prawnego stanowiącego podstawę prawną. Proszę czekać...", this.Font, new SolidBrush(Color.FromKnownColor(KnownColor.WindowText)), new PointF(10, 10));
      }
    }

    /// <summary>
    /// The sender is the preview control that finished loading.
    /// </summary>
    private void LegalBasis_PreviewCompleted(object sender, System.EventArgs e) {
      (sender as Control).Visible = true;
      System.Windows.Forms.Application.DoEvents();
    }

    /// <summary>
    /// Only pumps pending messages while the preview loads.
    /// </summary>
    private void frm_Load(object sender, EventArgs e) {
      System.Windows.Forms.Application.DoEvents();
    }

    private void frm_Activated(object sender, EventArgs e) {
      System.Windows.Forms.Application.DoEvents();
      if ((sender as Form).Tag != null) {
        string link = (sender as Form).Tag.ToString();
        if (!string.IsNullOrEmpty(link)) {
          link = link.Remove("velvenex://");
          string[] items = link.Split('.');
          if (items.Length > 0) {
            (sender as Form).Tag = null;
            IEnumerable<LegalBasisPreviewControl> browsers = (sender as Form).GetControls<LegalBasisPreviewControl>();
            if (browsers.Count() > 0) {
              LegalBasisPreviewControl browser = browsers.First();
              if (browser != null) {
                (sender as Form).Text = string.Format("Dz.U. z {0} r. Nr {1} poz. {2}", items[0], items[1], items[2]);
                browser.Set("Dz.U.", items[0].ToInt(), items[2].ToInt(), items.Length > 3 ? items[3] : string.Empty);
              }
            }
          }
        }
      }
    }

    #endregion

    private void documentManager_PageRemoved(object sender, DevExpress.XtraTabbedMdi.MdiTabPageEventArgs e) {
      OnChidClose();
    }

    /// <summary>
    /// Recomputes the ribbon state after a child goes away. The Okna page is visible and the ribbon
    /// expanded only while some IFileEditorForm child remains. When none remains and the start page
    /// is the only child left, the start page is shown again.
    /// </summary>
    private void OnChidClose() {
      bool visible = false;
      foreach (Form child in this.MdiChildren) {
        if (child is IFileEditorForm) {
          visible = true;
          break;
        }
      }
      this.rpStart.Visible = visible;
      Ribbon.Minimized = !visible;
      if (!visible && this.MdiChildren.Length == 1 && this.MdiChildren[0] == StartPage) {
        StartPage.Show();
      }
    }

    private void documentManager_PageAdded(object sender, DevExpress.XtraTabbedMdi.MdiTabPageEventArgs e) {
      // Configures each new tab from its child. An EditorForm refreshes its ribbon. The start page
      // tab gets a fixed caption, no close button, and a 16 by 16 icon chosen by the distribution;
      // any other distribution leaves it without an icon.
      Form f = e.Page.MdiChild;
      if (f != null) {
        if (f is EditorForm) {
          EditorForm o = f as EditorForm;
          o.RefreshRibbonOnFormActivated();
        }
        else if (f is StartPageForm) {
          e.Page.ShowCloseButton = DevExpress.Utils.DefaultBoolean.False;
          e.Page.Text = "Strona początkowa";
          if (Program.Distribution == ApplicationDistribution.Basic) {
            Bitmap l = global::VELVENEX.UI.Properties.Resources.velvenex.ToBitmap();
            if (l != null) {
              e.Page.Image = ResizeBitmap(l, new Size(16, 16));
            }
          }
          else if (Program.Distribution == ApplicationDistribution.Custom) {
            Bitmap l = global::VELVENEX.UI.Properties.Resources.galdavel.ToBitmap();
            if (l != null) {
              e.Page.Image = ResizeBitmap(l, new Size(16, 16));
            }
          }
        }
      }
    }

    /// <summary>
    /// Draws b scaled into a new bitmap of the given size using bicubic interpolation. The caller
    /// owns the result, and b is not disposed here.
    /// </summary>
    private Bitmap ResizeBitmap(Bitmap b, Size size) {

      Bitmap result = new Bitmap(size.Width, size.Height);

      using (Graphics g = Graphics.FromImage(result)) {
        g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
        g.DrawImage(b, 0, 0, size.Width, size.Height);
      }
      return result;
    }

    /// <summary>
    /// Tracks the active document for LegislatorEvents; activating a non-document child such as the
    /// options keeps the previous document as current. For any child but the start page, tab
    /// headers move to the right and the File button is shown. Activating the start page puts
    /// headers at the bottom, hides the File button and checks for updates.
    /// </summary>
    private void MainForm_MdiChildActivate(object sender, EventArgs e) {
      if (this.ActiveMdiChild != null && this.ActiveMdiChild is IFileEditorForm) {
        LegislatorEvents.CurrentDocument = (this.ActiveMdiChild as IFileEditorForm);
      }
      if (this.ActiveMdiChild != StartPage) {
        hideStartPage();
        documentManager.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
        Ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.True;
      } else {
        documentManager.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
        Ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
        StartPage.MenuFile.CheckUpdate();
      }
      MenuFile.CloseButtonEnabled = ActiveMdiChild != null && ActiveMdiChild != StartPage;
      btnCloseWindow.Enabled = ActiveMdiChild != null && ActiveMdiChild != StartPage;
    }

    private void MainForm_Paint(object sender, PaintEventArgs e) {
    }

    /// <summary>
    /// Activates and closes each child except the start page in turn. If a child is still visible
    /// after Close, for example because its closing was cancelled, the loop stops and the remaining
    /// windows stay open.
    /// </summary>
    private void btnWindowsClose_ItemClick(object sender, ItemClickEventArgs e) {
      foreach (Form child in this.MdiChildren) {
        if (child != StartPage) {
          child.Activate();
          child.Close();
          if (child.Visible) break;
        }
      }
      OnChidClose();
    }

    private void btnCloseWindow_ItemClick(object sender, ItemClickEventArgs e) {
      CloseMdiChild();
    }

    /// <summary>
    /// Closes the backstage menu first, ignoring any failure there, then shows the single HelpForm,
    /// reusing one that is already open.
    /// </summary>
    private void btnHelp_ItemClick(object sender, ItemClickEventArgs e) {
      try {
        try {
          Ribbon.HideApplicationButtonContentControl();
          System.Windows.Forms.Application.DoEvents();
        }
        catch { }
        Cursor.Current = Cursors.WaitCursor;

        foreach (Form child in this.MdiChildren) {
          if (child is HelpForm) {
            child.Activate();
            return;
          }
        }

        HelpForm hf = new HelpForm();
        hf.MdiParent = this;
        hf.Show();
      }
      finally {
        Cursor.Current = Cursors.Default;
      }
    }

    /// <summary>
    /// Opens each dropped file whose extension is .zipx or .lapx, compared case-insensitively, so
    /// ACT.ZIPX is accepted. Other files are skipped, and any error ends the loop without a
    /// message.
    /// </summary>
    private void MainForm_DragDrop(object sender, DragEventArgs e) {
      try {
        Array files = (Array)e.Data.GetData(DataFormats.FileDrop);
        if (files != null) {
          foreach (object file in files) {
            string f = file.ToString();
            if (Path.GetExtension(f).ToLower().EndsWith(".zipx") || Path.GetExtension(f).ToLower().EndsWith(".lapx")) {
              this.Activate();
              open(f);
            }
          }
        }
      } catch { }
    }

    /// <summary>
    /// Any file drop is accepted as a copy; filtering by extension happens in MainForm_DragDrop.
    /// </summary>
    private void MainForm_DragEnter(object sender, DragEventArgs e) {
      if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
        e.Effect = DragDropEffects.Copy;
      } else {
        e.Effect = DragDropEffects.None;
      }
    }

    private void sollalorMainForm_EndProgess(object sender, System.EventArgs e) {
      WaitForm.HideWaitForm();
    }

    /// <summary>
    /// Progress from the SOLLALOR window: Entity is the caption and Entity2 the message of the
    /// shared wait form.
    /// </summary>
    private void sollalorMainForm_BeginProgess(object sender, Solmeren.CommonClasses.EventArgs<string, string> e) {
      WaitForm.ShowWaitForm(e.Entity, e.Entity2);
    }

    /// <summary>
    /// Runs when a child ribbon merges. An EditorForm's ribbon stays hidden until its
    /// EditorInitHelper reports it is initialized. A tracking-changes editor's ribbon is always
    /// shown.
    /// </summary>
    private void ribbon_Merge(object sender, RibbonMergeEventArgs e) {
      if (this.ActiveMdiChild is EditorForm) {
        if (!(this.ActiveMdiChild as EditorForm).EditorInitHelper.IsInitialized) {
          (this.ActiveMdiChild as EditorForm).HideRibbon();
        } else {
          (this.ActiveMdiChild as EditorForm).ShowRibbon();
        }
      } else if (this.ActiveMdiChild is TrackingChangesEditorForm) {
        (this.ActiveMdiChild as TrackingChangesEditorForm).ShowRibbon();
      }
    }

    #endregion

    /// <summary>
    /// Disposes the designer container, which also holds documentManager.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Designer-built layout. The ribbon starts with the Okna page hidden, the File button hidden
    /// and Close window disabled, and MdiMergeStyle Always makes child ribbons merge into it, which
    /// raises ribbon_Merge. The window is a maximized MDI container that accepts drops. Its tabbed
    /// manager does not let tabs be dragged or floated.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
      this.btnHelp = new DevExpress.XtraBars.BarButtonItem();
      this.btnNewLapx = new DevExpress.XtraBars.BarButtonItem();
      this.lblFileLoadText = new DevExpress.XtraBars.BarStaticItem();
      this.btnOpenLapx = new DevExpress.XtraBars.BarButtonItem();
      this.lblSpeechEnabled = new DevExpress.XtraBars.BarStaticItem();
      this.btnWindows = new DevExpress.XtraBars.BarMdiChildrenListItem();
      this.btnWindowsClose = new DevExpress.XtraBars.BarButtonItem();
      this.btnCloseWindow = new DevExpress.XtraBars.BarButtonItem();
      this.btnOptions = new DevExpress.XtraBars.BarButtonItem();
      this.txtUser = new DevExpress.XtraBars.BarStaticItem();
      this.txtLicenseInfo = new DevExpress.XtraBars.BarStaticItem();
      this.lblSOLLALORAddress = new DevExpress.XtraBars.BarStaticItem();
      this.rpStart = new DevExpress.XtraBars.Ribbon.RibbonPage();
      this.rpgOpenedDocuments = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
      this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
      this.documentManager = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.documentManager)).BeginInit();
      this.SuspendLayout();
      // 
      // ribbon
      // 
      this.ribbon.AllowKeyTips = false;
      this.ribbon.AllowMinimizeRibbon = false;
      this.ribbon.ApplicationButtonText = "Plik";
      this.ribbon.ExpandCollapseItem.Id = 0;
      this.ribbon.ExpandCollapseItem.Name = "";
      this.ribbon.GalleryAnimationLength = 3;
      this.ribbon.GroupAnimationLength = 3;
      this.ribbon.ItemAnimationLength = 3;
      this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.btnHelp,
            this.btnNewLapx,
            this.lblFileLoadText,
            this.btnOpenLapx,
            this.lblSpeechEnabled,
            this.btnWindows,
            this.btnWindowsClose,
            this.btnCloseWindow,
            this.btnOptions,
            this.txtUser,
            this.txtLicenseInfo,
            this.lblSOLLALORAddress});
      this.ribbon.Location = new System.Drawing.Point(0, 0);
      this.ribbon.MaxItemId = 16;
      this.ribbon.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Always;
      this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
      this.ribbon.Name = "ribbon";
      this.ribbon.PageCategoryAlignment = DevExpress.XtraBars.Ribbon.RibbonPageCategoryAlignment.Right;
      this.ribbon.PageHeaderItemLinks.Add(this.btnCloseWindow);
      this.ribbon.PageHeaderItemLinks.Add(this.btnHelp);
      this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpStart});
      this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
      this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
      this.ribbon.ShowToolbarCustomizeItem = false;
      this.ribbon.Size = new System.Drawing.Size(1040, 49);
      this.ribbon.StatusBar = this.ribbonStatusBar;
      this.ribbon.Toolbar.ShowCustomizeItem = false;
      this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
      this.ribbon.ApplicationButtonClick += new System.EventHandler(this.ribbon_ApplicationButtonClick);
      this.ribbon.Merge += new DevExpress.XtraBars.Ribbon.RibbonMergeEventHandler(this.ribbon_Merge);
      // 
      // btnHelp
      // 
      this.btnHelp.Caption = "O programie...";
      this.btnHelp.Glyph = global::VELVENEX.UI.Properties.Resources.pomoc16;
      this.btnHelp.Id = 1;
      this.btnHelp.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnHelp_ItemClick);
      // 
      // btnNewLapx
      // 
      this.btnNewLapx.Caption = "Nowy";
      this.btnNewLapx.Glyph = global::VELVENEX.UI.Properties.Resources.nowyDokument16;
      this.btnNewLapx.Id = 2;
      this.btnNewLapx.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
      this.btnNewLapx.LargeGlyph = global::VELVENEX.UI.Properties.Resources.nowyDokument;
      this.btnNewLapx.Name = "btnNewLapx";
      this.btnNewLapx.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnNewLapx_ItemClick);
      // 
      // lblFileLoadText
      // 
      this.lblFileLoadText.Id = 3;
      this.lblFileLoadText.Name = "lblFileLoadText";
      this.lblFileLoadText.TextAlignment = System.Drawing.StringAlignment.Near;
      this.lblFileLoadText.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      // 
      // btnOpenLapx
      // 
      this.btnOpenLapx.Caption = "Otwórz";
      this.btnOpenLapx.Glyph = global::VELVENEX.UI.Properties.Resources.Open_16x16;
      this.btnOpenLapx.Id = 4;
      this.btnOpenLapx.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
      this.btnOpenLapx.LargeGlyph = global::VELVENEX.UI.Properties.Resources.otworz;
      this.btnOpenLapx.Name = "btnOpenLapx";
      this.btnOpenLapx.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpen_ItemClick);
      // 
      // lblSpeechEnabled
      // 
      this.lblSpeechEnabled.Enabled = false;
      this.lblSpeechEnabled.Glyph = global::VELVENEX.UI.Properties.Resources.RozpoznawanieMowy16;
      this.lblSpeechEnabled.Id = 6;
      this.lblSpeechEnabled.Name = "lblSpeechEnabled";
      toolTipTitleItem1.Text = "Rozpoznawanie mowy";
      toolTipItem1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
      toolTipItem1.Appearance.Options.UseImage = true;
      toolTipItem1.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem1.Image")));
      toolTipItem1.LeftIndent = 6;
      toolTipItem1.Text = "Aktywna ikona informuje, że moduł rozpoznawania mowy został aktywowany.\r\nDodatkowe informacje znajdują się w dokumentacji systemu Legislator.";
      superToolTip1.Items.Add(toolTipTitleItem1);
      superToolTip1.Items.Add(toolTipItem1);
      this.lblSpeechEnabled.SuperTip = superToolTip1;
      this.lblSpeechEnabled.TextAlignment = System.Drawing.StringAlignment.Near;
      this.lblSpeechEnabled.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      // 
      // btnWindows
      // 
      this.btnWindows.Caption = "Okna";
      this.btnWindows.Id = 7;
      this.btnWindows.LargeGlyph = global::VELVENEX.UI.Properties.Resources.Windows;
      this.btnWindows.Name = "btnWindows";
      // 
      // btnWindowsClose
      // 
      this.btnWindowsClose.Caption = "Zamknij\r\nokna";
      this.btnWindowsClose.Id = 8;
      this.btnWindowsClose.LargeGlyph = global::VELVENEX.UI.Properties.Resources.WindowsClose;
      this.btnWindowsClose.Name = "btnWindowsClose";
      this.btnWindowsClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnWindowsClose_ItemClick);
      // 
      // btnCloseWindow
      // 
      this.btnCloseWindow.Caption = "Zamknij okno";
      this.btnCloseWindow.Enabled = false;
      this.btnCloseWindow.Glyph = global::VELVENEX.UI.Properties.Resources.CloseApplication16;
      this.btnCloseWindow.Id = 10;
      this.btnCloseWindow.LargeGlyph = global::VELVENEX.UI.Properties.Resources.CloseApplication;
      this.btnCloseWindow.Name = "btnCloseWindow";
      this.btnCloseWindow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCloseWindow_ItemClick);
      // 
      // btnOptions
      // 
      this.btnOptions.Caption = "Opcje";
      this.btnOptions.Id = 12;
      this.btnOptions.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F12);
      this.btnOptions.Name = "btnOptions";
      this.btnOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOptions_ItemClick);
      // 
      // txtUser
      // 
      this.txtUser.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
      this.txtUser.Id = 13;
      this.txtUser.Name = "txtUser";
      this.txtUser.TextAlignment = System.Drawing.StringAlignment.Near;
      // 
      // txtLicenseInfo
      // 
      this.txtLicenseInfo.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
      this.txtLicenseInfo.Id = 14;
      this.txtLicenseInfo.Name = "txtLicenseInfo";
      this.txtLicenseInfo.TextAlignment = System.Drawing.StringAlignment.Near;
      // 
      // lblSOLLALORAddress
      // 
      this.lblSOLLALORAddress.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
      this.lblSOLLALORAddress.Id = 15;
      this.lblSOLLALORAddress.Name = "lblSOLLALORAddress";
      this.lblSOLLALORAddress.TextAlignment = System.Drawing.StringAlignment.Near;
      // 
      // rpStart
      // 
      this.rpStart.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgOpenedDocuments});
      this.rpStart.Name = "rpStart";
      this.rpStart.Text = "Okna";
      this.rpStart.Visible = false;
      // 
      // rpgOpenedDocuments
      // 
      this.rpgOpenedDocuments.ItemLinks.Add(this.btnWindows);
      this.rpgOpenedDocuments.ItemLinks.Add(this.btnWindowsClose);
      this.rpgOpenedDocuments.ItemLinks.Add(this.btnCloseWindow, true);
      this.rpgOpenedDocuments.Name = "rpgOpenedDocuments";
      this.rpgOpenedDocuments.ShowCaptionButton = false;
      this.rpgOpenedDocuments.Text = "Otwarte dokumenty";
      // 
      // ribbonStatusBar
      // 
      this.ribbonStatusBar.ItemLinks.Add(this.lblFileLoadText);
      this.ribbonStatusBar.ItemLinks.Add(this.lblSpeechEnabled, true);
      this.ribbonStatusBar.ItemLinks.Add(this.lblSOLLALORAddress);
      this.ribbonStatusBar.ItemLinks.Add(this.txtLicenseInfo, true);
      this.ribbonStatusBar.ItemLinks.Add(this.txtUser, true);
      this.ribbonStatusBar.Location = new System.Drawing.Point(0, 688);
      this.ribbonStatusBar.Name = "ribbonStatusBar";
      this.ribbonStatusBar.Ribbon = this.ribbon;
      this.ribbonStatusBar.Size = new System.Drawing.Size(1040, 31);
      // 
      // documentManager
      // 
      this.documentManager.AllowDragDrop = DevExpress.Utils.DefaultBoolean.False;
      this.documentManager.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.documentManager.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.documentManager.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InAllTabPagesAndTabControlHeader;
      this.documentManager.FloatOnDoubleClick = DevExpress.Utils.DefaultBoolean.False;
      this.documentManager.FloatOnDrag = DevExpress.Utils.DefaultBoolean.False;
      this.documentManager.MdiParent = this;
      this.documentManager.PageAdded += new DevExpress.XtraTabbedMdi.MdiTabPageEventHandler(this.documentManager_PageAdded);
      this.documentManager.PageRemoved += new DevExpress.XtraTabbedMdi.MdiTabPageEventHandler(this.documentManager_PageRemoved);
      // 
      // MainForm
      // 
      this.AllowDrop = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1040, 719);
      this.Controls.Add(this.ribbonStatusBar);
      this.Controls.Add(this.ribbon);
      this.IsMdiContainer = true;
      this.MinimumSize = new System.Drawing.Size(1050, 720);
      this.Name = "MainForm";
      this.Ribbon = this.ribbon;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.StatusBar = this.ribbonStatusBar;
      this.Text = "Form1";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Activated += new System.EventHandler(this.MainForm_Activated);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
      this.Load += new System.EventHandler(this.MainForm_Load);
      this.MdiChildActivate += new System.EventHandler(this.MainForm_MdiChildActivate);
      this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
      this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
      ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.documentManager)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
