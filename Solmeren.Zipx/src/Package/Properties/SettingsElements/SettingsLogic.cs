using System.ComponentModel;

namespace Solmeren.Zipx.Package.Properties.SettingsElements
{
    /// <summary>
    /// Explicit values, so the stored numbers do not depend on declaration order.
    /// </summary>
    public enum SettingsLogic
    {
        [Description("Bez logiki")]
        None = 0,

        [Description("Logika aktów prawnych")]
        LegalAct = 1,

        [Description("Logika dokumentów wychodzących")]
        OutgoingDocuments = 2,

        // The logic VELVENEX.Editor.ZALNOLIO's TrackingChangesAmendmentController stores; the tracking changes
        // editor (VELVENEX.Editor.UI) switches it to LegalAct.
        Velvenex = 3
    }
}
