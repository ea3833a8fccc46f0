namespace VELVENEX.Editor.Sollalor.Controls.LegislativeBodies
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Forms;
    using VELVENEX.Editor.Services.DALDADOR.LegalActCollections;

    /// <summary>
    /// Formularz XtraUserControl, którego zadaniem jest wskazanie scalanego zbioru 
    /// </summary>
    public partial class MergeCollectionWizardControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Konstruktor XtraUserControl
        /// </summary>
        /// <param name="current">Zbiór, który ma zostać scalony</param>
        /// <param name="collections">Lista zbiorów, z którymi można wykonać scalenie</param>
        public MergeCollectionWizardControl(LegalActCollection current, ReadOnlyCollection<LegalActCollection> collections)
        {
            this.InitializeComponent();

            this.CurrentCollection = current;
            this.Setup(current, collections);
        }

        /// <summary>
        /// Zbiór pierwotny
        /// </summary>
        public LegalActCollection CurrentCollection
        {
            get;
            private set;
        }

        /// <summary>
        /// Zbiór wybrany do scalenia
        /// </summary>
        public LegalActCollection SelectedCollection
        {
            get
            {
                return this.cmbCollections.EditValue as LegalActCollection;
            }
        }

        /// <summary>
        /// Metoda sprawdza czy dokonano wyboru
        /// </summary>
        /// <returns>Zwraca true, gy dokonano wyboru</returns>
        public bool IsValid()
        {
            return this.SelectedCollection.IsNotNull();
        }

        /// <summary>
        /// Konfiguracja interfejsu 
        /// </summary>
        /// <param name="current">Zbiór bieżacy</param>
        /// <param name="collections">Lista możliwych zbiorów do połączenia</param>
        private void Setup(LegalActCollection current, ReadOnlyCollection<LegalActCollection> collections)
        {
            this.lblCollectionName.Text = current.DisplayName;
            // The list is sorted by Name into a new list, so the order of the passed collection is
            // left unchanged.
            this.cmbCollections.Properties.DataSource = collections.ToList().OrderBy(x => x.Name).ToList();
            this.cmbCollections.Properties.DisplayMember = "DisplayName";
            this.cmbCollections.Properties.SortColumnIndex = 0;
            this.cmbCollections.Properties.ShowFooter = false;

            // Preselects the first collection whose Name equals the current one's after trimming,
            // so surrounding spaces do not block the match. Both names must be non-null. With no
            // match EditValue stays null and the asterisk set visible in the designer remains
            // until the user picks one.
            foreach (var collection in collections)
            {
                if (current.Name.Trim() == collection.Name.Trim())
                {
                    this.cmbCollections.EditValue = collection;
                    break;
                }
            }
        }

        /// <summary>
        /// Obsługa zdarzenia po zmianie wartoości w combo
        /// Odpowiada za ustawienie widokości komunikatu o błędzie
        /// </summary>
        /// <param name="sender">Parametr niewykorzystywany</param>
        /// <param name="e">Parametr niewykorzystywany</param>
        private void cmbCollections_EditValueChanged(object sender, EventArgs e)
        {
            // The asterisk is shown only while no collection is selected, the same condition
            // IsValid checks.
            this.lblError.Visible = this.SelectedCollection == null;
        }
    }
}
