/*
 * Acts as the main MDI window of the editor, combining a DevExpress ribbon, a tabbed document
 * manager and a lazily built backstage view that takes the place of the ribbon and status bar
 * whenever no document is in front. The constructor resolves its controllers from the
 * dependency-injection container, and the ribbon buttons, backstage tiles, drag and drop and
 * window messages all forward to those controllers. Opening goes through OpenFile or
 * GetOpenFileResult, where the second also records the file in the recently-used list and sets the
 * window state. The PageAdded and PageRemoved handlers keep the backstage visibility, the close
 * buttons and the MdiChildrenChanged subscribers in step with the number of open documents.
 * Closing saves the screen and config state, and OnClosed clears temporary files.
 */
namespace Legislator.UI
{
  using System;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.IO;
  using System.Linq;
  using System.Threading;
  using System.Timers;
  using System.Windows.Forms;
  using Solmeren.Core.UI.Views;
  using Solmeren.WindowsForms.ControlLibrary.Controls;
  using Solmeren.WindowsForms.Splash;
  using Solmeren.Zipx;
  using DevExpress.LookAndFeel;
  using DevExpress.Utils;
  using DevExpress.XtraBars;
  using DevExpress.XtraBars.Ribbon;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Controls;
  using DevExpress.XtraTab;
  using DevExpress.XtraTabbedMdi;
  using VELVENEX.Editor.Core;
  using VELVENEX.Editor.Core.Forms;
  using VELVENEX.Editor.Process.CommentsMerge.Forms;
  using VELVENEX.Export;
  using Ionic.Zip;
  using Legislator.BackstageViewControls;
  using Legislator.BackstageViewControls.Controllers;
  using Legislator.BackstageViewControls.Models;
  using Legislator.Configuration.Controllers;
  using Legislator.DependencyInjection;
  using Legislator.Forms;
  using Legislator.Forms.Controllers;
  using Legislator.Security.Controllers;
  using Legislator.Security.Models;
  using Legislator.Startup;
  using Legislator.UI.Controllers;

  public partial class MainForm : TopMostRibbonForm, IRibbonMainForm, IRibbonFormView
  {
    /// <summary>
    /// Set by ActiveMdiChild_FormClosing when a document cancels its own close. The close-all loop
    /// reads and resets it, so that loop stops instead of trying the same document again and again.
    /// </summary>
    private bool CloseMdiChildren_Cancel = false;
    /// <summary>
    /// Null until IsDemoVersion first runs. After that the result is cached for the life of the
    /// form, so a key entered later is not seen by this field.
    /// </summary>
    private bool? m_IsDemoVersion;

    /// <summary>
    /// Raised from PageAdded and PageRemoved with the MdiChildren count taken after the change, so
    /// subscribers get the current number of open documents.
    /// </summary>
    public event MdiChildrenChangedEventHandler MdiChildrenChanged;

    /// <summary>
    /// Stays null until CreateLegislatorBackstageViewControl runs, which is why most members test
    /// it with IsNotNull before use.
    /// </summary>
    public LegislatorBackstageView BackstageView { get; private set; }

    /// <summary>
    /// Follows the ribbon's application-button content through the Before/After handlers, not
    /// BackstageView.Visible. btnRecent_ItemClick passes this value to SelectOpenDocsTab.
    /// </summary>
    public bool BackstageViewVisible { get; private set; }

    public ICreateFileControllerSingleton CreateFileController { get; }

    public ISplashControllerSingleton SplashController { get; }

    public IRecentlyUsedFilesController RecentlyUsedFilesController { get; }

    public IMessageBoxControllerSingleton MessageBoxController { get; }

    public ILogFileControllerSingleton LogFileController { get; }

    public IOpenFileControllerSingleton OpenFileController { get; }

    public IRecentlyUsedScreenControllerSingleton ScreenController { get; }

    public IPublishingInSollalorControllerSingleton PublishingInSollalorController { get; }

    public IRunLegalisControllerSingleton RunLegalisController { get; }

    public IUpeWizardControllerSingleton UpeWizardController { get; }

    public IConfigFileControllerSingleton ConfigFileController { get; }

    public ICommandLineControllerSingleton CommandLineController { get; }

    public IWndProcControllerSingleton WndProcController { get; }

    public IShowHelpFormController ShowHelpFormController { get; }

    public ISendNotificationController SendNotificationController { get; }

    /// <summary>
    /// Resolved together with the backstage view on its first creation. Its OptionsControl also
    /// raises the signatures event wired there.
    /// </summary>
    public ILegislatorBackstageViewCreateController BackstageViewCreateController { get; private set; }

    /// <summary>
    /// Write-only. Application.DoEvents runs after the flag is stored, so pending window messages
    /// are processed before the caller goes on.
    /// </summary>
    public bool PreventPageChanging
    {
      set
      {
        this.documentManager.PreventPageChanging = value;
        Application.DoEvents();
      }
    }

    public MainForm()
    {
      // Controllers are resolved before InitializeComponent, because the designer code and the
      // handlers it wires may use them.
      this.SplashController = DependencyInjectionController.Instance.GetInstance<ISplashControllerSingleton>();
      this.RecentlyUsedFilesController = DependencyInjectionController.Instance.GetInstance<IRecentlyUsedFilesController>();
      this.OpenFileController = DependencyInjectionController.Instance.GetInstance<IOpenFileControllerSingleton>();
      this.ScreenController = DependencyInjectionController.Instance.GetInstance<IRecentlyUsedScreenControllerSingleton>();
      this.CreateFileController = DependencyInjectionController.Instance.GetInstance<ICreateFileControllerSingleton>();
      this.PublishingInSollalorController = DependencyInjectionController.Instance.GetInstance<IPublishingInSollalorControllerSingleton>();
      this.RunLegalisController = DependencyInjectionController.Instance.GetInstance<IRunLegalisControllerSingleton>();
      this.UpeWizardController = DependencyInjectionController.Instance.GetInstance<IUpeWizardControllerSingleton>();
      // These three are read from properties of the open-file and recently-used controllers, not
      // resolved from the container on their own.
      this.ConfigFileController = OpenFileController.ConfigFileController;
      this.LogFileController = RecentlyUsedFilesController.LogFileController;
      this.MessageBoxController = RecentlyUsedFilesController.MessageBoxController;
      CommandLineController = DependencyInjectionController.Instance.GetInstance<ICommandLineControllerSingleton>();
      WndProcController = DependencyInjectionController.Instance.GetInstance<IWndProcControllerSingleton>();
      this.ShowHelpFormController = DependencyInjectionController.Instance.GetInstance<IShowHelpFormController>();
      this.SendNotificationController = DependencyInjectionController.Instance.GetInstance<ISendNotificationController>();
      // Subscribed before the form exists on screen. Splash_SplashClosed checks IsShown, so an
      // early close does nothing.
      this.SplashController.SplashClosed += new EventHandler(Splash_SplashClosed);
      this.InitializeComponent();
      this.AllowDrop = true;
      // Replaces the Font scaling mode set by the designer with DPI scaling.
      this.AutoScaleMode = AutoScaleMode.Dpi;
      // This is larger than the 745×520 client size from the designer, so the window never opens
      // at the designer size.
      this.MinimumSize = new System.Drawing.Size(1280, 1000);
      this.Icon = Properties.Resources.LegislatorIcon;
      this.Text = "Legislator";
      // The ribbon's application button opens this form's own backstage view.
      this.Ribbon.ApplicationButtonClick += (sender, e) => { this.ShowBackstageView(); };
      // Reads the stored screen state into the form. Its counterpart Write is called in OnClosing.
      ScreenController.Read(this);
      this.Ribbon.BeforeApplicationButtonContentControlShow += new EventHandler(this.BeforeApplicationButtonContentControlShow);
      this.Ribbon.AfterApplicationButtonContentControlHidden += new EventHandler(this.AfterApplicationButtonContentControlHidden);
      // A chained assignment that sets all three manager flags to true.
      this.Ribbon.Manager.ShowScreenTipsInMenus = this.Ribbon.Manager.ShowScreenTipsInToolbars = this.Ribbon.Manager.ShowShortcutInScreenTips = true;
      // Copies the editor setting into a static flag.
      // EditOptionsContainerControl_DisableRemovingOrphansAndWidowsChanged keeps it in sync later.
      ControllerLegislator.DisableRemovingOrphansAndWidows = this.ConfigFileController.ConfigFile.EditorSettings.DisableRemovingOrphansAndWidows;
    }

    public bool IsDemoVersion()
    {
      // Computed only once. Later calls return the cached value even if the config has changed
      // since.
      if (!this.m_IsDemoVersion.HasValue)
      {
        // With a null or empty standard key, the result is false and the validator is never
        // called.
        if (!ConfigFileController.ConfigFile.StandardKey.Key.IsNotNullOrEmpty())
        {
          this.m_IsDemoVersion = false;
        }
        else
        {
          ILicenseKeyValidatorControllerSingleton keyValidatorControllerSingleton = DependencyInjectionController.Instance.GetInstance<ILicenseKeyValidatorControllerSingleton>();
          // True only when the validator accepts the key as a StandardTrial licence for the tax id
          // of the default institution. For example, a key that fails that trial check gives
          // false.
          this.m_IsDemoVersion = new bool?(keyValidatorControllerSingleton.IsValid(ConfigFileController.ConfigFile.StandardKey.Key, ConfigFileController.ConfigFile.Institutions.GetDefault().TaxId, LicenseType.StandardTrial));
        }
      }
      // Both branches above assign the field, so reading Value cannot hit an empty nullable here.
      return this.m_IsDemoVersion.Value;
    }

    private void CreateLegislatorBackstageViewControl()
    {
      // The guard makes every later call free, which lets each Show* method call this without any
      // cost.
      if (this.BackstageView.IsNotNull())
        return;
      this.BackstageViewCreateController = DependencyInjectionController.Instance.GetInstance<ILegislatorBackstageViewCreateController>();
      // The view is created hidden. ShowBackstageView and HideRibbonAndStatusBar decide when it
      // appears.
      this.BackstageView = this.BackstageViewCreateController.CreateLegislatorBackstageViewControl("backstageView");
      this.BackstageView.Visible = false;
      // The Browse items on the startup and recently-used pages share one handler, which opens a
      // file dialog through GetOpenFileResult.
      this.BackstageView.StartupControlController.BrowseItemClick += new EventHandler(this.BrowseItemClick);
      this.BackstageView.RecentlyUsedFilesController.BrowseItemClick += new EventHandler(this.BrowseItemClick);
      // Each template tile is mapped to a handler that creates a file and then opens it in the
      // editor. The magic-file, merge and wizard tiles instead open their own forms.
      this.BackstageView.TemplatesControlController.TemplatesController.NewEmptyItemClick += new EventHandler(this.TemplatesController_NewEmptyLegalActItemClick);
      this.BackstageView.TemplatesControlController.TemplatesController.NewAmendmentItemClick += new EventHandler(this.TemplatesController_NewAmendmentItemClick);
      this.BackstageView.TemplatesControlController.TemplatesController.NewConsolidationItemClick += new EventHandler(this.TemplatesController_NewConsolidationItemClick);
      this.BackstageView.TemplatesControlController.TemplatesController.NewFromExistingItemClick += new EventHandler(this.TemplatesController_NewFromExistingItemClick);
      this.BackstageView.TemplatesControlController.TemplatesController.NewTrackingChangesAmendmentItemClick += new EventHandler(this.TemplatesController_NewTrackingChangesAmendmentItemClick);
      this.BackstageView.TemplatesControlController.TemplatesController.NewTechnicalAmendmentItemClick += new EventHandler(this.TemplatesController_NewTechnicalAmendmentItemClick);
      this.BackstageView.TemplatesControlController.TemplatesController.NewAttachmentModeDocumentItemClick += new EventHandler(this.TemplatesController_NewAttachmentModeDocumentItemClick);
      this.BackstageView.TemplatesControlController.TemplatesController.NewBasedXmlFileItemClick += new EventHandler(this.TemplatesController_NewBasedXmlFileItemClick);
      this.BackstageView.TemplatesControlController.TemplatesController.NewMagicFileItemClick += new EventHandler(this.TemplatesController_NewMagicFileItemClick);
      this.BackstageView.TemplatesControlController.TemplatesController.NewBasedNordariaFileItemClick += new EventHandler(this.TemplatesController_NewBasedNordariaFileItemClick);
      this.BackstageView.TemplatesControlController.TemplatesController.NewBasedLapxFileItemClick += new EventHandler(this.TemplatesController_NewBasedLapxFileItemClick);
      this.BackstageView.TemplatesControlController.TemplatesController.NewBasedWordFileItemClick += new EventHandler(this.TemplatesController_NewBasedWordFileItemClick);
      this.BackstageView.TemplatesControlController.TemplatesController.NewBasedOnTemplate += new OpenFileEventHandler(this.TemplatesController_NewBasedOnTemplate);
      this.BackstageView.TemplatesControlController.TemplatesController.EditTemplate += new OpenFileEventHandler(this.TemplatesController_EditTemplate);
      this.BackstageView.TemplatesControlController.MergeCommentsItemClick += new EventHandler(this.TemplatesController_MergeCommentsItemClick);
      this.BackstageView.TemplatesControlController.MergeMultiWayProcessingItemClick += new EventHandler(this.TemplatesControlController_MergeMultiWayProcessingItemClick);
      this.BackstageView.RecentlyUsedFilesController.RecentlyUsedClick += new EventHandler<FileNameEventArgs>(this.RecentlyUsedFilesController_RecentlyUsedClick);
      this.BackstageView.RecentlyUsedFilesController.RecentlyUsedPinButtonCheckedChanged += new EventHandler<PinedEventArgs>(this.RecentlyUsedFilesController_RecentlyUsedPinButtonCheckedChanged);
      // The startup page's empty-document item reuses the same handler as the templates tab.
      this.BackstageView.StartupControlController.NewEmptyItemClick += new EventHandler(this.TemplatesController_NewEmptyLegalActItemClick);
      this.BackstageView.StartupControlController.SollalorItemClick += new EventHandler(this.StartupController_SollalorItemClick);
      this.BackstageView.StartupControlController.SipItemClick += new EventHandler(this.StartupController_SipItemClick);
      this.BackstageView.StartupControlController.UpeItemClick += new EventHandler(this.StartupController_UpeItemClick);
      this.BackstageView.OptionsControlController.DisableRemovingOrphansAndWidowsChanged += new EventHandler(this.EditOptionsContainerControl_DisableRemovingOrphansAndWidowsChanged);
      this.BackstageView.BackButtonClick += new EventHandler(this.BackstageView_BackButtonClick);
      this.BackstageView.ExportControlController.ExportItemClick += new EventHandler<ExportFormatEventArgs>(this.ExportControlController_ExportItemClick);
      this.BackstageView.SelectedTabChanged += new BackstageViewItemEventHandler(this.BackstageView_SelectedTabChanged);
      // The signatures form opens modal in admin mode with this form as owner. The using block
      // disposes it when the dialog closes.
      this.BackstageViewCreateController.OptionsControl.ShowSignaturesForm += (sender, e) =>
    {
      using (AddSignatureForm frm = new AddSignatureForm { AdminMode = true })
      {
        frm.ShowDialog(this);
      }
    };
      // Once added, the view is docked to fill the form, so it covers the MDI area whenever it is
      // visible.
      this.Controls.Add(this.BackstageView);
      this.BackstageView.Dock = DockStyle.Fill;
      this.BackstageView.ControlBox.Update();
    }

    private void BackstageView_BackButtonClick(object sender, EventArgs e)
    {
      this.HideBackstageView();
    }

    /// <summary>
    /// The open document is exported in the tile's format to a file the user picks.
    /// </summary>
    private void ExportControlController_ExportItemClick(object sender, ExportFormatEventArgs e)
    {
      // The 'as' cast gives null when no child is active or the child is not an IEditForm. In that
      // case the export does nothing.
      var editForm = this.ActiveMdiChild as IEditForm;
      if (editForm.IsNull() || editForm.ExportFileHelper.IsNull())
        return;
      // The backstage view is hidden before the export starts, so the ribbon is back when the
      // export runs.
      this.HideBackstageView();
      // The tile's extension is turned into an ExportSaveFormat value by matching it against the
      // enum's categories.
      editForm.ExportFileHelper.Export(EnumExtensions.GetEnumByCategory<ExportSaveFormat>(e.Extension));
    }

    /// <summary>
    /// Each time the print tab is chosen, the open document's PDF is made anew for it.
    /// </summary>
    private void BackstageView_SelectedTabChanged(object sender, BackstageViewItemEventArgs e)
    {
      var editForm = this.ActiveMdiChild as IEditForm;
      // Only the tab named printTabItem triggers the work below. Any other tab change returns at
      // once.
      if (e.Item.Name != "printTabItem" || editForm.IsNull() || editForm.ExportFileHelper.IsNull())
        return;
      // A new subfolder with a generated id is used each time under the temp directory, so earlier
      // previews are not overwritten. The preview then loads akt.pdf from that folder.
      string dir = Path.Combine(ConfigFileController.TempDirectory, string.Empty.GenerateId());
      editForm.ExportFileHelper.Export(ExportSaveFormat.PDFTempFile, dir);
      this.BackstageView.PrintControlController.ShowPrintPreview(Path.Combine(dir, "akt.pdf"));
    }

    public void HideBackstageView(bool showStatusBar = true)
    {
      try
      {
        // Layout is suspended for the whole switch. The finally block resumes it even on the early
        // return.
        this.SuspendLayout();
        if (this.BackstageView.IsNotNull() && this.BackstageView.Visible)
          this.BackstageView.Visible = false;
        // ShowRibbonAndStatusBar does not change the status bar. With showStatusBar false, the
        // status bar keeps whatever visibility it had.
        this.ShowRibbonAndStatusBar();
        if (!showStatusBar)
          return;
        this.StatusBar.Visible = true;
      }
      finally
      {
        this.ResumeLayout();
      }
    }

    public void ShowBackstageView()
    {
      try
      {
        this.SuspendLayout();
        // The view is created if needed and re-initialized on every call, even when it is already
        // visible. Only the ribbon hiding is skipped in that case.
        this.CreateLegislatorBackstageViewControl();
        this.BackstageView.InitializeBackstageView();
        if (this.BackstageView.Visible)
          return;
        this.HideRibbonAndStatusBar();
        this.BackstageView.Visible = true;
      }
      finally
      {
        this.ResumeLayout();
      }
    }

    public override void WaitForOpenWordFile(string filePath)
    {
      // The loop checks up to six times, with index going from 5 down to 0 and a one-second sleep
      // after each failed check. It gives up after about six seconds without reporting anything.
      for (int index = 5; index >= 0; --index)
      {
        try
        {
          // An exception from the check is treated the same as "not open yet", and the loop keeps
          // going.
          if (this.CommandLineController.WordController.WordDocumentIsOpen(filePath))
            break;
        }
        catch
        {
        }
        Thread.Sleep(1000);
        // DoEvents keeps the form painting during the one-second sleeps on the UI thread.
        Application.DoEvents();
      }
    }

    private void EditOptionsContainerControl_DisableRemovingOrphansAndWidowsChanged(object sender, EventArgs e)
    {
      // The static is written only when it differs from the saved editor setting.
      if (ControllerLegislator.DisableRemovingOrphansAndWidows == this.ConfigFileController.ConfigFile.EditorSettings.DisableRemovingOrphansAndWidows)
        return;
      ControllerLegislator.DisableRemovingOrphansAndWidows = this.ConfigFileController.ConfigFile.EditorSettings.DisableRemovingOrphansAndWidows;
    }

    public void ShowWaitFormMessage(string message)
    {
      WaitForm.Show(message);
    }

    public void HideWaitForm()
    {
      WaitForm.Hide();
    }

    public void RefreshRecentlyUsedList(string filePath = null, bool refresh = true)
    {
      // A path that does not exist, or the default null, is not added to the list. The backstage
      // list can still be refreshed.
      if (filePath.FileExists())
      {
        RecentlyUsedFileInfo file = new RecentlyUsedFileInfo();
        file.FilePath = filePath;
        file.ModifyDate = DateTime.Now;
        file.Pinned = false;
        this.RecentlyUsedFilesController.Append(file);
      }
      // The refresh is skipped when refresh is false or the backstage view has not been created
      // yet.
      if (!this.BackstageView.IsNotNull() || !refresh)
        return;
      this.BackstageView.RefreshRecentlyUsed();
    }

    public IOpenedFile GetOpenFileResult(string filePath = null)
    {
      // The recent entry uses openFile.FilePath, not the argument. So with a null argument the
      // path the user picked in the dialog is the one recorded.
      IOpenedFile openFile = OpenFile(filePath);
      if (openFile.Succeed)
      {
        RecentlyUsedFileInfo file = new RecentlyUsedFileInfo();
        file.FilePath = openFile.FilePath;
        file.ModifyDate = DateTime.Now;
        file.Pinned = false;
        this.RecentlyUsedFilesController.Append(file);
        // The window state is only changed after a successful open.
        this.AfterFileOpen(openFile);
      }
      return openFile;
    }

    /// <summary>
    /// Each Show*Tab method first makes sure the backstage view exists and is visible, and only
    /// then selects the tab in it.
    /// </summary>
    public void ShowNewDocsTab()
    {
      this.ShowBackstageView();
      this.BackstageView.SelectNewDocsTab();
    }

    public void ShowPrintPreview(string pdfFilePath)
    {
      this.ShowBackstageView();
      this.BackstageView.ShowPrintPreview(pdfFilePath);
    }

    public void ShowExportTab(string tabName = null)
    {
      this.ShowBackstageView();
      this.BackstageView.SelectExportTab(tabName);
    }

    public void ShowShareTab()
    {
      this.ShowBackstageView();
      this.BackstageView.SelectShareTab();
    }

    public void ShowOptionsTab(string tabName = null)
    {
      this.ShowBackstageView();
      this.BackstageView.SelectOptionsTab(tabName);
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      // This runs in OnShown, after the window handle exists, so a real handle is passed to the
      // mutex controller.
      ApplicationMutexController.SetApplicationId(this.Handle);
      DependencyInjectionController.Instance.GetInstance<IStartupControllerSingleton>().GetLicenseInfo();
      // The caption comes from the tracking-changes user name. A blank name falls back to the
      // operating-system user name.
      this.lblUserInfo.Caption = this.ConfigFileController.ConfigFile.EditorSettings.GetTrackingChangesUserName();
      if (this.lblUserInfo.Caption.IsNullOrWhiteSpace())
        this.lblUserInfo.Caption = Environment.UserName;
      try
      {
        // When a command-line file exists, the splash is closed before that file is processed.
        if (this.CommandLineController.CurrentCommandLineFilePath.FileExists())
          this.SplashController.Close();
        // When the command line opened nothing, the startup backstage view is shown.
        // HideRibbonAndStatusBar also makes the view visible, since it now exists.
        if (!this.CommandLineController.ExecuteCommandLineFile(this))
        {
          this.CreateLegislatorBackstageViewControl();
          this.HideRibbonAndStatusBar();
          this.BackstageView.InitializeBackstageView();
        }
        // The command-line files are removed whether or not one was used. This step is skipped
        // only if an exception was thrown above.
        this.CommandLineController.RemoveAllCommandLineFiles();
      }
      catch (Exception ex)
      {
        // After an error, the user still sees the backstage view instead of an empty MDI frame.
        this.MessageBoxController.ShowException(ex);
        this.ShowBackstageView();
      }
      finally
      {
        this.SplashController.Close();
      }
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      try
      {
        // Errors while saving the screen state or the config are ignored, so they never stop the
        // form from closing.
        this.ScreenController.Write();
        this.ConfigFileController.Save();
      }
      catch
      {
      }
      base.OnClosing(e);
    }

    protected override void OnClosed(EventArgs e)
    {
      // Temporary files are cleared only after the form has closed.
      ApplicationErrorHandlingController.Instance.CleanTemp(this.ConfigFileController, this.LogFileController);
      base.OnClosed(e);
    }

    /// <summary>
    /// Obsługa sygnałów/message
    /// </summary>
    /// <param name="msg"></param>
    protected override void WndProc(ref Message msg)
    {
      try
      {
        // A ref parameter cannot be captured in a lambda, so a copy of the message goes to the
        // controller.
        Message _msg = msg;
        // SafeInvoke runs the lambda with this form as f. The controller sees each message before
        // the base handling.
        this.SafeInvoke(f =>
        {
          if (f.WndProcController.IsNotNull())
            f.WndProcController.Execute(f, _msg);
        }
        );
        base.WndProc(ref msg);
      }
      catch (Exception ex)
      {
        // If showing the error fails as well, the exception is only written to the log.
        try
        {
          this.SafeInvoke(f => f.OpenFileController.MessageBoxController.ShowException(ex));
        }
        catch
        {
          this.LogFileController.LogException(ex);
        }
      }
    }

    protected override void OnDragEnter(DragEventArgs drgevent)
    {
      // Only file drops are accepted, and they are shown with the copy cursor. Other data gets no
      // drop effect.
      if (drgevent.Data.GetDataPresent(DataFormats.FileDrop))
        drgevent.Effect = DragDropEffects.Copy;
      else
        drgevent.Effect = DragDropEffects.None;
    }

    protected override void OnDragDrop(DragEventArgs drgevent)
    {
      // The drop is handled through SafeInvoke on the form, not inline in the override.
      this.SafeInvoke(f => f.RaiseDragDrop(drgevent));
    }

    public void RaiseDragDrop(DragEventArgs drgevent)
    {
      try
      {
        Cursor.Current = Cursors.WaitCursor;
        // If the FileDrop data is not an array, nothing is opened, and the finally block still
        // resets the cursor.
        if (!(drgevent.Data.GetData(DataFormats.FileDrop) is Array array))
          return;
        foreach (object obj in array)
        {
          string filePath = obj.ToString();
          // The extension is compared against lowercase literals. Extensions not listed below are
          // ignored.
          string lower = filePath.FileGetExt(true);
          // zipx and lapx files are opened directly. The other types are first turned into a
          // temporary document, which is then opened.
          if (lower.Equals("zipx") || lower.Equals("lapx"))
            this.GetOpenFileResult(filePath);
          else if (lower.Equals("xml"))
          {
            IOpenedFile openedFile = this.CreateFileController.CreateNewBasedXmlFile(filePath, saveAsTemporaryFile: true);
            if (openedFile.Succeed)
              this.GetOpenFileResult(openedFile.FilePath);
          }
          else if (lower.Equals("docx") || lower.Equals("doc") || lower.Equals("odt"))
          {
            // This path uses the open-file controller's CreateFileController, not this form's own
            // CreateFileController property.
            IOpenedFile openedFile = this.OpenFileController.CreateFileController.CreateNewBasedWordFile(filePath, saveAsTemporaryFile: true);
            if (openedFile.Succeed)
              this.GetOpenFileResult(openedFile.FilePath);
          }
          else if (lower.Equals("zip"))
          {
            // A zip containing that entry goes to the request wizard. The return then ends the
            // loop, so later dropped files are not opened. For example, dropping such a zip
            // together with a lapx opens only the wizard.
            if (ArchiveHelper.FileExists(filePath, "Dokumenty/Wniosek/Wniosek.xml"))
            {
              this.UpeWizardController.OpenRequestWizard(filePath);
              return;
            }
            else
            {
              IOpenedFile openedFile = this.CreateFileController.CreateNewBasedNordariaFile(filePath, saveAsTemporaryFile: true);
              if (openedFile.Succeed)
                this.GetOpenFileResult(openedFile.FilePath);
            }
          }
        }
      }
      finally
      {
        // Done in finally so the wait cursor is reset on early returns and on exceptions.
        Cursor.Current = Cursors.Default;
      }
    }

    private void AfterFileOpen(IOpenedFile openedFile)
    {
      if (!(openedFile.IsNotNull()))
        return;
      // Magic files minimize the main window and all other files maximize it. Nothing changes when
      // the window is already in the target state.
      if (openedFile.IsMagicFile)
      {
        if (this.WindowState == FormWindowState.Minimized)
          return;
        this.WindowState = FormWindowState.Minimized;
      }
      else
      {
        if (this.WindowState == FormWindowState.Maximized)
          return;
        this.WindowState = FormWindowState.Maximized;
      }
    }

    private void RecentlyUsedFilesController_RecentlyUsedPinButtonCheckedChanged(object sender, PinedEventArgs e)
    {
    }

    private void RecentlyUsedFilesController_RecentlyUsedClick(object sender, FileNameEventArgs e)
    {
      // This calls OpenFile directly, so unlike GetOpenFileResult it neither adds to the recent
      // list nor changes the window state.
      this.OpenFile(e.FilePath);
    }

    private void BrowseItemClick(object sender, EventArgs e)
    {
      // With no path given, OpenFile lets the controller ask the user for a file.
      this.GetOpenFileResult();
    }

    private void TemplatesController_NewEmptyLegalActItemClick(object sender, EventArgs e)
    {
      // This create-then-open pattern repeats in the handlers below. A failed or cancelled create
      // returns before anything is opened.
      IOpenedFile openedFile = this.CreateFileController.CreateFile(null, null, true);
      if (!openedFile.Succeed)
        return;
      this.OpenFileController.OpenFile(openedFile.FilePath, this, true);
    }

    private void TemplatesController_NewAmendmentItemClick(object sender, EventArgs e)
    {
      IOpenedFile openedFile = this.CreateFileController.CreateNewAmendment(null);
      if (!openedFile.Succeed)
        return;
      this.OpenFileController.OpenFile(openedFile.FilePath, this, true);
    }

    private void TemplatesController_NewConsolidationItemClick(object sender, EventArgs e)
    {
      IOpenedFile openedFile = this.CreateFileController.CreateNewConsolidation(null);
      if (!openedFile.Succeed)
        return;
      this.OpenFileController.OpenFile(openedFile.FilePath, this, true);
    }

    private void TemplatesController_NewFromExistingItemClick(object sender, EventArgs e)
    {
      IOpenedFile openedFile = this.CreateFileController.CreateNewFromExisting(null);
      if (!openedFile.Succeed)
        return;
      IOpenedFile openedEditorFile = this.OpenFileController.OpenFile(openedFile.FilePath, this, true);
      // Mark changes are applied only when the open succeeded and the editor form is an IEditForm.
      if (!openedEditorFile.Succeed || !(openedEditorFile.EditorForm is IEditForm))
        return;
      (openedEditorFile.EditorForm as IEditForm).ApplyMarkChanges();
    }

    private void TemplatesController_EditTemplate(object sender, string fileName)
    {
      // The template file itself is opened for editing, not a copy of it.
      this.OpenFileController.OpenFile(fileName, this, true);
    }

    private void TemplatesController_NewBasedOnTemplate(object sender, string fileName)
    {
      // A missing template file is reported by throwing this exception, with no file created.
      if (!fileName.FileExists())
        throw new Exception("Nie wybrano żadnego szablonu lub wskazany plik nie istnieje!");
      IOpenedFile openedFile = this.CreateFileController.CreateNewBasedOnTemplate(fileName);
      if (!openedFile.Succeed)
        return;
      IOpenedFile openedEditorFile = this.OpenFileController.OpenFile(openedFile.FilePath, this, true);
      // A config flag can turn off the mark changes for documents made from a template.
      if (ConfigFileController.ConfigFile.Administrative.DontApplyMarkChangesInNewFilesBasedOnTemplate || !openedEditorFile.Succeed || !(openedEditorFile.EditorForm is IEditForm))
        return;
      (openedEditorFile.EditorForm as IEditForm).ApplyMarkChanges();
    }

    private void TemplatesController_NewTechnicalAmendmentItemClick(object sender, EventArgs e)
    {
      IOpenedFile openedFile = this.CreateFileController.CreateNewTechnicalAmendment(null);
      if (!openedFile.Succeed)
        return;
      this.OpenFileController.OpenFile(openedFile.FilePath, this, true);
    }

    private void TemplatesController_NewTrackingChangesAmendmentItemClick(object sender, EventArgs e)
    {
      IOpenedFile openedFile = this.CreateFileController.CreateNewTrackingChangesAmendment();
      if (!openedFile.Succeed)
        return;
      this.OpenFileController.OpenFile(openedFile.FilePath, this, true);
    }

    private void TemplatesController_NewAttachmentModeDocumentItemClick(object sender, EventArgs e)
    {
      IOpenedFile openedFile = this.CreateFileController.CreateNewAttachmentModeDocument(null);
      if (!openedFile.Succeed)
        return;
      this.OpenFileController.OpenFile(openedFile.FilePath, this, true);
    }

    private void TemplatesController_NewBasedXmlFileItemClick(object sender, EventArgs e)
    {
      IOpenedFile openedFile = this.CreateFileController.CreateNewBasedXmlFile();
      if (!openedFile.Succeed)
        return;
      this.OpenFileController.OpenFile(openedFile.FilePath, this, true);
    }

    private void TemplatesController_NewMagicFileItemClick(object sender, EventArgs e)
    {
      // No file is created here. The magic main form does its own work.
      this.CreateFileController.ShowMagicMainForm();
    }

    private void TemplatesController_NewBasedWordFileItemClick(object sender, EventArgs e)
    {
      IOpenedFile openedFile = this.CreateFileController.CreateNewBasedWordFile();
      if (!openedFile.Succeed)
        return;
      this.OpenFileController.OpenFile(openedFile.FilePath, this, true);
    }

    private void TemplatesController_NewBasedLapxFileItemClick(object sender, EventArgs e)
    {
      IOpenedFile openedFile = this.CreateFileController.CreateNewBasedLapxFile();
      if (!openedFile.Succeed)
        return;
      this.OpenFileController.OpenFile(openedFile.FilePath, this, true);
    }

    private void TemplatesController_NewBasedNordariaFileItemClick(object sender, EventArgs e)
    {
      IOpenedFile openedFile = this.CreateFileController.CreateNewBasedNordariaFile();
      if (!openedFile.Succeed)
        return;
      this.OpenFileController.OpenFile(openedFile.FilePath, this, true);
    }

    private void StartupController_SollalorItemClick(object sender, EventArgs e)
    {
      // The second argument is passed as false.
      this.PublishingInSollalorController.ShowSollalorMainForm(this, false);
    }

    private void TemplatesControlController_MergeMultiWayProcessingItemClick(object sender, EventArgs e)
    {
      // Multi-way processing passes false for FilesMustBeLocked. Comment merging, below, passes
      // true.
      this.ShowMergeDialog(false);
    }

    private void TemplatesController_MergeCommentsItemClick(object sender, EventArgs e)
    {
      this.ShowMergeDialog(true);
    }

    private void ShowMergeDialog(bool filesMustBeLocked)
    {
      // Without a valid process key this throws before any form is made.
      if (!this.ConfigFileController.ConfigFile.ProcessKey.Valid())
        throw new Exception("Funkcjonalność dostępna w wersji 'Premium Proces'");
      FilesListForm filesListForm = new FilesListForm();
      filesListForm.FilesMustBeLocked = filesMustBeLocked;
      // The file list opens as an MDI child. Its OpenZipxFile event opens the path in e.Entity in
      // the editor.
      filesListForm.MdiParent = this;
      filesListForm.OpenZipxFile += new EventHandler<Solmeren.CommonClasses.EventArgs<string>>(this.FilesListForm_OpenZipxFile);
      filesListForm.Show();
    }

    private void FilesListForm_OpenZipxFile(object sender, Solmeren.CommonClasses.EventArgs<string> e)
    {
      this.OpenFileController.OpenFile(e.Entity, this, true);
    }

    private void StartupController_SipItemClick(object sender, EventArgs e)
    {
      // When RunLegalis returns false, the handler falls back to starting a web address through
      // the shell.
      if (this.RunLegalisController.RunLegalis())
        return;
      Process.Start("http://sip.legalis.pl");
    }

    private void StartupController_UpeItemClick(object sender, EventArgs e)
    {
      this.UpeWizardController.ShowUpeWizard();
    }

    private IOpenedFile OpenFile(string filePath = null)
    {
      try
      {
        // A null or empty path opens through the controller's dialog overload. Any other path goes
        // straight to the controller.
        return !filePath.IsNotNullOrEmpty() ? this.OpenFileController.OpenFile(this) : this.OpenFileController.OpenFile(filePath, this);
      }
      finally
      {
        // Done in finally so the wait form is hidden whether the open succeeds, fails or throws.
        WaitForm.Hide();
      }
    }

    private void BeforeApplicationButtonContentControlShow(object sender, EventArgs e)
    {
      this.BackstageViewVisible = true;
    }

    private void AfterApplicationButtonContentControlHidden(object sender, EventArgs e)
    {
      this.BackstageViewVisible = false;
    }

    private void Splash_SplashClosed(object sender, EventArgs e)
    {
      try
      {
        // The splash may close from another thread, so the form is activated through SafeInvoke,
        // and only once it has been shown.
        this.SafeInvoke(f =>
        {
          if (!f.IsShown())
            return;
          f.Activate();
        }
        );
      }
      catch
      {
      }
    }

    private void documentManager_PageRemoved(object sender, MdiTabPageEventArgs e)
    {
      // Removing the last document brings back the backstage view, so the main window is never
      // left blank.
      if (this.MdiChildren.Length == 0)
        this.ShowBackstageView();
      // Both close buttons are enabled only while at least one document remains.
      this.btnCloseAllMdiChildren.Enabled = this.btnCloseMdiChild.Enabled = this.MdiChildren.Length != 0;
      if (this.MdiChildrenChanged.IsNotNull())
        this.MdiChildrenChanged(sender, this.MdiChildren.Length, e);
      // DoEvents lets the removal finish before RefreshRecentlyUsedList runs. That call passes no
      // path, so it only refreshes the list.
      Application.DoEvents();
      this.RefreshRecentlyUsedList();
    }

    private void HideRibbonAndStatusBar()
    {
      this.Ribbon.Visible = false;
      this.StatusBar.Visible = false;
      this.Ribbon.ShowApplicationButton = DefaultBoolean.False;
      if (this.BackstageView.IsNotNull())
      {
        // The back button is shown only when there is a document to go back to.
        this.BackstageView.ShowBackButton = this.MdiChildren.Length != 0;
        this.BackstageView.Visible = true;
      }
    }
    private void ShowRibbonAndStatusBar()
    {
      this.Ribbon.Visible = true;
      this.Ribbon.ShowApplicationButton = DefaultBoolean.True;
      this.Ribbon.ToolbarLocation = RibbonQuickAccessToolbarLocation.Default;
      this.lblDemo.Border = BorderStyles.NoBorder;
      // The demo label appears only when IsDemoVersion returns true. On the first call that also
      // fixes the cached value.
      this.lblDemo.Visibility = this.IsDemoVersion() ? BarItemVisibility.Always : BarItemVisibility.Never;
    }

    private void documentManager_PageAdded(object sender, MdiTabPageEventArgs e)
    {
      // Adding a document always brings back the ribbon. The backstage view is hidden at the end
      // of this handler.
      this.ShowRibbonAndStatusBar();
      if (this.BackstageView.IsNotNull())
        this.BackstageView.ShowBackButton = true;
      this.btnCloseAllMdiChildren.Enabled = this.btnCloseMdiChild.Enabled = this.MdiChildren.Length != 0;
      // Here the sender passed to subscribers is the new child form, while PageRemoved passes the
      // original sender.
      if (this.MdiChildrenChanged.IsNotNull())
        this.MdiChildrenChanged(e.Page.MdiChild, this.MdiChildren.Length, e);
      if (!this.BackstageView.IsNotNull())
        return;
      this.BackstageView.Visible = false;
    }

    private void btnOptions_ItemClick(object sender, ItemClickEventArgs e)
    {
      this.ShowOptionsTab();
    }

    private void btnShowLog_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Process.Start on a file path opens the log file with the program the shell associates with
      // it.
      Process.Start(this.LogFileController.FilePath);
    }

    private void btnHelp_ItemClick(object sender, ItemClickEventArgs e)
    {
      this.ShowHelpFormController.ShowHelpForm();
    }

    private void btnSendMessage_ItemClick(object sender, ItemClickEventArgs e)
    {
      this.SendNotificationController.SendNotification();
    }

    private void btnCloseMdiChild_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Only the active document is closed. With no document open, nothing happens.
      if (!this.ActiveMdiChild.IsNotNull())
        return;
      this.ActiveMdiChild.Close();
    }

    private void btnCloseAllMdiChildren_ItemClick(object sender, ItemClickEventArgs e)
    {
      this.CloseMdiChildren_Cancel = false;
      // Each successful Close moves ActiveMdiChild on to the next document. For example, with
      // three documents where the second cancels, the first closes, the loop stops, and the second
      // and third stay open.
      while (this.ActiveMdiChild.IsNotNull())
      {
        // A handler is attached before each Close, so a cancel set by the document's own closing
        // handlers sets the flag.
        this.ActiveMdiChild.FormClosing += new FormClosingEventHandler(this.ActiveMdiChild_FormClosing);
        this.ActiveMdiChild.Close();
        if (this.CloseMdiChildren_Cancel)
        {
          this.CloseMdiChildren_Cancel = false;
          break;
        }
      }
    }

    private void ActiveMdiChild_FormClosing(object sender, FormClosingEventArgs e)
    {
      // The flag is set only if Cancel is already true when this handler runs.
      if (!e.Cancel)
        return;
      this.CloseMdiChildren_Cancel = true;
    }

    private void btnNewLegalAct_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Reuses the templates handler, so the ribbon button and the tile create and open a document
      // the same way.
      this.TemplatesController_NewEmptyLegalActItemClick(sender, e);
    }

    private void btnOpenLegalAct_ItemClick(object sender, ItemClickEventArgs e)
    {
      this.BrowseItemClick(sender, e);
    }

    private void btnRecent_ItemClick(object sender, ItemClickEventArgs e)
    {
      this.ShowBackstageView();
      // BackstageViewVisible is read after ShowBackstageView, which does not set it.
      this.BackstageView.SelectOpenDocsTab(this.BackstageViewVisible);
    }

    private void btnShowExportTab_ItemClick(object sender, ItemClickEventArgs e)
    {
      this.ShowBackstageView();
      this.ShowExportTab();
    }

    private void btnShowTemplatesTab_ItemClick(object sender, ItemClickEventArgs e)
    {
      this.ShowBackstageView();
      this.ShowNewDocsTab();
    }

    private void lblDemo_ItemClick(object sender, ItemClickEventArgs e)
    {
      this.ShowBackstageView();
      // Opens the options page on the named activation tab.
      this.ShowOptionsTab("activationOptionsTabItem");
    }

    private void lblUserInfo_ItemClick(object sender, ItemClickEventArgs e)
    {
      this.ShowBackstageView();
      // Opens the options page on the named common tab.
      this.ShowOptionsTab("commonOptionsTabItem");
    }

    /// <summary>
    /// Kasuje pliki tymczasowe.
    /// </summary>
    /// <param name="dir">Katalog z plikami</param>
    public void DeleteTempFiles(string dir)
    {
      // Usuwanie wszystkich plików tymczasowych przy ostatnim pliku
      //Sprawdzenie, czy pozostały inne okna z Wordem
      if (System.Diagnostics.Process.GetProcesses().Where(xe => xe.ProcessName.IsNotNullOrEmpty() && xe.ProcessName.Contains("Winword")).Count() > 0)
        return;

      // Clean-up goes on only when exactly one process matches this name filter.
      if (System.Diagnostics.Process.GetProcesses().Where(xe => xe.ProcessName.IsNotNullOrEmpty() && xe.ProcessName.Contains("VELVENEX.UI")).Count() != 1)
        return;

      var closeAllDocTimer = new System.Timers.Timer(2000); //czas musi być wystarczający, żeby Word miał czas się odświeżyć z listy otwartych plików
      // The Elapsed handler runs once. With no documents left, it removes every subfolder of the
      // temp directory except those whose path contains the marker text. Otherwise it removes only
      // dir.
      closeAllDocTimer.Elapsed += (sender, e) =>
      {
        Application.DoEvents();
        if (this.MdiChildren.Length == 0)
        {
          System.IO.DirectoryInfo tmpinfo = new DirectoryInfo(ConfigFileController.TempDirectory);
          foreach (var toDelete in tmpinfo.GetDirectories())
            if (!toDelete.FullName.Contains("Magic!@#$"))
              ApplicationErrorHandlingController.Instance.DeleteTempDirectory(toDelete.FullName);
        }
        else
          ApplicationErrorHandlingController.Instance.DeleteTempDirectory(dir);
        // A System.Timers.Timer repeats by default, so it is stopped after the first run to make
        // the clean-up happen once.
        closeAllDocTimer.Stop();
      };
      closeAllDocTimer.Start();
    }
  }
}
