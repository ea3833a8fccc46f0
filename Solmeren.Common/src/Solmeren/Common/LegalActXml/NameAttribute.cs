namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut xml dla elementu akapit klasy redakcyjnej: Punkt, Podpis i Kontrasygnata
    /// </summary>
    public static class NameAttribute {
        /// <summary>
        /// Shares its documented paragraph classes with DataAttribute and DutyAttribute.
        /// </summary>
        public const string Name = "nazwa";
    }
}
