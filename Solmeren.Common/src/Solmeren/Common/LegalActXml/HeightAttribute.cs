namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut xml - wysokosc np. obrazu
    /// </summary>
    public static class HeightAttribute {
        /// <summary>
        /// Counterpart of WidthAttribute ("szerokosc") on the same element, for example an image.
        /// </summary>
        public const string Name = "wysokosc";
    }
}
