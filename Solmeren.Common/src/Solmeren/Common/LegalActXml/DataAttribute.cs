namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut xml dla elementu akapit klasy redakcyjnej: Punkt, Podpis i Kontrasygnata
    /// </summary>
    public static class DataAttribute {
        /// <summary>
        /// The attribute name is bare, with no namespace prefix in the XML.
        /// </summary>
        public const string Name = "data";
    }
}
