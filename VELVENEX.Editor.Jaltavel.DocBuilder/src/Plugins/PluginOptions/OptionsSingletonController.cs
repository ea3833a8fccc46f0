/*
 * Keeps one lazily loaded configuration in a static field. The first GetConfiguration call reads
 * it from the host's configuration directory, and later calls return that same object until
 * Refresh replaces it with a fresh read.
 */
namespace VELVENEX.Editor.Jaltavel.DocBuilder.Plugins.PluginOptions
{
    class OptionsSingletonController
    {
        private static IPluginConfiguration Configuration;
        /// <summary>
        /// The private constructor leaves only the static members in use.
        /// </summary>
        private OptionsSingletonController()
        {
            Plugin.ControllerInstance.GetDefaultConfigurationDirectory();
        }

        public static IPluginConfiguration GetConfiguration()
        {
            string defaultConfigurationDirectory = Plugin.ControllerInstance.GetDefaultConfigurationDirectory();
            if (Configuration == null)
            {
                Configuration = PluginConfiguration.GetConfiguration(defaultConfigurationDirectory);
                return Configuration;
            }
            else
            {
                return Configuration;
            }
        }

        public static void Refresh()
        {
            Configuration = PluginConfiguration.GetConfiguration(Plugin.ControllerInstance.GetDefaultConfigurationDirectory());
        }
    }
}
