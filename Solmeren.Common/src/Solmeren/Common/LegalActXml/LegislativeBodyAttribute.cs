namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut xml dla elementu akapit klasy redakcyjnej: Organ-wydajacy
    /// </summary>
    public static class LegislativeBodyAttribute {
        /// <summary>
        /// The nominative flag for this body is a separate attribute,
        /// LegislativeBodyNominativeAttribute.
        /// </summary>
        public const string Name = "organ-wydajacy";
    }
}
