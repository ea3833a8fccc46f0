namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut xml - OID występujący np. w podpisie
    /// </summary>
    public static class OidAttribute {
        /// <summary>
        /// Appears alongside FirstNameAttribute and LastNameAttribute, for example in a signature.
        /// </summary>
        public const string Name = "oid";
    }
}
