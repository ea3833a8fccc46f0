/*
 * Shows keywords in a DevExpress grid with one checkbox column per territorial district type, and
 * answers each checkbox edit by walking the keyword hierarchy. Entities copies the keywords into
 * the list that both the grid and the walks read. A checkbox change maps its column to a
 * TerritorialDistrictType, then walks every descendant before climbing the ParentGuid chain. After
 * the walk, the grid reloads from its data source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using VELVENEX.Editor.Services.DALDADOR.KeywordsService;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Responses;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using Solmeren.WindowsForms.ControlLibrary.Repositories;
using Solmeren.WindowsForms.ControlLibrary.Controls.Editors;

using VELVENEX.Editor.Common.Forms;
using Solmeren.WindowsForms.ControlLibrary.Legacy;
using DevExpress.XtraRichEdit;
using Solmeren.WindowsForms.ControlLibrary.Controls.Grids.Columns;

namespace VELVENEX.Editor.Sollalor.Forms.Keywords
{
    public class KeywordVisibilityEditForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Null until Entities gets a non-null sequence; the grid binding and every hierarchy walk
        /// share this list.
        /// </summary>
        private List<Keyword> keywords;

        public IEnumerable<Keyword> Entities
        {
            set
            {
                // A null value is ignored, so the grid keeps the list that was set before.
                if (value.IsNotNull())
                {
                    // ToList builds a new list, so later changes to the caller's sequence reach
                    // neither the grid nor the walks.
                    keywords = value.ToList();
                    this.gridView.DataSource = keywords;
                    this.gridView.Refresh();
                }
            }
        }

        public KeywordVisibilityEditForm()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates entitiesView; with it set, rows grow
            // to fit their content.
            this.entitiesView.OptionsView.RowAutoHeight = true;
        }


        /// <summary>
        /// For C under B under A, checking C visits C's subtree first, then B, then A, and stops at
        /// A because A has no ParentGuid.
        /// </summary>
        private void IsVisibleChecked(Keyword keyword, TerritorialDistrictType type)
        {
            this.CheckIsVisibleChildren(keyword, type);
            this.CheckIsVisibleParents(keyword, type);
        }

        /// <summary>
        /// Climbs one level per call and stops at a keyword with no ParentGuid or whose parent Guid
        /// matches no keyword in the list. The ParentGuid chain must not loop, or the recursion
        /// never ends.
        /// </summary>
        private void CheckIsVisibleParents(Keyword keyword, TerritorialDistrictType type)
        {
            if (!keyword.ParentGuid.HasValue)
            {
                return;
            }

            Keyword parent = keywords
                .Where(k => k.Guid == keyword.ParentGuid.Value)
                .FirstOrDefault();

            if (parent == null)
            {
                return;
            }

            this.CheckIsVisibleParents(parent, type);

        }

        /// <summary>
        /// Depth-first: each keyword whose ParentGuid equals this Guid is visited along with its
        /// own children, so a keyword with no children ends its branch at once.
        /// </summary>
        private void CheckIsVisibleChildren(Keyword keyword, TerritorialDistrictType type)
        {
            var children = keywords.Where(k => k.ParentGuid == keyword.Guid);
            foreach (var child in children)
            {
                this.CheckIsVisibleChildren(child, type);
            }
        }


        private void IsVisibleUnchecked(Keyword keyword, TerritorialDistrictType type)
        {
            this.UncheckIsVisibleChildren(keyword, type);
            this.UncheckIsVisibleParents(keyword, type);
        }

        /// <summary>
        /// Climbs like CheckIsVisibleParents, ending at a root or at a parent missing from the
        /// list.
        /// </summary>
        private void UncheckIsVisibleParents(Keyword keyword, TerritorialDistrictType type)
        {
            if (!keyword.ParentGuid.HasValue)
            {
                return;
            }

            Keyword parent = keywords
                .Where(k => k.Guid == keyword.ParentGuid.Value)
                .FirstOrDefault();

            if (parent == null)
            {
                return;
            }

            var siblings = keywords.Where(k => k.Guid != keyword.Guid && k.ParentGuid == parent.Guid);

            this.UncheckIsVisibleParents(parent, type);

        }

        private void UncheckIsVisibleChildren(Keyword keyword, TerritorialDistrictType type)
        {
            var children = keywords.Where(k => k.ParentGuid == keyword.Guid);
            foreach (var child in children)
            {
                this.UncheckIsVisibleChildren(child, type);
            }
        }


        /// <summary>
        /// The keyword comes from the grid's selected row rather than from the event's row; with
        /// nothing selected, nothing happens.
        /// </summary>
        private void entitiesView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            var keyword = this.entitiesView.GetSelectedItem<Keyword>();
            if (!keyword.IsNotNull())
            {
                return;
            }

            TerritorialDistrictType? type = null;
            string fieldName = e.Column.FieldName;
            // Checkbox columns are matched by their bound field name. gcName or any other column
            // leaves type null, so no walk runs and e.Value is never cast to bool.
            if (fieldName == this.gcDistrict.FieldName)
            {
                type = TerritorialDistrictType.District;
            }
            else if (fieldName == this.gcDistrictTown.FieldName)
            {
                type = TerritorialDistrictType.DistrictTown;
            }
            else if (fieldName == this.gcGovernor.FieldName)
            {
                type = TerritorialDistrictType.Governor;
            }
            else if (fieldName == this.gcMunicipality.FieldName)
            {
                type = TerritorialDistrictType.Municipality;
            }
            else if (fieldName == this.gcOther.FieldName)
            {
                type = TerritorialDistrictType.Other;
            }
            else if (fieldName == this.gcParish.FieldName)
            {
                type = TerritorialDistrictType.Parish;
            }
            else if (fieldName == this.gcProvince.FieldName)
            {
                type = TerritorialDistrictType.Province;
            }
            else if (fieldName == this.gcTownAndCommune.FieldName)
            {
                type = TerritorialDistrictType.TownAndCommune;
            }

            if (type.HasValue)
            {
                // e.Value holds the new cell value, so true means the box is being ticked.
                if ((bool)e.Value)
                {
                    this.IsVisibleChecked(keyword, type.Value);
                }
                else
                {
                    this.IsVisibleUnchecked(keyword, type.Value);
                }
                this.gridView.RefreshDataSource();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Frees the designer container only when disposing is true, not on finalizer calls.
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
        /// Columns appear in VisibleIndex order, not AddRange order, so gcParish comes right after
        /// the name and gcOther comes last. btnCancel's DialogResult of Cancel closes the form when
        /// it is shown modally.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridView = new DevExpress.XtraGrid.GridControl();
            this.entitiesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcOther = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcParish = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcMunicipality = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcTownAndCommune = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDistrictTown = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDistrict = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcProvince = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcGovernor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemRichTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.entitiesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichTextEdit1)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridView
            // 
            this.gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView.Location = new System.Drawing.Point(5, 5);
            this.gridView.MainView = this.entitiesView;
            this.gridView.Name = "gridView";
            this.gridView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemRichTextEdit1});
            this.gridView.Size = new System.Drawing.Size(859, 579);
            this.gridView.TabIndex = 15;
            this.gridView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.entitiesView});
            // 
            // entitiesView
            // 
            this.entitiesView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcName,
            this.gcOther,
            this.gcParish,
            this.gcMunicipality,
            this.gcTownAndCommune,
            this.gcDistrictTown,
            this.gcDistrict,
            this.gcProvince,
            this.gcGovernor});
            this.entitiesView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.entitiesView.GridControl = this.gridView;
            this.entitiesView.Name = "entitiesView";
            this.entitiesView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.entitiesView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.entitiesView.OptionsDetail.EnableMasterViewMode = false;
            this.entitiesView.OptionsDetail.ShowDetailTabs = false;
            this.entitiesView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.entitiesView.OptionsView.EnableAppearanceEvenRow = true;
            this.entitiesView.OptionsView.EnableAppearanceOddRow = true;
            this.entitiesView.OptionsView.ShowDetailButtons = false;
            this.entitiesView.OptionsView.ShowGroupPanel = false;
            this.entitiesView.RowSeparatorHeight = 6;
            this.entitiesView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            this.entitiesView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.entitiesView_CellValueChanging);
            // 
            // gcName
            // 
            this.gcName.Caption = "Nazwa";
            this.gcName.FieldName = "Name";
            this.gcName.Name = "gcName";
            this.gcName.OptionsColumn.AllowEdit = false;
            this.gcName.OptionsColumn.ReadOnly = true;
            this.gcName.Visible = true;
            this.gcName.VisibleIndex = 0;
            this.gcName.Width = 249;
            // 
            // gcOther
            // 
            this.gcOther.Caption = "Inne";
            this.gcOther.FieldName = "IsOtherVisible";
            this.gcOther.Name = "gcOther";
            this.gcOther.Visible = true;
            this.gcOther.VisibleIndex = 8;
            // 
            // gcParish
            // 
            this.gcParish.Caption = "Gmina wiejska";
            this.gcParish.FieldName = "IsParishVisible";
            this.gcParish.Name = "gcParish";
            this.gcParish.Visible = true;
            this.gcParish.VisibleIndex = 1;
            // 
            // gcMunicipality
            // 
            this.gcMunicipality.Caption = "Gmina miejska";
            this.gcMunicipality.FieldName = "IsMunicipalityVisible";
            this.gcMunicipality.Name = "gcMunicipality";
            this.gcMunicipality.Visible = true;
            this.gcMunicipality.VisibleIndex = 2;
            // 
            // gcTownAndCommune
            // 
            this.gcTownAndCommune.Caption = "Miasto i gmina";
            this.gcTownAndCommune.FieldName = "IsTownAndCommuneVisible";
            this.gcTownAndCommune.Name = "gcTownAndCommune";
            this.gcTownAndCommune.Visible = true;
            this.gcTownAndCommune.VisibleIndex = 3;
            // 
            // gcDistrictTown
            // 
            this.gcDistrictTown.Caption = "Miasto na prawach powiatu";
            this.gcDistrictTown.FieldName = "IsDistrictTownVisible";
            this.gcDistrictTown.Name = "gcDistrictTown";
            this.gcDistrictTown.Visible = true;
            this.gcDistrictTown.VisibleIndex = 4;
            // 
            // gcDistrict
            // 
            this.gcDistrict.Caption = "Powiat";
            this.gcDistrict.FieldName = "IsDistrictVisible";
            this.gcDistrict.Name = "gcDistrict";
            this.gcDistrict.Visible = true;
            this.gcDistrict.VisibleIndex = 5;
            // 
            // gcProvince
            // 
            this.gcProvince.Caption = "Województwo zamorządowe";
            this.gcProvince.FieldName = "IsProvinceVisible";
            this.gcProvince.Name = "gcProvince";
            this.gcProvince.Visible = true;
            this.gcProvince.VisibleIndex = 6;
            // 
            // gcGovernor
            // 
            this.gcGovernor.Caption = "Wojewoda";
            this.gcGovernor.FieldName = "IsGovernorVisible";
            this.gcGovernor.Name = "gcGovernor";
            this.gcGovernor.Visible = true;
            this.gcGovernor.VisibleIndex = 7;
            // 
            // repositoryItemRichTextEdit1
            // 
            this.repositoryItemRichTextEdit1.DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Html;
            this.repositoryItemRichTextEdit1.EncodingWebName = "iso-8859-2";
            this.repositoryItemRichTextEdit1.Name = "repositoryItemRichTextEdit1";
            this.repositoryItemRichTextEdit1.ShowCaretInReadOnly = false;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.flowLayoutPanel1);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(5, 584);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(859, 37);
            this.pnlButtons.TabIndex = 16;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Controls.Add(this.btnOk);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(599, 0);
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
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(96, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "&Zapisz";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // KeywordVisibilityEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(869, 626);
            this.Controls.Add(this.gridView);
            this.Controls.Add(this.pnlButtons);
            this.MinimizeBox = false;
            this.Name = "KeywordVisibilityEditForm";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edycja widoczności haseł skorowidza";
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.entitiesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichTextEdit1)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// gridView is the GridControl itself; entitiesView is the view inside it that owns the
        /// columns and the edit event.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridView;
        private DevExpress.XtraGrid.Views.Grid.GridView entitiesView;
        private DevExpress.XtraGrid.Columns.GridColumn gcName;
        private DevExpress.XtraGrid.Columns.GridColumn gcOther;
        private DevExpress.XtraGrid.Columns.GridColumn gcParish;
        private DevExpress.XtraGrid.Columns.GridColumn gcMunicipality;
        private DevExpress.XtraGrid.Columns.GridColumn gcTownAndCommune;
        private DevExpress.XtraGrid.Columns.GridColumn gcDistrictTown;
        private DevExpress.XtraGrid.Columns.GridColumn gcDistrict;
        private DevExpress.XtraGrid.Columns.GridColumn gcProvince;
        private DevExpress.XtraGrid.Columns.GridColumn gcGovernor;
        private DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit repositoryItemRichTextEdit1;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
    }
}
