namespace VELVENEX.Editor.Word
{
    /// <summary>
    /// Which Legislator Magic may start: General opens the blank government document in Word,
    /// Professonal opens Legislator Magic's own window in the program.
    /// </summary>
    public enum LegislatorMagicAddinType
    {
        General,
        Professonal
    }
}
