namespace LegislProject.Classes.Enumerators
{
    /// <summary>
    /// Tryb okna edytora: zwykła edycja albo całkowita blokada na czas operacji na dokumencie
    /// (EditorForm.SetEditorMode).
    /// </summary>
    public enum EditorMode
    {
        Default,
        TotalBlocked
    }
}
