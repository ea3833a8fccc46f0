/*
 * A modal dialog that either creates a keyword or renames an existing one, chosen by the
 * constructor's isEdit flag. In create mode btnOk runs Save, which builds a Keyword from the name
 * box, the optional parent and the merge flag, then sends it to the keywords service through
 * Create or CreateGlobal. In edit mode btnUpdate runs UpdateKeyword or UpdateGlobalKeyword, picked
 * by the global flag, and these change the passed keyword's Name in place. The parent field, the
 * two flags and the Keyword property are the state the constructor hands on to the click handlers.
 * Callers read Keyword after the dialog closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Responses;
using Solmeren.WindowsForms.Splash;
using DevExpress.XtraEditors;
using VELVENEX.Editor.Sollalor.BusinessLogic;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.DALDADOR.KeywordsService;
using CommonShared.Extensions;

namespace VELVENEX.Editor.Sollalor.Forms.Keywords
{
    /// <summary>
    /// btnCancel has DialogResult.Cancel set in the designer, so it closes the dialog without
    /// calling any service. In edit mode Keyword then still holds the caller's keyword, and in
    /// create mode it stays unset.
    /// </summary>
    public class AppendKeywordForm : SollalorXtraFormBase
    {
        #region Fields

        /// <summary>
        /// One checkbox per TerritorialDistrictType value, each paired with the label of the same
        /// suffix; the designer starts every one of them checked.
        /// </summary>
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

        /// <summary>
        /// Set only in create mode. When it is null, Save creates a keyword with no ParentGuid.
        /// </summary>
        private Keyword parent;

        /// <summary>
        /// Makes Save create a Branch keyword instead of a Normal one.
        /// </summary>
        private bool _isMerge;
        /// <summary>
        /// Sends both create and rename through the global service calls instead of the local ones.
        /// </summary>
        private bool _isGlobal;

        #endregion

        #region Properties

        /// <summary>
        /// In edit mode this holds the same object the caller passed, and the update methods change
        /// its Name directly. In create mode it is set only by a successful Save.
        /// </summary>
        public Keyword Keyword { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// In edit mode the passed keyword is the one being renamed. Otherwise it is the parent the
        /// new keyword is created under, and it may be null.
        /// </summary>
        public AppendKeywordForm(Keyword keyword, bool isEdit, bool isMerge, bool isGlobal = false)
        {
            InitializeComponent();

            // Only one action button is shown at a time, so the OK path never runs in edit mode
            // and the update path never runs in create mode.
            btnOk.Visible = !isEdit;
            btnUpdate.Visible = isEdit;

            if (isEdit)
            {
                Text = "Aktualizacja hasła skorowidza";
            }

            _isMerge = isMerge;
            _isGlobal = isGlobal;

            // These lines overwrite the designer's label texts with the enum descriptions at run
            // time.
            lblDistrict.Text = TerritorialDistrictType.District.GetDescription();
            lblDistrictTown.Text = TerritorialDistrictType.DistrictTown.GetDescription();
            lblGovernor.Text = TerritorialDistrictType.Governor.GetDescription();
            lblMunicipality.Text = TerritorialDistrictType.Municipality.GetDescription();
            lblOther.Text = TerritorialDistrictType.Other.GetDescription();
            lblParish.Text = TerritorialDistrictType.Parish.GetDescription();
            lblProvince.Text = TerritorialDistrictType.Province.GetDescription();
            lblTownAndCommune.Text = TerritorialDistrictType.TownAndCommune.GetDescription();

            if (isEdit)
            {
                // The keyword must not be null in edit mode, because its Name is read on the next
                // line.
                Keyword = keyword;
                txtName.Text = keyword.Name;
                // Shrinks the dialog by the hidden visibility group's height so no empty gap
                // remains in edit mode.
                Height -= gcVisibility.Height;
                // With the designer layout the group is 3 pixels high (108 client height minus 5
                // padding, 58 for the name group and 37 for the buttons, plus 5 more padding), so
                // the dialog shrinks by 3.
                gcVisibility.Visible = false;
            }
            else
            {
                // The keyword may be null here. Save checks it before reading its Guid.
                parent = keyword;
                PopulateVisibility(keyword);
            }
        }

        #endregion

        #region Methods

        private void PopulateVisibility(Keyword keyword)
        {

            keyword.IsNotNull();
        }

        /// <summary>
        /// Builds the new keyword from the name box and the parent given to the constructor, then
        /// creates it through the keyword service. On any error the dialog keeps its Keyword
        /// property unchanged, so callers read Keyword only after DialogResult.OK.
        /// </summary>
        private ActionResult Save()
        {
            // IsNullOrEmpty accepts whitespace, so a name of only spaces passes this check and is
            // sent to the service.
            if (string.IsNullOrEmpty(txtName.Text))
            {
                return ActionResult.CreateError("Nie podano hasła skorowidza!");
            }

            // Merge mode creates a Branch keyword; otherwise Normal. ParentGuid stays null when no
            // parent was passed, which creates a top-level keyword.
            var k = new Keyword
            {
                Name = txtName.Text,
                Type = _isMerge ? KeywordType.Branch : KeywordType.Normal,
                ParentGuid = parent.IsNotNull() ? parent.Guid : (Guid?)null
            };

            Keyword keyword;

            // Global keywords go through CreateGlobal and are not added to the keyword list; only
            // local ones are.
            if (_isGlobal)
            {
                keyword = ServicesProvider.Instance.KeywordsService.CreateGlobal(k);
            }
            else
            {
                keyword = ServicesProvider.Instance.KeywordsService.Create(k);

                // A created keyword of type Merge is left out of the keyword list. A null result
                // skips this step and is reported just below.
                if (keyword != null && keyword.Type != KeywordType.Merge)
                {
                    ActionResult result = ServicesProvider.Instance.KeywordsService.AddKeywordsToKeywordsList(new List<Keyword> { keyword });
                }
            }


            // This single check covers both the global and the local create paths.
            if (keyword == null)
            {
                return ActionResult.CreateError("Nie udało się stworzyć hasła skorowidza!");
            }

            // Keyword is set only after the service returned a keyword, so a failed create leaves
            // it as it was.
            Keyword = keyword;

            return ActionResult.CreateSuccess();
        }

        /// <summary>
        /// Renames a global keyword. The new name is written into Keyword before the call and stays
        /// there whatever the outcome. Partial failure is shown to the user but the method still
        /// returns success.
        /// </summary>
        private ActionResult UpdateGlobalKeyword()
        {
            if (string.IsNullOrEmpty(txtName.Text))
            {
                return ActionResult.CreateError("Nie podano hasła skorowidza!");
            }

            string oldName = Keyword.Name;
            Keyword.Name = txtName.Text;
            try
            {
                WaitForm.Show("Baza Aktów Własnych", "Trwa zmiana nazwy hasła skorowidza. Proszę czekać...");
                // The returned result carries a Success flag and a Message. The Message text is
                // shown only when Success is false.
                var result = ServicesProvider.Instance.KeywordsService.UpdateGlobal(Keyword);
                if (!result.Success)
                {
                    // The service message lists the institutions where the rename did not apply;
                    // it goes on a new line under the heading.
                    SolmerenMessageBox.ShowInfo(string.Format("Nie zaktualizowały się następujące instytucje: {0}{1}", Environment.NewLine, result.Message));
                }
            }
            catch (Exception exc)
            {
                // The exception is shown and swallowed here, so this method still returns success
                // and the dialog closes with OK.
                SolmerenMessageBox.ShowError(exc.Message);
            }
            finally
            {
                // Hiding in finally keeps the wait form from staying on screen after an exception
                // or an early return.
                WaitForm.Hide();
            }

            return ActionResult.CreateSuccess();
        }

        /// <summary>
        /// Renames a local keyword under the current user's name. A failed response restores the
        /// old name so the caller's object matches the stored one.
        /// </summary>
        private ActionResult UpdateKeyword()
        {
            if (string.IsNullOrEmpty(txtName.Text))
            {
                return ActionResult.CreateError("Nie podano hasła skorowidza!");
            }

            // The old name is kept so that both failure paths below can put it back.
            string oldName = Keyword.Name;
            Keyword.Name = txtName.Text;

            try
            {
                WaitForm.Show("Baza Aktów Własnych", "Trwa zmiana nazwy hasła skorowidza. Proszę czekać...");

                // The username is read inside the try, so a failure here also restores the old
                // name through the catch.
                var username = UserBusinessLogic.GetUsername();

                // Only the non-global branch calls Update; with _isGlobal set this method changes
                // Keyword.Name locally and returns success.
                if (!_isGlobal)
                {
                    var response = ServicesProvider.Instance.KeywordsService.Update(Keyword, username);

                    if (!response.Success)
                    {
                        // The old name is put back before the error result returns, so the
                        // caller's object matches the stored name again.
                        Keyword.Name = oldName;

                        return ActionResult.CreateError("Nie udało się uaktualnić hasła skorowidza!");
                    }
                }
            }
            catch (Exception exc)
            {
                // Exceptions are shown here, the old name is restored and an error is returned,
                // so the dialog stays open.
                SolmerenMessageBox.ShowError(exc.Message);

                Keyword.Name = oldName;

                return ActionResult.CreateError("Nie udało się uaktualnić hasła skorowidza!");
            }
            finally
            {
                WaitForm.Hide();
            }

            return ActionResult.CreateSuccess();
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// The dialog stays open on a failed save so the user can correct the name; it closes with
        /// OK only on success.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Save sets Keyword only on success, so a warning here leaves the dialog open with
            // Keyword unchanged.
            var result = Save();

            if (!result.Success)
            {
                MessageBoxController.ShowWarning(result.Message);

                return;
            }

            // Setting DialogResult on a modal form closes it, and the caller sees OK.
            DialogResult = DialogResult.OK;    
        }

        /// <summary>
        /// Only the local update result is checked; the global path always reaches DialogResult.OK.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (_isGlobal)
                {
                    var result = UpdateGlobalKeyword();
                }
                else
                {
                    // Only this local result can stop the dialog from closing, which happens on an
                    // empty name or a failed update.
                    var result = UpdateKeyword();

                    if (!result.Success)
                    {
                        MessageBoxController.ShowWarning(result.Message);

                        return;
                    }
                }
            }
            catch (Exception exc)
            {
                // This catch does not return, so after the warning execution still reaches
                // DialogResult.OK below.
                MessageBoxController.ShowWarning(exc.Message);
            }
            finally
            {
                // WaitForm.Hide is called again here so the wait form is gone even if the update
                // methods throw before their own finally runs.
                WaitForm.Hide();
            }

            DialogResult = DialogResult.OK;
        }

        #endregion

        #region Windows Forms designer

        /// <summary>
        /// Disposes the designer's component container, if there is one, before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the name group docks Top, the button panel docks Bottom, and
        /// gcVisibility fills what is left. gcVisibility starts hidden, so the create dialog shows
        /// only the name box and the buttons. btnOk and btnUpdate get their Click handlers here,
        /// and the buttons flow right to left, so Cancel sits at the far right.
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
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(177, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Anuluj";
            //
            // btnUpdate
            //
            this.btnUpdate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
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
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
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
            this.pnlButtons.Location = new System.Drawing.Point(5, 66);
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
            this.gcVisibility.Location = new System.Drawing.Point(5, 63);
            this.gcVisibility.Name = "gcVisibility";
            this.gcVisibility.Size = new System.Drawing.Size(508, 3);
            this.gcVisibility.TabIndex = 30;
            this.gcVisibility.Text = "Widoczność";
            this.gcVisibility.Visible = false;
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
            // AppendKeywordForm
            //
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 108);
            this.Controls.Add(this.gcVisibility);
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

        #endregion

        #region Components

        /// <summary>
        /// Stays null unless the designer adds components; Dispose checks for null before disposing
        /// it.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// The button panel and the buttons are declared here because the constructor and
        /// InitializeComponent refer to them by name.
        /// </summary>
        private FlowLayoutPanel flowLayoutPanel1;
        private SimpleButton btnCancel;
        private SimpleButton btnUpdate;
        private SimpleButton btnOk;
        private Panel pnlButtons;

        #endregion
    }
}
