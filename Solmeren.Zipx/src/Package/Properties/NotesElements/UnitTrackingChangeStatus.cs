namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System.ComponentModel;

    /// <summary>
    /// Where a tracked change stands. None (0) is a change nobody has considered yet; the category is the verb the
    /// change-history report writes after the name of the user who decided it.
    /// </summary>
    public enum UnitTrackingChangeStatus
    {
        [Description("Brak rozpatrzenia")]
        None = 0,

        [Description("Oczekuje na rozpatrzenie")]
        Waiting,

        [Description("W trakcie edycji")]
        Pending,

        [Description("Zaakceptowano")]
        [Category("zaakceptował(a)")]
        Accepted,

        [Description("Odrzucono")]
        [Category("odrzucił(a)")]
        Rejected,

        [Description("Wycofano")]
        [Category("wycofał(a)")]
        Resigned
    }
}
