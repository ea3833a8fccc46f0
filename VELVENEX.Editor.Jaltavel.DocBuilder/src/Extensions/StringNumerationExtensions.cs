namespace VELVENEX.Editor.Jaltavel.DocBuilder.Extensions
{
    internal static class StringNumerationExtensions
    {
        /// <summary>
        /// Roman form of an Arabic number written as text ("4" gives "IV").
        /// </summary>
        public static string ArabicToRoman(this string number)
        {
            return number.ToInt().ArabicToRoman();
        }
    }
}
