/*
 * A dialog that either creates a new index keyword under an optional parent or renames an existing
 * one, through LegalActsServiceProxy. The constructor picks the mode from isEdit: edit mode keeps
 * the given keyword, shows the update button and hides the visibility group, while add mode keeps
 * the given keyword as the parent and copies its visibility flags into the checkboxes. Each button
 * handler runs Save or Update, shows a warning on failure and closes the dialog with OK only on
 * success, after which callers read Keyword.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService;
using Solmeren.Common;
using Solmeren.Common.Enumerations;
using VELVENEX.Editor.Services;

namespace VELVENEX.Editor.Sollalor.Forms
{
    public class AppendKeywordForm : XtraForm
    {
        /// <summary>
        /// Set only in add mode; when null, the new keyword is saved with an empty ParentGuid.
        /// </summary>
        private Keyword parent = null;
        /// <summary>
        /// In edit mode this is the caller's own instance; in add mode it stays null until the
        /// service returns a created keyword.
        /// </summary>
        public Keyword Keyword { get; private set; }

        public AppendKeywordForm(Keyword keyword, bool isEdit)
        {
            InitializeComponent();

            // Only one commit button is shown per mode; btnCancel stays visible and closes the
            // form with Cancel through its designer-set DialogResult.
            btnUpdate.Visible = isEdit;
            btnOk.Visible = !isEdit;

            // The designer label texts are overwritten at runtime with the TerritorialDistrictType
            // descriptions.
            lblDistrict.Text = TerritorialDistrictType.LevelFive.GetDescription();
            lblDistrictTown.Text = TerritorialDistrictType.LevelFour.GetDescription();
            lblGovernor.Text = TerritorialDistrictType.LevelSeven.GetDescription();
            lblMunicipality.Text = TerritorialDistrictType.LevelTwo.GetDescription();
            lblOther.Text = TerritorialDistrictType.LevelEight.GetDescription();
            lblParish.Text = TerritorialDistrictType.LevelOne.GetDescription();
            lblProvince.Text = TerritorialDistrictType.LevelSix.GetDescription();
            lblTownAndCommune.Text = TerritorialDistrictType.LevelThree.GetDescription();

            if (isEdit)
            {
                Keyword = keyword;
                txtName.Text = keyword.Name;
                // The form is shortened by the group's height so that hiding it leaves no blank
                // area; visibility flags are not edited in this mode, and Update sends only the
                // new name.
                this.Height = this.Height - gcVisibility.Height;
                gcVisibility.Visible = false;
            }
            else
            {
                parent = keyword;
                // keyword may be null here, for a top-level keyword; the checkboxes then keep
                // their designer default of checked.
                PopulateVisibility(keyword);
            }
        }


        /// <summary>
        /// Copies the parent's flags so a new child starts with the same visibility, which the user
        /// can still change before saving.
        /// </summary>
        private void PopulateVisibility(Keyword keyword)
        {
            if (keyword != null)
            {
                cbxIsDistrict.Checked = keyword.IsDistrictVisible;
                cbxIsDistrictTown.Checked = keyword.IsDistrictTownVisible;
                cbxIsGovernor.Checked = keyword.IsGovernorVisible;
                cbxIsParish.Checked = keyword.IsParishVisible;
                cbxIsMunicipality.Checked = keyword.IsMunicipalityVisible;
                cbxIsOther.Checked = keyword.IsOtherVisible;
                cbxIsParish.Checked = keyword.IsParishVisible;
                cbxIsProvince.Checked = keyword.IsProvinceVisible;
                cbxIsTownAndCommune.Checked = keyword.IsTownAndCommuneVisible;
            }
        }

        /// <summary>
        /// An empty name is rejected before any service call. The service returns the created
        /// keyword or null, and Keyword is assigned only on success, so after a failed save it is
        /// still null.
        /// </summary>
        private ActionResult Save()
        {
            if (string.IsNullOrEmpty(txtName.Text))
                return ActionResult.CreateError("Nie podano hasła skorowidza!");

            var k = new Keyword()
            {
                Name = txtName.Text,
                Type = KeywordType.UNDEFINED,
                ParentGuid = parent == null ? new Guid?() : parent.Guid,
                IsDistrictTownVisible = cbxIsDistrictTown.Checked,
                IsDistrictVisible = cbxIsDistrict.Checked,
                IsGovernorVisible = cbxIsGovernor.Checked,
                IsMunicipalityVisible = cbxIsMunicipality.Checked,
                IsOtherVisible = cbxIsOther.Checked,
                IsParishVisible = cbxIsParish.Checked,
                IsProvinceVisible = cbxIsProvince.Checked,
                IsTownAndCommuneVisible = cbxIsTownAndCommune.Checked
            };

            var res = LegalActsServiceProxy.Instance.CreateKeyword(k);
            if (res == null)
                return ActionResult.CreateError("Nie udało się stworzyć hasła skorowidza!");

            this.Keyword = res;
            return ActionResult.CreateSuccess();
        }


        /// <summary>
        /// The name is changed on the shared Keyword instance before the call and restored if the
        /// service returns null, so a rejected name does not stay on the caller's object.
        /// </summary>
        private ActionResult Update()
        {
            if (string.IsNullOrEmpty(txtName.Text))
                return ActionResult.CreateError("Nie podano hasła skorowidza!");

            var oldName = Keyword.Name;
            Keyword.Name = txtName.Text;

            var result = LegalActsServiceProxy.Instance.UpdateKeyword(Keyword);
            if (result == null)
            {
                Keyword.Name = oldName;
                return ActionResult.CreateError("Nie udało się uaktualnić hasła skorowidza!");
            }

            return ActionResult.CreateSuccess();
        }


        /// <summary>
        /// On failure the dialog stays open so the user can correct the input and retry; setting
        /// DialogResult to OK closes it.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            var result = Save();
            if (!result.Success)
            {
                VelvenexMessageBox.ShowWarning(result.Message);
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Mirrors btnOk_Click for edit mode, with Update in place of Save.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            var result = Update();
            if (!result.Success)
            {
                VelvenexMessageBox.ShowWarning(result.Message);
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }


        #region IDisposable Support
        
        /// <summary>
        /// The designer container is disposed only when disposing from code and when it was
        /// created, then the base form cleans up.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
                components.Dispose();
            base.Dispose( disposing );
        }
        
        #endregion


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.cbxIsParish = new DevExpress.XtraEditors.CheckEdit();
            this.cbxIsMunicipality = new DevExpress.XtraEditors.CheckEdit();
            this.cbxIsTownAndCommune = new DevExpress.XtraEditors.CheckEdit();
            this.cbxIsDistrictTown = new DevExpress.XtraEditors.CheckEdit();
            this.cbxIsDistrict = new DevExpress.XtraEditors.CheckEdit();
            this.cbxIsProvince = new DevExpress.XtraEditors.CheckEdit();
            this.cbxIsGovernor = new DevExpress.XtraEditors.CheckEdit();
            this.cbxIsOther = new DevExpress.XtraEditors.CheckEdit();
            this.lblParish = new System.Windows.Forms.Label();
            this.lblMunicipality = new System.Windows.Forms.Label();
            this.lblTownAndCommune = new System.Windows.Forms.Label();
            this.lblDistrictTown = new System.Windows.Forms.Label();
            this.lblDistrict = new System.Windows.Forms.Label();
            this.lblProvince = new System.Windows.Forms.Label();
            this.lblGovernor = new System.Windows.Forms.Label();
            this.lblOther = new System.Windows.Forms.Label();
            this.gcVisibility = new DevExpress.XtraEditors.GroupControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxIsParish.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxIsMunicipality.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxIsTownAndCommune.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxIsDistrictTown.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxIsDistrict.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxIsProvince.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxIsGovernor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxIsOther.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcVisibility)).BeginInit();
            this.gcVisibility.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Controls.Add(this.btnUpdate);
            this.flowLayoutPanel1.Controls.Add(this.btnOk);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(248, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 5, 5, 0);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(260, 37);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(177, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Anuluj";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.Location = new System.Drawing.Point(96, 8);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 3;
            this.btnUpdate.Text = "&Uaktualnij";
            this.btnUpdate.Visible = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(15, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "&Zapisz";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.flowLayoutPanel1);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(5, 306);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(508, 37);
            this.pnlButtons.TabIndex = 9;
            // 
            // cbxIsParish
            // 
            this.cbxIsParish.EditValue = true;
            this.cbxIsParish.Location = new System.Drawing.Point(175, 28);
            this.cbxIsParish.Name = "cbxIsParish";
            this.cbxIsParish.Properties.Caption = "";
            this.cbxIsParish.Size = new System.Drawing.Size(75, 19);
            this.cbxIsParish.TabIndex = 14;
            // 
            // cbxIsMunicipality
            // 
            this.cbxIsMunicipality.EditValue = true;
            this.cbxIsMunicipality.Location = new System.Drawing.Point(175, 53);
            this.cbxIsMunicipality.Name = "cbxIsMunicipality";
            this.cbxIsMunicipality.Properties.Caption = "";
            this.cbxIsMunicipality.Size = new System.Drawing.Size(75, 19);
            this.cbxIsMunicipality.TabIndex = 23;
            // 
            // cbxIsTownAndCommune
            // 
            this.cbxIsTownAndCommune.EditValue = true;
            this.cbxIsTownAndCommune.Location = new System.Drawing.Point(175, 78);
            this.cbxIsTownAndCommune.Name = "cbxIsTownAndCommune";
            this.cbxIsTownAndCommune.Properties.Caption = "";
            this.cbxIsTownAndCommune.Size = new System.Drawing.Size(75, 19);
            this.cbxIsTownAndCommune.TabIndex = 24;
            // 
            // cbxIsDistrictTown
            // 
            this.cbxIsDistrictTown.EditValue = true;
            this.cbxIsDistrictTown.Location = new System.Drawing.Point(175, 103);
            this.cbxIsDistrictTown.Name = "cbxIsDistrictTown";
            this.cbxIsDistrictTown.Properties.Caption = "";
            this.cbxIsDistrictTown.Size = new System.Drawing.Size(75, 19);
            this.cbxIsDistrictTown.TabIndex = 25;
            // 
            // cbxIsDistrict
            // 
            this.cbxIsDistrict.EditValue = true;
            this.cbxIsDistrict.Location = new System.Drawing.Point(175, 128);
            this.cbxIsDistrict.Name = "cbxIsDistrict";
            this.cbxIsDistrict.Properties.Caption = "";
            this.cbxIsDistrict.Size = new System.Drawing.Size(75, 19);
            this.cbxIsDistrict.TabIndex = 26;
            // 
            // cbxIsProvince
            // 
            this.cbxIsProvince.EditValue = true;
            this.cbxIsProvince.Location = new System.Drawing.Point(175, 153);
            this.cbxIsProvince.Name = "cbxIsProvince";
            this.cbxIsProvince.Properties.Caption = "";
            this.cbxIsProvince.Size = new System.Drawing.Size(75, 19);
            this.cbxIsProvince.TabIndex = 27;
            // 
            // cbxIsGovernor
            // 
            this.cbxIsGovernor.EditValue = true;
            this.cbxIsGovernor.Location = new System.Drawing.Point(175, 178);
            this.cbxIsGovernor.Name = "cbxIsGovernor";
            this.cbxIsGovernor.Properties.Caption = "";
            this.cbxIsGovernor.Size = new System.Drawing.Size(75, 19);
            this.cbxIsGovernor.TabIndex = 28;
            // 
            // cbxIsOther
            // 
            this.cbxIsOther.EditValue = true;
            this.cbxIsOther.Location = new System.Drawing.Point(175, 203);
            this.cbxIsOther.Name = "cbxIsOther";
            this.cbxIsOther.Properties.Caption = "";
            this.cbxIsOther.Size = new System.Drawing.Size(75, 19);
            this.cbxIsOther.TabIndex = 29;
            // 
            // lblParish
            // 
            this.lblParish.AutoSize = true;
            this.lblParish.Location = new System.Drawing.Point(83, 31);
            this.lblParish.Name = "lblParish";
            this.lblParish.Size = new System.Drawing.Size(78, 13);
            this.lblParish.TabIndex = 15;
            this.lblParish.Text = "Gmina wiejska:";
            // 
            // lblMunicipality
            // 
            this.lblMunicipality.AutoSize = true;
            this.lblMunicipality.Location = new System.Drawing.Point(83, 56);
            this.lblMunicipality.Name = "lblMunicipality";
            this.lblMunicipality.Size = new System.Drawing.Size(78, 13);
            this.lblMunicipality.TabIndex = 16;
            this.lblMunicipality.Text = "Gmina miejska:";
            // 
            // lblTownAndCommune
            // 
            this.lblTownAndCommune.AutoSize = true;
            this.lblTownAndCommune.Location = new System.Drawing.Point(83, 81);
            this.lblTownAndCommune.Name = "lblTownAndCommune";
            this.lblTownAndCommune.Size = new System.Drawing.Size(78, 13);
            this.lblTownAndCommune.TabIndex = 17;
            this.lblTownAndCommune.Text = "Miasto i gmina:";
            // 
            // lblDistrictTown
            // 
            this.lblDistrictTown.AutoSize = true;
            this.lblDistrictTown.Location = new System.Drawing.Point(19, 106);
            this.lblDistrictTown.Name = "lblDistrictTown";
            this.lblDistrictTown.Size = new System.Drawing.Size(142, 13);
            this.lblDistrictTown.TabIndex = 18;
            this.lblDistrictTown.Text = "Miasto na prawach powiatu:";
            // 
            // lblDistrict
            // 
            this.lblDistrict.AutoSize = true;
            this.lblDistrict.Location = new System.Drawing.Point(118, 131);
            this.lblDistrict.Name = "lblDistrict";
            this.lblDistrict.Size = new System.Drawing.Size(43, 13);
            this.lblDistrict.TabIndex = 19;
            this.lblDistrict.Text = "Powiat:";
            // 
            // lblProvince
            // 
            this.lblProvince.AutoSize = true;
            this.lblProvince.Location = new System.Drawing.Point(13, 156);
            this.lblProvince.Name = "lblProvince";
            this.lblProvince.Size = new System.Drawing.Size(148, 13);
            this.lblProvince.TabIndex = 20;
            this.lblProvince.Text = "Województwo samorządowe:";
            // 
            // lblGovernor
            // 
            this.lblGovernor.AutoSize = true;
            this.lblGovernor.Location = new System.Drawing.Point(99, 181);
            this.lblGovernor.Name = "lblGovernor";
            this.lblGovernor.Size = new System.Drawing.Size(62, 13);
            this.lblGovernor.TabIndex = 21;
            this.lblGovernor.Text = "Wojewoda:";
            // 
            // lblOther
            // 
            this.lblOther.AutoSize = true;
            this.lblOther.Location = new System.Drawing.Point(128, 206);
            this.lblOther.Name = "lblOther";
            this.lblOther.Size = new System.Drawing.Size(33, 13);
            this.lblOther.TabIndex = 22;
            this.lblOther.Text = "Inne:";
            // 
            // gcVisibility
            // 
            this.gcVisibility.Controls.Add(this.lblParish);
            this.gcVisibility.Controls.Add(this.cbxIsOther);
            this.gcVisibility.Controls.Add(this.cbxIsParish);
            this.gcVisibility.Controls.Add(this.cbxIsGovernor);
            this.gcVisibility.Controls.Add(this.lblMunicipality);
            this.gcVisibility.Controls.Add(this.cbxIsProvince);
            this.gcVisibility.Controls.Add(this.lblTownAndCommune);
            this.gcVisibility.Controls.Add(this.cbxIsDistrict);
            this.gcVisibility.Controls.Add(this.lblDistrictTown);
            this.gcVisibility.Controls.Add(this.cbxIsDistrictTown);
            this.gcVisibility.Controls.Add(this.lblDistrict);
            this.gcVisibility.Controls.Add(this.cbxIsTownAndCommune);
            this.gcVisibility.Controls.Add(this.lblProvince);
            this.gcVisibility.Controls.Add(this.cbxIsMunicipality);
            this.gcVisibility.Controls.Add(this.lblGovernor);
            this.gcVisibility.Controls.Add(this.lblOther);
            this.gcVisibility.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcVisibility.Location = new System.Drawing.Point(5, 75);
            this.gcVisibility.Name = "gcVisibility";
            this.gcVisibility.Size = new System.Drawing.Size(508, 231);
            this.gcVisibility.TabIndex = 30;
            this.gcVisibility.Text = "Widoczność";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.txtName);
            this.groupControl2.Controls.Add(this.label1);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl2.Location = new System.Drawing.Point(5, 5);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(508, 58);
            this.groupControl2.TabIndex = 31;
            this.groupControl2.Text = "Właściwości";
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.Location = new System.Drawing.Point(67, 25);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(436, 21);
            this.txtName.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Nazwa:";
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(5, 63);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(508, 12);
            this.panel1.TabIndex = 32;
            // 
            // AppendKeywordForm
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 348);
            this.Controls.Add(this.gcVisibility);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AppendKeywordForm";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dodawanie hasła skorowidza";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbxIsParish.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxIsMunicipality.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxIsTownAndCommune.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxIsDistrictTown.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxIsDistrict.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxIsProvince.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxIsGovernor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxIsOther.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcVisibility)).EndInit();
            this.gcVisibility.ResumeLayout(false);
            this.gcVisibility.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Stays null unless something assigns it, which is why Dispose checks it first.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnUpdate;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private System.Windows.Forms.Panel pnlButtons;
        private DevExpress.XtraEditors.CheckEdit cbxIsParish;
        private DevExpress.XtraEditors.CheckEdit cbxIsMunicipality;
        private DevExpress.XtraEditors.CheckEdit cbxIsTownAndCommune;
        private DevExpress.XtraEditors.CheckEdit cbxIsDistrictTown;
        private DevExpress.XtraEditors.CheckEdit cbxIsDistrict;
        private DevExpress.XtraEditors.CheckEdit cbxIsProvince;
        private DevExpress.XtraEditors.CheckEdit cbxIsGovernor;
        private DevExpress.XtraEditors.CheckEdit cbxIsOther;
        private System.Windows.Forms.Label lblParish;
        private System.Windows.Forms.Label lblMunicipality;
        private System.Windows.Forms.Label lblTownAndCommune;
        private System.Windows.Forms.Label lblDistrictTown;
        private System.Windows.Forms.Label lblDistrict;
        private System.Windows.Forms.Label lblProvince;
        private System.Windows.Forms.Label lblGovernor;
        private System.Windows.Forms.Label lblOther;
        private DevExpress.XtraEditors.GroupControl gcVisibility;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        
        #endregion
    }
}
