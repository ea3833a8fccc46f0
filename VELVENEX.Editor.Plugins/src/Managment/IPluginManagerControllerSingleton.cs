/*
 * Declares a disposable contract for a plugin manager that exposes log, config and message-box
 * controllers, returns sequences of plugin info, executes plugin actions and shows plugin forms.
 */
using System;
using System.Collections.Generic;
using VELVENEX.Editor.Plugins.Core;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;

namespace VELVENEX.Editor.Plugins.Managment
{
    /// <summary>
    /// Because it extends IDisposable, whoever owns an implementation must call Dispose.
    /// </summary>
    public interface IPluginManagerControllerSingleton : IDisposable
    {
        #region Properties

        ILogFileControllerSingleton LogFileController { get; }

        IConfigFileControllerSingleton ConfigFileController { get; }

        IMessageBoxControllerSingleton MessageBoxController { get; }

        #endregion

        IEnumerable<IPluginLegislatorInfo> ReloadPlugins();
        IEnumerable<IPluginLegislatorInfo> GetPlugins();
        IEnumerable<IPluginLegislatorInfo> GetPluginsImplementEvents();
        IEnumerable<IPluginLegislatorInfo> GetPluginsImplementBehaviors();
        /// <summary>
        /// The result is typed object, so callers must cast it themselves.
        /// </summary>
        object ExecuteAction(PluginActionInfo info);
        bool ShowPluginRegisterForm(IPluginLegislator plugin);
        bool ShowPluginConfiguration(IPluginLegislator plugin);
    }
}
