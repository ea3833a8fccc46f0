namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut xml z odwołaniem do adresu logicznego np. w znaczniku graficznym.
    /// </summary>
    public static class ReferenceAttribute {
        /// <summary>
        /// XML name matching is case-sensitive, so "REF" or "Ref" would not match this attribute.
        /// </summary>
        public const string Name = "ref";
    }
}
