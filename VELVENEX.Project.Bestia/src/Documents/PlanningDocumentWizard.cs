/*
 * A modal DevExpress wizard that gathers legal-act metadata (sending institution, issuing body,
 * act type, number, status, date, title, preamble) plus a description column name, then turns a
 * PlanningDocument into a ProjectFile through PlanningDocumentController.CreateProject.
 * ShowPlanningDocumentWizard builds the form around the document. The constructor fills the
 * lookups from ConfigFile and pre-fills the fields from the document header. The dialog is then
 * shown again after each failed creation attempt, until creation succeeds or the user cancels. The
 * Document property is shared state: the issuing-body change handler uses its header to rebuild
 * the title and preamble.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Solmeren.Common.Enumerations.LegalAct;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraWizard;
using VELVENEX.Configuration;
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Project.Zipx;
using Solmeren.CommonClasses;

namespace VELVENEX.Project.Bestia.Documents
{
    internal class PlanningDocumentWizard : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraWizard.WizardControl wizard;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private WizardPage wizardPage1;
        private CompletionWizardPage completionWizardPage1;
        private TableLayoutPanel tabela;
        private LookUpEdit txtInstitution;
        private LookUpEdit txtLegalActType;
        private LookUpEdit txtLegislativeBody;
        private Label label1;
        private Label label2;
        private Label lblLegalActType;
        private Label label6;
        private Label label5;
        private Label label4;
        private TextEdit txtLegalActNumber;
        private Label label12;
        private DateEdit txtLegalActDate;
        private MemoEdit txtLegalActTitle;
        private ComboBoxEdit txtLegalActStatus;
        private PictureBox pictureBox1;
        private LabelControl lblWelcomeText;
        private WizardPage wizardPage2;
        private MemoEdit txtPreamble;
        private LabelControl labelControl1;
        private WizardPage wizardPage3;
        private PanelControl pnlCustomizeTables;
        private LabelControl labelControl2;
        private CheckEdit cbRepleaceAll;
        private CheckEdit cbOutgoesParagraph;
        private CheckEdit cbUsesParagraph;
        private CheckEdit cbIncomeParagraph;
        private CheckEdit cbRevenueParagraph;
        private CheckEdit cbChapter;
        private SimpleButton btnSelectAll;
        private LabelControl labelControl3;
        private TextEdit txtTopicCollumnName;

        /// <summary>
        /// Set only by the document constructor; txtLegislativeBody_EditValueChanged dereferences
        /// it, so a form built with the parameterless constructor leaves it null.
        /// </summary>
        public PlanningDocument Document { get; private set; }

        /// <summary>
        /// Builds the controls only; the lookups stay without data sources until the document
        /// constructor loads them.
        /// </summary>
        public PlanningDocumentWizard()
        {
            InitializeComponent();
        }

        public PlanningDocumentWizard(PlanningDocument document)
            : this()
        {
            // Assigned before LoadLegislativeBodies, because that method sets
            // txtLegislativeBody.EditValue and the EditValueChanged handler reads Document.Header.
            Document = document;
            Text = Application.ProductName;
            Icon = Properties.Resources.Bestia;
            lblWelcomeText.Text = "Witamy w kreatorze importu dokumentu planistycznego XML.\r\nDokument ten należy utworzyć w programie Besti@. W szczególności może być uchwała budżetowa.\r\nModuł importu został opracowany w oparciu o dokumenty \"Opis formatu wymiany danych dla sprawozdań budżetowych zbiorczych i jednostkowych oraz danych z uchwał budżetowych\" oraz \"Format wymiany danych dla dokumentu planistycznego\". \r\nWiecej informacji na temat opcji eksportu dokumentów planistycznych do formatu XML mozna znaleźć w dokumentacji programu Besti@.";
            // Each loader throws ArgumentNullException when its configuration list is null or
            // empty, so construction fails without either an institution or an issuing body.
            LoadInstitutions();
            LoadLegislativeBodies();
            LoadLegalActTypes();
            // DateTime.MinValue means "not set". The binding-force date wins, the creation date is
            // the fallback, and with neither the editor keeps the null value from the designer.
            if (document.Header.DateOfBindingForce != DateTime.MinValue)
            {
                txtLegalActDate.EditValue = document.Header.DateOfBindingForce;
            }
            if (txtLegalActDate.EditValue == null && document.Header.CreateDate != DateTime.MinValue)
            {
                txtLegalActDate.EditValue = document.Header.CreateDate;
            }
            if (document.Header.Number != null)
            {
                txtLegalActNumber.EditValue = document.Header.Number;
            }
            // Kind is matched against the lookup's ValueMember "Oid", not against the displayed
            // name.
            txtLegalActType.EditValue = document.Header.Kind;
            if (txtLegislativeBody.EditValue == null)
            {
                throw new Exception("Nie znaleziono żadnych organów wydających.\r\nUzupełnij dane w oknie \"Opcje Programu\" -> \"Organy wydające\"");
            }
            LegislativeBodyData legislativeBody = txtLegislativeBody.EditValue as LegislativeBodyData;
            // The same title and preamble computation runs again whenever the issuing body
            // changes.
            txtLegalActTitle.EditValue = document.Header.GetTitle(legislativeBody);
            txtPreamble.EditValue = document.Header.GetPreamble(legislativeBody);
        }

        /// <summary>
        /// Returns null if the document is null or the user cancels. After an exception the same
        /// form instance is shown again, so the user's entries survive for correction.
        /// </summary>
        public static ProjectFile ShowPlanningDocumentWizard(PlanningDocument document)
        {
            ProjectFile result = null;
            if (document != null)
            {
                using (PlanningDocumentWizard form = new PlanningDocumentWizard(document))
                {
                    // The wait splash is hidden while the modal dialog is up and shown again only
                    // around the creation call.
                    Solmeren.WindowsForms.Splash.WaitForm.Hide();
                    while (form.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            Solmeren.WindowsForms.Splash.WaitForm.Show();
                            LegislativeBodyData legislativeBody = form.txtLegislativeBody.EditValue as LegislativeBodyData;
                            InstitutionData institution = form.txtInstitution.EditValue as InstitutionData;
                            // This static setting must be assigned before CreateProject, since it
                            // is process-wide state rather than an argument.
                            PlanningDocumentController.DescriptionColumnName = form.txtTopicCollumnName.Text;
                            // The act type round-trips through ToString and Enum.Parse, from the
                            // Oid value member back to LegalActType. A null type or status
                            // selection throws inside the try, the error is displayed, and the
                            // loop re-shows the dialog. All six DictionaryReplacement flags take
                            // the single cbRepleaceAll value.
                            result = PlanningDocumentController.CreateProject(legislativeBody,
                                                             institution,
                                                             (LegalActType)Enum.Parse(typeof(LegalActType), form.txtLegalActType.EditValue.ToString()),
                                                             form.txtLegalActNumber.Text,
                                                             form.txtLegalActStatus.EditValue.ToString(),
                                                             form.txtLegalActTitle.Text,
                                                             form.txtLegalActDate.DateTime,
                                                             form.txtPreamble.Text,
                                                             document,
                                                             new DictionaryReplacement() { Chapter = form.cbRepleaceAll.Checked,
                                                                                           Division = form.cbRepleaceAll.Checked,
                                                                                           IncomeParagraph = form.cbRepleaceAll.Checked,
                                                                                           OutgoesParagraph = form.cbRepleaceAll.Checked,
                                                                                           RevenueParagraph = form.cbRepleaceAll.Checked,
                                                                                           UsesParagraph = form.cbRepleaceAll.Checked });
                            // Leaving the loop only on success keeps result null unless a project
                            // was actually created.
                            break;
                        }
                        catch (Exception err)
                        {
                            VelvenexMessageBox.ShowException(err);
                        }
                    }
                }
            }
            return result;
        }

        private void LoadLegalActTypes()
        {
            // The designer defines the columns as Oid then Name, so SortColumnIndex 1 sorts by
            // Name.
            txtLegalActType.Properties.DataSource = typeof(LegalActType).GetEnumTable(true, new string[0]);
            txtLegalActType.Properties.DisplayMember = "Name";
            txtLegalActType.Properties.ValueMember = "Oid";
            txtLegalActType.Properties.SortColumnIndex = 1;
        }

        private void LoadLegislativeBodies()
        {
            // The array is copied into a List to act as the data source. The first entry becomes
            // the default selection, which also triggers title and preamble generation.
            var legBodies = ConfigFile.GetLegislativeBodyData();
            if (legBodies != null && legBodies.Length > 0)
            {
                var data = new List<LegislativeBodyData>();
                data.AddRange(legBodies);
                txtLegislativeBody.Properties.DataSource = data;
                txtLegislativeBody.EditValue = legBodies[0];
            }
            else throw new ArgumentNullException("Organ wydający");
        }

        private void LoadInstitutions()
        {
            // Same pattern as the issuing bodies: copy to a List, preselect the first entry, throw
            // when none exist.
            var institutions = ConfigFile.GetInstitutionData();
            if (institutions != null && institutions.Length > 0)
            {
                var data = new List<InstitutionData>();
                data.AddRange(institutions);
                txtInstitution.Properties.DataSource = data;
                txtInstitution.EditValue = institutions[0];
            }
            else throw new ArgumentNullException("Instytucja przekazująca");
        }

        /// <summary>
        /// The caption toggles between the two texts, while each CheckEdit in the panel is inverted
        /// rather than set, and that includes cbRepleaceAll. Example: cbRepleaceAll checked and the
        /// others unchecked gives cbRepleaceAll unchecked and the other five checked.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            if (btnSelectAll.Text == "Zaznacz wszystko")
            {
                btnSelectAll.Text = "Odznacz wszystko";
            }
            else
            {
                btnSelectAll.Text = "Zaznacz wszystko";
            }
            foreach (object obj in pnlCustomizeTables.Controls)
            {
                if (obj is DevExpress.XtraEditors.CheckEdit)
                {
                    (obj as CheckEdit).Checked = !(obj as CheckEdit).Checked;
                }
            }
        }

        /// <summary>
        /// Overwrites any manual edits to the title and preamble with values generated for the
        /// newly chosen body. A null selection passes null to GetTitle and GetPreamble.
        /// </summary>
        private void txtLegislativeBody_EditValueChanged(object sender, System.EventArgs e)
        {
            LegislativeBodyData legislativeBody = txtLegislativeBody.EditValue as LegislativeBodyData;
            txtLegalActTitle.EditValue = Document.Header.GetTitle(legislativeBody);
            txtPreamble.EditValue = Document.Header.GetPreamble(legislativeBody);
        }

        /// <summary>
        /// Releases the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The wizard pages run in order: welcome, act metadata, preamble, table customization,
        /// completion. On the metadata page, the 13-row layout gives its only percentage row (row
        /// 6) to the title memo. The per-element checkboxes and the select-all button start hidden.
        /// The status combo defaults to "projekt" and cannot be typed into, and the description
        /// column name defaults to "Temat".
        /// </summary>
        private void InitializeComponent()
        {
            this.wizard = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.lblWelcomeText = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.wizardPage1 = new DevExpress.XtraWizard.WizardPage();
            this.tabela = new System.Windows.Forms.TableLayoutPanel();
            this.txtInstitution = new DevExpress.XtraEditors.LookUpEdit();
            this.txtLegalActType = new DevExpress.XtraEditors.LookUpEdit();
            this.txtLegislativeBody = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblLegalActType = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtLegalActNumber = new DevExpress.XtraEditors.TextEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.txtLegalActDate = new DevExpress.XtraEditors.DateEdit();
            this.txtLegalActTitle = new DevExpress.XtraEditors.MemoEdit();
            this.txtLegalActStatus = new DevExpress.XtraEditors.ComboBoxEdit();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.wizardPage2 = new DevExpress.XtraWizard.WizardPage();
            this.txtPreamble = new DevExpress.XtraEditors.MemoEdit();
            this.wizardPage3 = new DevExpress.XtraWizard.WizardPage();
            this.pnlCustomizeTables = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtTopicCollumnName = new DevExpress.XtraEditors.TextEdit();
            this.btnSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.cbOutgoesParagraph = new DevExpress.XtraEditors.CheckEdit();
            this.cbUsesParagraph = new DevExpress.XtraEditors.CheckEdit();
            this.cbIncomeParagraph = new DevExpress.XtraEditors.CheckEdit();
            this.cbRevenueParagraph = new DevExpress.XtraEditors.CheckEdit();
            this.cbChapter = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.cbRepleaceAll = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.wizard)).BeginInit();
            this.wizard.SuspendLayout();
            this.welcomeWizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.tabela.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstitution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegislativeBody.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActStatus.Properties)).BeginInit();
            this.completionWizardPage1.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPreamble.Properties)).BeginInit();
            this.wizardPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCustomizeTables)).BeginInit();
            this.pnlCustomizeTables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTopicCollumnName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOutgoesParagraph.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUsesParagraph.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIncomeParagraph.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRevenueParagraph.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbChapter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRepleaceAll.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizard
            // 
            this.wizard.CancelText = "Anuluj";
            this.wizard.Controls.Add(this.welcomeWizardPage1);
            this.wizard.Controls.Add(this.wizardPage1);
            this.wizard.Controls.Add(this.wizardPage2);
            this.wizard.Controls.Add(this.wizardPage3);
            this.wizard.Controls.Add(this.completionWizardPage1);
            this.wizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard.FinishText = "Zakończ";
            this.wizard.HelpText = "&Pomoc";
            this.wizard.Location = new System.Drawing.Point(0, 0);
            this.wizard.Name = "wizard";
            this.wizard.NextText = "&Dalej >";
            this.wizard.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPage1,
            this.wizardPage2,
            this.wizardPage3,
            this.completionWizardPage1});
            this.wizard.PreviousText = "< &Wstecz";
            this.wizard.Size = new System.Drawing.Size(745, 570);
            this.wizard.Text = "Importowanie dokumentu planistycznego programu Besti@ ™";
            this.wizard.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Controls.Add(this.lblWelcomeText);
            this.welcomeWizardPage1.Controls.Add(this.pictureBox1);
            this.welcomeWizardPage1.IntroductionText = "";
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.ProceedText = "";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(685, 408);
            this.welcomeWizardPage1.Text = "Witamy";
            // 
            // lblWelcomeText
            // 
            this.lblWelcomeText.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblWelcomeText.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblWelcomeText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblWelcomeText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWelcomeText.Location = new System.Drawing.Point(0, 0);
            this.lblWelcomeText.Name = "lblWelcomeText";
            this.lblWelcomeText.Size = new System.Drawing.Size(685, 160);
            this.lblWelcomeText.TabIndex = 2;
            this.lblWelcomeText.Text = "labelControl1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureBox1.Image = global::VELVENEX.Project.Bestia.Properties.Resources.EksportBestia;
            this.pictureBox1.Location = new System.Drawing.Point(0, 160);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(685, 248);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // wizardPage1
            // 
            this.wizardPage1.Controls.Add(this.tabela);
            this.wizardPage1.DescriptionText = "";
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Size = new System.Drawing.Size(685, 408);
            this.wizardPage1.Text = "Tworzenie metryki aktu prawnego";
            // 
            // tabela
            // 
            this.tabela.BackColor = System.Drawing.Color.Transparent;
            this.tabela.ColumnCount = 2;
            this.tabela.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tabela.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tabela.Controls.Add(this.txtInstitution, 1, 0);
            this.tabela.Controls.Add(this.txtLegalActType, 1, 2);
            this.tabela.Controls.Add(this.txtLegislativeBody, 1, 1);
            this.tabela.Controls.Add(this.label1, 0, 0);
            this.tabela.Controls.Add(this.label2, 0, 1);
            this.tabela.Controls.Add(this.lblLegalActType, 0, 2);
            this.tabela.Controls.Add(this.label6, 0, 6);
            this.tabela.Controls.Add(this.label5, 0, 5);
            this.tabela.Controls.Add(this.label4, 0, 4);
            this.tabela.Controls.Add(this.txtLegalActNumber, 1, 3);
            this.tabela.Controls.Add(this.label12, 0, 3);
            this.tabela.Controls.Add(this.txtLegalActDate, 1, 5);
            this.tabela.Controls.Add(this.txtLegalActTitle, 1, 6);
            this.tabela.Controls.Add(this.txtLegalActStatus, 1, 4);
            this.tabela.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabela.Location = new System.Drawing.Point(0, 0);
            this.tabela.Name = "tabela";
            this.tabela.RowCount = 13;
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabela.Size = new System.Drawing.Size(685, 408);
            this.tabela.TabIndex = 4;
            // 
            // txtInstitution
            // 
            this.txtInstitution.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInstitution.Location = new System.Drawing.Point(164, 3);
            this.txtInstitution.Name = "txtInstitution";
            this.txtInstitution.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtInstitution.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("InstitutionName", "Nazwa instytucji przekazującej")});
            this.txtInstitution.Properties.DisplayMember = "InstitutionName";
            this.txtInstitution.Properties.NullText = "<Wybierz>";
            this.txtInstitution.Size = new System.Drawing.Size(518, 20);
            this.txtInstitution.TabIndex = 0;
            // 
            // txtLegalActType
            // 
            this.txtLegalActType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLegalActType.Location = new System.Drawing.Point(164, 55);
            this.txtLegalActType.Name = "txtLegalActType";
            this.txtLegalActType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtLegalActType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Oid", "ID"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Nazwa")});
            this.txtLegalActType.Properties.NullText = "<Wybierz>";
            this.txtLegalActType.Size = new System.Drawing.Size(518, 20);
            this.txtLegalActType.TabIndex = 2;
            // 
            // txtLegislativeBody
            // 
            this.txtLegislativeBody.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLegislativeBody.Location = new System.Drawing.Point(164, 29);
            this.txtLegislativeBody.Name = "txtLegislativeBody";
            this.txtLegislativeBody.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtLegislativeBody.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("NameNominative", "Nazwa organu wydającego")});
            this.txtLegislativeBody.Properties.DisplayMember = "NameNominative";
            this.txtLegislativeBody.Properties.NullText = "<Wybierz>";
            this.txtLegislativeBody.Size = new System.Drawing.Size(518, 20);
            this.txtLegislativeBody.TabIndex = 1;
            this.txtLegislativeBody.EditValueChanged += new System.EventHandler(this.txtLegislativeBody_EditValueChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Instytucja przekazująca";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(155, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Nazwa organu wydającego akt";
            // 
            // lblLegalActType
            // 
            this.lblLegalActType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblLegalActType.AutoSize = true;
            this.lblLegalActType.Location = new System.Drawing.Point(3, 58);
            this.lblLegalActType.Name = "lblLegalActType";
            this.lblLegalActType.Size = new System.Drawing.Size(100, 13);
            this.lblLegalActType.TabIndex = 2;
            this.lblLegalActType.Text = "Typ aktu prawnego";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 156);
            this.label6.Name = "label6";
            this.label6.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label6.Size = new System.Drawing.Size(56, 16);
            this.label6.TabIndex = 5;
            this.label6.Text = "Tytuł aktu";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 136);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Data aktu";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 110);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Status aktu";
            // 
            // txtLegalActNumber
            // 
            this.txtLegalActNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLegalActNumber.Location = new System.Drawing.Point(164, 81);
            this.txtLegalActNumber.Name = "txtLegalActNumber";
            this.txtLegalActNumber.Size = new System.Drawing.Size(518, 20);
            this.txtLegalActNumber.TabIndex = 3;
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 84);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(113, 13);
            this.label12.TabIndex = 15;
            this.label12.Text = "Numer aktu prawnego";
            // 
            // txtLegalActDate
            // 
            this.txtLegalActDate.EditValue = null;
            this.txtLegalActDate.Location = new System.Drawing.Point(164, 133);
            this.txtLegalActDate.Name = "txtLegalActDate";
            this.txtLegalActDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtLegalActDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtLegalActDate.Size = new System.Drawing.Size(149, 20);
            this.txtLegalActDate.TabIndex = 5;
            // 
            // txtLegalActTitle
            // 
            this.txtLegalActTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLegalActTitle.Location = new System.Drawing.Point(164, 159);
            this.txtLegalActTitle.Name = "txtLegalActTitle";
            this.txtLegalActTitle.Size = new System.Drawing.Size(518, 246);
            this.txtLegalActTitle.TabIndex = 6;
            // 
            // txtLegalActStatus
            // 
            this.txtLegalActStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLegalActStatus.EditValue = "projekt";
            this.txtLegalActStatus.Location = new System.Drawing.Point(164, 107);
            this.txtLegalActStatus.Name = "txtLegalActStatus";
            this.txtLegalActStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtLegalActStatus.Properties.Items.AddRange(new object[] {
            "projekt",
            "uchwalony",
            "przyjety",
            "ogloszony"});
            this.txtLegalActStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.txtLegalActStatus.Size = new System.Drawing.Size(518, 20);
            this.txtLegalActStatus.TabIndex = 4;
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Controls.Add(this.labelControl1);
            this.completionWizardPage1.FinishText = "Zakończ";
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.ProceedText = "";
            this.completionWizardPage1.Size = new System.Drawing.Size(685, 408);
            this.completionWizardPage1.Text = "Zakończono";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(0, 0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(685, 408);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Zakończono proces zbierania informacji niezbednych do wykonania importu.";
            // 
            // wizardPage2
            // 
            this.wizardPage2.Controls.Add(this.txtPreamble);
            this.wizardPage2.DescriptionText = "";
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Size = new System.Drawing.Size(685, 408);
            this.wizardPage2.Text = "Podstawa prawna";
            // 
            // txtPreamble
            // 
            this.txtPreamble.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPreamble.EditValue = "na podstawie ... uchwala się co nastepuje:";
            this.txtPreamble.Location = new System.Drawing.Point(0, 0);
            this.txtPreamble.Name = "txtPreamble";
            this.txtPreamble.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtPreamble.Properties.Appearance.Options.UseFont = true;
            this.txtPreamble.Size = new System.Drawing.Size(685, 408);
            this.txtPreamble.TabIndex = 0;
            // 
            // wizardPage3
            // 
            this.wizardPage3.Controls.Add(this.pnlCustomizeTables);
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Size = new System.Drawing.Size(685, 408);
            this.wizardPage3.Text = "Dostosowanie tabeli";
            // 
            // pnlCustomizeTables
            // 
            this.pnlCustomizeTables.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlCustomizeTables.Appearance.Options.UseBackColor = true;
            this.pnlCustomizeTables.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlCustomizeTables.Controls.Add(this.labelControl3);
            this.pnlCustomizeTables.Controls.Add(this.txtTopicCollumnName);
            this.pnlCustomizeTables.Controls.Add(this.btnSelectAll);
            this.pnlCustomizeTables.Controls.Add(this.cbOutgoesParagraph);
            this.pnlCustomizeTables.Controls.Add(this.cbUsesParagraph);
            this.pnlCustomizeTables.Controls.Add(this.cbIncomeParagraph);
            this.pnlCustomizeTables.Controls.Add(this.cbRevenueParagraph);
            this.pnlCustomizeTables.Controls.Add(this.cbChapter);
            this.pnlCustomizeTables.Controls.Add(this.labelControl2);
            this.pnlCustomizeTables.Controls.Add(this.cbRepleaceAll);
            this.pnlCustomizeTables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCustomizeTables.Location = new System.Drawing.Point(0, 0);
            this.pnlCustomizeTables.Name = "pnlCustomizeTables";
            this.pnlCustomizeTables.Size = new System.Drawing.Size(685, 408);
            this.pnlCustomizeTables.TabIndex = 0;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(37, 75);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(156, 13);
            this.labelControl3.TabIndex = 9;
            this.labelControl3.Text = "Nazwa kolumny słownika symboli";
            // 
            // txtTopicCollumnName
            // 
            this.txtTopicCollumnName.EditValue = "Temat";
            this.txtTopicCollumnName.Location = new System.Drawing.Point(37, 94);
            this.txtTopicCollumnName.Name = "txtTopicCollumnName";
            this.txtTopicCollumnName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtTopicCollumnName.Properties.Appearance.Options.UseFont = true;
            this.txtTopicCollumnName.Size = new System.Drawing.Size(171, 20);
            this.txtTopicCollumnName.TabIndex = 8;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectAll.Location = new System.Drawing.Point(13, 372);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(107, 23);
            this.btnSelectAll.TabIndex = 7;
            this.btnSelectAll.Text = "Zaznacz wszystko";
            this.btnSelectAll.Visible = false;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // cbOutgoesParagraph
            // 
            this.cbOutgoesParagraph.Location = new System.Drawing.Point(495, 363);
            this.cbOutgoesParagraph.Name = "cbOutgoesParagraph";
            this.cbOutgoesParagraph.Properties.Caption = "Paragrafy wydatkowe";
            this.cbOutgoesParagraph.Size = new System.Drawing.Size(155, 19);
            this.cbOutgoesParagraph.TabIndex = 6;
            this.cbOutgoesParagraph.Visible = false;
            // 
            // cbUsesParagraph
            // 
            this.cbUsesParagraph.Location = new System.Drawing.Point(495, 338);
            this.cbUsesParagraph.Name = "cbUsesParagraph";
            this.cbUsesParagraph.Properties.Caption = "Paragrafy rozchodowe";
            this.cbUsesParagraph.Size = new System.Drawing.Size(155, 19);
            this.cbUsesParagraph.TabIndex = 5;
            this.cbUsesParagraph.Visible = false;
            // 
            // cbIncomeParagraph
            // 
            this.cbIncomeParagraph.Location = new System.Drawing.Point(495, 313);
            this.cbIncomeParagraph.Name = "cbIncomeParagraph";
            this.cbIncomeParagraph.Properties.Caption = "Paragrafy przychodowe";
            this.cbIncomeParagraph.Size = new System.Drawing.Size(155, 19);
            this.cbIncomeParagraph.TabIndex = 4;
            this.cbIncomeParagraph.Visible = false;
            // 
            // cbRevenueParagraph
            // 
            this.cbRevenueParagraph.Location = new System.Drawing.Point(495, 288);
            this.cbRevenueParagraph.Name = "cbRevenueParagraph";
            this.cbRevenueParagraph.Properties.Caption = "Paragrafy dochodowe";
            this.cbRevenueParagraph.Size = new System.Drawing.Size(155, 19);
            this.cbRevenueParagraph.TabIndex = 3;
            this.cbRevenueParagraph.Visible = false;
            // 
            // cbChapter
            // 
            this.cbChapter.Location = new System.Drawing.Point(495, 263);
            this.cbChapter.Name = "cbChapter";
            this.cbChapter.Properties.Caption = "Rozdział";
            this.cbChapter.Size = new System.Drawing.Size(75, 19);
            this.cbChapter.TabIndex = 2;
            this.cbChapter.Visible = false;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(13, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(331, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Zamiast symboli wstaw tekst ze słownika dla wskazanych elementów.";
            // 
            // cbRepleaceAll
            // 
            this.cbRepleaceAll.Location = new System.Drawing.Point(35, 40);
            this.cbRepleaceAll.Name = "cbRepleaceAll";
            this.cbRepleaceAll.Properties.Caption = "Zamień tytuły paragrafów";
            this.cbRepleaceAll.Size = new System.Drawing.Size(173, 19);
            this.cbRepleaceAll.TabIndex = 0;
            // 
            // PlanningDocumentWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(745, 570);
            this.Controls.Add(this.wizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PlanningDocumentWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PlanningDocumentWizard";
            ((System.ComponentModel.ISupportInitialize)(this.wizard)).EndInit();
            this.wizard.ResumeLayout(false);
            this.welcomeWizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.tabela.ResumeLayout(false);
            this.tabela.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstitution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegislativeBody.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActStatus.Properties)).EndInit();
            this.completionWizardPage1.ResumeLayout(false);
            this.wizardPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPreamble.Properties)).EndInit();
            this.wizardPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlCustomizeTables)).EndInit();
            this.pnlCustomizeTables.ResumeLayout(false);
            this.pnlCustomizeTables.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTopicCollumnName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOutgoesParagraph.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUsesParagraph.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIncomeParagraph.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRevenueParagraph.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbChapter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRepleaceAll.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
