/*
 * Acts as a menu form whose tiles each open a child form (publish act or project, update or delete
 * an act, settings, organizational structure) under this form's MDI parent, passing the shared
 * institution. Only the constructor taking a file path connects to the mailbox service, fetches
 * the institution and adds the header, so the parameterless constructor leaves the institution
 * null. When a path to an existing file is given, Load opens a legal-act publishing form with that
 * file, and the first Activated brings it forward and then clears the path. Progress events from
 * child forms are re-raised by this form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Solmeren.CommonClasses;
using Solmeren.OfficeMailbox.Services;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using DevExpress.XtraEditors;
using VELVENEX.Configuration;
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Editor.Sollalor.Controls;
using VELVENEX.Editor.Sollalor.Forms.OrganizationalStructure;
using VELVENEX.Editor.Sollalor.Data;
using VELVENEX.Editor.Sollalor.Properties;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Import;
using Solmeren.Common.Enumerations;

namespace VELVENEX.Editor.Sollalor.Forms
{
    public partial class SollalorMainForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Kept from Load so that Activated can bring the same publishing form to the front.
        /// </summary>
        private AppendLegalActForm fileToPublishForm;

        #region Properties
        public string FileToPublish { get; private set; }

        internal SollalorHeaderControl Header { get; private set; }

        /// <summary>
        /// Static, so every instance shares one proxy, and each InitializeData call made while the
        /// institution is null replaces it.
        /// </summary>
        public static OfficeMailboxServiceProxy UpeServer { get; private set; }
        #endregion

        #region Events
        /// <summary>
        /// Raised with this form as sender whenever an opened publish or change form starts
        /// progress; EndProgress is relayed the same way.
        /// </summary>
        public event EventHandler<EventArgs<string, string>> BeginProgress;
        public event EventHandler<EventArgs> EndProgress;
        #endregion

        private Institution institution;

        #region Constructors
        public SollalorMainForm()
        {
            InitializeComponent();
            this.Text = "Baza Aktów Własnych";

            this.Icon = Resources.SOLLALOR_ikona16x16;
            // Hides the organizational structure tile even though the designer wires its click
            // handler.
            this.appMenuBox1.Visible = false;
        }

        public SollalorMainForm(string fileToPublish) : this() 
        {
            this.FileToPublish = fileToPublish;
            this.InitializeData();
        }
        #endregion

        #region Form handlers
        private void SollalorMainForm_Load(object sender, EventArgs e)
        {
            Application.DoEvents();
            // The file is checked again here, so a path to a missing file opens no publishing form
            // at all.
            if (FileToPublish != null && File.Exists(FileToPublish))
            {
                this.fileToPublishForm = publishDocument(PublishType.LegalAct);
                if (this.fileToPublishForm != null)
                {
                    System.Windows.Forms.Application.DoEvents();
                    this.fileToPublishForm.LoadFile(FileToPublish);
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        private void SollalorMainForm_Activated(object sender, EventArgs e)
        {
            if (FileToPublish != null && File.Exists(FileToPublish))
            {
                Application.DoEvents();
                if (fileToPublishForm != null && !fileToPublishForm.IsDisposed)
                    fileToPublishForm.Activate();

                // Clearing the path makes every later activation skip this block, so the child
                // form is pulled forward only once.
                FileToPublish = null;
            }
        }

        private void InitializeData()
        {
            if (institution == null)
            {
                RegistrationData registrationData = ConfigFile.GetRegistrationData();
                AutoLoginData autoLoginData = ConfigFile.GetAutoLoginData();

                // Proxy settings come from configuration, and authorization combines the
                // registered database name with the auto-login credentials.
                UpeServer = new OfficeMailboxServiceProxy(ConfigFile.GetProxyData().GetProxySettings(),
                    new ServiceAuthorizationData(registrationData.DbName, autoLoginData.Login, autoLoginData.EncryptedPassword));

                // Fetched once per instance because of the null guard above.
                this.institution = UpeServer.GetSender();
            }

            // Docked to the top of the panel so that it sits above the menu tiles.
            Header = new SollalorHeaderControl(institution) {Dock = DockStyle.Top};
            panel.Controls.Add(Header);

        }
        #endregion

        #region Operations on form are opened by click on items

        /// <summary>
        /// Child forms get this form's MDI parent, so they open as siblings in the same container
        /// rather than as children of this form.
        /// </summary>
        private AppendLegalActForm publishDocument(PublishType type)
        {
            AppendLegalActForm frm = new AppendLegalActForm(institution, type);
            frm.MdiParent = this.MdiParent;
            frm.BeginProgess += frm_BeginProgress;
            frm.EndProgess += frm_EndProgress;
            frm.Show();

            return frm;
        }

        private void ShowChangeLegalActForm(CRUD type)
        {
            // The CRUD value tells the change form whether it is updating or deleting an act.
            ChangeLegalActForm frm = new ChangeLegalActForm(institution, type);
            frm.MdiParent = this.MdiParent;
            frm.BeginProgess += frm_BeginProgress;
            frm.EndProgess += frm_EndProgress;
            frm.Show();
        }
        #endregion

        #region Click actions

        private void btnSettings_Click(object sender, EventArgs e)
        {
            SettingsForm frm = new SettingsForm(institution);
            frm.MdiParent = this.MdiParent;
            frm.Show();
        }
        private void btnPublishLegalAct_Click(object sender, EventArgs e)
        {
            publishDocument(PublishType.LegalAct);
        }

        private void btnPublishProject_Click(object sender, EventArgs e)
        {
            publishDocument(PublishType.Project);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            ShowChangeLegalActForm(CRUD.Update);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            ShowChangeLegalActForm(CRUD.Delete);
        }

        private void frm_EndProgress(object sender, EventArgs e)
        {
            // The null check avoids an exception when no one has subscribed to EndProgress.
            if (EndProgress != null)
                EndProgress(this, e);
        }

        private void frm_BeginProgress(object sender, EventArgs<string, string> e)
        {
            if (BeginProgress != null)
                BeginProgress(this, e);
        }

        #endregion

        #region Organization structure

        private void appMenuBox1_Click(object sender, EventArgs e)
        {
            OrganizationalStructureForm form = new OrganizationalStructureForm();
            form.MdiParent = MdiParent;
            form.Show();
        }

        #endregion
    }
}
