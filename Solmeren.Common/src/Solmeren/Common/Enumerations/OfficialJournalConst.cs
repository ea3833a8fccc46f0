namespace Solmeren.Common.Enumerations
{
    /// <summary>
    /// Both prefixes join their words with non-breaking spaces, so a printed journal symbol cannot
    /// wrap inside the prefix.
    /// </summary>
    internal static class OfficialJournalConst
    {
        /// <summary>
        /// Official journal symbol prefix
        /// </summary>
        public const string PREFIX = "Dz.\u00A0Urz.\u00A0Woj.\u00A0"; // Non-breaking space.

        /// <summary>
        /// Official journal symbol prefix.
        /// With Non-breaking space (0xA0) to avoid code page 1252 glitch while printing ('Wj.?').
        /// </summary>
        public const string PREFIX_LONG = "Dz.\u00A0Urz.\u00A0Woj.\u00A0";
    }
}
