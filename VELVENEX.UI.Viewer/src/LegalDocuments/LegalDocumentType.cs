namespace VELVENEX.UI.Viewer.LegalDocuments
{
    /// <summary>
    /// Numeric values are set explicitly; keep them stable in case they are stored or compared as
    /// integers.
    /// </summary>
    public enum LegalDocumentType
    {
        /// <summary>
        /// ZIPX
        /// </summary>
        ZIPX = 0,

        /// <summary>
        /// LAPX
        /// </summary>
        LAPX = 1,

        /// <summary>
        /// XSP
        /// </summary>
        XSP = 2,

        /// <summary>
        /// ZIP
        /// </summary>
        ZIP = 3,

        /// <summary>
        /// All
        /// </summary>
        All = 4,
    }
}
