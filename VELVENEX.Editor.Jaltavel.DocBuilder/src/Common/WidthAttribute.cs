namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
    /// <summary>
    /// Reprezentuje atrybut określający szerokość
    /// </summary>
    public static class WidthAttribute
    {
        /// <summary>
        /// The XML attribute name read for a width.
        /// </summary>
        public const string Name = "szerokosc";
    }
}
