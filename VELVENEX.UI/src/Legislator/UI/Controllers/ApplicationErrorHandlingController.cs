/*
 * Installs process-wide handlers for unhandled exceptions and application exit, turns exceptions
 * into messages for the user, and clears temporary folders. The handlers are subscribed when the
 * lazily created singleton is constructed, so Program calls Instance.Ping early. An unhandled
 * exception goes through HandleAllExceptions, which closes any open splash screen, builds the text
 * with GetMessage and shows it through the injected message box controller. If that fails, it logs
 * the exception and shows a plain box instead. On exit, database logging, release of the network
 * licence seat and extra plugin processes are each handled in a separately guarded step.
 */
using Solmeren.Common.Extensions;
using Solmeren.Extensions.Json;
using Solmeren.Security;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms;
using Legislator.Forms.Controllers;
using Legislator.Security.Controllers;
using Legislator.Security.Network.Controllers;
using Legislator.Security.Network.Models;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Legislator.Configuration.Models;
using Solmeren.Common;
using Legislator.Server.Common.Model;
using Legislator.Startup;
using Newtonsoft.Json;
using Legislator.Server.Common;
using DevExpress.LookAndFeel;
using System.Security;

namespace Legislator.UI.Controllers
{
  public class ApplicationErrorHandlingController
  {
    #region Singleton

    private static ApplicationErrorHandlingController instance;

    public static ApplicationErrorHandlingController Instance
    {
      get
      {
        // Created on first access and returned unchanged afterwards, so in normal use the
        // constructor, and with it the event subscriptions, runs once.
        if (instance.IsNull()) instance = new ApplicationErrorHandlingController();

        return instance;
      }
    }

    #endregion


    /// <summary>
    /// The handlers become active only once this constructor has run, which is why Main touches
    /// Instance before any other startup work.
    /// </summary>
    public ApplicationErrorHandlingController()
    {
      Application.ApplicationExit += Application_ApplicationExit;
      Application.ThreadException += Application_ThreadException;
      AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

    }


    /// <summary>
    /// Has no body; calling it through Instance is enough to construct the singleton and subscribe
    /// the handlers.
    /// </summary>
    public void Ping()
    {
    }

    /// <summary>
    /// Sends the exception to the log file controller and swallows any logging failure, so the
    /// handler itself never throws.
    /// </summary>
    private void CurrentDomain_FirstChanceException(object sender, FirstChanceExceptionEventArgs e)
    {
      if (e.Exception.IsNotNull())
      {
        try
        {
          DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>().LogException(e.Exception, null);
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Each cleanup step has its own try block, so a failure in one does not skip the others. The
    /// outer catch covers failures while resolving the three controllers.
    /// </summary>
    private void Application_ApplicationExit(object sender, EventArgs e)
    {
      try
      {
        var logFileController = DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>();
        var configFileController = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
        var licFilecontroller = DependencyInjectionController.Instance.GetInstance<ILicFileControllerSingleton>();

        try
        {
          if (configFileController.ConfigFile.Administrative.DbLog.DbLogEnabled)
            logFileController.DbLogController.ApplicationStops();
        }
        catch
        {
        }

        try
        {
          // Frees this computer's seat in the shared licence file, but only for a network licence
          // started from a network share. This is the counterpart of AddComputer in
          // Program.CheckNetworkLicenseLimit.
          if (licFilecontroller.WasRunningFromNetworkShare() && (configFileController.ConfigFile.StandardKey.LicenseType == (int)Legislator.Security.Models.LicenseType.Network))
          {
            var licFile = licFilecontroller.GetLicFile();
            if (licFile.IsNotNull()) licFile.RemoveComputer();
          }
        }
        catch
        {
        }

        try
        {
          Process[] processlistBrowserPlugin = Process.GetProcessesByName("VELVENEX.Editor.BrowserPlugin.API");

          // Plugin processes are killed only when more than one is running, and then all of them
          // are killed. With two running, both end; with exactly one, it is left alone.
          if (processlistBrowserPlugin.Count() > 1)
          {
            foreach (var process in processlistBrowserPlugin)
            {
              process.Kill();
            }
          }
        }
        catch
        {
        }

      }
      catch
      {
      }
    }

    /// <summary>
    /// Returns without deleting anything while any process whose name contains the first filter
    /// literal is running. Every error, including GetDirectories throwing when the temp folder is
    /// absent, is swallowed and ends the cleanup early.
    /// </summary>
    public void CleanTemp(IConfigFileControllerSingleton configFileController, ILogFileControllerSingleton logFileController)
    {
      try
      {
        if (Process.GetProcesses().Where(xe => xe.ProcessName.IsNotNullOrEmpty() && xe.ProcessName.Contains("Winword")).Count() > 0)
          return;

        // Cleanup runs only when exactly one VELVENEX.UI process exists, so temporary files another
        // instance uses are not deleted.
        if (Process.GetProcesses().Where(xe => xe.ProcessName.IsNotNullOrEmpty() && xe.ProcessName.Contains("VELVENEX.UI")).Count() == 1)
        {
          // czyszczenie 
          var tempPath = Path.Combine(Path.GetTempPath(), "Legislator");
          var tempDirectories = Directory.GetDirectories(tempPath);
          foreach (var directory in tempDirectories)
          {
            // Directories whose path contains the marker literal are kept; every other
            // subdirectory is handed to the external cleaner.
            if (!directory.Contains("Magic!@#$"))
              DeleteTempDirectory(directory);
          }

          // These folders under the configuration's default directory are cleared as well;
          // DeleteConfigDir skips any that do not exist.
          DeleteConfigDir("News", configFileController);
          DeleteConfigDir("styles", configFileController);
          DeleteConfigDir("scripts", configFileController);
          DeleteConfigDir("images", configFileController);
          DeleteConfigDir("UpdaterBin", configFileController);
          DeleteConfigDir("attachments", configFileController);

          // Loose files directly in the temp folder are deleted in-process rather than through the
          // cleaner.
          var files = tempPath.DirectoryGetFiles();
          foreach (var file in files)
            file.FileDelete();
        }
      }
      catch
      {
      }
    }

    private void DeleteConfigDir(string dirName, IConfigFileControllerSingleton configFileController)
    {
      var stylesDir = Path.Combine(configFileController.DefaultDirectory, dirName);
      if (stylesDir.DirectoryExists())
        DeleteTempDirectory(stylesDir);
    }

    /// <summary>
    /// Starts the cleaner executable with the directory as one quoted argument and returns right
    /// after Start. It does not wait, so the deletion finishes asynchronously and its outcome is
    /// not checked here.
    /// </summary>
    public void DeleteTempDirectory(string dir)
    {
      ProcessStartInfo startupInfo = new ProcessStartInfo
      {
        FileName = "Legislator.Cleaner.exe",
        Arguments = "\"" + dir + "\"",
        RedirectStandardOutput = true,
        RedirectStandardError = true,
        UseShellExecute = false,
        CreateNoWindow = true
      };
      Process p = new Process
      {
        StartInfo = startupInfo,
        EnableRaisingEvents = true
      };
      p.Start();
    }


    /// <summary>
    /// ExceptionObject need not be an Exception, so thrown objects of other types are not shown.
    /// </summary>
    private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      if (e.ExceptionObject.IsNotNull() && e.ExceptionObject is Exception)
        HandleAllExceptions(e.ExceptionObject as Exception);
    }

    private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
    {
      HandleAllExceptions(e.Exception);
    }

    /// <summary>
    /// A splash screen that is still showing is closed before the error is displayed. Failures
    /// while closing it are ignored so the error still reaches the user.
    /// </summary>
    private void HandleAllExceptions(Exception ex)
    {
      if (ex.IsNotNull())
      {
        try
        {
          var splashController = DependencyInjectionController.Instance.GetInstance<ISplashControllerSingleton>();
          if (splashController.IsStarted)
            splashController.Close();
        }
        catch
        {
        }

        ShowException(ex, GetMessage(ex));
      }
    }

    /// <summary>
    /// Recursively picks the most useful text. For an AggregateException it joins, one per line,
    /// each inner message plus that inner's own inner message: inners A (with inner B) and C give
    /// "A\r\nB\r\nC", and an empty result falls back to ex.Message. A TargetInvocationException, or
    /// any other exception with an inner one, returns the inner text. A WebException with a
    /// response returns the response body.
    /// </summary>
    private string GetMessage(Exception ex)
    {
      // Exceptions whose text mentions this backstage handler keep their own message instead of
      // being unwrapped.
      if (ex.ToString().Contains("BackstageViewInfo.OnPressedItemChanged"))
        return ex.Message;

      if (ex is AggregateException)
      {
        string message = string.Empty;
        foreach (var innerException in (ex as AggregateException).InnerExceptions)
        {
          if (message.IsNotNullOrEmpty())
            message += "\r\n";

          message += innerException.Message;

          if (innerException.InnerException.IsNotNull())
            message += "\r\n" + innerException.InnerException.Message;
        }

        if (message.IsNotNullOrEmpty())
          return message;
      }
      else if (ex is TargetInvocationException)
      {
        return GetMessage(ex.InnerException);
      }
      else if (ex is WebException)
      {
        try
        {
          var webException = ex as WebException;
          if (webException.Response.IsNotNull())
          {
            using (var reader = new StreamReader(webException.Response.GetResponseStream()))
            {
              string response = reader.ReadToEnd();
              if (response.IsNotNullOrEmpty())
              {
                // A body that starts with the status field is read as ResponseErrorData. If that
                // gives null, the HttpError shape and then the raw body are tried. A
                // deserialization error lands in the catch below, which ends at ex.Message.
                if (response.Trim().StartsWith("{\"status\":"))
                {
                  var errorData = JsonConvert.DeserializeObject<ResponseErrorData>(response);
                  if (errorData.IsNotNull())
                    return errorData.Message;
                }

                if (response.Trim().StartsWith("{\"Message\":"))
                {
                  var httpError = JsonConvert.DeserializeObject<HttpError>(response);
                  if (httpError.IsNotNull())
                    return httpError.Message + "\r\n" + httpError.MessageDetail;
                }

                return response;
              }
            }
          }
          else if (ex.InnerException.IsNotNull())
          {
            // With no response, the outer message is kept and the unwrapped inner text is
            // appended, e.g. "outer\r\ninner".
            return ex.Message + "\r\n" + GetMessage(ex.InnerException);
          }
        }
        catch
        {
        }
      }
      else if (ex.InnerException.IsNotNull())
      {
        return GetMessage(ex.InnerException);
      }

      return ex.Message;
    }

    /// <summary>
    /// The injected message box controller is the main route. If resolving or showing it throws,
    /// the exception is logged and a plain DevExpress box shows the message, captioned with the
    /// product name.
    /// </summary>
    private void ShowException(Exception ex, string message = null)
    {
      if (message.IsNullOrEmpty())
        message = ex.Message;

      try
      {
        DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>().ShowException(ex, message);
      }
      catch
      {
        LogException(ex);
        XtraMessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Falls back to the common utility log writer when the log controller cannot be resolved or
    /// its logging throws.
    /// </summary>
    private void LogException(Exception ex)
    {
      try
      {
        var logFileController = DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>();
        if (logFileController.IsNotNull())
          logFileController.LogException(ex, null);
      }
      catch
      {
        Solmeren.Common.Utils.WriteLogEntry(ex.ToString());
      }

    }
  }
}
