namespace Solmeren.Common.Enumerations.LegalAct
{
    /// <summary>
    /// Plain numbers with no serialization labels, so the values themselves are what gets stored.
    /// </summary>
    public enum LegalActDocumentType
    {
        LegalAct = 0,
        Comment = 1,
        Projekt = 2,
        Akt_prawny = 3,
        Unspecified = 4
    }
}
