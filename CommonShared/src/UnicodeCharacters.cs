namespace CommonShared
{
    /// <summary>
    /// Characters the export writes into documents: Polish quotation marks and the no-break space.
    /// </summary>
    public static class UnicodeCharacters
    {
        /// <summary>„ opening quotation mark (U+201E).</summary>
        public const char FirstQuotationMark = '\u201E';

        /// <summary>” closing quotation mark (U+201D).</summary>
        public const char SecondQuotationMark = '\u201D';

        /// <summary>No-break space (U+00A0).</summary>
        public const char NoBreakingSpace = '\u00A0';
    }
}
