using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace VELVENEX.Project.Excel
{
  public static partial class XlsToHtml
  {
    /// <summary>
    /// Reads the first table of an Excel HTML document (clipboard data when isData, else the path of a saved
    /// web page) into a table element of tr and td only. Cell text keeps "|" for its line breaks and b for
    /// bold cells. Returns null when there is no table.
    /// </summary>
    private static XElement parseXlsTable(string source, bool isData, bool convertFromWin1250ToUTF8)
    {
      string filePath = isData ? null : source;
      string html;
      if (isData)
      {
        html = source;
        // Clipboard HTML comes as UTF-8 bytes read as Windows-1250 text.
        if (convertFromWin1250ToUTF8 && !string.IsNullOrEmpty(html))
        {
          html = Encoding.UTF8.GetString(Encoding.GetEncoding(1250).GetBytes(html));
        }
      }
      else
      {
        html = File.ReadAllText(source, convertFromWin1250ToUTF8 ? Encoding.GetEncoding(1250) : Encoding.UTF8);
      }
      if (string.IsNullOrEmpty(html))
      {
        return null;
      }

      int start = html.IndexOf("<table", StringComparison.OrdinalIgnoreCase);
      int end = html.IndexOf("</table>", StringComparison.OrdinalIgnoreCase);
      if (start < 0 || end < start)
      {
        return null;
      }
      string tableHtml = html.Substring(start, end - start + "</table>".Length);
      tableHtml = tableHtml.RemoveEx("<o:p></o:p>").ReplaceEx("&nbsp;", "\u00A0");
      tableHtml = tableHtml.ReplaceEx("<br>", "|").ReplaceEx("<br/>", "|").ReplaceEx("<br />", "|");

      string xhtml = System.Xml.Html2Xhtml.ConvertTextToString("<div " + EXCEL_NAMESPACE + " " + WORD_NAMESPACE + " " + OFFICE_NAMESPACE + " " + VML_NAMESPACE + " " + OMML_NAMESPACE + " >" + tableHtml + "</div>");
      XElement xTable = XElement.Parse(xhtml).DescendantsAndSelf().FirstOrDefault(xe => xe.Name.LocalName.ToLower() == "table");
      if (xTable == null)
      {
        return null;
      }
      foreach (XElement element in xTable.DescendantsAndSelf())
      {
        element.Name = element.Name.LocalName.ToLower();
      }
      removeRowInvalidNodes(xTable);

      foreach (XElement td in xTable.Descendants("td").ToArray())
      {
        HtmlStyleDefinition definition = td.Attribute("class") != null ? GetClassStyle(td.Attribute("class").Value, html, filePath) : GetInlineStyle(td.ToString());
        string text = RepairTdString(string.Concat(td.Nodes().Select(n => n.ToString())), false);
        text = text.Remove("\r").Remove("\n").Trim();
        while (text.EndsWith("|"))
        {
          text = text.Substring(0, text.Length - 1).Trim();
        }
        td.ReplaceNodes(XElement.Parse("<x>" + text + "</x>").Nodes());
        // Only text, line breaks and bold stay in a cell.
        foreach (XElement inner in td.Descendants().Where(xe => xe.Name.LocalName != "b").ToArray())
        {
          inner.ReplaceWith(inner.Nodes());
        }
        if (definition.IsBold && !string.IsNullOrEmpty(td.Value.Trim()))
        {
          td.ReplaceNodes(new XElement("b", td.Nodes()));
        }
        td.Attributes().Where(a => a.Name.LocalName != "colspan" && a.Name.LocalName != "rowspan").Remove();
      }
      xTable.Attributes().Remove();
      xTable.Elements().Where(xe => xe.Name.LocalName != "tr" && xe.Name.LocalName != "tbody").Remove();
      // The rows of a tbody become the table's own rows.
      foreach (XElement body in xTable.Elements("tbody").ToArray())
      {
        body.ReplaceWith(body.Elements("tr"));
      }
      foreach (XElement tr in xTable.Elements("tr"))
      {
        tr.Attributes().Remove();
      }
      return xTable;
    }
  }
}
