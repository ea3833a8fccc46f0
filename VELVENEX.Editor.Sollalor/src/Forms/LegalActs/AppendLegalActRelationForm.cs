/*
 * A dialog that builds one LegalActSectionRelation from a legal act (or project) the user picks
 * and a relation type chosen in a grouped combo box. The two static factories set
 * _isProjectRelation and then fill the combo, so only relation kinds that match that flag are
 * offered. The select button opens SelectLegalActForm and stores its result in legalAct. On
 * commit, IsValid checks both choices; Relation is then filled and the dialog ends with
 * DialogResult.OK, and callers read Relation after that.
 */
using Solmeren.Common.Extensions.LegalAct;
using Solmeren.WindowsForms.ControlLibrary;
using DALDADOR.Common.LegalActs.Model;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using VELVENEX.Editor.Services;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VELVENEX.Editor.Sollalor.Forms.LegalActs
{
    public class AppendLegalActRelationForm : SollalorXtraFormBase
    {

        /// <summary>
        /// Stays null until the user confirms a choice in SelectLegalActForm; IsValid blocks commit
        /// while it is null.
        /// </summary>
        private Services.DALDADOR.LegalActsService.LegalActPreview legalAct;
        private IContainer components;
        private bool _isProjectRelation;

        private SimpleButton btnSelectLegalAct;
        private SimpleButton btnCommit;
        private SimpleButton btnCancel;
        private LabelControl lblMasterLegalActName;
        private LookUpEdit cmbRelations;
        private LabelControl lblSlaveLegalActName;
        private Panel panel1;
        private GroupedComboBox cmbGrouped;

        /// <summary>
        /// Pobiera relację stworzoną w formatce. Relacja jest zawsze dodawana do MasterLegalAct
        /// </summary>
        public LegalActSectionRelation Relation { get; private set; }
        /// <summary>
        /// Private, so instances come only from the two factories. The factory's object initializer
        /// sets _isProjectRelation after this body runs, so nothing here may depend on that flag.
        /// </summary>
        private AppendLegalActRelationForm(string masterLegalActName)
        {
            InitializeComponent();

            Icon = null;

            lblMasterLegalActName.Text = masterLegalActName;
            // Fills the hidden cmbRelations with every enum value and preselects Unknown; commit
            // reads cmbGrouped, not this control.
            cmbRelations.Properties.DataSource = EnumExtensions.GetEnumValues<LegalActRelationType>();
            cmbRelations.Properties.ShowHeader = false;
            cmbRelations.Properties.ShowFooter = false;
            cmbRelations.EditValue = LegalActRelationType.Unknown;

            //Ustawianie wyświetlania wybranej wartości
            cmbRelations.Properties.DisplayFormat.FormatType = FormatType.Custom;
            cmbRelations.Properties.DisplayFormat.Format = new EnumMasterNameFormatter();
        }
        /// <summary>
        /// Dotyczy sposobu prezentowania relacji <seealso cref="LegalActRelationDescription"/> - są dwa sposoby pokazania tego samego.
        /// W przypadku tworzenia nowej relacji należy wybrać <see cref="LegalActRelationDescription.MasterName"/>
        /// </summary>
        public static AppendLegalActRelationForm AppendActRelationForm(string masterLegalActName)
        {
            // The flag must be set before InitilizeDatasource, because that method filters on it.
            var form = new AppendLegalActRelationForm(masterLegalActName)
            {
                _isProjectRelation = false
            };
            form.Text = "Tworzenie powiązania pomiedzy aktami";
            form.InitilizeDatasource();
            return form;
        }

        public static AppendLegalActRelationForm AppendProjectRelationForm(string masterLegalActName)
        {
            var form = new AppendLegalActRelationForm(masterLegalActName)
            {
                _isProjectRelation = true
            };
            form.Text = "Tworzenie powiązania pomiedzy aktem a projektem";
            form.InitilizeDatasource();
            return form;
        }

        private void InitilizeDatasource()
        {
            var relations = new ArrayList();
            foreach (LegalActRelationType value in Enum.GetValues(typeof(LegalActRelationType)))
            {
                // Keeps a value only when its kind is visible and its being a Project kind matches
                // the flag. For example, with _isProjectRelation false, only visible non-Project
                // kinds are listed, grouped by kind description.
                if(value.GetRelationKind().IsRelationKindVisable() && (value.GetRelationKind() == LegalActRelationKind.Project) == _isProjectRelation)
                {
                    relations.Add(new { Group = value.GetRelationKind().GetDescription(), Value = value, Display = value.GetMasterName() });
                }
            }
            // These member names must match the anonymous type's property names (Group, Value,
            // Display). SelectedValue then returns the LegalActRelationType itself.
            cmbGrouped.ValueMember = "Value";
            cmbGrouped.DisplayMember = "Display";
            cmbGrouped.GroupMember = "Group";
            cmbGrouped.DataSource = relations;
        }

        private bool IsValid()
        {
            if (legalAct == null)
            {
                Managers.MessageBoxController.ShowWarning("Nie wybrano aktu prawnego!");
                return false;
            }

            if (cmbGrouped.SelectedValue == null)
            {
                Managers.MessageBoxController.ShowWarning("Nie wybrano typu relacji!");
                return false;
            }


            return true;
        }

        private void cmbRelations_GetNotInListValue(object sender, GetNotInListValueEventArgs e)
        {
            if (e.IsNotNull())
            {
                try
                {
                    // Treats the record index as an enum value. If GetMasterName throws, the
                    // exception is swallowed and e.Value is left unchanged.
                    e.Value = ((LegalActRelationType)e.RecordIndex).GetMasterName();
                }
                catch { } //będzie errorek jak nie wybrano właściwej wartości. Możnaby to zablokować, ale niech user widzi, że coś nie grana w rosolu
            }
        }

        private void btnSelectLegalAct_Click(object sender, EventArgs e)
        {
            // The flag is also passed as includeProjects, so the search matches the kind of
            // relation being built.
            var selectLegalAct = new SelectLegalActForm(Services.DALDADOR.LegalActsService.LegalActsSearchMode.UnitiedSearch, includeProjects: _isProjectRelation);
            var result = selectLegalAct.ShowDialog();
            // Only Cancel returns early; any other result takes SelectedItem and shows its full
            // title.
            if (result == DialogResult.Cancel)
            {
                return;
            }

            legalAct = selectLegalAct.SelectedItem;
            lblSlaveLegalActName.Visible = true;
            lblSlaveLegalActName.Text = legalAct.FullTitle;
        }

        private void btnCommit_Click(object sender, EventArgs e)
        {
            if (IsValid())
            {
                // The cast works because ValueMember points at the enum-typed Value property.
                var type = (LegalActRelationType)cmbGrouped.SelectedValue;
                // The new relation always has SuperiorityType.Main and points at the chosen act's
                // Id and FullTitle.
                Relation = new LegalActSectionRelation(type, SuperiorityType.Main,
                    legalAct.Id, null, legalAct.FullTitle);

                Close();
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel's DialogResult is Cancel in the designer, so callers see Cancel, and
            // Relation stays null.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Later-added controls dock first, so the Top-docked controls stack as master label,
        /// grouped combo, select panel, slave label. Enter triggers btnCommit and Escape triggers
        /// btnCancel.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(AppendLegalActRelationForm));
            this.btnSelectLegalAct = new SimpleButton();
            this.btnCommit = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.lblMasterLegalActName = new LabelControl();
            this.cmbRelations = new LookUpEdit();
            this.lblSlaveLegalActName = new LabelControl();
            this.panel1 = new Panel();
            this.cmbGrouped = new GroupedComboBox();
            ((ISupportInitialize)(this.cmbRelations.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSelectLegalAct
            // 
            this.btnSelectLegalAct.Image = ((Image)(resources.GetObject("btnSelectLegalAct.Image")));
            this.btnSelectLegalAct.Location = new Point(3, 9);
            this.btnSelectLegalAct.Name = "btnSelectLegalAct";
            this.btnSelectLegalAct.Size = new Size(153, 22);
            this.btnSelectLegalAct.TabIndex = 0;
            this.btnSelectLegalAct.Text = "Wybierz akt prawny";
            this.btnSelectLegalAct.Click += new EventHandler(this.btnSelectLegalAct_Click);
            // 
            // btnCommit
            // 
            this.btnCommit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCommit.Image = ((Image)(resources.GetObject("btnCommit.Image")));
            this.btnCommit.Location = new Point(485, 248);
            this.btnCommit.Name = "btnCommit";
            this.btnCommit.Size = new Size(73, 22);
            this.btnCommit.TabIndex = 1;
            this.btnCommit.Text = "Zapisz";
            this.btnCommit.Click += new EventHandler(this.btnCommit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(564, 248);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(73, 22);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lblMasterLegalActName
            // 
            this.lblMasterLegalActName.Appearance.ForeColor = Color.Black;
            this.lblMasterLegalActName.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            this.lblMasterLegalActName.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.lblMasterLegalActName.Dock = DockStyle.Top;
            this.lblMasterLegalActName.Location = new Point(10, 10);
            this.lblMasterLegalActName.Name = "lblMasterLegalActName";
            this.lblMasterLegalActName.Padding = new Padding(10);
            this.lblMasterLegalActName.Size = new Size(639, 33);
            this.lblMasterLegalActName.TabIndex = 1;
            this.lblMasterLegalActName.Text = "MASTER";
            // 
            // cmbRelations
            // 
            this.cmbRelations.Dock = DockStyle.Bottom;
            this.cmbRelations.Location = new Point(10, 262);
            this.cmbRelations.Margin = new Padding(0);
            this.cmbRelations.Name = "cmbRelations";
            this.cmbRelations.Properties.Appearance.ForeColor = Color.Black;
            this.cmbRelations.Properties.Appearance.Options.UseForeColor = true;
            this.cmbRelations.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.cmbRelations.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("My", "Rodzaj")});
            this.cmbRelations.Properties.NullText = "";
            this.cmbRelations.Size = new Size(639, 20);
            this.cmbRelations.TabIndex = 5;
            this.cmbRelations.Visible = false;
            this.cmbRelations.GetNotInListValue += new GetNotInListValueEventHandler(this.cmbRelations_GetNotInListValue);
            // 
            // lblSlaveLegalActName
            // 
            this.lblSlaveLegalActName.Appearance.ForeColor = Color.Black;
            this.lblSlaveLegalActName.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            this.lblSlaveLegalActName.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.lblSlaveLegalActName.Dock = DockStyle.Top;
            this.lblSlaveLegalActName.Location = new Point(10, 104);
            this.lblSlaveLegalActName.Name = "lblSlaveLegalActName";
            this.lblSlaveLegalActName.Padding = new Padding(10, 10, 10, 0);
            this.lblSlaveLegalActName.Size = new Size(639, 23);
            this.lblSlaveLegalActName.TabIndex = 6;
            this.lblSlaveLegalActName.Text = "SLAVE";
            this.lblSlaveLegalActName.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSelectLegalAct);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(10, 65);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(639, 39);
            this.panel1.TabIndex = 7;
            // 
            // cmbGrouped
            // 
            this.cmbGrouped.Dock = DockStyle.Top;
            this.cmbGrouped.FormattingEnabled = true;
            this.cmbGrouped.GroupMember = "";
            this.cmbGrouped.Location = new Point(10, 43);
            this.cmbGrouped.Name = "cmbGrouped";
            this.cmbGrouped.Size = new Size(639, 22);
            this.cmbGrouped.TabIndex = 8;
            // 
            // AppendLegalActRelationForm
            // 
            this.AcceptButton = this.btnCommit;
            this.Appearance.BackColor = Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(659, 282);
            this.Controls.Add(this.lblSlaveLegalActName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCommit);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cmbRelations);
            this.Controls.Add(this.cmbGrouped);
            this.Controls.Add(this.lblMasterLegalActName);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(490, 252);
            this.Name = "AppendLegalActRelationForm";
            this.Padding = new Padding(10, 10, 10, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Tworzenie powiązania pomiędzy aktami";
            ((ISupportInitialize)(this.cmbRelations.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
