namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut xml - imię występujące np. w podpisie
    /// </summary>
    public static class FirstNameAttribute {
        /// <summary>
        /// Paired with LastNameAttribute ("nazwisko") for the same person, for example in a
        /// signature.
        /// </summary>
        public const string Name = "imie";
    }
}
