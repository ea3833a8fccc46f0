namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
    /// <summary>
    /// Reprezentuje atrybut określający powiązanie przypisu ze znacznikiem w treści
    /// </summary>
    public static class TargetAttribute
    {
        /// <summary>
        /// The XML attribute that links a footnote to its marker in the text.
        /// </summary>
        public const string Name = "cel";
    }
}
