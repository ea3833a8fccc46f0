/*
 * Shows entities of type T in a grid and reports user actions as events instead of acting on them.
 * A caller binds data through Entities, adds data columns with AddColumn and subscribes to
 * AddButtonClick, DeleteButtonClick and EntitySelected, which are raised with the selected item.
 * InitializeComponent builds a per-row delete button column and a top panel holding the add
 * button; setting ReadOnly hides both together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Solmeren.CommonClasses;
using Solmeren.Core.RepositoryFramework;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;

namespace Solmeren.Core.UI.Controls
{
    public class BaseEntitiesControl<T> : DevExpress.XtraEditors.XtraUserControl where T : XPRepositoryObject<T>
    {
        private System.ComponentModel.IContainer components = null;
        protected DevExpress.XtraGrid.GridControl gridView;
        protected DevExpress.XtraGrid.Views.Grid.GridView entitiesView;
        protected DevExpress.XtraGrid.Columns.GridColumn gcDelete;
        protected DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnDelete;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        protected DevExpress.XtraEditors.SimpleButton btnNew;

        public IEnumerable<T> Entities
        {
            // The sequence is copied into a list before binding, so a lazy query is enumerated
            // once here; a null value throws.
            set { gridView.DataSource = value.ToList(); }
        }

        public GridControl GridView
        {
            get { return gridView; }
        }

        public event EventHandler<EventArgs> AddButtonClick;

        public event EventHandler<EventArgs<T>> DeleteButtonClick;

        public event EventHandler<EventArgs<T>> EntitySelected;

        private bool readOnly = false;

        public bool ReadOnly { get => readOnly; set { readOnly = value; SetReadOnly(); } }

        public String AddButtonCaption
        {
            set
            {
                this.btnNew.Text = value;
                // Resizing to the preferred size keeps a longer caption from being clipped.
                this.btnNew.Width = this.btnNew.PreferredSize.Width;
                this.btnNew.Height = this.btnNew.PreferredSize.Height;
            }
        }

        public BaseEntitiesControl()
            : base()
        {
            InitializeComponent();
            entitiesView.DefaultStyle();
        }

        /// <summary>
        /// Data columns are appended next to the delete column; the caller's readOnly argument only
        /// affects this column, not the control's ReadOnly property.
        /// </summary>
        public void AddColumn(String caption, String fieldName, int widthInPercentages, bool allowEdit, bool readOnly, int visibleIndex, RepositoryItem columnEdit, HorzAlignment hAlignment)
        {
            GridColumn column = new GridColumn();
            column.Caption = caption;
            column.FieldName = fieldName;
            column.Name = fieldName;
            column.OptionsColumn.AllowEdit = allowEdit;
            column.OptionsColumn.ReadOnly = readOnly;
            column.Visible = true;
            column.VisibleIndex = visibleIndex;
            if (widthInPercentages > 0)
            {
                // The width is a share of the grid minus the delete column, with integer division:
                // a 671-wide grid with a 30-wide delete column at 50 percent gives 641 * 50 / 100
                // = 320. Zero or less keeps the default width.
                column.Width = (gridView.Width - gcDelete.Width) * widthInPercentages / 100;
            }
            column.AppearanceCell.Options.UseTextOptions = true;
            column.AppearanceCell.TextOptions.HAlignment = hAlignment;
            if (columnEdit != null)
            {
                // The editor is registered with the grid control as well as being assigned to the
                // column.
                gridView.RepositoryItems.AddRange(new RepositoryItem[] { columnEdit });
                column.ColumnEdit = columnEdit;
            }
            entitiesView.Columns.AddRange(new GridColumn[] { column });
        }

        private void SetReadOnly()
        {
            // One flag drives both, so the delete column and the add-button panel are always shown
            // or hidden together.
            gcDelete.Visible = panelControl1.Visible = !readOnly;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // With no subscribers the click is ignored.
            if (this.AddButtonClick != null)
                this.AddButtonClick(this, EventArgs.Empty);
        }

        private void gridView_DoubleClick(object sender, EventArgs e)
        {
            // Acts on the selected row; with no selection nothing is raised.
            T item = entitiesView.GetSelectedItem<T>();
            if (item != null)
            {
                if (this.EntitySelected != null)
                {
                    this.EntitySelected(this, new EventArgs<T>(item));
                    // Refreshing after the handler lets changes it made to the item appear in the
                    // grid.
                    entitiesView.RefreshData();
                }
            }
        }

        private void btnDelete_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Only reports the row; removing it from the data is left to DeleteButtonClick
            // handlers.
            T item = entitiesView.GetSelectedItem<T>();
            if (item != null)
            {
                if (this.DeleteButtonClick != null)
                    this.DeleteButtonClick(this, new EventArgs<T>(item));
            }
        }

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
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.gridView = new DevExpress.XtraGrid.GridControl();
            this.entitiesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcDelete = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnDelete = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.entitiesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridView
            // 
            this.gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView.Location = new System.Drawing.Point(0, 36);
            this.gridView.MainView = this.entitiesView;
            this.gridView.Name = "gridView";
            this.gridView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.btnDelete});
            this.gridView.Size = new System.Drawing.Size(671, 469);
            this.gridView.TabIndex = 12;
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
            this.entitiesView.OptionsView.ShowGroupPanel = false;
            this.entitiesView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            // 
            // gcDelete
            // 
            this.gcDelete.ColumnEdit = this.btnDelete;
            this.gcDelete.MaxWidth = 30;
            this.gcDelete.Name = "gcDelete";
            this.gcDelete.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gcDelete.Visible = true;
            this.gcDelete.VisibleIndex = 100;
            this.gcDelete.Width = 30;
            // 
            // btnDelete
            // 
            this.btnDelete.AutoHeight = false;
            this.btnDelete.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right, "btnDelete", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, false)});
            this.btnDelete.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.btnDelete.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnDelete_ButtonClick);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.btnNew);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(671, 36);
            this.panelControl1.TabIndex = 13;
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
            // BaseEntitiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridView);
            this.Controls.Add(this.panelControl1);
            this.Name = "BaseEntitiesControl";
            this.Size = new System.Drawing.Size(671, 505);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.entitiesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
