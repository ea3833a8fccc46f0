/*
 * Renders an XElement tree as an HTML page that shows its XML source with colored names,
 * attributes, text and comments. GetHtml clears the shared builder and writes the page head with
 * the caller's colors. AppendElement then walks the tree recursively, and GetHtml adds the closing
 * tags. Because one builder is reused, an instance builds one page at a time and each call
 * replaces the previous result.
 */
using System;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Solmeren.Common.LegalActXml.Formatting
{
    /// <summary>
    /// Pokazuje kod XML aktu jako kolorowany HTML (widok XML okna edytora): nazwy elementów,
    /// atrybuty, ich wartości i tekst w osobnych kolorach, z wcięciami według zagnieżdżenia.
    /// </summary>
    public class XmlCodeToHtmlFactory : IDisposable
    {
        private readonly StringBuilder html = new StringBuilder();

        public string GetHtml(XElement xml, string bgColor, string foreColor)
        {
            html.Clear();
            html.AppendFormat("<html><head><meta charset=\"utf-8\"/></head><body style=\"background-color:{0};color:{1};font-family:Consolas,monospace;font-size:10pt;\"><pre>", bgColor, foreColor);
            AppendElement(xml, 0);
            html.Append("</pre></body></html>");
            return html.ToString();
        }

        private void AppendElement(XElement element, int level)
        {
            // Two spaces per nesting level: an element at level 3 starts after 6 spaces, and its
            // text and comment children start after 8.
            string indent = new string(' ', level * 2);
            // Only LocalName is written, so namespace prefixes do not appear in the output.
            html.Append(indent).Append("<span style=\"color:blue;\">&lt;").Append(element.Name.LocalName).Append("</span>");
            foreach (XAttribute attribute in element.Attributes())
            {
                html.Append(" <span style=\"color:red;\">").Append(attribute.Name.LocalName).Append("</span>=<span style=\"color:purple;\">\"")
                    .Append(WebUtility.HtmlEncode(attribute.Value)).Append("\"</span>");
            }

            // IsEmpty is true only for a self-closing element; an element written as <a></a> with
            // no content still takes the branch below and gets separate open and close lines.
            if (element.IsEmpty)
            {
                html.Append("<span style=\"color:blue;\">/&gt;</span>\n");
                return;
            }

            html.Append("<span style=\"color:blue;\">&gt;</span>\n");
            // Only element, text and comment nodes are written; other node kinds such as
            // processing instructions are skipped. CDATA sections derive from XText, so they show
            // as bold text.
            foreach (XNode node in element.Nodes())
            {
                if (node is XElement)
                {
                    AppendElement((XElement)node, level + 1);
                }
                else if (node is XText)
                {
                    html.Append(indent).Append("  <b>").Append(WebUtility.HtmlEncode(((XText)node).Value)).Append("</b>\n");
                }
                else if (node is XComment)
                {
                    html.Append(indent).Append("  <span style=\"color:green;\">&lt;!--").Append(WebUtility.HtmlEncode(((XComment)node).Value)).Append("--&gt;</span>\n");
                }
            }
            html.Append(indent).Append("<span style=\"color:blue;\">&lt;/").Append(element.Name.LocalName).Append("&gt;</span>\n");
        }

        public void Dispose()
        {
            html.Clear();
        }
    }
}
