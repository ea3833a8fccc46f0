/*
 * Registers native-messaging host manifests for Chrome and Firefox in the current user's registry
 * hive. Each browser's key points to a JSON manifest in the api folder beside the entry
 * executable. Install creates each key if it is missing, then sets the key's default value to the
 * manifest path.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace Legislator.UI.Controllers
{
    public class InstallBrowserPluginApiController : IInstallBrowserPluginApiController, IDisposable
    {
        public Legislator.Configuration.Controllers.ILogFileControllerSingleton LogFileController { get; }

        public InstallBrowserPluginApiController(Legislator.Configuration.Controllers.ILogFileControllerSingleton logFileController)
        {
            LogFileController = logFileController;
        }

        public void Install()
        {
            try
            {
                // Creates the key first when it is absent, so the writable OpenSubKey below finds
                // it instead of returning null.
                if (Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Google\Chrome\NativeMessagingHosts\com.solmeren.legislator") == null)
                {
                    Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Google\Chrome\NativeMessagingHosts\com.solmeren.legislator");
                }

                // The empty value name sets the key's default value, which holds the full path of
                // the Chrome manifest.
                Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Google\Chrome\NativeMessagingHosts\com.solmeren.legislator", true).SetValue("", Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), @"api\manifest_chrome.json"));

                if (Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Mozilla\NativeMessagingHosts\com.solmeren.legislator") == null)
                {
                    Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Mozilla\NativeMessagingHosts\com.solmeren.legislator");
                }

                Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Mozilla\NativeMessagingHosts\com.solmeren.legislator", true).SetValue("", Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), @"api\manifest_firefox.json"));
            }
            catch (Exception e)
            {
                // Both keys are written in one try block, so a failure on the Chrome key also
                // skips the Firefox key.
                LogFileController.LogException(e, null);
            }
        }

        public void Dispose() { }
    }
}
