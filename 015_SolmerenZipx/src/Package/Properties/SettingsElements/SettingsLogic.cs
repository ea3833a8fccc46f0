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
        OutgoingDocuments = 2
    }
}
