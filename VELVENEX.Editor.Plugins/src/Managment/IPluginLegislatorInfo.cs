using VELVENEX.Editor.Plugins.Core;
using System.Collections.Generic;

namespace VELVENEX.Editor.Plugins.Managment
{
    /// <summary>
    /// A loaded plug-in with the actions, events and behaviour found in its assembly.
    /// </summary>
    public interface IPluginLegislatorInfo
    {
        IPluginLegislator Plugin { get; }

        IEnumerable<IPluginLegislatorAction> Actions { get; }

        IPluginLegislatorEvents Events { get; }

        IPluginLegislatorCustomBehavior Behavior { get; }
    }
}
