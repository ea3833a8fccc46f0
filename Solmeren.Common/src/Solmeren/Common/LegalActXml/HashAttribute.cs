namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut xml dla elementu: Zalacznik, Osoba-przyjmujaca-dokument.
    /// </summary>
    public static class HashAttribute {
        /// <summary>
        /// Both listed elements, Zalacznik and Osoba-przyjmujaca-dokument, use this one attribute
        /// name.
        /// </summary>
        public const string Name = "hash";
    }
}
