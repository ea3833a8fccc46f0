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

                int currentInstalledPluginVersion = currentPluginInfo.IsNotNull() ? currentPluginInfo.Plugin.PluginVersion.ToString().Remove(".").Trim().ToInt() : 0;
                int currentMainVersion = CurrentVersion.Remove(".").Trim().ToInt();
                int fromVersion = FromVersion.Remove(".").Trim().ToInt();
                int toVersion = ToVersion.Remove(".").Trim().ToInt();
                int pluginVersion = PluginVersion.Remove(".").Trim().ToInt();

                IsActual = currentMainVersion.IsBetween(fromVersion, toVersion);
                IsInstalled = currentInstalledPluginVersion == pluginVersion;
            }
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
