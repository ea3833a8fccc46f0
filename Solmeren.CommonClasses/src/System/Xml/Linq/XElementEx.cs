using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Text;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace System.Xml.Linq
{
    public partial class XElementEx : XElement
    {
        public XElementEx(XName name) : base(name) { }

        /// <summary>
        /// Pobiera plik xml.
        /// </summary>
        /// <param name="uri"></param>
        public static XElement Load(string uri)
        {
            return Load(uri, string.Empty, false);
        }

        /// <summary>
        /// Pobiera plik xml i odkostnia go.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="replaceHardSpaces">Zwraca string zawierający znak który ma zastąpić znaki spacji.</param>
        /// <param name="repairNl">No tak, win, mac i unix maja każdy inne podejście do znaków konca lini.</param>
        public static XElement Load(string uri, char replaceHardSpaces, bool repairNl)
        {
            // A char overload so a single replacement character can be passed. It is turned into a
            // string for the main overload.
            return Load(uri, replaceHardSpaces.ToString(), repairNl);
        }

        /// <summary>
        /// Pobiera plik xml i odkostnia go.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="replaceHardSpaces">Zwraca string zawierający znak który ma zastąpić znaki spacji.</param>
        /// <param name="repairNl">No tak, win, mac i unix maja każdy inne podejście do znaków konca lini.</param>
        public static XElement Load(string uri, string replaceHardSpaces, bool repairNl)
        {
            // A missing file returns null rather than throwing. The file is always read as UTF-8.
            if (StringExtensions.FileExists(uri))
            {
                string s_xml = File.ReadAllText(uri, Encoding.UTF8);
                return Parse(s_xml, replaceHardSpaces, repairNl);
            }
            else return null;
        }

        /// <summary>
        /// Parsuje tekst xml bez zamiany znaków.
        /// </summary>
        public static XElement ParseEx(string text)
        {
            // null for the replacement and false for repairNl make the parse run without replacing
            // any characters.
            return Parse(text, null, false);
        }
    }
}
