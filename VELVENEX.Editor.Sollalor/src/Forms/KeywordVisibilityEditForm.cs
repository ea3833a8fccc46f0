/*
 * Lets the user mark, for each keyword and each kind of territorial unit, whether the keyword is
 * visible, and saves the list through the legal acts service. Entities feeds the keyword list to
 * the grid. When a check box cell changes, its column is mapped to a TerritorialDistrictType, and
 * the change is spread through the keyword hierarchy, found by matching ParentGuid to Guid within
 * the same list. Checking turns on the keyword, its descendants and its ancestors; unchecking
 * turns off the keyword and its descendants, and an ancestor only when none of its other children
 * stays visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solmeren.Common;
using Solmeren.Common.Enumerations;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService;
using VELVENEX.Editor.Services;

namespace VELVENEX.Editor.Sollalor.Forms
{
    public class KeywordVisibilityEditForm : XtraForm
    {
 		/// <summary>
 		/// Serves as the grid's data source, as the only list the hierarchy is searched in, and as
 		/// the list that is saved; a parent or child missing from it is not reached.
 		/// </summary>
 		private List<Keyword> keywords;

		#region [ Constructor ]

		public KeywordVisibilityEditForm()
		{
			InitializeComponent();
			// Must come after InitializeComponent, which is where entitiesView is created.
			entitiesView.OptionsView.RowAutoHeight = true;
        }

		#endregion
	
		#region [ Properties ]

		public IEnumerable<Keyword> Entities
		{
			set
			{
				// A null value is ignored and the previous list stays in place.
				if (value != null)
				{
					keywords = value.ToList();
					gridView.DataSource = keywords;
					gridView.Refresh();
				}
			}
        }

        #endregion

		#region [ Methods ]

		/// <summary>
		/// The order of the two walks does not change the result, since both only set values to
		/// true.
		/// </summary>
		private void IsVisibleChecked(Keyword keyword, TerritorialDistrictType type)
		{
            SetVisibility(keyword, type, true);
			CheckIsVisibleChildren(keyword, type);
			CheckIsVisibleParents(keyword, type);
				
		}		

		private void CheckIsVisibleParents(Keyword keyword, TerritorialDistrictType type)
		{
            if (!keyword.ParentGuid.HasValue)
                return;

			// A ParentGuid with no matching keyword in the list ends the upward walk.
			Keyword parent = keywords.Where(k => k.Guid == keyword.ParentGuid.Value).FirstOrDefault();
            if (parent == null)
                return;

			SetVisibility(parent, type, true);
			CheckIsVisibleParents(parent, type);
		}

		private void CheckIsVisibleChildren(Keyword keyword, TerritorialDistrictType type)
		{
			IEnumerable<Keyword> children = keywords.Where(k => k.ParentGuid == keyword.Guid);
			foreach (Keyword c in children)
			{
				this.SetVisibility(c, type, true);
				this.CheckIsVisibleChildren(c, type);
			}
		}

		private void IsVisibleUnchecked(Keyword keyword, TerritorialDistrictType type)
		{
            SetVisibility(keyword, type, false);
            UncheckIsVisibleChildren(keyword, type);
			UncheckIsVisibleParents(keyword, type);
		}

		/// <summary>
		/// Example for District: parent P has children A and B, both visible. Unchecking A leaves P
		/// on because B is still visible; unchecking B afterwards finds no visible sibling, so P is
		/// turned off and the same test repeats for P's parent.
		/// </summary>
		private void UncheckIsVisibleParents(Keyword keyword, TerritorialDistrictType type)
		{
            if (!keyword.ParentGuid.HasValue)
                return;

			Keyword parent = keywords.Where(k => k.Guid == keyword.ParentGuid.Value).FirstOrDefault();
            if (parent == null)
                return;

            // The keyword's siblings; the keyword itself is excluded, though its caller has
            // already turned it off.
            IEnumerable<Keyword> children = keywords
			                                       .Where(k => k.Guid != keyword.Guid && k.ParentGuid == parent.Guid);

            foreach (Keyword child in children)
            {
                bool isVisible = IsVisible(child, type);
                // One visible sibling keeps the parent, and therefore every higher ancestor,
                // unchanged.
                if (isVisible)
					return;
            }

			SetVisibility(parent, type, false);
			UncheckIsVisibleParents(parent, type);			
		}

		private void UncheckIsVisibleChildren(Keyword keyword, TerritorialDistrictType type)
		{
			IEnumerable<Keyword> children = keywords.Where(k => k.ParentGuid == keyword.Guid);

			foreach (Keyword c in children)
			{
				this.SetVisibility(c, type, false);
				this.UncheckIsVisibleChildren(c, type);							
			}
		}

		/// <summary>
		/// A type outside these cases leaves the keyword unchanged; IsVisible reports false for
		/// such a type.
		/// </summary>
		private void SetVisibility(Keyword keyword, TerritorialDistrictType type, bool isVisible)
		{
			switch (type)
			{
				case TerritorialDistrictType.RuralCommunity:
					keyword.IsParishVisible = isVisible;
					break;
				case TerritorialDistrictType.UrbanCommune:
					keyword.IsMunicipalityVisible = isVisible;
					break;
				case TerritorialDistrictType.TownAndCommune:
				    keyword.IsTownAndCommuneVisible = isVisible;
					break;
				case TerritorialDistrictType.DistrictTown:
				    keyword.IsDistrictTownVisible = isVisible;
					break;
				case TerritorialDistrictType.District:
				    keyword.IsDistrictVisible = isVisible;
					break;
				case TerritorialDistrictType.Province:
				    keyword.IsProvinceVisible = isVisible;
					break;
				case TerritorialDistrictType.Governor:
                    keyword.IsGovernorVisible = isVisible;
					break;
				case TerritorialDistrictType.Other:
                    keyword.IsOtherVisible = isVisible;
					break;
			}			
		}

		private bool IsVisible(Keyword keyword, TerritorialDistrictType type)
		{
			switch (type)
			{
                case TerritorialDistrictType.RuralCommunity:
                    return keyword.IsParishVisible;
				case TerritorialDistrictType.UrbanCommune:
				    return keyword.IsMunicipalityVisible;
				case TerritorialDistrictType.TownAndCommune:
					return keyword.IsTownAndCommuneVisible;
				case TerritorialDistrictType.DistrictTown:
					return keyword.IsDistrictTownVisible;
				case TerritorialDistrictType.District:
					return keyword.IsDistrictVisible;
				case TerritorialDistrictType.Province:
					return keyword.IsProvinceVisible;
				case TerritorialDistrictType.Governor:
					return keyword.IsGovernorVisible;
				case TerritorialDistrictType.Other:
					return keyword.IsOtherVisible;
				default:
					return false;
			}
		}

	    #endregion

        #region -- Events --

		private void entitiesView_CellValueChanging(object sender, CellValueChangedEventArgs e)
		{	
			// The edit is applied to the selected keyword; if none is selected, nothing is
			// changed.
			Keyword keyword = entitiesView.GetSelectedItem<Keyword>();
			if (keyword != null)
			{
				TerritorialDistrictType? type = null;

				// Only the eight visibility columns map to a type; any other column, such as the
				// read-only name, leaves type null and the edit is not spread.
				if (e.Column.FieldName == gcDistrict.FieldName)
					type = TerritorialDistrictType.District;
				else if (e.Column.FieldName == gcDistrictTown.FieldName)
					type = TerritorialDistrictType.DistrictTown;
				else if (e.Column.FieldName == gcGovernor.FieldName)
					type = TerritorialDistrictType.Governor;
				else if (e.Column.FieldName == gcMunicipality.FieldName)
					type = TerritorialDistrictType.UrbanCommune;
				else if (e.Column.FieldName == gcOther.FieldName)
					type = TerritorialDistrictType.Other;
                else if (e.Column.FieldName == gcParish.FieldName)
                    type = TerritorialDistrictType.RuralCommunity;
				else if (e.Column.FieldName == gcProvince.FieldName)
					type = TerritorialDistrictType.Province;
                else if (e.Column.FieldName == gcTownAndCommune.FieldName)
					type = TerritorialDistrictType.TownAndCommune;

				if (type.HasValue)
				{
					// The new value comes from e.Value and is written to the keyword and its
					// relatives through SetVisibility.
					if ((bool)e.Value)
						IsVisibleChecked(keyword, type.Value);
					else
						IsVisibleUnchecked(keyword, type.Value);

					// Needed so the grid shows the values changed on other rows by the walks.
					gridView.RefreshDataSource();
				}
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{			
			// The whole list is sent, edited or not; on failure the service message is shown and
			// the form stays open because DialogResult is not set.
			ActionResult result = LegalActsServiceProxy.Instance.UpdateKeywords(keywords);
			if (!result.Success)
			{
				VelvenexMessageBox.ShowWarning(result.Message);
				return;
			}

			// Setting DialogResult closes a modally shown form and reports OK to its caller.
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		#endregion
	

		#region [ Components ]

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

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
            this.entitiesView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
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
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(177, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Anuluj";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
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

		#region -- Components --

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraGrid.GridControl gridView;
		private DevExpress.XtraGrid.Views.Grid.GridView entitiesView;
		private DevExpress.XtraGrid.Columns.GridColumn gcName;
		private DevExpress.XtraGrid.Columns.GridColumn gcParish;
		private DevExpress.XtraGrid.Columns.GridColumn gcMunicipality;
		private DevExpress.XtraGrid.Columns.GridColumn gcTownAndCommune;
		private DevExpress.XtraGrid.Columns.GridColumn gcDistrictTown;
		private DevExpress.XtraGrid.Columns.GridColumn gcDistrict;
		private DevExpress.XtraGrid.Columns.GridColumn gcProvince;
		private DevExpress.XtraGrid.Columns.GridColumn gcGovernor;
		private DevExpress.XtraGrid.Columns.GridColumn gcOther;
		private DevExpress.XtraGrid.Columns.GridColumn gcIsVisible;
		private DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit repositoryItemRichTextEdit1;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOk;

		#endregion

		#endregion
    }
}
