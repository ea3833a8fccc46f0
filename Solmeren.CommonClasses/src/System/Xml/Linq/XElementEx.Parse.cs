namespace System.Xml.Linq
{
    public partial class XElementEx
    {
        /// <summary>
        /// Parsuje tekst xml. Hard spaces (U+00A0) become replaceHardSpaces unless it is null or
        /// empty; repairNl turns Windows and Mac line ends into "\n".
        /// </summary>
        public static XElement Parse(string text, string replaceHardSpaces, bool repairNl)
        {
            if (!string.IsNullOrEmpty(replaceHardSpaces))
                text = text.Replace("\u00A0", replaceHardSpaces);
            if (repairNl)
                text = text.Replace("\r\n", "\n").Replace("\r", "\n");
            return XElement.Parse(text);
        }
    }
}
