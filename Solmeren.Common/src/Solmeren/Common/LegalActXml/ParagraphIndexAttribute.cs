namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut xml opdaznia do paragrafu w kórym znajduje się przypis.
    /// </summary>
    public static class ParagraphIndexAttribute {
        /// <summary>
        /// Declared in the same namespace as the other attribute classes,
        /// Solmeren.Common.LegalActXml.
        /// </summary>
        public const string Name = "par";
    }
}
