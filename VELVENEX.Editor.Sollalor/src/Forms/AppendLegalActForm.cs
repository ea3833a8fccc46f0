using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using VELVENEX.Editor.Sollalor.Controls;
using VELVENEX.Editor.Sollalor.Data;
using VELVENEX.Editor.Sollalor.Properties;
using Solmeren.Common.Enumerations;
using Solmeren.CommonClasses;

namespace VELVENEX.Editor.Sollalor.Forms
{
    /// <summary>
    /// Formularz do publikowania dokumentów prawnych.
    /// </summary>
    /// <remarks>
    /// Formularz ten może publikować akty i projekty aktów.
    /// Typ formularza określony jest przez <see cref="FormType"/>. 
    /// </remarks>
    internal class AppendLegalActForm : XtraForm
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Panel główny formularza.
        /// </summary>
        private System.Windows.Forms.Panel panel;

        /// <summary>
        /// Panel z resztą wszystkich kontrolek (oprócz nagłówka).
        /// </summary>
        private System.Windows.Forms.Panel panelAll;

        /// <summary>
        /// Panel nagłówka.
        /// </summary>
        private System.Windows.Forms.Panel panelTop;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta Windows Forms

        /// <summary>
        /// Metoda niezbędna do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel = new System.Windows.Forms.Panel();
            this.panelAll = new System.Windows.Forms.Panel();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.BackColor = System.Drawing.Color.White;
            this.panel.Controls.Add(this.panelAll);
            this.panel.Controls.Add(this.panelTop);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(806, 562);
            this.panel.TabIndex = 0;
            // 
            // panelAll
            // 
            this.panelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAll.Location = new System.Drawing.Point(0, 96);
            this.panelAll.Name = "panelAll";
            this.panelAll.Size = new System.Drawing.Size(806, 466);
            this.panelAll.TabIndex = 1;
            // 
            // panelTop
            // 
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(806, 96);
            this.panelTop.TabIndex = 0;
            // 
            // AppendLegalActForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(806, 562);
            this.Controls.Add(this.panel);
            this.Name = "AppendLegalActForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "AppendLegalActForm";
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Typ formularza.
        /// </summary>
        public PublishType FormType { get; private set; }

        /// <summary>
        /// Nagłówek formularza.
        /// </summary>
        public SollalorHeaderControl Header { get; private set; }

        /// <summary>
        /// Kreator publikacji.
        /// </summary>
        public SollalorPublishWizardControl Wizard { get; private set; }

        /// <summary>
        /// Tworzy instancję klasy <see cref="AppendLegalActForm"/>.
        /// </summary>
        /// <remarks>
        /// Zapobiega wywołaniu konstruktora domyślnego.
        /// </remarks>
        private AppendLegalActForm()
        {
            // The private constructor only builds the layout; the public one must run as well,
            // because it creates Header and Wizard, which LoadFile and the event handlers rely on.
            InitializeComponent();

            //ustawienie ikony dla okna z zasobów
            this.Icon = Resources.SOLLALOR_ikona16x16;
        }

        /// <summary>
        /// Tworzy instancję klasy <see cref="AppendLegalActForm"/>.
        /// </summary>
        /// <param name="institution">Instytucja z której pochodzi użytkownik opublikujący projekty.</param>
        /// <param name="type">Typ publikacji dokumentu.</param>
        public AppendLegalActForm(Institution institution, PublishType type)
            : this()
        {
            this.FormType = type;
            Text = FormType == PublishType.Document ? "Publikuj akt" :  "Publikuj projekt";

            Header = new SollalorHeaderControl(institution);
            Header.Dock = DockStyle.Fill;
            panelTop.Controls.Add(Header);
            // Pumps pending messages so the header can paint before the slower wizard control is
            // built; other queued UI events may also run here.
            Application.DoEvents();

            // The form always opens the wizard in create mode; whether it publishes an act or a
            // draft act comes from the publish type.
            Wizard = new SollalorPublishWizardControl(institution, CRUD.Create, type) { Dock = DockStyle.Fill };
            Wizard.WizardCanceled += new EventHandler<EventArgs<bool>>(Wizard_WizardCanceled);
            Wizard.WizardCompleted += new EventHandler<EventArgs<string>>(Wizard_WizardCompleted);
            Wizard.BeginProgess += new EventHandler<EventArgs<string,string>>(Wizard_BeginProgess);
            Wizard.EndProgess += new EventHandler<EventArgs>(Wizard_EndProgess);
            panelAll.Controls.Add(Wizard);
        }

        public event EventHandler<EventArgs<string, string>> BeginProgess;

        public event EventHandler<EventArgs> EndProgess;

        /// <summary>
        /// Ładuje wskazany akt do kreatora publikacji.
        /// </summary>
        /// <param name="path">Ścieżka bezwzględna do pliku aktu.</param>
        public void LoadFile(string path)
        {
            // Wizard is set only by the public constructor, so calling this on an instance built
            // otherwise would fail.
            Wizard.LoadZipxData(path);
        }

        void Wizard_WizardCanceled(object sender, EventArgs<bool> e)
        {
            // e.Entity set to true means closing needs no confirmation; otherwise the user is
            // asked first, with wording that depends on whether an act or a draft act is being
            // published.
            if (e.Entity)
                Close();
            else if (VelvenexMessageBox.ShowWarningQuestion("Czy na pewno chcesz zamknąć kreatora dodawania nowego " +
                             (FormType == PublishType.Document ? "aktu prawnego" : "projektu aktu") +
                             " do bazy aktów własnych?") == DialogResult.Yes)
                Close();
        }

        void Wizard_WizardCompleted(object sender, EventArgs<string> e)
        {
            // e.Entity is put between blank lines, e.g. "Akt", empty line, the text from the
            // wizard, empty line, then the success sentence.
            VelvenexMessageBox.ShowInformation(String.Format("Akt{0}{0}{1}{0}{0}został pomyślnie opublikowany.", Environment.NewLine, e.Entity));
            Close();
        }

        void Wizard_EndProgess(object sender, System.EventArgs e)
        {
            // The wizard's progress events are passed on with this form as the sender, so
            // subscribers do not need a reference to the wizard; nothing is raised when no one
            // subscribes.
            if (EndProgess != null)
                EndProgess(this, e);
        }

        void Wizard_BeginProgess(object sender, EventArgs<string,string> e)
        {
            if (BeginProgess != null)
                BeginProgess(this, e);
        }
    }
}
