namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut xml dla odwołań do przypisu.
    /// </summary>
    public static class FootnoteAttribute {
        public const string Name = "przypis";
        /// <summary>
        /// OldName differs from Name by one letter, and both names refer to this attribute.
        /// </summary>
        public const string OldName = "przepis";
    }
}
