/*
 * Builds the options page lazily as three backstage tabs: general user and editor settings,
 * product activation and electronic signatures. Edits go straight into the shared configuration's
 * EditorSettings, and the orphans-and-widows check box also raises
 * DisableRemovingOrphansAndWidowsChanged. While RefreshContent copies configuration values into
 * the controls, the loading flag stops those programmatic changes from being written back or
 * raising events. Both public events are stored by name through the base class's AddItemClick and
 * RemoveItemClick.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Legislator.BackstageViewControls.Controllers;
using Legislator.BackstageViewControls.OptionsControls.Product;
using Legislator.Configuration.Controllers;

namespace Legislator.BackstageViewControls.ContentControls
{
    public class OptionsContentControlController : ItemClickControllerBase, IOptionsContentControlController
    {
        /// <summary>
        /// SelectTab compares these with the Name of each tab item added by AddTab.
        /// </summary>
        public const string COMMON_TAB_NAME = "commonOptionsTabItem";
        public const string ACTIVATION_TAB_NAME = "activationOptionsTabItem";
        public const string DIGITAL_SIGNATURE_TAB_NAME = "digitalSignatureOptionsTabItem";

        private BackstageViewControl optionsView;
        private TextEdit userNameEdit, initialsEdit;
        private CheckEdit disableRemovingOrphansAndWidowsEdit;
        private ProductKeysOptionsControl productKeysControl;
        /// <summary>
        /// True only while RefreshContent fills the controls; the change handlers return early
        /// while it is set.
        /// </summary>
        private bool loading;

        public IConfigFileControllerSingleton ConfigFileController { get; }

        public OptionsContentControlController(IConfigFileControllerSingleton configFileController)
        {
            ConfigFileController = configFileController;
        }

        public event EventHandler DisableRemovingOrphansAndWidowsChanged { add { AddItemClick(nameof(DisableRemovingOrphansAndWidowsChanged), value); } remove { RemoveItemClick(nameof(DisableRemovingOrphansAndWidowsChanged), value); } }
        public event EventHandler ShowSignaturesForm { add { AddItemClick(nameof(ShowSignaturesForm), value); } remove { RemoveItemClick(nameof(ShowSignaturesForm), value); } }

        public Control ContentControl
        {
            get
            {
                if (optionsView == null)
                {
                    optionsView = new BackstageViewControl() { Name = "optionsContentControl", ShowBackButton = false };

                    var common = new BackstageContentControl() { Dock = DockStyle.Fill };
                    common.AddHeader("Użytkownik");
                    userNameEdit = AddEdit(common, "userNameEdit", "Imię i nazwisko");
                    initialsEdit = AddEdit(common, "initialsEdit", "Inicjały");
                    common.AddHeader("Edytor");
                    disableRemovingOrphansAndWidowsEdit = new CheckEdit() { Name = "disableRemovingOrphansAndWidowsEdit", Text = "Nie usuwaj wdów i sierot", Width = 2 * BackstageContentControl.TILE_WIDTH };
                    disableRemovingOrphansAndWidowsEdit.CheckedChanged += DisableRemovingOrphansAndWidowsEdit_CheckedChanged;
                    var editorRow = common.AddTiles();
                    editorRow.Height = 32;
                    editorRow.Controls.Add(disableRemovingOrphansAndWidowsEdit);
                    AddTab(COMMON_TAB_NAME, "Ogólne", common);

                    productKeysControl = new ProductKeysOptionsControl(ConfigFileController) { Dock = DockStyle.Fill };
                    AddTab(ACTIVATION_TAB_NAME, "Aktywacja", productKeysControl);

                    var signature = new BackstageContentControl() { Dock = DockStyle.Fill };
                    signature.AddHeader("Podpis elektroniczny");
                    signature.AddTiles(BackstageContentControl.CreateTile(this, nameof(ShowSignaturesForm), "Podpisy", "Zarządzaj podpisami osób podpisujących akty prawne."));
                    AddTab(DIGITAL_SIGNATURE_TAB_NAME, "Podpis elektroniczny", signature);

                    // RefreshContent runs only after every control exists and optionsView is
                    // assigned, because it returns early while optionsView is null. The first tab,
                    // Ogólne, is then selected.
                    RefreshContent();
                    optionsView.SelectedTab = optionsView.Items.OfType<BackstageViewTabItem>().First();
                }
                return optionsView;
            }
        }

        public void SelectTab(string tabName)
        {
            // Reading ContentControl builds the view if needed, so optionsView is set before the
            // selection below. A null or empty name selects the first tab, and a name that matches
            // no tab leaves the selection unchanged.
            var tabs = ((BackstageViewControl)ContentControl).Items.OfType<BackstageViewTabItem>();
            var tab = string.IsNullOrEmpty(tabName) ? tabs.FirstOrDefault() : tabs.FirstOrDefault(x => x.Name == tabName);
            if (tab != null)
                optionsView.SelectedTab = tab;
        }

        /// <summary>
        /// Shows the configuration's values without raising the change events.
        /// </summary>
        public void RefreshContent()
        {
            if (optionsView == null)
                return;
            // The finally block clears the flag even if a read throws; otherwise every later edit
            // would be ignored by the handlers.
            loading = true;
            try
            {
                var settings = ConfigFileController.ConfigFile.EditorSettings;
                userNameEdit.Text = settings.UserName;
                initialsEdit.Text = settings.Initials;
                disableRemovingOrphansAndWidowsEdit.Checked = settings.DisableRemovingOrphansAndWidows;
                productKeysControl.LoadData();
            }
            finally
            {
                loading = false;
            }
        }

        private void DisableRemovingOrphansAndWidowsEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            // The configuration is updated before the event is raised, so subscribers already see
            // the new value.
            ConfigFileController.ConfigFile.EditorSettings.DisableRemovingOrphansAndWidows = disableRemovingOrphansAndWidowsEdit.Checked;
            RaiseItemClick(nameof(DisableRemovingOrphansAndWidowsChanged));
        }

        private TextEdit AddEdit(BackstageContentControl control, string name, string caption)
        {
            var label = new LabelControl() { Text = caption, AutoSize = false, Size = new Size(150, 20), Margin = new Padding(3, 6, 3, 3) };
            var edit = new TextEdit() { Name = name, Width = 300 };
            // Written into the configuration as typed; the main window saves it when it closes.
            edit.EditValueChanged += (sender, e) =>
            {
                if (loading)
                    return;
                var settings = ConfigFileController.ConfigFile.EditorSettings;
                // The handler runs only after AddEdit has returned and userNameEdit is assigned.
                // Any edit other than userNameEdit writes Initials.
                if (edit == userNameEdit)
                    settings.UserName = edit.Text;
                else
                    settings.Initials = edit.Text;
            };
            var row = control.AddTiles();
            row.Height = 32;
            row.Controls.Add(label);
            row.Controls.Add(edit);
            return edit;
        }

        private void AddTab(string name, string caption, Control content)
        {
            // The content is wrapped in a client control named after the tab plus Container, e.g.
            // commonOptionsTabItemContainer, while the tab item takes the plain name that
            // SelectTab looks up.
            var client = new BackstageViewClientControl() { Name = name + "Container" };
            client.Controls.Add(content);
            optionsView.Items.Add(new BackstageViewTabItem() { Name = name, Caption = caption, ContentControl = client });
        }
    }
}
