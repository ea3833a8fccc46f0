/*
 * Main start window of the Sollalor module: a ribbon form whose panel holds a table of gallery
 * buttons for publishing, settings, the user panel and browsing. The constructors resolve the
 * message box, log and config controllers from the container and fetch the current user; the
 * file-path constructor also builds the institution header and applies role-based visibility. Load
 * adjusts visibility for the admin role and opens the publish wizard for the given file; Activated
 * clears that path and merges the status bar into an MDI parent. Most buttons open portal pages
 * built by SollalorUrlRedirectManager in the browser, and static helpers map the institution data
 * for HeaderControl.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Common.Interfeces;
using Solmeren.Core.UI.Views;
using Solmeren.OfficeMailbox.Services;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using Solmeren.WindowsForms.Splash;
using Solmeren.Zipx;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using VELVENEX.Editor.Sollalor.Forms.PublishWizard;
using VELVENEX.Editor.Sollalor.Properties;
using Solmeren.CommonClasses;
using VELVENEX.Editor.Common.Forms;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using Institution = VELVENEX.Editor.Services.DALDADOR.InstitutionsService.Institution;
using InstitutionsService = VELVENEX.Editor.Services.DALDADOR.InstitutionsService;
using OfficeMailboxService = Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using OrganizationalStructureService = VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;
using Role = VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService.Role;
using VELVENEX.Editor.Sollalor.Controls;

namespace VELVENEX.Editor.Sollalor.Forms
{
    public class MainForm : RibbonForm, IProgressTrack
    {
        #region Fields

        /// <summary>
        /// Filled only by InitializeData, so a form built with the parameterless constructor alone
        /// keeps it null.
        /// </summary>
        private Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution _institution;
        /// <summary>
        /// Static, so one user value is shared by every MainForm instance, and each construction
        /// overwrites it with a fresh GetUser result.
        /// </summary>
        private static UserCommon _user;
        /// <summary>
        /// Builds the portal URLs for the settings, user panel, browsing and PDF publishing
        /// buttons.
        /// </summary>
        private SollalorUrlRedirectManager urlRedirectManager;

        #endregion

        #region Properties

        public event EventHandler<EventArgs<string, string>> BeginProgress;

        public event EventHandler<EventArgs> EndProgress;

        protected ILogFileControllerSingleton LogFileController { get; private set; }

        protected IConfigFileControllerSingleton ConfigFileController { get; private set; }

        protected IMessageBoxControllerSingleton MessageBoxController { get; private set; }

        public string FileToPublish { get; private set; }

        internal HeaderControl Header { get; private set; }

        #endregion

        /// <summary>
        /// Formularz główny
        /// </summary>
        public MainForm()
        {
            // Must run first: the lines below set properties on btnWWW and lblSollalorUrl, which
            // are created here.
            InitializeComponent();

            // Resolution order matters: the log controller is read from the message box
            // controller, and the config controller from the log controller.
            MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            LogFileController = MessageBoxController.LogFileController;
            ConfigFileController = LogFileController.ConfigFileController;
            Text = "Baza Aktów Własnych";
            Icon = Resources.SOLLALOR_ikona16x16;
            btnWWW.Visible = true;

            // A null user is not rejected here; only InitializeAccesses throws on it.
            _user = ServicesProvider.Instance.OrganizationalStructureService.GetUser();
            // Replaces the designer's placeholder caption in the status bar with the address the
            // services provider holds.
            lblSollalorUrl.Caption = ServicesProvider.Instance.AddressApi;
            urlRedirectManager = new SollalorUrlRedirectManager();
            // Gdy zmieniono skórkę
            UserLookAndFeel.Default.StyleChanged += Default_StyleChanged;
            // Runs the handler once at construction so the gallery buttons get the current skin's
            // fore color before any skin change; without it they keep the designer color until the
            // first StyleChanged.
            Default_StyleChanged(this, EventArgs.Empty);
           
        }

        private void Default_StyleChanged(object sender, EventArgs e)
        {
            // Sets the current skin's fore color on each gallery button that GetControls returns;
            // ToList gathers them before ForEach runs.
            this.GetControls<GalleryItemButton>().ToList().ForEach(x => x.ForeColor = UserLookAndFeel.Default.GetForeColor());
        }

        /// <summary>
        /// Formularz główny z plikiem do publikacji
        /// </summary>
        /// <param name="fileToPublish">Ścieżka do pliku</param>
        public MainForm(string fileToPublish)
            : this()
        {
            // FileToPublish must be set before the form loads: SollalorMainForm_Load passes it to
            // LoadFileToPublishNewApi. The parameterless constructor leaves it null and skips
            // InitializeData and InitializeAccesses, so no header is added and role-based access
            // is not applied.
            FileToPublish = fileToPublish;
            // Adds the institution header to the panel before InitializeAccesses reads the user's
            // role.
            InitializeData();
            // Runs after InitializeData; it throws when GetUser returned null, so a form built
            // without a user never finishes construction.
            InitializeAccesses();
        }

        /// <summary>
        /// forceLoad is not read by this method. The editor-role check and wizard flow are the same
        /// as in btnPublishLegalAct_Click, except that the file is preselected.
        /// </summary>
        public  void LoadFileToPublishNewApi(string fileName, bool forceLoad = false)
        {
            // A missing or nonexistent path returns silently. Publishing still requires the editor
            // role, checked only once the file exists.
            if (fileName.FileExists())
            {
                    // The role is checked before the wizard is created, so a user without the
                    // editor role sees only the message.
                    if (!ServicesProvider.Instance.IsUerInEditorRole())
                    {
                        MessageBoxController.ShowInformation("Brak uprawnień do dodawania dokumentów w systemie Sollalor. Wymagana jest rola Edytor");
                        return;
                    }

                    // The path is handed to SelectFiles, so the wizard opens with this file
                    // already chosen.
                    using (var publishActForm = new PublishActForm())
                    {
                        // SelectFiles returning false skips the dialog; the wizard is disposed
                        // either way by the using block.
                        if (publishActForm.SelectFiles(fileName))
                        {
                            // Closes the wait form before the modal wizard opens so it does not
                            // stay over the dialog.
                            WaitForm.Hide();
                            // Passing this makes the main form the owner of the modal wizard.
                            publishActForm.ShowDialog(this);
                        }
                    }
            }
        }

        private void SollalorMainForm_Load(object sender, EventArgs e)
        {
            btnUserPanel.Visible = false;
            btnSettings.Visible = false;
            lblConfiguration.Visible = false;
            // Shown for every user, whatever the role or basic mode.
            btnPublishPdfFile.Visible = true;
            // Removing and re-adding the button puts it back into cell (1, 1) even when the
            // designer layout has moved it.
            table.Controls.Remove(btnPublishPdfFile);
            // Column 1, row 1 places it beside the zipx publishing button in the first button row.
            table.Controls.Add(btnPublishPdfFile, 1, 1);
            // Only the admin role shows the user panel, configuration label and settings. This
            // runs after InitializeAccesses, so it overrides the settings visibility set there by
            // the organization role.
            if (ServicesProvider.Instance.IsUerInAdminRole())
            {
                btnUserPanel.Visible = true;
                lblConfiguration.Visible = true;
                btnSettings.Visible = true;
            }

            // FileToPublish may be null here; the call only acts when the path names an existing
            // file.
            LoadFileToPublishNewApi(FileToPublish);
        }

        /// <summary>
        /// Handles the activation events raised after Load, both when the window first appears and
        /// whenever it regains focus.
        /// </summary>
        private void SollalorMainForm_Activated(object sender, EventArgs e)
        {
            // Once the file exists it is cleared on every activation. Load runs before the first
            // Activated, so the file is opened at most once and not again when the window regains
            // focus.
            if (FileToPublish.IsNotNull() &&
            File.Exists(FileToPublish))
            {
                FileToPublish = null;
            }

            // Tylko w przypadku MDI
            if (MdiParent.IsNotNull())
            {
                // Only an MDI parent implementing IRibbonFormView takes this form's status bar;
                // any other parent leaves the status bar unmerged.
                var ribbonFormView = MdiParent as IRibbonFormView;
                if (ribbonFormView.IsNotNull())
                {
                    // The parent's status bar is made visible before the merge so the merged items
                    // can be seen.
                    if (!ribbonFormView.StatusBar.Visible)
                    {
                        ribbonFormView.StatusBar.Visible = true;
                    }
                    // Moves the items of this form's status bar into the parent's, so the portal
                    // address shows on the MDI shell.
                    ribbonFormView.StatusBar.MergeStatusBar(StatusBar);
                }
            }
            else
            {
                // A standalone form shows its own status bar instead.
                StatusBar.Visible = true;
            }
        }

        #region Methods

        private void InitializeData()
        {
            // The institution is fetched only once per instance; later calls reuse the cached
            // value and only add another header.
            if (_institution == null)
            {
                // The service contract is converted at once into the mailbox Institution type that
                // HeaderControl takes.
                Institution bi = ServicesProvider.Instance.InstitutionService.GetInstitution();
                _institution = GetInstitution(bi);
            }

            // Docked to the top of the panel above the scrollable button table.
            Header = new HeaderControl(_institution) { Dock = DockStyle.Top }; 

            // Added after scrollPanel, so WinForms docks it first; the fill-docked scroll panel
            // then takes only the space below it.
            panel.Controls.Add(Header);
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            var url = urlRedirectManager.GetUrlToNewSollalor(PageRedirectType.EditInstitution);
            // Opens the URL through explorer.exe, which hands it to the default browser.
            Process.Start("explorer.exe", url);

        }

        private void InitializeSollalorConfiguration()
        {
            // Asked of the configuration service each time InitializeAccesses runs.
            var isBasicSollalor = ServicesProvider.Instance.ConfigurationService.IsBasicSollalor();

            // In basic mode the publishing and browsing sections are hidden. Otherwise visibility
            // is left untouched, so btnWWW stays visible as set in the constructor.
            if (isBasicSollalor)
            {
                // Inside this branch the flag is true, so each assignment hides its control.
                lblPublish.Visible = !isBasicSollalor;
                appMenuBox1.Visible = !isBasicSollalor;
                btnWWW.Visible = !isBasicSollalor;
                lblDaldaDor.Visible = !isBasicSollalor;
            }
        }

        private void InitializeAccesses()
        {
            if (_user == null)
            {
                // Thrown from the constructor, so the caller gets this exception instead of a
                // form.
                throw new Exception("Błąd pobierania użytkownika");
            }

            // Hidden first, so the button shows only when the role test below passes.
            btnSettings.Visible = false;
            // Compares roles by numeric value, so any role numbered at or above
            // OrganizationAdministrator counts as having admin access.
            if (_user.Role.ToInt() >= Role.InstitutionAdmin.ToInt())
            {
                // Admin organizacji ma dostęp do modułu Ustawienia
                btnSettings.Visible = true;
            }
            // Runs last, so basic mode can hide btnWWW after the constructor made it visible.
            InitializeSollalorConfiguration();
        }

        private void btnUserPanel_Click(object sender, EventArgs e)
        {
            // Opens the portal's user-account page in the default browser.
            var url = urlRedirectManager.GetUrlToNewSollalor(PageRedirectType.UserAccount);
            Process.Start("explorer.exe", url);
        }

        private void btnPublishLegalAct_Click(object sender, EventArgs e)
        {
            if (!ServicesProvider.Instance.IsUerInEditorRole())
            {
                MessageBoxController.ShowInformation("Brak uprawnień do dodawania dokumentów w systemie Sollalor. Wymagana jest rola Edytor");
                return;
            }

            int IDInstitution = _institution.Id;

            using (var publishActForm = new PublishActForm())
            {
                // Without a path, SelectFiles leaves the choice of files to the user; a false
                // result means nothing is chosen and no wizard is shown.
                if (publishActForm.SelectFiles())
                {
                    publishActForm.ShowDialog(this);
                }
            }
        }

        private void btnWWW_Click(object sender, EventArgs e)
        {
            // Opens the portal's browsing page for published acts.
            var url = urlRedirectManager.GetUrlToNewSollalor(PageRedirectType.tabBrowser);
            Process.Start("explorer.exe", url);
        }

        #endregion

        /// <summary>
        /// Maps the SOLLALOR institution into the mailbox Institution type used by HeaderControl. It
        /// always produces exactly one address; Voivodeship is stored as its enum name.
        /// </summary>
        internal static Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution GetInstitution(Institution bi)
        {
            // Fields are copied one by one; none of the source strings is checked for null.
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution i = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution();
            i.Addresses = new[]
                                                               {
                                                                   new Address()
                                                                   {
                                                                       StreetName = bi.Street,
                                                                       BuildingNo = bi.BuildingNo,
                                                                       FlatNo = bi.FlatNo,
                                                                       PostCode = bi.PostCode,
                                                                       City = bi.City,
                                                                       District = bi.District,
                                                                       Voivodeship = bi.Voivodeship.ToString(),
                                                                   }
                                                               };

            // An unknown or null symbol becomes StreetSymbol.none instead of failing the mapping.
            i.Addresses[0].StreetSymbol = GetStreetSymbol(bi.StreetSymbol);

            // The contacts are built separately, from the e-mail, fax, phone and WWW fields.
            Contact[] contacts = GetContacts(bi);

            i.Addresses = i.Addresses;
            i.BIPUrl = bi.Bip;
            i.Contacts = contacts;
            i.Id = bi.Id;
            // The district type enum is stored by its numeric value.
            i.InstitutionTypeId = bi.Type.ToInt();
            i.InternalWebUrl = bi.Www;
            // The same byte array is assigned, not a copy, so the header and the source contract
            // share the logo bytes.
            i.LogoBytes = bi.LogoImage;
            i.Name = bi.Name;
            i.NIP = bi.TaxpayerId;
            i.REGON = bi.Regon;
            return i;
        }

        /// <summary>
        /// Scans every StreetSymbol member in declaration order and returns the first whose name
        /// equals the input. For example, null matches no name, because a member name is never
        /// null, so it falls through to none.
        /// </summary>
        private static StreetSymbol GetStreetSymbol(string streetSymbol)
        {
            try
            {

                // Matches by exact, case-sensitive enum name, e.g. only a string equal to
                // item.ToString() returns that member.
                foreach (var item in (StreetSymbol[])Enum.GetValues(typeof(StreetSymbol)))
                {
                    if (item.ToString() == streetSymbol)
                    {
                        return item;
                    }
                }
                return StreetSymbol.none;
            }
            catch (Exception ex)
            {
                // Any failure is logged and treated as no symbol, so a bad value never stops the
                // header from loading.
                DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>().LogException(ex);
                return StreetSymbol.none;
            }
        }

        /// <summary>
        /// Adds the e-mail, fax, phone and WWW contacts in that fixed order, skipping each one that
        /// is null or empty. For example, an institution with only an e-mail and a WWW address
        /// yields two contacts, Email then Uri.
        /// </summary>
        private static Contact[] GetContacts(Institution bi)
        {
            List<Contact> contacts = new List<Contact>();

            if (bi.Email.IsNotNullOrEmpty())
            {
                contacts.Add(new Contact()
                    {
                        ContactType = ContactType.Email,
                        ContactData = bi.Email
                    });
            }

            if (bi.Fax.IsNotNullOrEmpty())
            {
                contacts.Add(new Contact()
                    {
                        ContactType = ContactType.Fax,
                        ContactData = bi.Fax
                    });
            }
            if (bi.Phone.IsNotNullOrEmpty())
            {
                contacts.Add(new Contact()
                    {
                        ContactType = ContactType.PhoneNumber,
                        ContactData = bi.Phone
                    });
            }
            // The WWW address is also mapped to InternalWebUrl; here it is added to the contacts
            // as well.
            if (bi.Www.IsNotNullOrEmpty())
            {
                contacts.Add(new Contact()
                    {
                        ContactType = ContactType.Uri,
                        ContactData = bi.Www
                    });
            }
            // Returns an empty array, not null, when no contact field is filled.
            return contacts.ToArray();
        }

        /// <summary>
        /// The signature matches the ProgressChanged event of IFileTransferServiceProxy, which
        /// carries a string and two long values.
        /// </summary>
        private void GeoStreamedFileTransferService_ProgressChanged(object sender, EventArgs<string, long, long> e)
        {
            // Entity2 is the amount done and Entity3 the total. The wait form shows e.g.
            // "Wysyłanie 40 z 100" until the two are equal, then hides.
            if (e.Entity2 != e.Entity3)
            {
                // Entity is joined to the first number with no separator, so any space comes from
                // Entity itself.
                WaitForm.Show($"{e.Entity}{e.Entity2} z {e.Entity3}");
            }
            else
            {
                WaitForm.Hide();
            }
        }

        private void btnPublishPdfFile_Click(object sender, EventArgs e)
        {
            var url = urlRedirectManager.GetUrlToNewSollalor(PageRedirectType.PublishWizard);
            Process.Start("explorer.exe", url);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Holds designer components; Dispose releases them together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Label lblServer;
        private DevExpress.XtraEditors.XtraScrollableControl scrollPanel;
        private System.Windows.Forms.TableLayoutPanel table;
        private DevExpress.XtraEditors.LabelControl lblPublish;
        private System.Windows.Forms.GalleryItemButton appMenuBox1;
        private DevExpress.XtraEditors.LabelControl lblConfiguration;
        private System.Windows.Forms.GalleryItemButton btnWWW;
        private DevExpress.XtraEditors.LabelControl lblDaldaDor;
        private System.Windows.Forms.GalleryItemButton btnSettings;
        private System.Windows.Forms.GalleryItemButton btnUserPanel;
        private System.Windows.Forms.GalleryItemButton btnPublishPdfFile;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.BarStaticItem lblSollalorUrl;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;

        /// <summary>
        /// Releases the designer components only on an explicit dispose, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the ribbon docks at the top, the status bar at the bottom and the
        /// panel fills the rest. The panel holds a two-column, seven-row table of gallery buttons
        /// whose clicks, and the form's Load and Activated events, are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.panel = new System.Windows.Forms.Panel();
            this.scrollPanel = new DevExpress.XtraEditors.XtraScrollableControl();
            this.table = new System.Windows.Forms.TableLayoutPanel();
            this.appMenuBox1 = new System.Windows.Forms.GalleryItemButton();
            this.lblPublish = new DevExpress.XtraEditors.LabelControl();
            this.lblDaldaDor = new DevExpress.XtraEditors.LabelControl();
            this.btnSettings = new System.Windows.Forms.GalleryItemButton();
            this.btnUserPanel = new System.Windows.Forms.GalleryItemButton();
            this.lblConfiguration = new DevExpress.XtraEditors.LabelControl();
            this.btnWWW = new System.Windows.Forms.GalleryItemButton();
            this.btnPublishPdfFile = new System.Windows.Forms.GalleryItemButton();
            this.lblServer = new System.Windows.Forms.Label();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.lblSollalorUrl = new DevExpress.XtraBars.BarStaticItem();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.panel.SuspendLayout();
            this.scrollPanel.SuspendLayout();
            this.table.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.AutoScroll = true;
            this.panel.Controls.Add(this.scrollPanel);
            this.panel.Controls.Add(this.lblServer);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 49);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(1081, 578);
            this.panel.TabIndex = 0;
            // 
            // scrollPanel
            // 
            this.scrollPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.scrollPanel.Appearance.Options.UseBackColor = true;
            this.scrollPanel.Controls.Add(this.table);
            this.scrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollPanel.Location = new System.Drawing.Point(0, 0);
            this.scrollPanel.Name = "scrollPanel";
            this.scrollPanel.Size = new System.Drawing.Size(1081, 578);
            this.scrollPanel.TabIndex = 28;
            // 
            // table
            // 
            this.table.AutoSize = true;
            this.table.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.table.ColumnCount = 2;
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.99998F));
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.00002F));
            this.table.Controls.Add(this.appMenuBox1, 0, 1);
            this.table.Controls.Add(this.lblPublish, 0, 0);
            this.table.Controls.Add(this.lblDaldaDor, 0, 4);
            this.table.Controls.Add(this.btnSettings, 1, 3);
            this.table.Controls.Add(this.btnUserPanel, 0, 3);
            this.table.Controls.Add(this.lblConfiguration, 0, 2);
            this.table.Controls.Add(this.btnWWW, 0, 5);
            this.table.Controls.Add(this.btnPublishPdfFile, 1, 1);
            this.table.Location = new System.Drawing.Point(0, 0);
            this.table.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.table.Name = "table";
            this.table.RowCount = 7;
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.Size = new System.Drawing.Size(712, 337);
            this.table.TabIndex = 1;
            // 
            // appMenuBox1
            // 
            this.appMenuBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.appMenuBox1.BackColor = System.Drawing.Color.Transparent;
            this.appMenuBox1.ButtonImageSize = System.Windows.Forms.GalleryItemButton.GalleryItemButtonSize.Medium80;
            this.appMenuBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.appMenuBox1.DescriptionText = "Opublikuj uchwalony akt prawny w bazie aktów własnych. Wskaż plik ZIPX (plik Edyt" +
    "ora Aktów Prawnych XML) ";
            this.appMenuBox1.HeaderText = "Publikacja aktu";
            this.appMenuBox1.Image = ((System.Drawing.Image)(resources.GetObject("appMenuBox1.Image")));
            this.appMenuBox1.Location = new System.Drawing.Point(3, 33);
            this.appMenuBox1.Name = "appMenuBox1";
            this.appMenuBox1.ShowSimpleText = false;
            this.appMenuBox1.Size = new System.Drawing.Size(349, 78);
            this.appMenuBox1.TabIndex = 13;
            this.appMenuBox1.Click += new System.EventHandler(this.btnPublishLegalAct_Click);
            // 
            // lblPublish
            // 
            this.lblPublish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPublish.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblPublish.Appearance.Options.UseFont = true;
            this.lblPublish.Location = new System.Drawing.Point(3, 0);
            this.lblPublish.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.lblPublish.Name = "lblPublish";
            this.lblPublish.Size = new System.Drawing.Size(158, 25);
            this.lblPublish.TabIndex = 0;
            this.lblPublish.Text = "Publikacja Aktów";
            // 
            // lblDaldaDor
            // 
            this.lblDaldaDor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDaldaDor.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
            this.lblDaldaDor.Appearance.Options.UseFont = true;
            this.lblDaldaDor.Location = new System.Drawing.Point(3, 228);
            this.lblDaldaDor.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.lblDaldaDor.Name = "lblDaldaDor";
            this.lblDaldaDor.Size = new System.Drawing.Size(119, 25);
            this.lblDaldaDor.TabIndex = 30;
            this.lblDaldaDor.Text = "Przeglądanie";
            // 
            // btnSettings
            // 
            this.btnSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSettings.BackColor = System.Drawing.Color.Transparent;
            this.btnSettings.ButtonImageSize = System.Windows.Forms.GalleryItemButton.GalleryItemButtonSize.Medium80;
            this.btnSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSettings.DescriptionText = "Aktualizuj i uzupełniaj dane teleadresowe urzędu, informacje o zbiorach aktów oraz" +
    " inne dane wyświetlane na portalu portal-aktow.example";
            this.btnSettings.HeaderText = "Ustawienia";
            this.btnSettings.Image = ((System.Drawing.Image)(resources.GetObject("btnSettings.Image")));
            this.btnSettings.Location = new System.Drawing.Point(358, 147);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.ShowSimpleText = false;
            this.btnSettings.Size = new System.Drawing.Size(351, 77);
            this.btnSettings.TabIndex = 17;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnUserPanel
            // 
            this.btnUserPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUserPanel.BackColor = System.Drawing.Color.Transparent;
            this.btnUserPanel.ButtonImageSize = System.Windows.Forms.GalleryItemButton.GalleryItemButtonSize.Medium80;
            this.btnUserPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUserPanel.DescriptionText = "Edycja danych zalogowanego użytkownika";
            this.btnUserPanel.HeaderText = "Panel użytkownika";
            this.btnUserPanel.Image = ((System.Drawing.Image)(resources.GetObject("btnUserPanel.Image")));
            this.btnUserPanel.Location = new System.Drawing.Point(3, 147);
            this.btnUserPanel.Name = "btnUserPanel";
            this.btnUserPanel.ShowSimpleText = false;
            this.btnUserPanel.Size = new System.Drawing.Size(349, 78);
            this.btnUserPanel.TabIndex = 26;
            this.btnUserPanel.Click += new System.EventHandler(this.btnUserPanel_Click);
            // 
            // lblConfiguration
            // 
            this.lblConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblConfiguration.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblConfiguration.Appearance.Options.UseFont = true;
            this.lblConfiguration.Location = new System.Drawing.Point(3, 114);
            this.lblConfiguration.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.lblConfiguration.Name = "lblConfiguration";
            this.lblConfiguration.Size = new System.Drawing.Size(235, 25);
            this.lblConfiguration.TabIndex = 0;
            this.lblConfiguration.Text = "Ustawienia i konfiguracja";
            // 
            // btnWWW
            // 
            this.btnWWW.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWWW.BackColor = System.Drawing.Color.Transparent;
            this.btnWWW.ButtonImageSize = System.Windows.Forms.GalleryItemButton.GalleryItemButtonSize.Medium80;
            this.btnWWW.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWWW.DescriptionText = "Przeglądaj akty opublikowane w Bazie Aktów Własnych";
            this.btnWWW.HeaderText = "Baza aktów własnych (WWW)";
            this.btnWWW.Image = ((System.Drawing.Image)(resources.GetObject("btnWWW.Image")));
            this.btnWWW.Location = new System.Drawing.Point(3, 261);
            this.btnWWW.Name = "btnWWW";
            this.btnWWW.ShowSimpleText = false;
            this.btnWWW.Size = new System.Drawing.Size(349, 73);
            this.btnWWW.TabIndex = 31;
            this.btnWWW.Click += new System.EventHandler(this.btnWWW_Click);
            // 
            // btnPublishPdfFile
            // 
            this.btnPublishPdfFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPublishPdfFile.BackColor = System.Drawing.Color.Transparent;
            this.btnPublishPdfFile.ButtonImageSize = System.Windows.Forms.GalleryItemButton.GalleryItemButtonSize.Medium80;
            this.btnPublishPdfFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPublishPdfFile.DescriptionText = "Opublikuj akt prawny w innym formacie np: PDF ";
            this.btnPublishPdfFile.HeaderText = "Publikacja aktu w innych formatach";
            this.btnPublishPdfFile.Image = ((System.Drawing.Image)(resources.GetObject("btnPublishPdfFile.Image")));
            this.btnPublishPdfFile.Location = new System.Drawing.Point(358, 33);
            this.btnPublishPdfFile.Name = "btnPublishPdfFile";
            this.btnPublishPdfFile.ShowSimpleText = false;
            this.btnPublishPdfFile.Size = new System.Drawing.Size(351, 78);
            this.btnPublishPdfFile.TabIndex = 35;
            this.btnPublishPdfFile.Click += new System.EventHandler(this.btnPublishPdfFile_Click);
            // 
            // lblServer
            // 
            this.lblServer.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.lblServer.AutoSize = true;
            this.lblServer.ForeColor = System.Drawing.Color.Gray;
            this.lblServer.Location = new System.Drawing.Point(-92, -131);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(67, 13);
            this.lblServer.TabIndex = 22;
            this.lblServer.Text = ".: SERVER :.";
            this.lblServer.Visible = false;
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.lblSollalorUrl);
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 627);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(1081, 31);
            // 
            // lblSollalorUrl
            // 
            this.lblSollalorUrl.Caption = "http://portal-aktow.example";
            this.lblSollalorUrl.Id = 1;
            this.lblSollalorUrl.Name = "lblSollalorUrl";
            this.lblSollalorUrl.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.lblSollalorUrl});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 2;
            this.ribbonControl1.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Always;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowQatLocationSelector = false;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(1081, 49);
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1081, 658);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "MainForm";
            this.Ribbon = this.ribbonControl1;
            this.StatusBar = this.ribbonStatusBar1;
            this.Text = "SollalorMainForm";
            this.Activated += new System.EventHandler(this.SollalorMainForm_Activated);
            this.Load += new System.EventHandler(this.SollalorMainForm_Load);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.scrollPanel.ResumeLayout(false);
            this.scrollPanel.PerformLayout();
            this.table.ResumeLayout(false);
            this.table.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
