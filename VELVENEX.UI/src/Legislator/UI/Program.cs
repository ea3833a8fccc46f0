/*
 * Starts the desktop application in a fixed order. A mutex lets only the first instance continue;
 * a later one passes its arguments to that instance and exits. The first instance arms the global
 * error handler and registers all controllers in the dependency-injection container behind an
 * early splash. It then chooses or creates the configuration, writes the opening log banner and
 * runs the startup side tasks: resource extraction, global config copy, database log, institution
 * update, directory user data, skins and plugin install. Network licence seats are checked last,
 * and MainForm runs only if that check passes. Main returns 1 when a step aborts startup and 0
 * otherwise.
 */
using Solmeren.Common;
using Solmeren.Common.Extensions;
using Solmeren.CommonClasses;
using Solmeren.CommonClasses.Networking;
using Solmeren.WindowsForms.Splash;
using CommonShared;
using CommonShared.Extensions;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using Legislator.BackstageViewControls;
using Legislator.Configuration;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.ePUAP.UI;
using Legislator.Forms;
using Legislator.Forms.Controllers;
using Legislator.Security.Controllers;
using Legislator.Security.Models;
using Legislator.Security.Network;
using Legislator.Security.Network.Controllers;
using Legislator.Security.Network.Models;
using Legislator.Security.Validators;
using Legislator.Server.Common;
using Legislator.Server.Common.Model;
using Legislator.Startup;
using Legislator.UI.Controllers;
using Legislator.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Windows.Forms;
using VELVENEX.Editor.Sollalor;
using VELVENEX.Editor.Core;
using VELVENEX.Editor.ZALNOLIO;
using VELVENEX.Editor.Plugins;
using VELVENEX.Editor.Process;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.UI;
using VELVENEX.Editor.Word;
using VELVENEX.Export;
using VELVENEX.Legalis;
using VELVENEX.UI.ExternalResources;
using LegislatorWord.DocTree;
using LegislatorWord.Configuration;

namespace Legislator.UI
{
  /// <summary>
  /// Punkt wejściowy aplikacji.
  /// </summary>
  static class Program
  {
    /// <summary>
    /// Set only after the container verifies successfully, so a failed registration makes
    /// RegisterControllers return false and can be attempted again.
    /// </summary>
    private static bool IsRegisterControllers = false;
    /// <summary>
    /// Fallback skin that InitSkins applies when the stored skin is unusable.
    /// </summary>
    public const string DEFAULT_SKIN = "Office 2013 Light Gray";

    /// <summary>
    /// Główny punkt wejścia dla aplikacji.
    /// </summary>
    [STAThread]
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
    private static int Main(string[] args)
    {
      Application.EnableVisualStyles();

      //http://support.microsoft.com/kb/943876/en-us
      // https://msdn.microsoft.com/pl-pl/library/mt674394.aspx
      User32.UseWindowsScaling();

      // True only for the first running instance; the else branch forwards the arguments to that
      // instance instead.
      if (ApplicationMutexController.GetMutex(args))
      {
        // Constructs the error-handling singleton, so its exception handlers are in place before
        // the container or any configuration is touched.
        ApplicationErrorHandlingController.Instance.Ping();

        Application.SetCompatibleTextRenderingDefault(false);

        ICommandLineControllerSingleton commandLineController;

        // poczekać na załadowanie rejestru zainstalowanych kontrolerów: Dependency Injection (DI)
        using (var splash = new EarlyLoadingSplashForm())
        {
          splash.StartPosition = FormStartPosition.CenterScreen;
          splash.Show();
          Application.DoEvents();
          splash.BringToFront();

          // Registration must finish before anything is resolved from
          // DependencyInjectionController. On failure the error has already been shown, and the
          // using block still disposes the splash.
          if (!RegisterControllers()) return 1;

          commandLineController = DependencyInjectionController.Instance.GetInstance<ICommandLineControllerSingleton>();

          bool joinCommand = false;
          // Removes the startup argument. When joinCommand comes back true, the process exits with
          // 1 before any configuration is chosen.
          args = commandLineController.GetCommandLineArgsWithoutStartupArg(args, ref joinCommand);

          if (joinCommand) return 1;

          splash.Close();
        }

        #region Szukanie pliku konfiguracyjnego (tu jest tworzony obiekt konfiguracji w kontrolerze ChooseConfigurationControllerSingleton)

        // controller is declared outside the try because the splash controller is taken from it
        // later.
        IChooseConfigurationControllerSingleton controller = null;
        IChooseConfigurationItem configurationItem = null;
        try
        {
          controller = DependencyInjectionController.Instance.GetInstance<IChooseConfigurationControllerSingleton>();
          configurationItem = controller.ChooseConfiguration();

          if (configurationItem.IsNull()) return 1;
        }
        catch (FileNotFoundException )
        {
          // Reached when no configuration file is found. If a global config file exists it is
          // copied in; otherwise a default configuration is saved and the registration dialog must
          // be completed. In both cases ChooseConfiguration is called again at the end.
          var configFileController = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();

          if (!CopyGlobalConfig(configFileController))
          {
            // Zapis domyślnej konfiguracji
            configFileController.LoadConfigFile(null, true);
            configFileController.SaveAs(configFileController.GetDefaultFilePath());

            configurationItem = controller.ChooseConfiguration();

            using (var form = DependencyInjectionController.Instance.GetInstance<RegisterDialogForm>())
            {
              // Cancelling deletes the default directory just written, including its files, and
              // aborts with 1.
              if (form.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
              {
                configFileController.DefaultDirectory.DirectoryFilesDelete();
                configFileController.DefaultDirectory.DirectoryDelete();
                return 1;
              }
            }
          }
          configurationItem = controller.ChooseConfiguration();
        }

        #endregion

        #region Bank logów - start pierwszego logu po uruchomieniu

        var logFileController = DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>();

        AssemblyInformation assemblyInformation = new AssemblyInformation();
        string osVersion = Solmeren.Common.Utils.GetOSVersion().GetDescription();
        logFileController.InitLogFile("==================================================================================\r\n " +
                        assemblyInformation.Product + "\r\n Wersja " + assemblyInformation.Version + "." +
                        assemblyInformation.DevInfo + " " + assemblyInformation.GetBuildDate().GetDateName("z dnia") + "\r\n ostatnio uruchomiona " +
                        DateTime.Now.GetDateName() + "\r\n System operacyjny " +
                        osVersion + (OsHelper.Is64BitOperatingSystem ? " x64" : " x86") + "\r\n\r\n " +
                        assemblyInformation.Company + "\r\n " + assemblyInformation.Copyright +
                        " " + assemblyInformation.Trademark + "\r\n==================================================================================\r\n");

        #endregion

        #region Powitanie aplikacji oraz wersji edytora

        // The splash comes from the configuration chooser and shows the chosen configuration's
        // version text.
        ISplashControllerSingleton splashController = controller.SplashController;
        splashController.Start();
        splashController.LegislatorVersionName = configurationItem.VersionText;

        #endregion

        #region Obsługa linii poleceń

        // The command-line controller first closes the other executable, then writes the arguments
        // file; a false result aborts startup with 1.
        if (!CreateCommandLineFile(args, commandLineController)) 
          return 1;

        #endregion

        // Extraction failures are logged and do not stop startup.
        try
        {
          ResourceHelper.ExtractLegislatorBins(logFileController.ConfigFileController.GetGlobalDir());
          ResourceHelper.ExtractSQLite();
        }
        catch (Exception ex)
        {
          logFileController.LogException(ex, null);
        }

        // Once a configuration has been chosen, any existing global config file is copied in
        // again.
        CopyGlobalConfig(logFileController.ConfigFileController);

        DbLogApplicationStarts(logFileController);
        UpdateFromUpe(logFileController.ConfigFileController);

        GetUserDataFromAD(logFileController.ConfigFileController);

        #region Walidacja czarnej listy

        var licenseKeyValidatorControllerSingleton = DependencyInjectionController.Instance.GetInstance<ILicenseKeyValidatorControllerSingleton>();
        // Program_OnBlackList answers the black-list queries raised by the licence validator.
        licenseKeyValidatorControllerSingleton.OnBlackList += Program_OnBlackList;

        #endregion

        InitSkins(logFileController);

        // Both controllers are disposable and are disposed right after their single call.
        using (var installBrowserPluginApiController = DependencyInjectionController.Instance.GetInstance<IInstallBrowserPluginApiController>())
        {
          installBrowserPluginApiController.Install();
        }

        using (var controlIconController = DependencyInjectionController.Instance.GetInstance<IZipxIconController>())
        {
          controlIconController.Execute();
        }

        // MainForm runs only when the licence check returns true. Exceptions thrown by the check
        // are not caught here and leave Main.
        if (CheckNetworkLicenseLimit(logFileController.ConfigFileController, licenseKeyValidatorControllerSingleton, DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>(), DependencyInjectionController.Instance.GetInstance<ILicFileControllerSingleton>(), controller.SplashController))
          Application.Run(new MainForm());
      }
      else
      {
        // aplikacja jest wczesniej uruchomiona
        ApplicationMutexController.ActivateCurrentApplication(args);
      }
      // Reached after MainForm closes, after a failed licence check, and after activating an
      // existing instance.
      return 0;
    }

    /// <summary>
    /// When this is enabled in the editor settings, it overwrites display name, initials, position,
    /// department and phone with the directory account's values. A null model leaves the settings
    /// unchanged, and nothing is saved here.
    /// </summary>
    private static void GetUserDataFromAD(IConfigFileControllerSingleton configFileController)
    {
      var editorSettings = configFileController.ConfigFile.EditorSettings;

      if (editorSettings.GetUserDataFromAD)
      {
        var controller = DependencyInjectionController.Instance.GetInstance<IDirectoryAccountController>();

        var model = controller.GetModel();

        if (model.IsNotNull())
        {
          editorSettings.UserName = model.DisplayName;
          editorSettings.Initials = model.Initials;
          editorSettings.UserFunction = model.Position;
          editorSettings.UserOrganizationalUnit = model.Department;
          editorSettings.UserPhone = model.PhoneNumber;
        }
      }
    }

    /// <summary>
    /// Replaces the stored skin with DEFAULT_SKIN when it lacks both accepted prefixes or is not
    /// installed, then applies it. Both checks test the original name, so either failure resets the
    /// setting. An unknown name fails both; a name with an accepted prefix that is not installed
    /// fails only the second.
    /// </summary>
    private static void InitSkins(ILogFileControllerSingleton logFileController)
    {
      // Force form change skins on DevExpress
      SkinManager.EnableFormSkins();

      var skinName = logFileController.ConfigFileController.ConfigFile.Register.Skin;

      if (!skinName.StartsWith("Office 2013") && !skinName.StartsWith("Office 2016"))
      {
        logFileController.ConfigFileController.ConfigFile.Register.Skin = DEFAULT_SKIN;
      }

      if (!GetSkins().Contains(skinName))
      {
        logFileController.ConfigFileController.ConfigFile.Register.Skin = DEFAULT_SKIN;
      }

      DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = logFileController.ConfigFileController.ConfigFile.Register.Skin;
    }

    /// <summary>
    /// Names of all skins registered with the DevExpress skin manager.
    /// </summary>
    private static List<string> GetSkins()
    {
      List<string> skins = new List<string>();

      foreach (SkinContainer skin in SkinManager.Default.Skins)
      {
        skins.Add(skin.SkinName);
      }

      return skins;
    }

    /// <summary>
    /// Returns whether a global configuration file exists; when it does, the file is copied through
    /// the API controller.
    /// </summary>
    private static bool CopyGlobalConfig(IConfigFileControllerSingleton configFileController)
    {
      string filepath = configFileController.GetGlobalFilePath();

      if (filepath.FileExists())
      {
        LegislatorApiController.Singleton.CopyConfigFile(filepath);
        return true;
      }

      return false;
    }

    private static bool CreateCommandLineFile(string[] args, ICommandLineControllerSingleton controller)
    {
      controller.CloseLegislatorExe();
      return controller.CreateCommandLineFile(args);
    }
    /// <summary>
    /// A null argument is resolved from the container. Download failures are swallowed so startup
    /// continues.
    /// </summary>
    private static void UpdateFromUpe(IConfigFileControllerSingleton configFileController = null)
    {
      try
      {
        if (configFileController.IsNull())
          configFileController = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();

        if (configFileController.ConfigFile.Administrative.UpdateInstitutionOnStartup)
        {
          var logController = DependencyInjectionController.Instance.GetInstance<IOfficeMailboxHelperControllerSingleton>();
          logController.DownloadInstitution(true);
          logController.DownloadLegislativeBodies(true);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Records the start in the database log only when database logging is enabled. The matching
    /// stop is logged by the exit handler in ApplicationErrorHandlingController.
    /// </summary>
    private static void DbLogApplicationStarts(ILogFileControllerSingleton logFileController = null)
    {
      try
      {
        if (logFileController.IsNull())
          logFileController = DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>();

        if (logFileController.DbLogController.ConfigFileController.ConfigFile.Administrative.DbLog.DbLogEnabled)
          logFileController.DbLogController.ApplicationStarts();
      }
      catch
      {
      }
    }

    /// <summary>
    /// An empty key leaves message and isValid as the caller passed them; otherwise both come from
    /// the black-list controller's Validate.
    /// </summary>
    private static void Program_OnBlackList(string key, ref string message, ref bool isValid)
    {
      if (((string)key).IsNullOrEmpty())
      {
        return;
      }

      isValid = DependencyInjectionController.Instance.GetInstance<IBlackListControllerSingleton>().Validate(key, out message);
    }

    /// <summary>
    /// Applies only when started from a network share with a non-empty standard key; otherwise, or
    /// when the key info is null, it returns true. A Network key requires a licence file, whose
    /// maximum is set to the key's user limit. Any type other than Network, ClientAndNetwork or
    /// Multi throws.
    /// </summary>
    private static bool CheckNetworkLicenseLimit(
      IConfigFileControllerSingleton configFileController,
      ILicenseKeyValidatorControllerSingleton licenseKeyValidatorControllerSingleton,
      IMessageBoxControllerSingleton messageBoxController, ILicFileControllerSingleton licController, ISplashControllerSingleton splashController)
    {
      if (licController.WasRunningFromNetworkShare() && ((Legislator.Configuration.Models.KeyData)configFileController.ConfigFile.StandardKey).Key.IsNotNullOrEmpty())
      {
        var licenseKeyInfo = licenseKeyValidatorControllerSingleton.GetLicenseKeyInfo(((Legislator.Configuration.Models.KeyData)configFileController.ConfigFile.StandardKey).Key, false);
        if (licenseKeyInfo.IsNotNull())
        {
          if (licenseKeyInfo.Type == LicenseType.Network)
          {
            var licFile = licController.GetLicFile();

            if (licFile.IsNull()) throw new Exception(@"Nie znaleziono pliku licencji VELVENEX.UI.LIC w katalogu wersji sieciowej!");

            licFile.SetMaximum(licenseKeyInfo.UserLimit);

            // An entry already present for this computer is dropped before Check and added back
            // only if Check passes.
            if (licFile.ComputerExists()) licFile.RemoveComputer();

            if (licFile.Check())
              licFile.AddComputer();
            else
            {
              // computers
              string computerMessage = string.Empty;

              try
              {
                // Builds the list of computers, with user names where present, for the warning
                // text. Any failure here leaves the list empty.
                if ((licFile.Users).IsNotNull() && (licFile.Users).Count() > 0)
                {
                  computerMessage = "\r\nZ licencji korzystają następujące komputery:";
                  foreach (var user in licFile.Users)
                  {
                    computerMessage += "\r\n - " + user.ComputerName;
                    if (!string.IsNullOrEmpty(user.UserName))
                      computerMessage += " " + user.UserName;
                  }
                }
              }
              catch
              {
              }

              // The splash is closed so the warning is visible. The message shows UserLimit as
              // available and the current Users count as in use.
              splashController.Close();
              messageBoxController.ShowWarning(string.Format("Przekroczono limit dostępnych licencji.{0}{0}Dostępne licencje: {1}.{0}Licencje wykorzystywane w chwili obecnej: {2}.{0}{0}W celu zwiększenia ilości licencji skontaktuj się z administratorem systemu.{3}",
                                                      System.Environment.NewLine, licenseKeyInfo.UserLimit, licFile.Users.Count(), computerMessage));
              return false;
            }

          }
          else if (licenseKeyInfo.Type != LicenseType.ClientAndNetwork && licenseKeyInfo.Type != LicenseType.Multi)
          {
            throw new Exception("Nie można uruchomić aplikacji w trybie sieciowym!\r\nObecnie używany klucz licencyjny nie posiada uprawnienia do uruchomienia z zasobu sieciowego.");
          }
        }
      }

      return true;
    }

    #region Rejestracja kontrolerów

    /// <summary>
    /// Runs the registration at most once successfully and never at design time. Each referenced
    /// module's Program.Main is called, then this assembly is scanned: names ending in Controller
    /// are registered as non-singletons, names ending in ControllerSingleton as singletons. If
    /// Verify fails, the error is written out and shown, and the method returns false.
    /// </summary>
    public static bool RegisterControllers()
    {
      if (!IsRegisterControllers && (LicenseManager.UsageMode != LicenseUsageMode.Designtime)) // propery Usage Mode
      {
        Legislator.Configuration.Program.Main();
        Legislator.Forms.Program.Main();
        Legislator.Startup.Program.Main();
        Legislator.Security.Network.Program.Main();
        Legislator.Security.Validators.Program.Main();
        Legislator.BackstageViewControls.Program.Main();

        VELVENEX.Editor.UI.Program.Main();
        VELVENEX.Editor.Plugins.Program.Main();
        VELVENEX.Editor.Sollalor.Program.Main();
        VELVENEX.Editor.Word.Program.Main();
        VELVENEX.Editor.Process.Program.Main();
        VELVENEX.Editor.Import.Program.Main();
        Legislator.ePUAP.UI.Program.Main();        
        VELVENEX.Legalis.Program.Main();

        var thisAssembly = Assembly.GetExecutingAssembly();

        DependencyInjectionController.Instance.InitializeAssemblyControllers(thisAssembly,
          new AppendToContainerClassWhoseNameEndsWith {NameEndsWith = "Controller", Singleton = false},
          new AppendToContainerClassWhoseNameEndsWith { NameEndsWith = "ControllerSingleton", Singleton = true });

        try
        {
          DependencyInjectionController.Instance.Verify();
          IsRegisterControllers = true;
        }
        catch (Exception ex)
        {
          Solmeren.Common.Utils.WriteException(ex);
          MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      return IsRegisterControllers;
    }

    /// <summary>
    /// Loads every DLL in the folder except DevExpress ones whose path lacks the version literal;
    /// load failures are ignored.
    /// </summary>
    private static void LoadAllAssemblies(string folderPath)
    {
      foreach (var file in Directory.GetFiles(folderPath, "*.dll"))
        if ((!Path.GetFileName(file).StartsWith("DevExpress")) || (file.Contains("v16.1")))
          try
          {
            Assembly.LoadFrom(file);
          }
          catch
          {
          }
    }

    #endregion
  }
}
