/*
 * Turns HTML produced by office applications into simplified XElement trees. ParseWordText takes a
 * clipboard fragment or page body, strips Office-specific markup, and converts it to XHTML. It
 * then repeatedly flattens paragraph, span, font and list elements into text blocks separated by
 * "|", marking bold blocks with <b>. GetClassStyle and GetInlineStyle read alignment and boldness
 * by plain substring matching on CSS text. GetCompatibleApplication guesses the producing
 * application from marker strings, and the two table entry points delegate to parseXlsTable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using System.IO;

namespace VELVENEX.Project.Excel
{
  public static partial class XlsToHtml
  {
    #region Fields

    /// <summary>
    /// Namespace URIs used to target VML, Office and Excel attributes and elements for removal
    /// during cleanup.
    /// </summary>
    public const string excelnamespace = "urn:schemas-microsoft-com:office:excel";
    public const string vmlnamespace = "urn:schemas-microsoft-com:vml";
    public const string wordnamespace = "urn:schemas-microsoft-com:office:word";
    public const string officenamespace = "urn:schemas-microsoft-com:office:office";
    public const string ommlnamespace = "http://schemas.microsoft.com/office/2004/12/omml";

    /// <summary>
    /// Ready-made xmlns declarations spliced into the wrapper div so prefixed elements such as o:p
    /// or v:shape parse; RemoveStrings strips them from the result afterwards.
    /// </summary>
    public const string EXCEL_NAMESPACE = "xmlns:x=\"urn:schemas-microsoft-com:office:excel\"";
    public const string VML_NAMESPACE = "xmlns:v=\"urn:schemas-microsoft-com:vml\"";
    public const string OFFICE_NAMESPACE = "xmlns:o=\"urn:schemas-microsoft-com:office:office\"";
    public const string WORD_NAMESPACE = "xmlns:w=\"urn:schemas-microsoft-com:office:word\"";
    public const string OMML_NAMESPACE = "xmlns:m=\"http://schemas.microsoft.com/office/2004/12/omml\"";

    private const string START_OF_TABLE = "<table";
    private const string START_OF_TABLE2 = "<table>";
    private const string END_OF_TABLE = "</table>";
    private const string START_OF_HTML = "<html";
    private const string END_OF_HTML = "</html>";
    private const string START_OF_BODY = "<body";
    private const string END_OF_BODY = "</body>";

    /// <summary>
    /// Markers that delimit the copied part of clipboard HTML (CF_HTML format).
    /// </summary>
    private const string START_FRAGMENT = "<!--StartFragment-->";
    private const string END_FRAGMENT = "<!--EndFragment-->";

    private static object missing = System.Type.Missing;
    private static object trueObject = true;
    private static object falseObject = false;

    #endregion

    #region Methods

    /// <summary>
    /// Passes true as the second argument, whereas ParseXlsTable passes false with a file path, and
    /// forwards the caller's encoding choice.
    /// </summary>
    public static XElement ParseXlsTableData(string data, bool convertFromWin1250ToUTF8)
    {
      return parseXlsTable(data, true, convertFromWin1250ToUTF8);
    }

    public static XElement ParseXlsTable(string msoHtmlFilePath)
    {
      return parseXlsTable(msoHtmlFilePath, false, true);
    }

    public static XElement ParseWordText(string html)
    {
      if (!string.IsNullOrEmpty(html))
      {
        // The body fallback runs only when neither marker is present; with just one marker, this
        // CutBetween result is kept.
        string wordResult = html.CutBetween(START_FRAGMENT, END_FRAGMENT);
        if (!html.Contains(START_FRAGMENT) && !html.Contains(END_FRAGMENT))
        {
          string result = string.Empty;
          // The whole trimmed line holding the first <body tag, including its attributes, becomes
          // the start marker for cutting up to </body>.
          string[] rows = html.Split('\n');
          foreach (string row in rows)
          {
            if (row.Contains(START_OF_BODY) || row.Contains(START_OF_BODY.ToUpper()) || row.Contains(START_OF_BODY.ToLower()))
            {
              result = row.Trim();
              break;
            }
          }
          if (!string.IsNullOrEmpty(result))
          {
            wordResult = html.CutBetween(result, END_OF_BODY);
          }
        }
        wordResult = wordResult.Trim();

        wordResult = wordResult.RemoveEx("<![endif]>");
        wordResult = wordResult.RemoveEx("<![if !supportLists]>");
        wordResult = wordResult.RemoveEx("<o:p></o:p>");
        wordResult = wordResult.RemoveEx("mso-bidi-font-weight:bold");
        wordResult = wordResult.RemoveEx("<o:p></o:p>", "<h1>", "</h1>", "<h2>", "</h2>", "<h3>", "</h3>", "nowrap");
        wordResult = wordResult.ReplaceEx("<o:p>&nbsp;</o:p>", " ");
        // Non-breaking spaces become a "[]" placeholder, keeping them distinct from ordinary
        // spaces in the output.
        wordResult = wordResult.ReplaceEx("&nbsp;", "[]");

        // Line breaks become "|", the line separator used throughout the result.
        wordResult = wordResult.ReplaceEx("<br>", "|");
        wordResult = wordResult.ReplaceEx("<br/>", "|");
        wordResult = wordResult.ReplaceEx("<br />", "|");
        wordResult = wordResult.ReplaceEx("<br></br>", "|");

        // Removes whole st1:metricconverter elements, text included, via the last-occurrence scan
        // in RemoveBetween.
        wordResult = wordResult.RemoveBetween("<st1:metricconverter", "</st1:metricconverter>");

        // Wrapping everything in one div gives XElement.Parse a single root that declares every
        // Office prefix.
        string resultXhtml = System.Xml.Html2Xhtml.ConvertTextToString("<div " + XlsToHtml.EXCEL_NAMESPACE + " " + XlsToHtml.WORD_NAMESPACE + " " + XlsToHtml.OFFICE_NAMESPACE + " " + XlsToHtml.VML_NAMESPACE + " " + XlsToHtml.OMML_NAMESPACE + " >" + wordResult + "</div>");
        if (!string.IsNullOrEmpty(resultXhtml))
        {
          XElement x = XElement.Parse(resultXhtml);
          if (x != null)
          {
            // Caps the flattening loop at 1000 passes in case formatting elements keep
            // reappearing.
            int maxInt = 1000; //NOTE: for processing cancel
            do
            {
              maxInt--;
              // Snapshot, because each child is replaced inside the loop.
              XElement[] pspanfontList = x.Elements().ToArray();
              foreach (XElement pspanfont in pspanfontList)
              {
                string pspanfontxml = pspanfont.VELVENEX_PreserveWhitespace2(false, true, "&#160;");
                // Inline style is read from the whole serialized subtree, so a descendant's
                // text-align or font-weight counts for the block.
                HtmlStyleDefinition definition = GetInlineStyle(pspanfontxml);
                var p = pspanfont.DescendantsAndSelf().Where(xe => xe.Name.LocalName.ToLower() == "p" || xe.Name.LocalName.ToLower() == "span" || xe.Name.LocalName.ToLower() == "font" || xe.Name.LocalName.ToLower() == "ol" || xe.Name.LocalName.ToLower() == "li" || xe.Name.LocalName.ToLower() == "ul");
                if (p.Count() > 0)
                {
                  foreach (var pp in p)
                  {
                    // Each formatting element's serialized text is swapped, as a string, for its
                    // inner XML plus "|" for paragraphs plus &#160;; for example, <p>Ab</p>
                    // becomes "Ab|&#160;". Elements with only whitespace inside are deleted. The
                    // match works only if the serialized form occurs verbatim in pspanfontxml.
                    string pinnerxml = pp.VELVENEX_InnerXml().VELVENEX_PreserveWhitespace(false, true, "&#160;");
                    string pspanfontwithspace = pinnerxml + (pp.Name.LocalName.ToLower() == "p" ? "|" : string.Empty) + "&#160;";
                    string pspanfontwithoutspace = pp.VELVENEX_PreserveWhitespace2(false, true, "&#160;");

                    if (string.IsNullOrEmpty(pinnerxml.Remove("\r").Remove("\n").Trim()))
                    {
                      pspanfontxml = pspanfontxml.Remove(pspanfontwithoutspace);
                    }
                    else
                    {
                      pspanfontxml = pspanfontxml.Replace(pspanfontwithoutspace, pspanfontwithspace);
                    }
                  }
                }
                // Children are cleared but attributes stay, so the class lookup below still works.
                pspanfont.RemoveNodes();
                if (pspanfont.Attribute("class") != null)
                {
                  // A class rule overrides the inline definition; it is looked up in the original
                  // HTML's style text, with no stylesheet file fallback because the path is null.
                  definition = GetClassStyle(pspanfont.Attribute("class").Value, html, null);
                }
                if (definition != HtmlStyleDefinition.Empty && definition.IsBold)
                {
                  pspanfontxml = "<b>" + pspanfontxml + "</b>";
                }

                pspanfontxml = pspanfontxml.Remove("\r").Remove("\n").Trim();
                // Trims separators at block edges; for example, "|Ab||" becomes "Ab". A block
                // ending in "&#160;" keeps its trailing pipe.
                while (pspanfontxml.EndsWith("|"))
                {
                  pspanfontxml = pspanfontxml.Substring(0, pspanfontxml.Length - 1).Remove("\r").Remove("\n").Trim();
                }
                while (pspanfontxml.StartsWith("|"))
                {
                  pspanfontxml = pspanfontxml.Substring(1).Remove("\r").Remove("\n").Trim();
                }

                // The flattened text must be well-formed XML inside the <x> wrapper, or
                // XElement.Parse throws.
                pspanfont.ReplaceWith(XElement.Parse("<x>" + pspanfontxml + "</x>"));
              }
              //1. odstranim od neho prazne komentare
              x.VELVENEX_RemoveComments();
              // Cleanup pass removing leftover spans, VML/Office drawing elements, Excel data
              // attributes and presentation attributes before the loop condition is re-checked.
              x.VELVENEX_RemoveAnyElement("span");
              x.VELVENEX_RemoveAnyAttribute("num", excelnamespace);
              x.VELVENEX_RemoveAnyAttribute("str", excelnamespace);
              x.VELVENEX_RemoveAnyAttribute("fmla", excelnamespace);
              x.VELVENEX_RemoveAnyAttribute("shapes", vmlnamespace);
              x.VELVENEX_RemoveAnyElement(XNamespace.Get(vmlnamespace), "stroke", "formulas", "f", "path", "shapetype", "shape", "rect");
              x.VELVENEX_RemoveAnyElement(XNamespace.Get(officenamespace), "lock");
              x.VELVENEX_RemoveAnyAttribute("style");
              x.VELVENEX_RemoveAnyAttribute("height");
              x.VELVENEX_RemoveAnyAttribute("class");
              x.VELVENEX_RemoveAnyAttribute("frame");
              x.VELVENEX_RemoveAnyAttribute("rules");
              x.VELVENEX_RemoveAnyAttribute("cols");
              x.VELVENEX_RemoveAnyAttribute("sdval");
              x.VELVENEX_RemoveAnyAttribute("sdnum");
              x.VELVENEX_RemoveAnyAttribute("bordercolor");
              x.VELVENEX_RemoveAnyAttribute("bgcolor");
              x.VELVENEX_RemoveAnyAttribute("align");
              x.VELVENEX_RemoveAnyChildElement("table");
              x.VELVENEX_RemoveAnyChildElement("div");

            } while (x.DescendantsAndSelf().Where(xe => xe.Name.LocalName.ToLower() == "p" || xe.Name.LocalName.ToLower() == "span" || xe.Name.LocalName.ToLower() == "font" || xe.Name.LocalName.ToLower() == "ol" || xe.Name.LocalName.ToLower() == "li" || xe.Name.LocalName.ToLower() == "ul").Count() > 0 && maxInt > 0);
            x.VELVENEX_RemoveAnyChildElement("p");

            // Targets the <x> wrappers built for each block together with the "|" separator.
            x = x.VELVENEX_ReplaceAndRemoveString("</x>", "|", "<x>");

            x = x.VELVENEX_RemoveStrings(EXCEL_NAMESPACE, VML_NAMESPACE, OFFICE_NAMESPACE, WORD_NAMESPACE, OMML_NAMESPACE);
            return x;
          }
        }
      }
      // Null for empty input or when conversion yields nothing.
      return null;
    }

    /// <summary>
    /// Case-sensitive checks in fixed order, where the first match wins; a document mentioning both
    /// "Microsoft Excel" and "Microsoft Word" yields Excel.
    /// </summary>
    public static CompatibleApplication GetCompatibleApplication(string document)
    {
      if (!string.IsNullOrEmpty(document))
      {
        if (document.Contains("Microsoft Excel"))
        {
          return CompatibleApplication.Excel;
        }
        if (document.Contains("Microsoft Word"))
        {
          return CompatibleApplication.Word;
        }
        if (document.Contains("OpenOffice.org"))
        {
          return CompatibleApplication.OpenOfficeOrg;
        }
        if (document.Contains("LibreOffice"))
        {
          return CompatibleApplication.LibreOffice;
        }
      }
      return CompatibleApplication.None;
    }

    /// <summary>
    /// Takes the first text starting with "." plus the name and reads it up to the next "}", with
    /// braces and selector removed. If no "}" follows, Substring throws. Within the rule, later
    /// checks override earlier ones, so justify beats right, left and center, and bottom beats top
    /// and middle.
    /// </summary>
    private static HtmlStyleDefinition GetClassStyle(string name, string document, string filePath)
    {
      if (document != null)
      {
        string classAStart = "." + name;
        int start = document.IndexOf(classAStart);
        if (start > -1)
        {
          string cut = document.Substring(start);
          if (!string.IsNullOrEmpty(cut))
          {
            cut = cut.Substring(0, cut.IndexOf("}"));
            cut = cut.Remove("{").Remove("}").Remove(classAStart).Trim();
            HorizontalJustificationValues htmlHorizontalJustification = HorizontalJustificationValues.None;
            // Vertical alignment defaults to None (baseline) when no rule matches.
            VerticalJustificationValues htmlVerticalJustification = VerticalJustificationValues.None;
            if (cut.Contains("text-align:center") || cut.Contains("text-align: center"))
            {
              htmlHorizontalJustification = HorizontalJustificationValues.Center;
            }
            if (cut.Contains("text-align:left") || cut.Contains("text-align: left"))
            {
              htmlHorizontalJustification = HorizontalJustificationValues.Left;
            }
            if (cut.Contains("text-align:right") || cut.Contains("text-align: right"))
            {
              htmlHorizontalJustification = HorizontalJustificationValues.Right;
            }
            if (cut.Contains("text-align:justify") || cut.Contains("text-align: justify"))
            {
              htmlHorizontalJustification = HorizontalJustificationValues.Justify;
            }

            if (cut.Contains("vertical-align:middle") || cut.Contains("vertical-align: middle"))
            {
              htmlVerticalJustification = VerticalJustificationValues.Center;
            }
            if (cut.Contains("vertical-align:top") || cut.Contains("vertical-align: top"))
            {
              htmlVerticalJustification = VerticalJustificationValues.Top;
            }
            if (cut.Contains("vertical-align:bottom") || cut.Contains("vertical-align: bottom"))
            {
              htmlVerticalJustification = VerticalJustificationValues.Bottom;
            }

            // Any "bold" in the rule counts, as does font-weight 700.
            return new HtmlStyleDefinition
            {
              IsBold = cut.Contains("bold") || cut.Contains("font-weight:700") || cut.Contains("font-weight: 700"),
              HorizontalJustification = htmlHorizontalJustification,
              VerticalJustification = htmlVerticalJustification
            };
          }
        }
        else
        {
          // Only when the class is absent from the given text: falls back to stylesheet.css beside
          // filePath, recursing once with a null path.
          if (!string.IsNullOrEmpty(filePath))
          {
            string stylesheetFile = Path.Combine(Path.GetDirectoryName(filePath), "stylesheet.css");
            if (File.Exists(stylesheetFile))
            {
              return GetClassStyle(name, File.ReadAllText(stylesheetFile), null);
            }
          }
        }
      }
      // Empty when the document is null, the class is not found, or the cut is empty.
      return HtmlStyleDefinition.Empty;
    }

    /// <summary>
    /// Substring checks over the whole HTML, accepting both CSS text-align and align attributes.
    /// Later checks win, so justify beats center, left and right, and bottom beats top and middle.
    /// </summary>
    private static HtmlStyleDefinition GetInlineStyle(string html)
    {
      HtmlStyleDefinition style = new HtmlStyleDefinition();
      if (html.Contains("text-align:right") || html.Contains("text-align: right") || html.Contains("align=right") || html.Contains("align=\"right\""))
      {
        style.HorizontalJustification = HorizontalJustificationValues.Right;
      }
      if (html.Contains("text-align:left") || html.Contains("text-align: left") || html.Contains("align=left") || html.Contains("align=\"left\""))
      {
        style.HorizontalJustification = HorizontalJustificationValues.Left;
      }
      if (html.Contains("text-align:center") || html.Contains("text-align: center") || html.Contains("align=center") || html.Contains("align=\"center\""))
      {
        style.HorizontalJustification = HorizontalJustificationValues.Center;
      }
      if (html.Contains("text-align:justify") || html.Contains("text-align: justify") || html.Contains("align=justify") || html.Contains("align=\"justify\""))
      {
        style.HorizontalJustification = HorizontalJustificationValues.Justify;
      }

      if (html.Contains("vertical-align:middle") || html.Contains("vertical-align: middle"))
      {
        style.VerticalJustification = VerticalJustificationValues.Center;
      }
      if (html.Contains("vertical-align:top") || html.Contains("vertical-align: top"))
      {
        style.VerticalJustification = VerticalJustificationValues.Top;
      }
      if (html.Contains("vertical-align:bottom") || html.Contains("vertical-align: bottom"))
      {
        style.VerticalJustification = VerticalJustificationValues.Bottom;
      }

      style.IsBold = html.Contains("font-weight:bold") || html.Contains("font-weight: bold") || html.Contains("font-weight:700") || html.Contains("font-weight: 700");
      return style;
    }

    /// <summary>
    /// For every tr, removes each child node that is not a td element, including whitespace text,
    /// comments and th cells.
    /// </summary>
    private static void removeRowInvalidNodes(XElement xTable)
    {
      var rows = xTable.DescendantsAndSelf().Where(xe => xe.Name.LocalName == "tr");
      foreach (XElement xRow in rows)
      {
        // Snapshot so removals do not disturb iteration.
        var rowNodes = xRow.Nodes().ToArray();
        if (rowNodes != null)
        {
          for (int i = 0; i < rowNodes.Length; i++)
          {
            if (rowNodes[i] is XElement)
            {
              if ((rowNodes[i] as XElement).Name.LocalName != "td")
              {
                rowNodes[i].Remove();
              }
            }
            else
            {
              rowNodes[i].Remove();
            }
          }
        }
      }
    }

    /// <summary>
    /// Same string-level flattening as in ParseWordText for one cell's markup. The input must be
    /// well-formed once wrapped in &lt;x&gt;, or parsing throws. With withSpaces, each element is
    /// followed by &amp;#160;; otherwise by a plain space, so &lt;p&gt;12&lt;/p&gt; becomes "12| ".
    /// Empty elements are removed from s.
    /// </summary>
    private static string RepairTdString(string s, bool withSpaces)
    {
      XElement x = XElement.Parse("<x>" + s + "</x>");
      var pp = x.DescendantsAndSelf().Where(xe => xe.Name.LocalName.ToLower() == "p" || xe.Name.LocalName.ToLower() == "span" || xe.Name.LocalName.ToLower() == "font" || xe.Name.LocalName.ToLower() == "ol" || xe.Name.LocalName.ToLower() == "li" || xe.Name.LocalName.ToLower() == "ul");
      if (pp.Count() > 0)
      {
        if (withSpaces)
        {
          foreach (var p in pp)
          {
            string pinnerxml = p.VELVENEX_InnerXml().VELVENEX_PreserveWhitespace(false, true, "&#160;");
            string pwithspace = pinnerxml + (p.Name.LocalName.ToLower() == "p" ? "|" : string.Empty) + "&#160;"; ;
            string pwithoutspace = p.VELVENEX_PreserveWhitespace2(false, false, string.Empty);

            if (string.IsNullOrEmpty(pinnerxml.Remove("\r").Remove("\n").Trim()))
            {
              s = s.Remove(pwithoutspace);
            }
            else
            {
              s = s.Replace(pwithoutspace, pwithspace);
            }
          }
        }
        else
        {
          foreach (var p in pp)
          {
            string pinnerxml = p.VELVENEX_InnerXml().VELVENEX_PreserveWhitespace(false, true, string.Empty);
            string pwithspace = pinnerxml + (p.Name.LocalName.ToLower() == "p" ? "|" : string.Empty) + " ";
            string pwithoutspace = p.VELVENEX_PreserveWhitespace2(false, true, string.Empty);

            if (string.IsNullOrEmpty(pinnerxml.Remove("\r").Remove("\n").Trim()))
            {
              s = s.Remove(pwithoutspace);
            }
            else
            {
              s = s.Replace(pwithoutspace, pwithspace);
            }
          }
        }
      }
      return s;
    }

    /// <summary>
    /// Repeatedly cuts from the last 'from' through the end of the last 'to'. For example,
    /// "a&lt;t&gt;1&lt;/t&gt;b&lt;t&gt;2&lt;/t&gt;c" first loses "&lt;t&gt;2&lt;/t&gt;", then
    /// "&lt;t&gt;1&lt;/t&gt;", giving "abc". The loop stops when 'to' is gone. The from != to guard
    /// prevents looping on identical markers, and the last 'to' must not precede the last 'from'.
    /// </summary>
    private static string RemoveBetween(this string text, string from, string to)
    {
      while (!string.IsNullOrEmpty(text) && from != to && text.Length > 0 && text.IndexOf(from) > -1)
      {
        int s = text.LastIndexOf(from);
        int e = text.LastIndexOf(to);
        if (s > -1 && e > -1)
        {
          string substr = text.Substring(s, (e - s) + to.Length);
          if (!string.IsNullOrEmpty(substr) && substr.Length > 0)
          {
            text = text.Remove(substr);
          }
        }
        else
        {
          break;
        }
      }
      return text;
    }

    #endregion

  }

  /// <summary>
  /// Description attributes hold display names; None carries an empty one.
  /// </summary>
  public enum CompatibleApplication
  {
    [System.ComponentModel.Description("Microsoft Office Word")]
    Word,
    [System.ComponentModel.Description("Microsoft Office Excel")]
    Excel,
    [System.ComponentModel.Description("OpenOffice.org")]
    OpenOfficeOrg,
    [System.ComponentModel.Description("LibreOffice")]
    LibreOffice,
    [System.ComponentModel.Description("")]
    None
  }
}
