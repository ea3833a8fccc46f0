namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Atrybut xml - szerokość np. obrazu
    /// </summary>
    public static class WidthAttribute {
        /// <summary>
        /// Distinct from EdgeWidthAttribute ("szerokosc-krawedzi") and paired with HeightAttribute
        /// ("wysokosc").
        /// </summary>
        public const string Name = "szerokosc";
    }
}
