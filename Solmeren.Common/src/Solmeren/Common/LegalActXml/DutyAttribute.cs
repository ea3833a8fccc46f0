namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut xml dla elementu akapit klasy redakcyjnej: Punkt, Podpis i Kontrasygnata
    /// </summary>
    public static class DutyAttribute {
        /// <summary>
        /// Documented for the same paragraph classes as DataAttribute and NameAttribute.
        /// </summary>
        public const string Name = "funkcja";
    }
}
