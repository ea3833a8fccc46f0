/*
 * Loads and saves the plugin's two flags as a small XML file named after the executing assembly,
 * kept in the host's configuration directory. Loading when there is no file yields both flags
 * false. Saving rewrites the file and then reloads the cached copy held by
 * OptionsSingletonController, so readers going through that class see the new values.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using VELVENEX.Editor.Jaltavel.DocBuilder.Plugins.PluginOptions;
using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Plugins
{
    public class PluginConfiguration : IPluginConfiguration
    {
        public bool UsePlugin { get; set; }
        public bool AddCharacterAfterCitation { get; set; }

        public PluginConfiguration()
        {
        }

        public static IPluginConfiguration GetConfiguration(string defaultConfigurationDirectory)
        {
            string ConfigFilePath = Path.Combine(defaultConfigurationDirectory, Assembly.GetExecutingAssembly().GetName().Name + ".xml");
            if (File.Exists(ConfigFilePath))
            {
                var xml = XElement.Load(ConfigFilePath);
                var retValue = new PluginConfiguration();
                retValue.UsePlugin = xml.Element("UsePlugin").Value().ToBool();
                // This element is optional: a file without it leaves AddCharacterAfterCitation at
                // its default of false.
                if (xml.HasElement("AddCharacterAfterCitation")) { retValue.AddCharacterAfterCitation = xml.Element("AddCharacterAfterCitation").Value.ToBool(); }
                return retValue;
            }
            else
            {
                return new PluginConfiguration()
                {
                    UsePlugin = false,
                    AddCharacterAfterCitation = false
                };
            }
        }
        /// <summary>
        /// Returns true once the file is written. On an exception it logs through the controller
        /// and returns false, and in both cases the cache is reloaded so that it reflects what is
        /// on disk.
        /// </summary>
        public static bool SaveConfiguration(IPluginConfiguration conf)
        {
            try
            {
                string ConfigFilePath = Path.Combine(Plugin.ControllerInstance.GetDefaultConfigurationDirectory(), Assembly.GetExecutingAssembly().GetName().Name + ".xml");
                var xml = new XElement("PluginConfiguration", new XElement("UsePlugin", conf.UsePlugin),
                    new XElement("AddCharacterAfterCitation", conf.AddCharacterAfterCitation)
                   );
                xml.Save(ConfigFilePath);
                OptionsSingletonController.Refresh();
                return true;
            }
            catch (Exception ex)
            {
                Plugin.ControllerInstance.LogException(ex);
            }
            OptionsSingletonController.Refresh();
            return false;
        }
    }
}
