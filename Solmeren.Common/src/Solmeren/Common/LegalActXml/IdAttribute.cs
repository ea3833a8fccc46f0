namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut xml dla definicji przypisu.
    /// </summary>
    public static class IdAttribute {
        /// <summary>
        /// Distinct from FootnoteIdAttribute ("przypis-id"), although both are documented for
        /// footnote definitions.
        /// </summary>
        public const string Name = "id";
    }
}
