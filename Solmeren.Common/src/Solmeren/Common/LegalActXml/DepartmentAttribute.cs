namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut xml dla elementu akapit klasy redakcyjnej: Organ-wydajacy
    /// </summary>
    public static class DepartmentAttribute {
        /// <summary>
        /// Differs from LegislativeBodyAttribute ("organ-wydajacy"), although both are documented
        /// for Organ-wydajacy.
        /// </summary>
        public const string Name = "organ";
    }
}
