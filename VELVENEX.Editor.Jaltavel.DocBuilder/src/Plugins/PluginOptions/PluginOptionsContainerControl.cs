/*
 * Shows two check boxes bound to IPluginConfiguration. The constructor loads the current
 * configuration from OptionsSingletonController. After that, every change writes both values back
 * at once through PluginConfiguration.SaveConfiguration. SaveSettings only builds the
 * configuration object; it does not store it.
 */
using System.Windows.Forms;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Plugins.PluginOptions
{
    /// <summary>
    /// Options page of the plugin: the two settings of IPluginConfiguration, saved on change.
    /// </summary>
    internal class PluginOptionsContainerControl : UserControl, IRCLControlSettings
    {
        private readonly CheckBox usePluginCheckBox = new CheckBox { Text = "Używaj wtyczki", AutoSize = true, Top = 8, Left = 8 };
        private readonly CheckBox addCharacterCheckBox = new CheckBox { Text = "Dodawaj znak po cytacie", AutoSize = true, Top = 32, Left = 8 };
        /// <summary>
        /// True while InitializeControll sets the boxes, so the CheckedChanged handlers do not save
        /// the values being loaded.
        /// </summary>
        private bool initializing;

        public PluginOptionsContainerControl()
        {
            Controls.Add(usePluginCheckBox);
            Controls.Add(addCharacterCheckBox);
            // Handlers are attached before the first load, so only the initializing flag keeps
            // that load from saving.
            usePluginCheckBox.CheckedChanged += (s, e) => Save();
            addCharacterCheckBox.CheckedChanged += (s, e) => Save();
            InitializeControll(OptionsSingletonController.GetConfiguration());
        }

        public void InitializeControll(IPluginConfiguration configuration)
        {
            initializing = true;
            usePluginCheckBox.Checked = configuration.UsePlugin;
            addCharacterCheckBox.Checked = configuration.AddCharacterAfterCitation;
            initializing = false;
        }

        public IPluginConfiguration SaveSettings()
        {
            // A new object is built from the two check boxes on every call.
            return new PluginConfiguration { UsePlugin = usePluginCheckBox.Checked, AddCharacterAfterCitation = addCharacterCheckBox.Checked };
        }

        private void Save()
        {
            // Every save writes both settings together, even when only one box has changed.
            if (!initializing)
                PluginConfiguration.SaveConfiguration(SaveSettings());
        }
    }
}
