/*
 * Finds, loads and runs plugins. GetPlugins first moves newly downloaded DLLs into the
 * application's Plugins folder, then loads each DLL, runs its optional startup hook, creates the
 * first exported plugin type and every concrete action type, and caches the result. The other
 * queries filter that cached list, and ReloadPlugins clears it to force a fresh scan.
 * ExecuteAction puts a registration prompt in front of actions of unregistered plugins, and the
 * two Show methods host a control supplied by the plugin in a modal dialog.
 */
using Solmeren.Common;
using DevExpress.XtraEditors;
using VELVENEX.Editor.Plugins.Core;
using VELVENEX.Editor.Plugins.Managment.Forms;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace VELVENEX.Editor.Plugins.Managment
{
    public class PluginManagerControllerSingleton : IPluginManagerControllerSingleton, IDisposable
    {
        /// <summary>
        /// Cache filled by GetPlugins; when it is null or empty, the next GetPlugins call scans the
        /// folder again.
        /// </summary>
        private List<IPluginLegislatorInfo> PluginList;

        public IMessageBoxControllerSingleton MessageBoxController { get; private set; }

        public ILogFileControllerSingleton LogFileController { get; private set; }

        public IConfigFileControllerSingleton ConfigFileController { get; private set; }

        /// <summary>
        /// Inicjalizacja instancji manadżera pluginów.
        /// </summary>
        /// <param name="messageBoxController"></param>
        public PluginManagerControllerSingleton(IMessageBoxControllerSingleton messageBoxController)
        {
            // The log and configuration controllers are taken from the injected message box
            // controller instead of being resolved separately.
            MessageBoxController = messageBoxController;
            LogFileController = MessageBoxController.LogFileController;
            ConfigFileController = LogFileController.ConfigFileController;
        }

        /// <summary>
        /// Zwalnia zasoby (instancje plugine'ów).
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Wykonuje żądaną akcję dla zadanego pluginu.
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public object ExecuteAction(PluginActionInfo info)
        {
            // Only plugins that require registration and are not registered yet get the prompt;
            // all others run the action directly.
            if (info.PluginInfo.Plugin.RegistrationRequired == true && info.PluginInfo.Plugin.IsRegister == false)
            {
                // The using block disposes the dialog as soon as it closes.
                using (ExecuteActionRegistrationRequiredDialogForm form = new ExecuteActionRegistrationRequiredDialogForm(info))
                {
                    // The dialog may open the registration window; its own result is ignored.
                    form.ShowDialog();
                }

                // Registration state is read again after the prompt, so the action runs at once if
                // the plugin now reports itself registered; otherwise null is returned, which
                // callers cannot tell apart from an action that itself returns null.
                if (info.PluginInfo.Plugin.IsRegister == false)
                {
                    return null;
                }
            }
            return info.Action.Execute();
        }

        /// <summary>
        /// Dostarcza informacji o załadowanych pluginach.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IPluginLegislatorInfo> GetPlugins()
        {
            //Sprawdzam czy lista pluginów nie jest null
            if (PluginList != null && PluginList.Count > 0)
            {
                // A non-empty cached list is returned as it is; an empty list is not cached, so
                // each call scans again.
                return PluginList;
            }

            // Pending files are moved in before the scan so that newly downloaded plugins load in
            // this pass.
            UpdatePlugins();

            //Inicjalizuje listę.
            PluginList = new List<IPluginLegislatorInfo>();

            // Scans the Plugins folder beside this assembly for DLLs, without looking into
            // subfolders.
            string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Plugins");

            if (Directory.Exists(path))
            {
                string[] files = Directory.GetFiles(path, "*.dll");
                if (files != null && files.Length > 0)
                {
                    foreach (string fileName in files)
                    {
                        // An exception anywhere in one file, including a failing constructor of
                        // the plugin or of any action, is logged and skips only that file.
                        try
                        {
                            Assembly assembly = Assembly.LoadFile(fileName);
                            if (assembly != null)
                            {
                                /*  code executed before load Plugins 
                                    (inspired by Metro + MS Word Add-Ins)*/
                                try
                                {
                                    // Optional startup hook: a static class named <assembly
                                    // name>.Startup, which reflection shows as abstract and
                                    // sealed, with a public static parameterless OnStartup runs
                                    // before any plugin type is created. Its failures are
                                    // swallowed so that a broken hook does not stop loading.
                                    var assemblyName = assembly.GetName().Name;
                                    var startup = assembly.GetType($"{assemblyName}.Startup", false);
                                    if (startup != null && startup.IsAbstract && startup.IsSealed)
                                    {
                                        var onStartup = startup.GetMethod("OnStartup");
                                        if (onStartup != null && onStartup.IsStatic && onStartup.IsPublic && onStartup.GetParameters().Length == 0 /*no arguments*/)
                                        {
                                            onStartup.Invoke(onStartup, null);
                                        }
                                    }
                                }
                                catch { }

                                Type plugin;

                                // Only the first exported type that implements an interface named
                                // IPluginLegislator is used, so one assembly yields at most one
                                // plugin; the match is by interface name.
                                plugin = assembly.GetExportedTypes().Where(xe => xe.GetInterface("IPluginLegislator") != null).FirstOrDefault();
                                if (plugin != null)
                                {
                                    // The type needs a public parameterless constructor; otherwise
                                    // Activator throws and the file is skipped.
                                    object objPlugin = Activator.CreateInstance(plugin);
                                    PluginInfo info = new PluginInfo { Plugin = objPlugin as IPluginLegislator };
                                    #region Wirtualne eventy
                                    // Events is the plugin object itself, set only when its type
                                    // implements an interface named IPluginLegislatorEvents.
                                    if (plugin.GetInterface("IPluginLegislatorEvents") != null)
                                    {
                                        info.Events = objPlugin as IPluginLegislatorEvents;
                                    }
                                    #endregion
                                    #region Wirtualne akcje dla pluginu
                                    // Actions are all concrete exported types that implement
                                    // IPluginLegislatorAction, each created once here; when there
                                    // are none, Actions stays null.
                                    var actions = assembly.GetExportedTypes().Where(xe => xe.GetInterface("IPluginLegislatorAction") != null && !xe.IsAbstract);
                                    if (actions != null && actions.Count() > 0)
                                    {
                                        List<IPluginLegislatorAction> tmpActions = new List<IPluginLegislatorAction>();
                                        foreach (Type type in actions)
                                        {
                                            object objAction = Activator.CreateInstance(type);
                                            tmpActions.Add(objAction as IPluginLegislatorAction);
                                        }
                                        info.Actions = tmpActions;
                                    }
                                    #endregion
                                    #region Własne zachowania pluginu
                                    if (plugin.GetInterface("IPluginLegislatorCustomBehavior") != null)
                                    {
                                        info.Behavior = objPlugin as IPluginLegislatorCustomBehavior;
                                    }
                                    #endregion

                                    // An assembly without a plugin type is still loaded and its
                                    // startup hook still runs, but nothing is added for it.
                                    PluginList.Add(info);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogFileController.LogException(ex);
                        }
                    }
                }
            }

            // Returns the new list even when it is empty.
            return PluginList;
        }

        /// <summary>
        /// Pobranie listy pluginów, które zaimplementowały wykorzystanie zachowań.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IPluginLegislatorInfo> GetPluginsImplementBehaviors()
        {
            // Each call goes through GetPlugins, so it may trigger the first load.
            return GetPlugins().Where(x => x.Behavior.IsNotNull() && x.Behavior.UsePlugin);
        }

        /// <summary>
        /// Dostarcza informacji o załadowanych pluginach.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IPluginLegislatorInfo> GetPluginsImplementEvents()
        {
            return GetPlugins().Where(x => x.Events.IsNotNull());
        }

        /// <summary>
        /// Przeładowanie pluginów.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IPluginLegislatorInfo> ReloadPlugins()
        {
            // Clearing the cache makes GetPlugins move pending files again and create new plugin
            // and action instances; objects returned earlier are not reused.
            PluginList = null;
            return GetPlugins();
        }

        /// <summary>
        /// Okno ustawień pluginu
        /// </summary>
        /// <param name="plugin"></param>
        /// <returns></returns>
        public bool ShowPluginConfiguration(IPluginLegislator plugin)
        {
            // The plugin supplies its own options UI; when it returns null, the user sees a
            // warning and the method returns false.
            UserControl pluginControl = plugin.GetPluginOptionsControl();

            if (pluginControl != null)
            {
                using (XtraForm form = new XtraForm
                {
                    Text = $"Ustawienia dodatku: {plugin.PluginName}",
                    FormBorderStyle = FormBorderStyle.FixedDialog,
                    MinimizeBox = false,
                    MaximizeBox = false,
                    StartPosition = FormStartPosition.CenterScreen,
                    ShowIcon = false,
                    ShowInTaskbar = false,
                    Width = 670,
                    Height = 500
                })
                {
                    Panel panel = new Panel
                    {
                        Dock = DockStyle.Fill,
                        BorderStyle = BorderStyle.None
                    };
                    panel.Controls.Add(pluginControl);
                    // The added control is the panel's only child, so it sits at index 0; docking
                    // makes it fill the 670×500 dialog.
                    panel.Controls[0].Dock = DockStyle.Fill;

                    form.Controls.Add(panel);
                    form.ShowDialog();
                    // True means only that the dialog was shown and closed; disposing the form at
                    // the end of the using block also disposes the hosted plugin control.
                    return true;
                }
            }
            else
            {
                MessageBoxController.ShowWarning("Dla wskazanego dodatku nie zdefiniowano okna ustawień.");
            }
            return false;
        }

        /// <summary>
        /// Pokazuje okno wprowadzania klucza licencyjnego.
        /// </summary>
        /// <param name="plugin"></param>
        /// <returns></returns>
        public bool ShowPluginRegisterForm(IPluginLegislator plugin)
        {
            // A null plugin returns false without a warning.
            if (plugin.IsNotNull())
            {
                UserControl registarationControl = plugin.GetPluginRegistrationControl();

                if (registarationControl.IsNotNull())
                {
                    using (XtraForm form = new XtraForm
                    {
                        Text = $"Rejestracja dodatku: {plugin.PluginName}",
                        FormBorderStyle = FormBorderStyle.FixedDialog,
                        MinimizeBox = false,
                        MaximizeBox = false,
                        StartPosition = FormStartPosition.CenterScreen,
                        ShowIcon = false,
                        ShowInTaskbar = false,
                        Width = 670,
                        Height = 500
                    })
                    {
                        Panel panel = new Panel
                        {
                            Dock = DockStyle.Fill,
                            BorderStyle = BorderStyle.None,
                            BackColor = Color.White
                        };
                        panel.Controls.Add(registarationControl);
                        panel.Controls[0].Dock = DockStyle.Fill;

                        form.Controls.Add(panel);
                        form.ShowDialog();
                    }
                    // Returned after the window closes, whether or not a key was accepted;
                    // ExecuteAction checks IsRegister itself.
                    return true;
                }
                else
                {
                    MessageBoxController.ShowWarning("Dla wskazanego dodatku nie zdefiniowano okna wprowadzania klucza licencyjnego.");
                }
            }
            return false;
        }

        private void UpdatePlugins()
        {
            // Downloaded plugins wait in the configuration directory's Plugins folder and are
            // moved into the Plugins folder beside the entry assembly.
            string pluginsDirectory = Path.Combine(ConfigFileController.DefaultDirectory, "Plugins");
            if (pluginsDirectory.DirectoryExists())
            {
                string[] files = pluginsDirectory.DirectoryGetFiles("*.dll");
                if (files.IsNotNull() && files.Length > 0)
                {
                    foreach (string file in files)
                    {
                        try
                        {
                            string directory = Assembly.GetEntryAssembly().Location.GetDirectory();
                            string pluginFile = Path.Combine(directory, "Plugins", file.FileGetName());
                            // The file is copied first and deleted second, so a failed copy keeps
                            // the source for the next attempt; each failure is logged and the
                            // other files still move.
                            file.FileCopy(pluginFile);
                            file.FileDelete();
                        }
                        catch (Exception ex)
                        {
                            LogFileController.LogException(ex);
                        }
                    }
                }
            }
        }
    }
}
