namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut xml dla defninicji przypisu.
    /// </summary>
    public static class FootnoteIdAttribute {
        public const string Name = "przypis-id";
        /// <summary>
        /// Follows the same Name and OldName pairing as FootnoteAttribute, with an "-id" suffix.
        /// </summary>
        public const string OldName = "przepis-id";
    }
}
