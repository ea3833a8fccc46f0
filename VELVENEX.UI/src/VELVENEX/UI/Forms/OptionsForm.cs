/*
 * Builds the program's options window as a backstage view with one tab per options card, and
 * saves, copies or protects those options from the buttons in the bottom panel. Each tab keeps its
 * card in its Tag, and the card is placed into the tab's content only when the tab is first
 * selected. Applying asks every card in tab order to save and closes the window only if all
 * succeed. Saving globally also saves every card, then copies the configuration file to a shared
 * directory. The password button keeps its add or remove state in its Tag, 0 or 1, and edits the
 * administrative card's data.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using VELVENEX.Configuration;
using VELVENEX.Editor.Common.Options;
using VELVENEX.Editor.UI.Controls.Options;
using VELVENEX.Editor.Plugins.Managment.Controls;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;

namespace VELVENEX.UI.Forms
{
    /// <summary>
    /// Formularz opcji programu
    /// </summary>
    public partial class OptionsForm : XtraForm
    {
        public OptionsForm()
        {
            InitializeComponent();
            Text = "Opcje programu " + Program.AssemblyInformation.Product;
            addButtons();
            // The global save button is shown only in the two cases that btnUseGlobally_Click
            // handles: a run from a network share, or the LocalAppPath location.
            btnUseGlobally.Visible = Program.IsRunFromNetworkShare() || Program.AppLocation == ApplicationLocation.LocalAppPath;
            Color color = VelvenexBaseFormHelper.GetSkinColor(pnlBottom);
            pnlBottom.Appearance.ForeColor = VelvenexBaseFormHelper.GetContrastedColor(color);
            // Lightening white would give no visible gradient, so when the skin color matches
            // white a fixed light gray is used as the top color instead.
            pnlBottom.Appearance.BackColor = color.CompareColors(Color.White) ? Color.Gainsboro : ControlPaint.Light(color);
            pnlBottom.Appearance.BackColor2 = color;
            pnlBottom.Appearance.GradientMode = LinearGradientMode.Vertical;
            // The administrative card has to exist here, which is why addButtons creates it before
            // adding any tab. A stored password flips the button into its remove state.
            string password = ac.Data.AdminPassword;
            if (!string.IsNullOrEmpty(password)){
                btnAddRemoveAdminPassword.Tag = 1;
                btnAddRemoveAdminPassword.Text = "Usuń hasło";
                btnAddRemoveAdminPassword.Image = Properties.Resources.keys_delete16;
            }
        }

        /// <summary>
        /// The order of the calls sets the order of the tabs.
        /// </summary>
        private void addButtons(){
            backstageViewControl.SelectedTab = null;
            // Kept in a field because the constructor and the password handler read and change its
            // data directly.
            ac = new AdministrativeCard { Dock = DockStyle.Fill };
            addButton("Organy wydające", false, new LegislativeBodiesCard { Dock = DockStyle.Fill });
            addButton("Ogólne", false, new GeneralCard { Dock = DockStyle.Fill });
            addButton("Dane\r\nrejestracyjne", false, new RegistrationCard { Dock = DockStyle.Fill });
            addButton("Opcje administracyjne", false, ac);
            addButton("Ustawienia proxy", false, new ProxyCard { Dock = DockStyle.Fill });
            // Selecting a tab inside addButton happens before its SelectedChanged handler is
            // attached, so that selection raises no handled event. The returned item is filled
            // here by hand, or the first visible tab would open empty.
            item_Click(addButton("Ustawienia edytora", true, new SettingsCard { Dock = DockStyle.Fill }));
            addButton("Ustawienia formatowania", false, new DocumentOptionsCard { Dock = DockStyle.Fill }, new Padding(0));
            addButton("Sprawdzanie", false, new CheckingCard { Dock = DockStyle.Fill });
            addButton("Integracja\r\nz programem Besti@", false, new BestiaCard { Dock = DockStyle.Fill });
            addButton("Integracja\r\nz programem Wizja", false, new WIZJACard { Dock = DockStyle.Fill });
            addButton("Dodatki", false, new PluginListControl { Dock = DockStyle.Fill });
        }

        private BackstageViewTabItem addButton(string text, bool isDown, IOptionsCard card)
        {
            // Default padding puts a 5-pixel gap on the left only; the formatting card uses the
            // other overload with zero padding.
            return addButton(text, isDown, card, new Padding(5, 0, 0, 0));
        }

        private BackstageViewTabItem addButton(string text, bool isDown, IOptionsCard card, Padding padding)
        {
            // The content control starts empty and the card waits in Tag until item_Click moves it
            // in.
            BackstageViewTabItem item = new BackstageViewTabItem
                                            {
                                                Caption = text,
                                                ContentControl = new BackstageViewClientControl
                                                                     {
                                                                         Padding = padding,
                                                                         BackColor = Color.White
                                                                     },
                                                Tag = card
                                            };

            backstageViewControl.Items.Add(item);

            if (isDown)
            {
                backstageViewControl.SelectedTab = item;
            }
            item.SelectedChanged += item_SelectedChanged;
            return item;
        }

        private void item_SelectedChanged(object sender, BackstageViewItemEventArgs e)
        {
            item_Click(e.Item as BackstageViewTabItem);
        }

        private void item_Click(BackstageViewTabItem tab)
        {
            // An empty content control marks a tab that has never been shown, so the card is added
            // only once, however often the tab is selected again.
            if (tab != null && tab.ContentControl.Controls.Count == 0)
            {
                IOptionsCard card = tab.Tag as IOptionsCard;
                tab.ContentControl.Controls.Add(card as UserControl);
            }
            
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Every card is asked to save, including those on tabs never opened.
            foreach (BackstageViewItemBase item in backstageViewControl.Items){
                BackstageViewTabItem tab = item as BackstageViewTabItem;
                if (tab != null){
                    if (tab.Tag != null && tab.Tag is IOptionsCard){
                        bool result = (tab.Tag as IOptionsCard).SaveOptions();
                        // The first card that reports failure stops the loop and keeps the window
                        // open. Cards before it have already saved, and cards after it are not
                        // asked.
                        if (!result) return;
                    }
                }
            }
            // Reached only when every card returned true.
            Close();
        }

        private void btnUseGlobally_Click(object sender, EventArgs e)
        {
            // The outer catch shows any failure, from a card or from copying, in a message box
            // instead of letting it escape the click handler.
            try{
                foreach (BackstageViewItemBase item in backstageViewControl.Items){
                    BackstageViewTabItem tab = item as BackstageViewTabItem;
                    if (tab != null){
                        if (tab.Tag != null && tab.Tag is IOptionsCard){
                            (tab.Tag as IOptionsCard).SaveOptions();
                        }
                    }
                }
                if (Program.AppLocation == ApplicationLocation.LocalAppPath){
                    try{
                        // The target directory is the value of the root element in that XML file.
                        string path = XElement.Load(Path.Combine(ConfigFile.DEFAULT_DIRECTORY, @"App\AppPath.xml")).Value;
                        // The third argument, true, lets the copy overwrite an existing file at
                        // the target.
                        File.Copy(ConfigFile.DEFAULT_FILE_PATH, Path.Combine(path, ConfigFile.DEFAULT_FILE_NAME), true);
                        VelvenexMessageBox.ShowInformation("Zapisano ustawienia jako globalne w katalogu " + path);
                    }
                    catch (Exception ex){
                        // The error is rethrown with a clearer message prefix, and the outer catch
                        // shows it.
                        throw new Exception("Nie udało się zapisać ustawień jako globalne!\r\n" + ex.Message);
                    }
                }
                else{
                    File.Copy(ConfigFile.DEFAULT_FILE_PATH, Path.Combine(Application.StartupPath, ConfigFile.DEFAULT_FILE_NAME), true);
                    VelvenexMessageBox.ShowInformation("Zapisano ustawienia jako globalne w katalogu " + Application.StartupPath);
                }
            }
            catch (Exception ex){
                VelvenexMessageBox.ShowException(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnAddRemoveAdminPassword_Click(object sender, EventArgs e)
        {
            if (btnAddRemoveAdminPassword.Tag.ToInt() == 0){
                string password = string.Empty;
                string password2 = string.Empty;
                // The confirmation prompt appears only after the first prompt is accepted with a
                // non-empty password. A cancel or an empty entry ends the handler without a
                // message.
                if (SolmerenMessageBox.InputBox("Wprowadź hasło", "Wprowadź hasło zabezpieczenia opcji programu", ref password, true) == DialogResult.OK &&
                    !string.IsNullOrEmpty(password) &&
                    SolmerenMessageBox.InputBox("Potwierdź hasło", "Potwierdź hasło zabezpieczenia opcji programu", ref password2, true) == DialogResult.OK){
                    if (password == password2){
                        // Only the card's in-memory data is changed here.
                        ac.Data.AdminPassword = password;
                        btnAddRemoveAdminPassword.Tag = 1;
                        btnAddRemoveAdminPassword.Text = "Usuń hasło";
                        btnAddRemoveAdminPassword.Image = Properties.Resources.keys_delete16;
                    }
                    else{
                        VelvenexMessageBox.ShowWarning("Wpisane hasła nie są identyczne!");
                    }
                }
            }
            else{
                string password = string.Empty;
                string password2 = ac.Data.AdminPassword;
                // Removal needs the current password. A cancelled prompt leaves both the password
                // and the button state unchanged.
                if (SolmerenMessageBox.InputBox("Wprowadź hasło", "Wprowadź hasło zabezpieczenia opcji programu", ref password, true) == DialogResult.OK){
                    if (password == password2){
                        ac.Data.AdminPassword = string.Empty;
                        btnAddRemoveAdminPassword.Tag = 0;
                        btnAddRemoveAdminPassword.Text = "Zabezpiecz hasłem";
                        btnAddRemoveAdminPassword.Image = Properties.Resources.keys16;
                    }
                    else{
                        VelvenexMessageBox.ShowWarning("Wpisane hasło nie jest poprawne!");
                    }
                }
            }
        }
    }
}
