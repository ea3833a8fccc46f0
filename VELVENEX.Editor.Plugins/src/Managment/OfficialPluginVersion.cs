/*
 * Describes one downloadable build of an official plugin and decides whether it applies. IsActual
 * holds when the running application's version lies within the inclusive from–to range.
 * IsInstalled holds when the loaded plugin with the same id already has exactly this build's
 * version. Building one calls the plugin manager's GetPlugins, so the first one built also
 * triggers plugin loading.
 */
using Solmeren.Common;
using Legislator.DependencyInjection;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

namespace VELVENEX.Editor.Plugins.Managment
{
    public class OfficialPluginVersion
    {
        /// <summary>
        /// Uses the entry assembly version and falls back to Application.ProductVersion when that
        /// lookup throws, for example when there is no entry assembly.
        /// </summary>
        private static string CurrentVersion
        {
            get
            {
                try
                {
                    return Assembly.GetEntryAssembly().GetName().Version.ToString();
                }
                catch { }
                return Application.ProductVersion;
            }
        }

        private IPluginManagerControllerSingleton PluginManagerController;

        public string Id { get; private set; }

        public string FromVersion { get; private set; }

        public string ToVersion { get; private set; }

        public string PluginVersion { get; private set; }

        public OfficialPlugin Plugin { get; private set; }

        public bool IsActual { get; private set; }

        public bool IsInstalled { get; private set; }

        private OfficialPluginVersion()
        {
            PluginManagerController = DependencyInjectionController.Instance.GetInstance<IPluginManagerControllerSingleton>();
        }

        internal OfficialPluginVersion(OfficialPlugin plugin, XElement element) : this()
        {
            Plugin = plugin;
            if (element.IsNotNull())
            {
                Id = element.Attribute("id").Value();
                FromVersion = element.Attribute("from").Value();
                ToVersion = element.Attribute("to").Value();
                PluginVersion = element.Attribute("version").Value();

                var currentPluginInfo = PluginManagerController.GetPlugins().Where(x => x.Plugin.PluginId == plugin.Id).FirstOrDefault();

                // Without a loaded plugin the installed version is taken as "0", which equals only
                // a build version such as 0 or 0.0.
                string currentInstalledPluginVersion = currentPluginInfo.IsNotNull() ? currentPluginInfo.Plugin.PluginVersion.ToString() : "0";

                IsActual = CompareVersions(CurrentVersion, FromVersion) >= 0 && CompareVersions(CurrentVersion, ToVersion) <= 0;
                IsInstalled = CompareVersions(currentInstalledPluginVersion, PluginVersion) == 0;
            }
        }

        /// <summary>
        /// Compares dotted versions part by part as integers, treats missing parts as 0 and returns
        /// the first non-zero CompareTo; "1.2" equals "1.2.0", and "1.10" is greater than "1.9"
        /// because 10 &gt; 9.
        /// </summary>
        public static int CompareVersions(string left, string right)
        {
            string[] a = left.Trim().Split('.');
            string[] b = right.Trim().Split('.');
            for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
            {
                int x = i < a.Length ? a[i].Trim().ToInt() : 0;
                int y = i < b.Length ? b[i].Trim().ToInt() : 0;
                if (x != y)
                {
                    return x.CompareTo(y);
                }
            }
            return 0;
        }

        public override string ToString()
        {
            if (Plugin.IsNotNull())
            {
                return $"http://files.example/download/legislator/plugins/{Plugin.Id}/{Id}/{Plugin.Name}.dll";
            }
            return string.Empty;
        }
    }
}
