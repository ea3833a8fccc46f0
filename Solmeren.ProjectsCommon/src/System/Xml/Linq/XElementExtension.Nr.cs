namespace System.Xml.Linq
{
    public static partial class XElementExtension
    {
        /// <summary>
        /// Number of a unit read from its number child (class "nr", "nrl" or "zalacznik_numer")
        /// without the label, e.g. "5" for "Artykuł 5"; empty when there is no such child.
        /// </summary>
        public static string VELVENEX_GetElementNrValue(this XElement element)
        {
            XElement nr = element != null ? element.VELVENEX_GetElementNr() : null;
            return nr != null ? nr.Value.VELVENEX_GetNrValue() : string.Empty;
        }
    }
}
