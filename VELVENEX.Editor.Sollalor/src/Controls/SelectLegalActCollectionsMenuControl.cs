/*
 * Toolbar that lists regular legal-act collections with Normal content in a lookup and searches
 * the acts of the chosen collection. On first Load it fills the lookup, picks the first collection
 * and runs a search at once, and the Search button repeats that search. Each search raises the
 * Search event with the result list, or shows a warning when the service returns null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.DALDADOR.LegalActCollections;
using Solmeren.Common.Interfeces;
using System.Linq;
using VELVENEX.Editor.Services.DALDADOR.LegalActsService;
using DALDADOR.Common;
using Solmeren.WindowsForms.Splash;

namespace VELVENEX.Editor.Sollalor.Controls
{
    public partial class SelectLegalActCollectionsMenuControl : SollalorXtraUserControlBase
    {
        public event EventHandler<Solmeren.CommonClasses.EventArgs<IEnumerable<LegalActPreview>>> Search;
        private List<VELVENEX.Editor.Services.DALDADOR.LegalActCollections.LegalActCollection> legalActCollections;
        public SelectLegalActCollectionsMenuControl()
        {
            InitializeComponent();
        }

        #region Searching methods

        /// <summary>
        /// Builds an advanced-mode filter with the selected collection's Id, left null when nothing
        /// is chosen, and queries with the Metric role. A non-null but empty result still raises
        /// Search, so a listener receives an empty list rather than nothing.
        /// </summary>
        private void OnSearch()
        {
            var criteria = new LegalActSearchFilter
            {
                LegalActCollectionId = cbxCollections.EditValue.IsNotNull() ? (cbxCollections.EditValue as VELVENEX.Editor.Services.DALDADOR.LegalActCollections.LegalActCollection).Id : (int?)null,
                Mode = LegalActsSearchMode.Advanced,
            };
            var searchResults = ServicesProvider.Instance.LegalActsService.Search(criteria, LegalActRole.Metric, true);
            if (searchResults.IsNotNull())
            {
                if (this.Search.IsNotNull())
                    this.Search.Invoke(this, new Solmeren.CommonClasses.EventArgs<IEnumerable<LegalActPreview>>(searchResults.ToList()));
            }
            else
            {
                MessageBoxController.ShowWarning("Błąd wyszukiwania!");
            }
        }
        #endregion

        private void btnSearch_Click(object sender, EventArgs e)
        {
            OnSearch();
        }
        bool isInitialized;
        private void SollalorSelectLegalActCollectionsMenuControl_Load(object sender, EventArgs e)
        {
            // The flag limits the service load and the automatic search to the first Load.
            if (!isInitialized)
            {
                legalActCollections = ServicesProvider.Instance.LegalActCollectionsService.GetAllBy(LegalActCollectionType.Regular).ToList().Where(x => x.Content == LegalActCollectionContent.Normal).ToList();
                cbxCollections.Properties.DataSource = legalActCollections;
                isInitialized = true;
                // With no collections the lookup stays empty and no search runs.
                if (legalActCollections.Count > 0)
                {
                    cbxCollections.EditValue = legalActCollections[0];
                    OnSearch();
                }
            }
        }

        private void cbxCollections_GetNotInListValue(object sender, GetNotInListValueEventArgs e)
        {
            // RecordIndex indexes the same list that is bound as DataSource, so the display name
            // comes from the matching collection.
            e.Value = legalActCollections[e.RecordIndex].DisplayName;
        }

    }
}
