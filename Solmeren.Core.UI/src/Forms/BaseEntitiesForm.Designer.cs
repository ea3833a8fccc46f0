using DevExpress.XtraBars;
namespace Solmeren.Core.UI.Forms
{
    public partial class BaseEntitiesForm<T>
    {
        #region Metody publiczne

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez projektant formularzy

        /// <summary>
        /// Metoda wymagana dla obsługi projektanta — nie należy modyfikować
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridView = new DevExpress.XtraGrid.GridControl();
            this.entitiesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcDelete = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnDelete = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.pnlMenu.SuspendLayout();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.entitiesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMenu
            // 
            this.pnlMenu.Controls.Add(this.btnNew);
            this.pnlMenu.Location = new System.Drawing.Point(0, 29);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.gridView);
            this.pnlContent.Size = new System.Drawing.Size(559, 315);
            // 
            // gridView
            // 
            this.gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView.Location = new System.Drawing.Point(0, 0);
            this.gridView.MainView = this.entitiesView;
            this.gridView.Name = "gridView";
            this.gridView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.btnDelete});
            this.gridView.Size = new System.Drawing.Size(559, 315);
            this.gridView.TabIndex = 10;
            this.gridView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.entitiesView});
            this.gridView.DoubleClick += new System.EventHandler(this.gridView_DoubleClick);
            // 
            // entitiesView
            // 
            this.entitiesView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcDelete});
            this.entitiesView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.entitiesView.GridControl = this.gridView;
            this.entitiesView.Name = "entitiesView";
            this.entitiesView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.entitiesView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.entitiesView.OptionsDetail.EnableMasterViewMode = false;
            this.entitiesView.OptionsDetail.ShowDetailTabs = false;
            this.entitiesView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.entitiesView.OptionsView.EnableAppearanceOddRow = true;
            this.entitiesView.OptionsView.ShowDetailButtons = false;
            this.entitiesView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.entitiesView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // gcDelete
            // 
            this.gcDelete.ColumnEdit = this.btnDelete;
            this.gcDelete.MaxWidth = 30;
            this.gcDelete.Name = "gcDelete";
            this.gcDelete.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gcDelete.Visible = true;
            this.gcDelete.VisibleIndex = 0;
            this.gcDelete.Width = 30;
            // 
            // btnDelete
            // 
            this.btnDelete.AutoHeight = false;
            this.btnDelete.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "btnDelete", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, false)});
            this.btnDelete.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.btnDelete.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnDelete_ButtonClick);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(5, 5);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(148, 23);
            this.btnNew.TabIndex = 9;
            this.btnNew.Text = "Dodaj nowy obiekt";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // BaseEntitiesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(559, 376);
            this.Name = "BaseEntitiesForm";
            this.Text = "BaseEntitiesForm";
            this.pnlMenu.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.entitiesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #region Właściwości publiczne

        #endregion

        #region Metody wirtualne

        #endregion

        #region Metody prywatne

        #region Zdefiniowane właściwości i parametry

        #endregion

        #region Definicje zdarzeń

        #endregion

        #endregion

        #region Definicje pól wewnętrznych

        #endregion

        #region Zmienne

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Definicje kontrolek

        protected DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnDelete;
        protected DevExpress.XtraEditors.SimpleButton btnNew;
        protected DevExpress.XtraGrid.GridControl gridView;
        protected DevExpress.XtraGrid.Columns.GridColumn gcDelete;
        protected DevExpress.XtraGrid.Views.Grid.GridView entitiesView;

        #endregion
    }
}
