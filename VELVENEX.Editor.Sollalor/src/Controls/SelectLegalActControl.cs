/*
 * Grid for browsing legal-act previews and choosing one. Two menu controls feed it: the advanced
 * menu, shown by default, and the collections menu, hidden by default. Both raise Search into one
 * handler that binds the results and sizes the columns. Double-clicking or calling
 * RaiseItemSelected raises ItemSelected after an accessibility check, and every focus change
 * raises ItemFocused. The constructors chain from the parameterless one, each adding role, then
 * search mode, then administration settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.DALDADOR.LegalActCollections;
using VELVENEX.Editor.Services.DALDADOR.LegalActsService;
using VELVENEX.Editor.Services.DALDADOR.LegislativeBodiesService;
using Solmeren.Common.Interfeces;
using Solmeren.WindowsForms.Splash;
using DevExpress.XtraEditors;
using System.Linq;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using DALDADOR.Common;
using LegalActAccessibility = VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActAccessibility;
using LegalActStatus = VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActStatus;

namespace VELVENEX.Editor.Sollalor.Controls
{
    public partial class SelectLegalActControl : SollalorXtraUserControlBase
    {
        private bool _isLegalActRightsManagement;
        private bool _isUpdate;
        /// <summary>
        /// When true, acts that are not Public may be selected; RaiseItemSelected reads it.
        /// </summary>
        private bool _administraion;

        public event EventHandler<Solmeren.CommonClasses.EventArgs<LegalActPreview>> ItemSelected;

        public event EventHandler<Solmeren.CommonClasses.EventArgs<LegalActPreview>> ItemFocused;

        public bool IsUpdate
        {
            get { return _isUpdate; }
            set { _isUpdate = value; }
        }


        /// <summary>
        /// Only stored here. The menu receives the rights-management flag solely through the
        /// five-argument constructor, so setting this later does not reinitialize it.
        /// </summary>
        public bool IsLegalActRightsManagement
        {
            get
            {
                return _isLegalActRightsManagement;
            }
            set
            {
                _isLegalActRightsManagement = value;
            }
        }

        public bool IsAdministrator
        {
            get { return _administraion; }
            set
            {
                _administraion = value;
            }
        }

        public SelectLegalActControl()
        {
            InitializeComponent();
            _isLegalActRightsManagement = false;
            sollalorSelectLegalActCollectionsMenuControl.Visible = false;
            sollalorSelectLegalActAdvanceMenuControl.Visible = true;
            this.sollalorSelectLegalActAdvanceMenuControl.SearchMode = LegalActsSearchMode.Advanced;
            // Both menus route to the same handler, so a search from either one replaces the whole
            // grid contents.
            sollalorSelectLegalActAdvanceMenuControl.Search += sollalorSelectLegalActMenuControl_Search;
            sollalorSelectLegalActCollectionsMenuControl.Search += sollalorSelectLegalActMenuControl_Search;
            this.gcAccesibility.Visible = false;
        }

        public SelectLegalActControl(LegalActRole requiredRole)
            : this()
        {
            this.sollalorSelectLegalActAdvanceMenuControl.Initialize(requiredRole, false);
        }

        public SelectLegalActControl(LegalActsSearchMode searchMode, LegalActRole requiredRole)
            : this(requiredRole)
        {
            sollalorSelectLegalActCollectionsMenuControl.Visible = false;
            sollalorSelectLegalActAdvanceMenuControl.Visible = true;
            // Replaces the Advanced mode set by the parameterless constructor.
            this.sollalorSelectLegalActAdvanceMenuControl.SearchMode = searchMode;
        }

        public SelectLegalActControl(LegalActsSearchMode searchMode, bool administration, bool isLegalActRightsManagement, LegalActRole requiredRole, bool onlyProject)
            : this(searchMode, requiredRole)
        {
            _administraion = administration;
            _isLegalActRightsManagement = isLegalActRightsManagement;
            // Through the constructor chain, the advanced menu was already initialized with
            // requiredRole and false. This second call reinitializes it with the rights-management
            // and project-only flags.
            this.sollalorSelectLegalActAdvanceMenuControl.Initialize(requiredRole, isLegalActRightsManagement, onlyProject);
        }

        public void InitializeSearchControl(LegalActRole role, bool isAdministrative = false)
        {
            this.sollalorSelectLegalActAdvanceMenuControl.Initialize(role, isAdministrative);

        }

        /// <summary>
        /// Raises ItemSelected only when an act is selected and a handler is attached. An act whose
        /// Accessibility is anything but Public is refused with a warning unless the administrator
        /// flag is set. For example, a non-public act with IsAdministrator false shows the message
        /// and raises nothing.
        /// </summary>
        public void RaiseItemSelected()
        {
            var selected = GetSelectedItem();
            if (selected.IsNotNull() && ItemSelected.IsNotNull())
            {
                if (selected.Accessibility != LegalActAccessibility.Public && !_administraion)
                {
                    MessageBoxController.ShowWarning("Nie posiadasz uprawnień do tego aktu");
                    return;
                }
                ItemSelected.Invoke(this, new Solmeren.CommonClasses.EventArgs<LegalActPreview>(selected));
            }
        }

        /// <summary>
        /// Falls back to the first row when nothing is selected. With three rows and no selection,
        /// row 0 becomes selected and is returned; an empty grid gives null. The fallback changes
        /// the grid's selection, not just the return value.
        /// </summary>
        private LegalActPreview GetSelectedItem()
        {
            var selected = gridViewLegalActs.GetSelectedItem<LegalActPreview>();
            if (selected == null && gridViewLegalActs.RowCount > 0)
            {
                gridViewLegalActs.SelectRow(0);
                return gridViewLegalActs.GetSelectedItem<LegalActPreview>();
            }

            return selected;
        }


        /// <summary>
        /// Compares string forms, so the Public value shows empty text and every other value shows
        /// "Brak".
        /// </summary>
        private void riAccesibility_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value.ToString() == LegalActAccessibility.Public.ToString())
            {
                e.DisplayText = "";
                return;
            }

            e.DisplayText = "Brak";
        }

        private void gridViewLegalActs_RowStyle(object sender, RowStyleEventArgs e)
        {

        }

        /// <summary>
        /// Type and Status cells show the enum's description text instead of its raw name; other
        /// columns keep their default text.
        /// </summary>
        private void gridViewLegalActs_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == gcType)
            {
                e.DisplayText = ((LegalActType)e.Value).GetDescription();
            }
            if (e.Column == gcStatus)
            {
                e.DisplayText = ((LegalActStatus)e.Value).GetDescription();
            }
        }

        private void gridViewLegalActs_DoubleClick(object sender, EventArgs e)
        {
            this.RaiseItemSelected();
        }

        /// <summary>
        /// A null result list clears the grid by binding an empty list. Otherwise acts whose Id
        /// appears in entitiesToRemove are dropped; as built here that list is empty, so every act
        /// is bound. Column sizing comes after binding because best widths are measured from the
        /// rows now shown.
        /// </summary>
        void sollalorSelectLegalActMenuControl_Search(object sender, Solmeren.CommonClasses.EventArgs<IEnumerable<LegalActPreview>> e)
        {
            if (e.Entity.IsNotNull())
            {
                WaitForm.Show("Trwa wyszukiwanie aktów...");
                var entitiesToRemove = new List<int>();

                WaitForm.Hide();

                var actsToAdd = e.Entity.Where(x => !entitiesToRemove.Contains(x.Id));

                gridLegalActs.DataSource = actsToAdd.ToList();
                gcAccesibility.ColumnEdit = riAccessibility;
                SetColumnsSize();
                SetMinSize();
            }
            else
            {
                gridLegalActs.DataSource = new List<LegalActPreview>();
            }
            // Runs in both branches and turns off the focused cell and focused row highlight.
            gridViewLegalActs.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridViewLegalActs.OptionsSelection.EnableAppearanceFocusedRow = false;
        }

        private void SetMinSize()
        {
        }

        /// <summary>
        /// Date and Status are first pinned to their best width, and Number, Type and author are
        /// capped at theirs. Fixed minimums then replace the pinned ones, and widths are reset to
        /// best. Example: with a best Date width of 80, Date ends with MinWidth 63, MaxWidth 80 and
        /// Width 80. Title gets no limits here.
        /// </summary>
        private void SetColumnsSize()
        {
            gcDate.MaxWidth = gcDate.GetBestWidth();
            gcDate.MinWidth = gcDate.GetBestWidth();
            gcDate.Width = gcDate.GetBestWidth();

            gcStatus.MaxWidth = gcStatus.GetBestWidth();
            gcStatus.MinWidth = gcStatus.GetBestWidth();
            gcStatus.Width = gcStatus.GetBestWidth();

            gcNumber.MaxWidth = gcNumber.GetBestWidth();
            gcStatus.MaxWidth = gcStatus.GetBestWidth();
            gcType.MaxWidth = gcType.GetBestWidth();
            gcLegislativeBody.MaxWidth = gcLegislativeBody.GetBestWidth();

            gcDate.MinWidth = 63;
            gcNumber.MinWidth = 70;
            gcStatus.MinWidth = 70;
            gcType.MinWidth = 50;
            gcLegislativeBody.MinWidth = 70;

            gcDate.Width = gcDate.GetBestWidth();
            gcStatus.Width = gcStatus.GetBestWidth();
            gcNumber.Width = gcNumber.GetBestWidth();
            gcType.Width = gcType.GetBestWidth();
        }

        /// <summary>
        /// Reads the selection through GetSelectedItem, so a grid with rows but no selection gets
        /// row 0 selected. On an empty grid, listeners receive a null entity.
        /// </summary>
        private void gridViewLegalActs_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {

            var selected = GetSelectedItem();
            if (ItemFocused.IsNotNull())
                ItemFocused.Invoke(this, new Solmeren.CommonClasses.EventArgs<LegalActPreview>(selected));
        }
    }
}
