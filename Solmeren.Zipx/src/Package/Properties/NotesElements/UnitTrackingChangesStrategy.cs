namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System.ComponentModel;

    /// <summary>
    /// Who may accept or reject the tracked changes of a document.
    /// </summary>
    public enum UnitTrackingChangesStrategy
    {
        [Description("wszyscy użytkownicy")]
        AllUsers,

        [Description("tylko autor dokumentu")]
        AuthorOnly
    }
}
