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
        Unspecified = 4,
        // The budget resolution the budget import (VELVENEX.Editor.Import) creates.
        Resolution = 5,
        // The attachment model document and the annex the main program (VELVENEX.UI) creates and opens.
        Model = 6,
        Annex = 7,
        // The names VELVENEX.Editor.ZALNOLIO's amendment controllers give the project and the attachment documents.
        Project = Projekt,
        Zalacznik = Annex
    }
}
