using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace System.Xml.Linq
{
    public static class XElementExtensions
    {
        #region Extensions XElement
        /// <summary>
        /// Metoda jest przeznaczona do rozpoznawania na strukturze XML elementów tekstowych typu: kursywa, wytluszczenie, indeks-gorny, indeks-dolny, podkreslenie
        /// </summary>
        public static bool IsTextMixedElement(this XElement e)
        {
            // Only the local name is compared, so these element names match in any namespace.
            return e.Name.LocalName == "wytluszczenie" || e.Name.LocalName == "kursywa" || e.Name.LocalName == "podkreslenie" || e.Name.LocalName == "indeks-gorny" || e.Name.LocalName == "indeks-dolny";
        }

        /// <summary>
        /// Metoda do pobrania wewnętrznego XmlText, łącznie z XML zawartym w strukturze tzn.: <?xml<xml>WartoscXmlText</xml>
        /// </summary>
        public static string InnerXmlText(this XElement element)
        {
            // A null element yields an empty string rather than throwing.
            if (element != null)
            {
                StringBuilder builder = new StringBuilder();

                foreach (XNode node in element.Nodes())
                {
                    // Child elements keep their tags, so the result is an XML fragment, not plain
                    // text.
                    builder.Append(node.ToString());
                }
                // Only outer whitespace is trimmed. Whitespace between nodes stays.
                return builder.ToString().Trim();
            }
            return string.Empty;
        }
        #endregion
    }
}
