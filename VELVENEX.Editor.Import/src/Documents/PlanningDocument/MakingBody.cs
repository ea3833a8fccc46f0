/*
 * Three bodies, each tagged with a Category key and a Description label.
 */
namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument {
    public enum MakingBody {
        [System.ComponentModel.Category("Rada")]
        [System.ComponentModel.Description("Rada")]
        COUNCIL,

        /// <summary>
        /// Category keys drop diacritics and spaces, so the key Zarzad differs from the label
        /// Zarząd.
        /// </summary>
        [System.ComponentModel.Category("Zarzad")]
        [System.ComponentModel.Description("Zarząd")]
        MANAGEMENT ,

        [System.ComponentModel.Category("KierownikJednostki")]
        [System.ComponentModel.Description("Kierownik Jednostki")]
        HEADOFUNIT
    }
}
