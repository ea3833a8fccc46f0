namespace Solmeren.Common.LegalActXml
{
    /// <summary>
    /// Names of the legal-act XML elements that the editor's XML repair steps (041) look for.
    /// </summary>
    public static class CommonNodeNames
    {
        public const string ArticleCommonNode = XElementName.ARTYKUL;
        public const string ParagraphCommonNode = XElementName.AKAPIT;
        public const string BoldFontCommonNode = XElementName.WYTLUSZCZENIE;
        /// <summary>The heading set between units of a part (śródtytuł).</summary>
        public const string HeadingOfPartCommonNode = XElementName.SRODTYTUL;
    }
}
