/*
 * Holds what the plugin manager found in one assembly; Events and Behavior reference the plugin
 * object itself, or stay null.
 */
using VELVENEX.Editor.Plugins.Core;
using System.Collections.Generic;

namespace VELVENEX.Editor.Plugins.Managment
{
    internal class PluginInfo : IPluginLegislatorInfo
    {
        public IPluginLegislator Plugin { get; set; }

        public IEnumerable<IPluginLegislatorAction> Actions { get; set; }

        public IPluginLegislatorEvents Events { get; set; }

        public IPluginLegislatorCustomBehavior Behavior { get; set; }
    }
}
