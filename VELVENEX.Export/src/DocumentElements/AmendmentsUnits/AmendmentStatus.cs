using System.ComponentModel;

namespace VELVENEX.Export.DocumentElements.AmendmentsUnits
{
    /// <summary>
    /// Description holds the XML element name and Category holds the label shown for the change.
    /// None has empty values for both.
    /// </summary>
    public enum AmendmentStatus
    {
        [Description("dodaj")]
        [Category("Dodany")]
        Add,
        [Description("zastap")]
        [Category("Zmiana")]
        Change,
        [Description("uchyl")]
        [Category("Uchylony")]
        Delete,
        [Description("")]
        [Category("")]
        None,
        // The status VELVENEX.Editor.ZALNOLIO's AmendmentSaveController writes on an amendment
        // footnote it turns off.
        [Description("nieaktywny")]
        [Category("Nieaktywny")]
        Nieaktywny
    }
}
