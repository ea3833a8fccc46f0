/*
 * Pairs a plugin action with the plugin info it belongs to, for execution.
 */
using VELVENEX.Editor.Plugins.Core;

namespace VELVENEX.Editor.Plugins.Managment
{
    public class PluginActionInfo
    {
        public IPluginLegislatorAction Action { get; set; }

        public IPluginLegislatorInfo PluginInfo { get; set; }
    }
}
