namespace Solmeren.Common.LegalActXml {
    /// <summary>
    /// Counterpart of MergeHorizontalAttribute ("scal-poziomo"); the two names differ only in their
    /// suffix.
    /// </summary>
    public static class MergeVerticalAttribute {
        public const string Name = "scal-pionowo";
    }
}
