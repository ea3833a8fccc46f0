/*
 * Shows a list of T entities in a DevExpress grid and hands every user action to subscribers
 * through events. After the base load, LoadEntities is raised, and a subscriber can fill the grid
 * through the Entities setter. A double-click raises SelectEntity with the selected row. The New
 * button raises SelectEntity with empty arguments, and the per-row delete button raises
 * DeleteEntity. ShowEditForm shows the dialog built by GetEditForm, which a subclass has to
 * override because the base version throws.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using Solmeren.CommonClasses;
using System.Windows.Forms;
using Solmeren.Core.RepositoryFramework;
using Solmeren.Core.UI.Views;


namespace Solmeren.Core.UI.Forms
{
    public partial class BaseEntitiesForm<T> : BaseHeaderContentForm, IEntitiesFormView<T>, IBaseEntitiesFormView<T>
        where T : RepositoryFramework.XPRepositoryObject<T>
    {
        #region Metody publiczne

        #endregion

        #region Właściwości publiczne

        public IEnumerable<T> Entities
        {
            set
            {
                // The sequence is copied into a list before binding, so it is enumerated only
                // once; a null value throws from ToList.
                gridView.DataSource = value.ToList();
            }
        }
    
        public bool IsAddButtonVisible
        {
            get
            {
                return btnNew.Visible;
            }
            set
            {
                btnNew.Visible = value;
            }
        }
        #endregion

        #region Metody wirtualne

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Raised only after base.OnLoad has run; with no subscriber the grid stays empty.
            if (LoadEntities != null)
                LoadEntities(this, EventArgs.Empty);
        }

        private void gridView_DoubleClick(object sender, System.EventArgs e)
        {
            T entity = entitiesView.GetSelectedItem<T>();

            if (SelectEntity != null)
            {
                SelectEntity(this, new Solmeren.CommonClasses.EventArgs<T>(entity));
                // The refresh runs after the handlers return, so changes they made to the entity
                // appear in the grid; it is skipped when nobody subscribes.
                entitiesView.RefreshData();
            }

        }

        private void OnDeleteEntity()
        {
            T entity = entitiesView.GetSelectedItem<T>();
            if (DeleteEntity != null)
                DeleteEntity(this, new Solmeren.CommonClasses.EventArgs<T>(entity));
        }

        private void btnDelete_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            OnDeleteEntity();
        }

        protected virtual void btnNew_Click(object sender, System.EventArgs e)
        {
            // EventArgs<T>.Empty on the same SelectEntity event lets subscribers tell a request
            // for a new object apart from a double-click on an existing row.
            if (SelectEntity != null)
                SelectEntity(this, Solmeren.CommonClasses.EventArgs<T>.Empty);
        }

        public EditFormResult ShowEditForm(T entity)
        {
            XtraForm form = GetEditForm(entity);
            // ShowDialog blocks until the edit form closes, and its DialogResult is then mapped by
            // ToEditFormResult.
            return form.ShowDialog().ToEditFormResult();
        }

        protected virtual XtraForm GetEditForm(T entity)
        {
            throw new NotImplementedException("Nadpisz metodę w klasie potomnej!");
        }

        public bool ShowConfirmDeleteMessege(T entity)
        {
            string message = string.Format("Czy chcesz usunąć {0}?", entity.ToString());
            var dialogResult = SolmerenMessageBox.ShowWarning(message, MessageBoxButtons.OKCancel);
            // Only OK confirms the delete; Cancel returns false.
            return dialogResult == DialogResult.OK;
        }

        #endregion

        #region Metody prywatne

        #region Metody pomocnicze

        public void AddColumn(string caption, string fieldName, int widthInPercentages, bool allowEdit, bool readOnly, int visibleIndex, RepositoryItem columnEdit)
        {
            AddColumn(caption, fieldName, widthInPercentages, allowEdit, readOnly, visibleIndex, columnEdit, HorzAlignment.Center);
        }

        public void AddColumn(string caption, string fieldName, int visibleIndex)
        {
            // A width of 0 skips the width calculation, so the column keeps its default width; it
            // is read-only and centred.
            AddColumn(caption, fieldName, 0, false, true, visibleIndex, null, HorzAlignment.Center);
        }

        public void AddColumn(string caption, string fieldName, int widthInPercentages, int visibleIndex)
        {
            AddColumn(caption, fieldName, widthInPercentages, false, true, visibleIndex, null, HorzAlignment.Center);
        }

        public void AddColumn(string caption, string fieldName, int widthInPercentages, bool allowEdit, bool readOnly, int visibleIndex, RepositoryItem columnEdit, DevExpress.Utils.HorzAlignment hAlignment)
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
                column.Width = (gridView.Width - gcDelete.Width) * widthInPercentages / 100;
            column.AppearanceCell.Options.UseTextOptions = true;
            column.AppearanceCell.TextOptions.HAlignment = hAlignment;
            this.entitiesView.Columns.Add(column);

            // A null editor leaves the column with its default editor.
            if (columnEdit != null)
                column.ColumnEdit = columnEdit;
        }


        #endregion

        #region Zdefiniowane właściwości i parametry

        #endregion

        #region Definicje zdarzeń

        public event EventHandler<EventArgs> LoadEntities;

        public event EventHandler<Solmeren.CommonClasses.EventArgs<T>> SelectEntity;

        public event EventHandler<Solmeren.CommonClasses.EventArgs<T>> DeleteEntity;

        #endregion

        #endregion

        #region Definicje pól wewnętrznych

        #endregion

        #region Pozostałe

        /// <summary>
        /// Passes a fixed header to the public constructor, so InitializeComponent still runs.
        /// </summary>
        private BaseEntitiesForm()
            : this("Nagłówek")
        {            
        }        

        public BaseEntitiesForm(string header) : base(header)
        {
            // Creates the grid, the delete column and the New button; it has to run before
            // AddColumn, which reads the widths of gridView and gcDelete.
            InitializeComponent();
        }

        #endregion
    }
}
