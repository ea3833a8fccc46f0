/*
 * Lets the user pick a main legislative body from a lookup and check other bodies to merge into
 * it. Initialize stores the full list, fills the lookup sorted by name and preselects the first
 * body of the given list. That assignment raises the lookup's change event, whose handler rebuilds
 * the checklist from the stored list, so Initialize has to run before any selection is made.
 * IsValid then checks the choice before the wizard moves on, asking for confirmation when term
 * types differ.
 */
namespace VELVENEX.Editor.Sollalor.Controls.LegislativeBodies
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Forms;
    using VELVENEX.Editor.Services.DALDADOR.LegalActCollections;
    using VELVENEX.Editor.Services.DALDADOR.LegislativeBodiesService;

    /// <summary>
    /// Formularz XtraUserControl
    /// Odpowiada za wybór organów do przeniesania/scalania
    /// </summary>
    public partial class SelectLegislativeBodiesWizardControl : SollalorXtraUserControlBase
    {
        /// <summary>
        /// Full list passed to Initialize. The checklist filter reads it on every change of the
        /// main body, so it must be set before the lookup gets a value.
        /// </summary>
        private ReadOnlyCollection<LegislativeBody> legislativeBodies;

        /// <summary>
        /// Konstruktor definicji formularza XtraUserControl
        /// </summary>
        public SelectLegislativeBodiesWizardControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Pobiera edytowany organ
        /// </summary>
        public LegislativeBody LegislativeBody
        {
            get
            {
                return this.cmbLegislativeBody.EditValue as LegislativeBody;
            }
        }

        /// <summary>
        /// Zwraca listę zaznaczonych organów do przeniesienia
        /// </summary>
        public ReadOnlyCollection<LegislativeBody> SelectedLegislativeBodies
        {
            get
            {
                // Built anew on each read, so every access in IsValid walks the checked items
                // again. An item that is not a LegislativeBody would be added as null because of
                // the as cast.
                var selectedLegislativeBodies = new List<LegislativeBody>();

                foreach (var item in this.clbLegislativeBodies.CheckedItems)
                {
                    selectedLegislativeBodies.Add(item as LegislativeBody);
                }

                return selectedLegislativeBodies.AsReadOnly();
            }
        }

        /// <summary>
        /// Metoda służąca do konfiguracji formularza
        /// </summary>
        public void Initialize(ReadOnlyCollection<LegislativeBody> legislativeBodies)
        {
            // Stored first because assigning EditValue below triggers the filter, which iterates
            // this field.
            this.legislativeBodies = legislativeBodies;

            this.cmbLegislativeBody.Properties.DataSource = legislativeBodies.ToList().OrderBy(x => x.Name).ToList();
            this.cmbLegislativeBody.Properties.DisplayMember = "Name";
            this.cmbLegislativeBody.Properties.SortColumnIndex = 0;
            this.cmbLegislativeBody.Properties.ShowFooter = false;

            // Preselects the first body in the order given by the caller, not the first entry of
            // the name-sorted lookup. An empty list leaves the lookup without a value, so the
            // checklist is not filled.
            if (legislativeBodies.Count() > 0)
            {
                this.cmbLegislativeBody.EditValue = legislativeBodies.ToList()[0];
            }
        }

        /// <summary>
        /// Metoda sprawdza czy dokonano wyboru.
        /// </summary>
        /// <returns>Zwraca true, gdy dokonano wyboru</returns>
        internal bool IsValid()
        {
            if (this.LegislativeBody == null)
            {
                MessageBoxController.ShowWarning("Nie wskazano głównego organu wydającego!");
                return false;
            }

            if (this.SelectedLegislativeBodies.Count == 0)
            {
                MessageBoxController.ShowWarning("Nie wybrano organów wydających do scalenia!");
                return false;
            }

            // Only the first mismatch prompts. No rejects the whole choice, while Yes breaks out
            // and accepts the remaining items without further questions. A null term type on one
            // side and a value on the other also counts as a mismatch.
            foreach (var item in this.SelectedLegislativeBodies)
            {
                if (item.TermType != this.LegislativeBody.TermType)
                {
                    if (MessageBoxController.ShowQuestion("Organy wydające nie mają zgodnych typów posiedzeń organów." + Environment.NewLine + "Czy kontynuować?") == DialogResult.No)
                    {
                        return false;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Malonie listy elementów, które w połaczeniu z głownym organem, mogą być scalone
        /// </summary>
        private void OnLegislativeBodyChanged()
        {
            var lOrganFilter = new List<LegislativeBody>();
            foreach (var item in this.legislativeBodies)
            {
                // Leaves out the main body itself, so it cannot be merged with itself.
                if (item == this.LegislativeBody)
                {
                    continue;
                }

                // When the main body has a term type, bodies without one are dropped, but bodies
                // with a different type stay and are caught later by the question in IsValid. For
                // example, with the main type set, B null and C of another type, only C is listed.
                // With no main type, every other body is listed.
                if (this.LegislativeBody.TermType.HasValue)
                {
                    if (!item.TermType.HasValue)
                    {
                        continue;
                    }
                }

                lOrganFilter.Add(item);
            }

            // Sorted by name to match the order of the lookup.
            this.clbLegislativeBodies.DataSource = lOrganFilter.OrderBy(x => x.Name).ToList();
        }

        /// <summary>
        /// Zdarzenie po zmianie wartości w combo
        /// Odpowiada za wywołanie przefiltrowania wartości w kontrolatce checkbox
        /// </summary>
        /// <param name="sender">Parametr niewykorzystywany</param>
        /// <param name="e">Parametr niewykorzystywany</param>
        private void cmbLegislativeBody_EditValueChanged(object sender, EventArgs e)
        {
            this.OnLegislativeBodyChanged();
        }
    }
}
