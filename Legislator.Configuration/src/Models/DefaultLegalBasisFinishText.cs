namespace Legislator.Configuration.Models
{
    /// <summary>
    /// How a legal basis built by the editor ends. The amendment wizards name the two endings by
    /// what they hold (ActType, Change), the legal basis rebuild by the sign before them (Colon,
    /// Semicolon); both names stand for the same ending.
    /// </summary>
    public enum DefaultLegalBasisFinishText
    {
        /// <summary>Nothing is appended.</summary>
        None = 0,
        /// <summary>"... Rada Gminy uchwala, co następuje:"</summary>
        ActType = 1,
        /// <summary>"... uchwala się, co następuje:"</summary>
        Change = 2,
        Colon = ActType,
        Semicolon = Change
    }
}
