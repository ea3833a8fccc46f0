namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut xml - nazwisko występujące np. w podpisie
    /// </summary>
    public static class LastNameAttribute {
        /// <summary>
        /// Paired with FirstNameAttribute ("imie") when naming a person, for example a signatory.
        /// </summary>
        public const string Name = "nazwisko";
    }
}
