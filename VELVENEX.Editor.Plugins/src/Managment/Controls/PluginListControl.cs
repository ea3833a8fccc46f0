/*
 * Lists the loaded plugins and, for the selected one, opens its settings, registration or
 * description control in a modal dialog, or passes its MoreInfoUrl to Process.Start. OnLoad fills
 * the list from PluginManager and keeps each plugin object in its item's Tag. SelectedPlugin reads
 * that object back from the single selected row, and UpdateButtons uses it to decide which buttons
 * are enabled. The three dialog buttons share ShowPluginControl, which shows a message box instead
 * when the plugin supplies no control.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using VELVENEX.Editor.Plugins.Core;
using VELVENEX.Editor.Plugins.Properties;

namespace VELVENEX.Editor.Plugins.Managment.Controls
{
    /// <summary>
    /// Zakładka "Dodatki" opcji programu: lista dodatków z katalogu Plugins oraz ich ustawienia,
    /// rejestracja, opis i pomoc.
    /// </summary>
    public class PluginListControl : XtraUserControl
    {
        /// <summary>
        /// SmallImageList starts empty and receives the plugin icons, keyed by PluginId, in OnLoad;
        /// MultiSelect is off, so SelectedPlugin only ever has one item to read.
        /// </summary>
        readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, SmallImageList = new ImageList() };
        readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
        readonly SimpleButton btnOptions = new SimpleButton { Text = "Ustawienia", Width = 110 };
        readonly SimpleButton btnRegister = new SimpleButton { Text = "Wprowadź klucz", Image = Resources.keys16, Width = 130 };
        readonly SimpleButton btnAbout = new SimpleButton { Text = "Opis funkcjonalności", Image = Resources.opis_funkcjonalnosci_16, Width = 150 };
        readonly SimpleButton btnHelp = new SimpleButton { Text = "Dowiedz się więcej", Image = Resources.pomoc16, Width = 140 };

        public PluginListControl()
        {
            var header = new LabelControl { Dock = DockStyle.Top, AutoSizeMode = LabelAutoSizeMode.None, Height = 40, Text = "Zainstalowane dodatki", Image = Resources.PluginsListIcon, ImageAlignToText = ImageAlignToText.LeftCenter };
            list.Columns.Add("Dodatek", 180);
            list.Columns.Add("Wersja", 70);
            list.Columns.Add("Producent", 120);
            list.Columns.Add("Opis", 300);
            // With the strip flowing right to left, the first control added sits at the right
            // edge, so from left to right the buttons read Ustawienia, Wprowadź klucz, Opis
            // funkcjonalności, Dowiedz się więcej.
            buttons.Controls.AddRange(new Control[] { btnHelp, btnAbout, btnRegister, btnOptions });
            // Docking is laid out from the last added control backwards, so the header and the
            // button strip take the top and bottom edges first and the Fill list gets what is
            // left.
            Controls.Add(list);
            Controls.Add(buttons);
            Controls.Add(header);

            list.SelectedIndexChanged += (s, e) => UpdateButtons();
            // These handlers read SelectedPlugin without checking for null; they rely on
            // UpdateButtons disabling every button while no row is selected.
            btnOptions.Click += (s, e) => ShowPluginControl(SelectedPlugin.GetPluginOptionsControl(), "Ustawienia dodatku: ", "Dla wskazanego dodatku nie zdefiniowano okna ustawień.");
            btnRegister.Click += (s, e) => ShowPluginControl(SelectedPlugin.GetPluginRegistrationControl(), "Rejestracja dodatku: ", "Dla wskazanego dodatku nie zdefiniowano okna wprowadzania klucza licencyjnego.");
            // When the plugin has no about control, the message shown is the plugin's own
            // description rather than a fixed text.
            btnAbout.Click += (s, e) => ShowPluginControl(SelectedPlugin.GetAboutBoxControl(), "Opis dodatku: ", SelectedPlugin.PluginDescription);
            btnHelp.Click += (s, e) => Process.Start(SelectedPlugin.MoreInfoUrl);
        }

        /// <summary>
        /// Null when no row is selected; otherwise the plugin object that OnLoad stored in the
        /// item's Tag.
        /// </summary>
        IPluginLegislator SelectedPlugin => list.SelectedItems.Count > 0 ? (IPluginLegislator)list.SelectedItems[0].Tag : null;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // GetPlugins returns wrapper objects; only their Plugin members are listed, in the
            // order returned.
            foreach (var plugin in PluginManager.GetPlugins().Select(x => x.Plugin))
            {
                if (plugin.PluginIcon != null)
                {
                    // The item below names the same PluginId as its image key, so a plugin without
                    // an icon gets a key with no image and shows no icon.
                    list.SmallImageList.Images.Add(plugin.PluginId, plugin.PluginIcon);
                }
                // The null-conditional call turns a missing version into a null cell, which the
                // list shows as an empty Wersja column.
                list.Items.Add(new ListViewItem(new[] { plugin.PluginName, plugin.PluginVersion?.ToString(), plugin.PluginManufacturer, plugin.PluginDescription }, plugin.PluginId) { Tag = plugin });
            }
            // The explicit UpdateButtons call below also covers an empty list, where no row is
            // selected and every button must end up disabled.
            if (list.Items.Count > 0)
            {
                list.Items[0].Selected = true;
            }
            UpdateButtons();
        }

        /// <summary>
        /// Rejestracja tylko dla dodatków, które jej wymagają i nie są zarejestrowane; pomoc tylko
        /// z adresem strony.
        /// </summary>
        void UpdateButtons()
        {
            var plugin = SelectedPlugin;
            // Example: for a plugin with RegistrationRequired true and IsRegister false,
            // Ustawienia, Opis and Wprowadź klucz are enabled, and Dowiedz się więcej is enabled
            // only if MoreInfoUrl is non-empty.
            btnOptions.Enabled = btnAbout.Enabled = plugin != null;
            btnRegister.Enabled = plugin != null && plugin.RegistrationRequired && !plugin.IsRegister;
            btnHelp.Enabled = plugin != null && !string.IsNullOrEmpty(plugin.MoreInfoUrl);
        }

        void ShowPluginControl(UserControl control, string caption, string missingMessage)
        {
            // A null control means the plugin offers no such window; the message box uses the
            // plugin's name as its caption.
            if (control == null)
            {
                XtraMessageBox.Show(this, missingMessage, SelectedPlugin.PluginName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (var form = new XtraForm { Text = caption + SelectedPlugin.PluginName, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, StartPosition = FormStartPosition.CenterParent, ShowIcon = false, ShowInTaskbar = false, Width = 670, Height = 500 })
            {
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                form.ShowDialog(FindForm());
            }
            // Refreshed after the modal dialog closes, so a change made inside it, such as a
            // completed registration, disables the key button at once.
            UpdateButtons();
        }
    }
}
