/*
 * Identity and UI a plugin exposes to the host: id, name, description, version, icon and
 * manufacturer, plus controls for options, registration and an about box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELVENEX.Editor.Plugins.Core
{
    public interface IPluginLegislator
    {
        string PluginId { get; }
        string PluginName { get; }
        string PluginDescription { get; }
        Version PluginVersion { get; }
        UserControl GetPluginOptionsControl();

        Bitmap PluginIcon { get; }
        string PluginManufacturer { get; }

        /// <summary>
        /// RegistrationRequired and IsRegister are separate flags, so a plugin can need
        /// registration while not yet registered.
        /// </summary>
        bool RegistrationRequired { get; }
        bool IsRegister { get; }

        string MoreInfoUrl { get; }
        UserControl GetPluginRegistrationControl();
        UserControl GetAboutBoxControl();
    }
}
