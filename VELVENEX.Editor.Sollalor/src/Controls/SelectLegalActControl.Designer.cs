namespace VELVENEX.Editor.Sollalor.Controls
{
    partial class SelectLegalActControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gridLegalActs = new DevExpress.XtraGrid.GridControl();
            this.gridViewLegalActs = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcLegislativeBody = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcAccesibility = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sollalorSelectLegalActAdvanceMenuControl = new global::VELVENEX.Editor.Sollalor.Controls.SelectLegalActAdvanceMenuControl();
            this.sollalorSelectLegalActCollectionsMenuControl = new global::VELVENEX.Editor.Sollalor.Controls.SelectLegalActCollectionsMenuControl();
            this.riAccessibility = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLegalActs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLegalActs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riAccessibility)).BeginInit();
            this.SuspendLayout();
            //
            // riAccessibility
            //
            this.riAccessibility.AutoHeight = false;
            this.riAccessibility.Name = "riAccessibility";
            this.riAccessibility.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.riAccesibility_CustomDisplayText);
            //
            // gridLegalActs
            //
            this.gridLegalActs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridLegalActs.Location = new System.Drawing.Point(0, 235);
            this.gridLegalActs.MainView = this.gridViewLegalActs;
            this.gridLegalActs.Name = "gridLegalActs";
            this.gridLegalActs.Size = new System.Drawing.Size(728, 220);
            this.gridLegalActs.TabIndex = 2;
            this.gridLegalActs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewLegalActs});
            //
            // gridViewLegalActs
            //
            this.gridViewLegalActs.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridViewLegalActs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcType,
            this.gcStatus,
            this.gcTitle,
            this.gcNumber,
            this.gcDate,
            this.gcLegislativeBody,
            this.gcAccesibility});
            this.gridViewLegalActs.GridControl = this.gridLegalActs;
            this.gridViewLegalActs.Name = "gridViewLegalActs";
            this.gridViewLegalActs.OptionsBehavior.AutoPopulateColumns = false;
            this.gridViewLegalActs.OptionsBehavior.Editable = false;
            this.gridViewLegalActs.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewLegalActs.OptionsView.ShowGroupPanel = false;
            this.gridViewLegalActs.OptionsView.ShowIndicator = false;
            this.gridViewLegalActs.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewLegalActs_FocusedRowChanged);
            this.gridViewLegalActs.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridViewLegalActs_CustomColumnDisplayText);
            this.gridViewLegalActs.DoubleClick += new System.EventHandler(this.gridViewLegalActs_DoubleClick);
            this.gridViewLegalActs.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridViewLegalActs_RowStyle);
            //
            // gcType
            //
            this.gcType.Caption = "Typ";
            this.gcType.FieldName = "Type";
            this.gcType.Name = "gcType";
            this.gcType.Visible = true;
            this.gcType.VisibleIndex = 1;
            this.gcType.Width = 213;
            //
            // gcStatus
            //
            this.gcStatus.Caption = "Status";
            this.gcStatus.FieldName = "Status";
            this.gcStatus.Name = "gcStatus";
            this.gcStatus.Visible = true;
            this.gcStatus.VisibleIndex = 2;
            this.gcStatus.Width = 213;
            //
            // gcTitle
            //
            this.gcTitle.AppearanceCell.Options.UseTextOptions = true;
            this.gcTitle.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gcTitle.Caption = "Tytuł";
            this.gcTitle.FieldName = "Title";
            this.gcTitle.Name = "gcTitle";
            this.gcTitle.Visible = true;
            this.gcTitle.VisibleIndex = 6;
            this.gcTitle.Width = 641;
            //
            // gcNumber
            //
            this.gcNumber.Caption = "Numer";
            this.gcNumber.FieldName = "Number";
            this.gcNumber.Name = "gcNumber";
            this.gcNumber.Visible = true;
            this.gcNumber.VisibleIndex = 3;
            this.gcNumber.Width = 213;
            //
            // gcDate
            //
            this.gcDate.Caption = "Data";
            this.gcDate.FieldName = "Date";
            this.gcDate.Name = "gcDate";
            this.gcDate.Visible = true;
            this.gcDate.VisibleIndex = 4;
            this.gcDate.Width = 213;
            //
            // gcLegislativeBody
            //
            this.gcLegislativeBody.Caption = "Autor";
            this.gcLegislativeBody.FieldName = "LegislativeBodyName";
            this.gcLegislativeBody.Name = "gcLegislativeBody";
            this.gcLegislativeBody.Visible = true;
            this.gcLegislativeBody.VisibleIndex = 5;
            this.gcLegislativeBody.Width = 215;
            //
            // gcAccesibility
            //
            this.gcAccesibility.Caption = "Dostęp";
            this.gcAccesibility.FieldName = "Accessibility";
            this.gcAccesibility.Name = "gcAccesibility";
            this.gcAccesibility.Visible = true;
            this.gcAccesibility.VisibleIndex = 0;
            this.gcAccesibility.Width = 90;
            //
            // sollalorSelectLegalActAdvanceMenuControl
            //
            this.sollalorSelectLegalActAdvanceMenuControl.BackColor = System.Drawing.Color.Transparent;
            this.sollalorSelectLegalActAdvanceMenuControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.sollalorSelectLegalActAdvanceMenuControl.Location = new System.Drawing.Point(0, 0);
            this.sollalorSelectLegalActAdvanceMenuControl.Name = "sollalorSelectLegalActAdvanceMenuControl";
            this.sollalorSelectLegalActAdvanceMenuControl.SearchMode = VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActsSearchMode.Advanced;
            this.sollalorSelectLegalActAdvanceMenuControl.Size = new System.Drawing.Size(728, 154);
            this.sollalorSelectLegalActAdvanceMenuControl.TabIndex = 0;
            //
            // sollalorSelectLegalActCollectionsMenuControl
            //
            this.sollalorSelectLegalActCollectionsMenuControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.sollalorSelectLegalActCollectionsMenuControl.Location = new System.Drawing.Point(0, 154);
            this.sollalorSelectLegalActCollectionsMenuControl.Name = "sollalorSelectLegalActCollectionsMenuControl";
            this.sollalorSelectLegalActCollectionsMenuControl.Size = new System.Drawing.Size(728, 81);
            this.sollalorSelectLegalActCollectionsMenuControl.TabIndex = 1;
            this.sollalorSelectLegalActCollectionsMenuControl.Visible = false;
            //
            // SelectLegalActControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridLegalActs);
            this.Controls.Add(this.sollalorSelectLegalActCollectionsMenuControl);
            this.Controls.Add(this.sollalorSelectLegalActAdvanceMenuControl);
            this.Name = "SelectLegalActControl";
            this.Size = new System.Drawing.Size(728, 455);
            ((System.ComponentModel.ISupportInitialize)(this.gridLegalActs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLegalActs)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraGrid.GridControl gridLegalActs;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewLegalActs;
        private DevExpress.XtraGrid.Columns.GridColumn gcType;
        private DevExpress.XtraGrid.Columns.GridColumn gcStatus;
        private DevExpress.XtraGrid.Columns.GridColumn gcTitle;
        private DevExpress.XtraGrid.Columns.GridColumn gcNumber;
        private DevExpress.XtraGrid.Columns.GridColumn gcDate;
        private DevExpress.XtraGrid.Columns.GridColumn gcLegislativeBody;
        private DevExpress.XtraGrid.Columns.GridColumn gcAccesibility;
        private SelectLegalActAdvanceMenuControl sollalorSelectLegalActAdvanceMenuControl;
        private SelectLegalActCollectionsMenuControl sollalorSelectLegalActCollectionsMenuControl;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riAccessibility;


    }
}
