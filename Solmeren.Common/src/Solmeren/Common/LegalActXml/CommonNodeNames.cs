namespace Solmeren.Common.LegalActXml
{
    /// <summary>
    /// Names of the legal-act XML elements that the editor's XML repair steps (VELVENEX.Editor.Core) look for.
    /// </summary>
    public static class CommonNodeNames
    {
        public const string ArticleCommonNode = XElementName.ARTYKUL;
        public const string ParagraphCommonNode = XElementName.AKAPIT;
        public const string BoldFontCommonNode = XElementName.WYTLUSZCZENIE;
        /// <summary>The heading set between units of a part (śródtytuł).</summary>
        public const string HeadingOfPartCommonNode = XElementName.SRODTYTUL;
        public const string PageBreakCommonNode = XElementName.PAGEBREAK;
        public const string UzasadnienieCommonNode = XElementName.UZASADNIENIE;
        public const string TitleCommonNode = XElementName.TYTUL;
        /// <summary>The list of signatures closing the act (podpisy).</summary>
        public const string SignatureCommonNode = XElementName.PODPISY;
        public const string TableCommonNode = XElementName.TABELA;
        public const string AttachmentCommonNode = XElementName.ZALACZNIK;
        public const string ToTheActCommonNode = XElementName.DO_AKTU;
        public const string FragmentCommonNode = XElementName.FRAGMENT;
    }
}
