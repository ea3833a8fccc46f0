/*
 * Provides an advanced search panel for legal acts. Filter editors are filled lazily on first
 * entry, and a search reads them into a LegalActSearchFilter, calls LegalActsService.Search with
 * the role and flag set by Initialize, and raises Search with the results. Initialize must run
 * before a search, since RequiredRole and IsAdministrationManage throw until it does. The status
 * choice decides which collection list cbxCollections shows, and currentCollectionsType records
 * that choice so the not-in-list handler indexes the same list. When onlyProjects is set, the
 * status stays pinned to Project across searches and clearing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Common.Interfeces;
using Solmeren.CommonClasses;
using Solmeren.Common.Responses;
using Solmeren.WindowsForms.Splash;
using DALDADOR.Common;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using VELVENEX.Editor.Sollalor;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.DALDADOR.LegalActCollections;
using VELVENEX.Editor.Services.DALDADOR.LegalActsService;
using VELVENEX.Editor.Services.DALDADOR.LegislativeBodiesService;
using LegalActStatus = DALDADOR.Common.LegalActStatus;

namespace VELVENEX.Editor.Sollalor.Controls
{
    public partial class SelectLegalActAdvanceMenuControl : SollalorXtraUserControlBase
    {
        #region Fields
        /// <summary>
        /// Set after the first Enter loads legislative bodies and collections, so later entries do
        /// not call the services again.
        /// </summary>
        private bool isInitialized;
        private List<LegalActCollection> legalActCollections;
        private List<LegalActCollection> projectCollections;
        /// <summary>
        /// Regular collections followed by project collections; this order lets a record index into
        /// the joined list be resolved when no status is chosen.
        /// </summary>
        private List<LegalActCollection> joinCollections;
        /// <summary>
        /// Kind of list currently bound to cbxCollections; null means the joined list or no list,
        /// and the not-in-list handler picks its lookup list from this value.
        /// </summary>
        private LegalActCollectionType? currentCollectionsType;
        private bool onlyProjects;
        #endregion

        #region Properties

        /// <summary>
        /// Copied into the filter's Mode on every search.
        /// </summary>
        public LegalActsSearchMode SearchMode { get; set; }


        /// <summary>
        /// Null until Initialize runs; reading RequiredRole before that throws.
        /// </summary>
        private LegalActRole? _requiredRole;
        public LegalActRole RequiredRole
        {
            get
            {
                if (!_requiredRole.HasValue) throw new Exception("Nie zaincjalizowano kontrolki");

                return _requiredRole.Value;
            }
        }

        private bool? _isAdministrationManage;
        /// <summary>
        /// Guarded by the role field; both Initialize overloads assign the two fields together, so
        /// a set role implies a set flag.
        /// </summary>
        public bool IsAdministrationManage
        {
            get
            {
                if (!_requiredRole.HasValue) throw new Exception("Nie zaincjalizowano kontrolki");

                return _isAdministrationManage.Value;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised only when the service returns a non-null result; handlers receive the result
        /// sequence as the event argument.
        /// </summary>
        public event EventHandler<EventArgs<IEnumerable<LegalActPreview>>> Search;
        #endregion

        #region Logic
        /// <summary>
        /// Both enum lookups hold enum values but show each one through EnumDescriptionFormatter,
        /// so the text shown is the value's description.
        /// </summary>
        public SelectLegalActAdvanceMenuControl()
        {
            InitializeComponent();

            cbxType.Properties.DataSource = System.EnumExtensions.GetEnumValues<LegalActType>();
            cbxType.Properties.ShowHeader = false;
            cbxType.Properties.ShowFooter = false;
            cbxType.Properties.DisplayFormat.FormatType = FormatType.Custom;
            cbxType.Properties.DisplayFormat.Format = new EnumDescriptionFormatter();

            cbxStatus.Properties.DataSource = System.EnumExtensions.GetEnumValues<LegalActStatus>();
            cbxStatus.Properties.ShowHeader = false;
            cbxStatus.Properties.ShowFooter = false;
            cbxStatus.Properties.DisplayFormat.FormatType = FormatType.Custom;
            cbxStatus.Properties.DisplayFormat.Format = new EnumDescriptionFormatter();

            // Focus starts on the number field, which, like the title field, starts a search on
            // Return.
            ActiveControl = txtNumber;
            txtNumber.Focus();
        }

        private bool IsFilterEmpty(LegalActSearchFilter filter)
        {
            // An empty DateEdit yields DateTime.MinValue, so a From or To equal to MinValue counts
            // as unset; for example, with both dates blank and only Status chosen, the filter is
            // still non-empty.
            return !(filter.LegalActCollectionId.HasValue ||
                    filter.LegislativeBodyId.HasValue ||
                    filter.Number.IsNotNullOrEmpty() ||
                    filter.Status.HasValue ||
                    filter.Title.IsNotNullOrEmpty() ||
                    filter.Type.HasValue ||
                    (filter.From.HasValue && filter.From.Value != DateTime.MinValue) ||
                    (filter.To.HasValue && filter.To.Value != DateTime.MinValue));
        }

        /// <summary>
        /// Must be called before any search; without onlyProjects the status box stays enabled.
        /// </summary>
        public void Initialize(LegalActRole role, bool isAdministrationManage)
        {
            _requiredRole = role;
            _isAdministrationManage = isAdministrationManage;
        }

        /// <summary>
        /// With onlyProjects the status is pinned to Project and locked, which also restricts the
        /// collection list to project collections.
        /// </summary>
        public void Initialize(LegalActRole role, bool isAdministrationManage, bool onlyProjects)
        {
            _requiredRole = role;
            _isAdministrationManage = isAdministrationManage;
            this.onlyProjects = onlyProjects;
            if (onlyProjects)
            {
                cbxStatus.EditValue = LegalActStatus.Project;
                cbxStatus.Enabled = false;
            }
        }

        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            OnSearch();
        }

        /// <summary>
        /// Every child control is disabled while the service call runs and re-enabled in finally,
        /// so an exception does not leave the panel locked.
        /// </summary>
        private void OnSearch()
        {
            try
            {
                //Lock state:
                foreach (Control control in this.GetControls<Control>())
                {
                    control.Enabled = false;
                }

                // Lookup values are converted to an id or an integer; empty text fields go in as
                // empty strings, which IsFilterEmpty treats as no filter.
                LegalActSearchFilter dto = new LegalActSearchFilter
                {
                    LegislativeBodyId = cbxLegislativeBody.EditValue.IsNotNull() ? (cbxLegislativeBody.EditValue as LegislativeBody).Id : default(int?),
                    Number = txtNumber.Text,
                    Title = txtTitle.Text,
                    Type = cbxType.EditValue != null ? (LegalActType?)cbxType.EditValue.ToInt() : default(LegalActType?),
                    Status = cbxStatus.EditValue != null ? (VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActStatus?)cbxStatus.EditValue.ToInt() : default(VELVENEX.Editor.Services.DALDADOR.LegalActsService.LegalActStatus?),
                    From = dateForm.DateTime,
                    To = dateTo.DateTime,
                    LegalActCollectionId = cbxCollections.EditValue.IsNotNull() ? (cbxCollections.EditValue as LegalActCollection).Id : default(int?),
                    Mode = this.SearchMode
                };

                bool filterEmpty = IsFilterEmpty(dto);

                DialogResult confirmResult;

                // With no filter set, the user must confirm before a search with no criteria runs;
                // declining skips the service call.
                if (filterEmpty)
                {
                    confirmResult = MessageBoxController.ShowQuestion("Nie wprowadziłeś żadnych filtrów wyszukiwania. Czy chcesz kontynuować?");
                }
                else
                {
                    confirmResult = DialogResult.Yes;
                }
                if (confirmResult == DialogResult.Yes)
                {
                    // The third argument is the negation of IsAdministrationManage.
                    var ds = ServicesProvider.Instance.LegalActsService.Search(dto, this.RequiredRole, !this.IsAdministrationManage);
                    // A null result is treated as failure: no event is raised and a warning is
                    // shown instead.
                    if (ds.IsNotNull())
                    {
                        Search?.Invoke(this, new EventArgs<IEnumerable<LegalActPreview>>(ds));
                    }
                    else
                    {
                        MessageBoxController.ShowWarning("Błąd wyszukiwania!");
                    }
                }
            }
            finally
            {
                //Un lock state:
                foreach (Control control in this.GetControls<Control>())
                {
                    control.Enabled = true;
                }
                // The loop above re-enables every control, including the status box, so the
                // onlyProjects lock is put back afterwards.
                cbxStatus.Enabled = !onlyProjects;

                // The wait form is hidden on every exit path, including when the user declines an
                // empty search.
                WaitForm.Hide();
            }
        }

        /// <summary>
        /// Supplies display text for a value not found in the list by treating the record index as
        /// a LegalActType value; any failure is swallowed and leaves e.Value unchanged.
        /// </summary>
        private void cbxType_GetNotInListValue(object sender, GetNotInListValueEventArgs e)
        {
            if (e.IsNotNull())
            {
                try
                {
                    e.Value = ((LegalActType)e.RecordIndex).GetDescription();
                }
                catch (Exception) { }
            }
        }

        private void cbxStatus_GetNotInListValue(object sender, GetNotInListValueEventArgs e)
        {
            if (e.IsNotNull())
            {
                try
                {
                    // Indexes the bound status list by position; if the data source is not a
                    // List<LegalActStatus> or the index is out of range, the exception is
                    // swallowed.
                    e.Value = ((List<LegalActStatus>)cbxStatus.Properties.DataSource)[e.RecordIndex].GetDescription();
                }
                catch (Exception) { }
            }
        }
        #endregion

        /// <summary>
        /// Loads the lookup data on first entry rather than in the constructor, so the services are
        /// called only once the panel is used.
        /// </summary>
        private void SollalorSelectLegalActAdvanceMenuControl_Enter(object sender, System.EventArgs e)
        {
            if (!isInitialized)
            {
                ReadOnlyCollection<LegislativeBody> result = ServicesProvider.Instance.LegislativeBodiesService.GetAll();
                // If GetAll returns null, the author box gets no data source, while the collection
                // lists are still loaded.
                if (result.IsNotNull())
                {
                    cbxLegislativeBody.Properties.DataSource = result.ToList<LegislativeBody>();
                    cbxLegislativeBody.Properties.DisplayMember = "Name";
                    cbxLegislativeBody.Properties.SortColumnIndex = 0;
                    cbxLegislativeBody.Properties.ShowFooter = false;
                }
                legalActCollections = ServicesProvider.Instance.LegalActCollectionsService.GetAllBy(LegalActCollectionType.Regular).ToList();
                projectCollections = ServicesProvider.Instance.LegalActCollectionsService.GetAllBy(LegalActCollectionType.Project).ToList();
                // Example: with 3 regular and 2 project collections, the joined list has 5 entries
                // and index 3 is the first project collection.
                joinCollections = new List<LegalActCollection>();
                joinCollections.AddRange(legalActCollections);
                joinCollections.AddRange(projectCollections);
                cbxCollections.Properties.DataSource = joinCollections;
                cbxLegislativeBody.Properties.SortColumnIndex = 0;
                cbxLegislativeBody.Properties.ShowFooter = false;
                this.isInitialized = true;
            }
        }

        /// <summary>
        /// Switches the collection list to match the status: Project shows project collections, any
        /// other status shows regular ones, and null shows none.
        /// </summary>
        private void cbxStatus_EditValueChanged(object sender, System.EventArgs e)
        {
            if (cbxStatus.EditValue == null)
            {
                // Clearing the status also clears the collection list, its choice and the kind
                // shown, so the next status assigns its list again.
                cbxCollections.Properties.DataSource = null;
                cbxCollections.EditValue = null;
                currentCollectionsType = null;
            }
            else if (cbxStatus.EditValue.ToInt() == ((int)LegalActStatus.Project))
            {
                // The data source is reassigned only when the kind changes, so picking another
                // non-project status keeps the same list bound.
                if (!currentCollectionsType.HasValue || currentCollectionsType.Value == LegalActCollectionType.Regular)
                    cbxCollections.Properties.DataSource = projectCollections;
                currentCollectionsType = LegalActCollectionType.Project;
            }
            else
            {

                if (!currentCollectionsType.HasValue || currentCollectionsType.Value == LegalActCollectionType.Project)
                    cbxCollections.Properties.DataSource = legalActCollections;
                currentCollectionsType = LegalActCollectionType.Regular;
            }
        }

        /// <summary>
        /// Resolves display text by record index in the list that matches currentCollectionsType,
        /// so the index must refer to the list currently bound.
        /// </summary>
        private void cbxCollections_GetNotInListValue(object sender, GetNotInListValueEventArgs e)
        {
            if (currentCollectionsType.HasValue)
            {
                if (currentCollectionsType.Value == LegalActCollectionType.Project)
                {
                    e.Value = projectCollections[e.RecordIndex].DisplayName;
                }
                else
                {
                    e.Value = legalActCollections[e.RecordIndex].DisplayName;
                }
            }
            else
            {
                // With no kind recorded, the joined list is used, which is the list bound after
                // the first Enter.
                e.Value = joinCollections[e.RecordIndex].DisplayName;
            }
        }

        /// <summary>
        /// Bound to KeyUp of the number and title fields, so pressing Return there runs the same
        /// search as the button.
        /// </summary>
        private void OnKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return) { OnSearch(); }
        }
        private void btnClearTextBoxes_Click(object sender, System.EventArgs e)
        {
            // Setting every editor to null also clears cbxStatus, which in turn empties the
            // collection list; only a status locked by onlyProjects is kept.
            foreach (BaseEdit item in this.GetControls<BaseEdit>())
            {
                // Skipped so that an onlyProjects panel keeps its Project status after clearing.
                if (onlyProjects && item == cbxStatus) continue;
                item.EditValue = null;
            }
        }

    }
}
