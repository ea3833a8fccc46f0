/*
 * Turns loosely written HTML into XML text with HtmlAgilityPack, closing open tags and fixing
 * nesting. The result is offered either as a string or as a parsed XElement.
 */
using System.IO;
using System.Xml.Linq;
using HtmlAgilityPack;

namespace System.Xml
{
    /// <summary>
    /// Zamienia HTML przeglądarki (znaczniki bez zamknięć, atrybuty bez cudzysłowów) na poprawny XHTML.
    /// </summary>
    public static class Html2Xhtml
    {
        public static string ConvertTextToString(string html)
        {
            var document = new HtmlDocument { OptionOutputAsXml = true, OptionFixNestedTags = true, OptionAutoCloseOnEnd = true };
            document.LoadHtml(html);
            using (var writer = new StringWriter())
            {
                // Saving to a StringWriter writes the whole converted document into memory.
                document.Save(writer);
                return writer.ToString();
            }
        }

        public static string ConvertFromFileToString(string path)
        {
            return ConvertTextToString(File.ReadAllText(path));
        }

        public static XElement ConvertTextToXElement(string html)
        {
            // XElement.Parse throws when the converted text is not a single well-formed element.
            return XElement.Parse(ConvertTextToString(html));
        }
    }
}
