/*
 * Converts legal-act XML into XHTML for preview and editing, and builds the HTML skeleton and
 * header block for a new act from its mark. The public ConvertXmlToHtml overloads all pass the
 * source text to GetHtml. GetHtml strips fixed namespace declarations, parses the text, records
 * the root and its display name in two static fields, and walks the tree into a new body. It then
 * cleans up leftovers and returns the reparsed XHTML, which callers save to a path, append to the
 * package under one entry name, or both. FixPreview later wraps a saved file's body in page-like
 * styling, and the remaining extensions are element queries and string rewrites used by the
 * conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Zipx.Package.RootElements.Common;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using Solmeren.Common.Enumerations;
using System.Xml.Linq;
using System.IO;
using Solmeren.Zipx;
using Solmeren.Common.Xml;

namespace Solmeren.Zipx.Package.RootElements.HtmlFiles
{
    public static partial class HtmlFile
    {
        /// <summary>
        /// Full XHTML 1.0 Transitional doctype line, kept as text because XElement serialization
        /// writes no doctype.
        /// </summary>
        public const string HTML_DECLARATION = "<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">";

        /// <summary>
        /// Builds the page for a new act: a head with title, charset meta, generator meta and
        /// stylesheet link, and a body holding the header block followed by a legal-basis div. That
        /// div starts with the text "Na podstawie ".
        /// </summary>
        internal static XElement GenerateEmptyHtml(ILegalActXmlFile legalActFile)
        {
            // The body class is the element name of the act type, and every id comes from
            // GenerateId on an empty string. The generator meta reads the entry assembly version,
            // so it reflects the running executable rather than this library.
            var table = new XElement(NamespaceHelper.H("html"),
                        new XElement(NamespaceHelper.H("head"),
                        new XElement(NamespaceHelper.H("title"), new XText("Akt prawny")),
                        new XElement(NamespaceHelper.H("meta"),
                            new XAttribute("http-equiv", "Content-Type"),
                            new XAttribute("content", "text/html; charset=utf-8")),
                        new XElement(NamespaceHelper.H("meta"),
                            new XAttribute("name", "generator"),
                            new XAttribute("content", "Edytor Aktów Prawnych XML v." + Assembly.GetEntryAssembly().GetName().Version.ToString())
                        ),
                        new XElement(NamespaceHelper.H("link"),
                            new XAttribute("rel", "stylesheet"),
                            new XAttribute("type", "text/css"),
                            new XAttribute("href", "StyleSheet.css")
                            )),
                        new XElement(NamespaceHelper.H("body"),
                            new XAttribute("id", string.Empty.GenerateId()),
                            new XAttribute("class", legalActFile.Mark.Type.GetElementName()),
                            GetHtmlMetric(legalActFile),
                            new XElement("div",
                                new XAttribute("id", string.Empty.GenerateId()),
                                new XAttribute("class", "podstawa-prawna"),
                                new XText("Na podstawie ")
                            )
                        )
                    );
            return table;
        }

        /// <summary>
        /// Builds the "metryczka" header div from the act's mark; ReplaceMark reuses it to rebuild
        /// the header of an existing document. The visible attribute is "true" or "false" from
        /// ShowMetric. The number span is empty unless a number is set, so Number "12" gives "NR
        /// 12". The date div is empty while Date is DateTime.MinValue, the value treated as unset,
        /// and a null title becomes an empty text.
        /// </summary>
        internal static XElement GetHtmlMetric(ILegalActXmlFile legalActFile)
        {
            var metric = new XElement(NamespaceHelper.H("div"),
                                new XAttribute("id", string.Empty.GenerateId()),
                                new XAttribute("class", "metryczka"),
                                new XAttribute("visible", legalActFile.Mark.ShowMetric ? "true" : "false"),

                                new XElement(NamespaceHelper.H("span"),
                                    new XAttribute("id", string.Empty.GenerateId()),
                                    new XAttribute("class", "nazwa"),
                                    new XText(legalActFile.Mark.Type.GetDescription())),

                                new XElement(NamespaceHelper.H("span"),
                                    new XAttribute("id", string.Empty.GenerateId()),
                                    new XAttribute("class", "numer"),
                                    new XText(!string.IsNullOrEmpty(legalActFile.Mark.Number) ? ("NR " + legalActFile.Mark.Number) : string.Empty)),

                                new XElement(NamespaceHelper.H("div"),
                                    new XAttribute("id", string.Empty.GenerateId()),
                                    new XAttribute("class", "organ-wydajacy"),
                                    new XText(legalActFile.Mark.LegislativeBodyGenetive)),

                                new XElement(NamespaceHelper.H("div"),
                                    new XAttribute("id", string.Empty.GenerateId()),
                                    new XAttribute("class", "data"),
                                    new XText(legalActFile.Mark.Date != DateTime.MinValue ? legalActFile.Mark.Date.GetDateName() : string.Empty)),

                                new XElement(NamespaceHelper.H("div"),
                                    new XAttribute("id", string.Empty.GenerateId()),
                                    new XAttribute("class", "tytul"),
                                    new XText(!string.IsNullOrEmpty(legalActFile.Mark.Title) ? legalActFile.Mark.Title : string.Empty))
                        );
            return metric;
        }

        /// <summary>
        /// Dodaje atrybuty CSS odpowiednie do wyświetlenia poprawnie podglądu.
        /// </summary>
        public static void FixPreview(string htmlFilePath)
        {
            // Same as the two-argument overload with no colour, which falls back to the default
            // grey.
            FixPreview(htmlFilePath, null);
        }

        /// <summary>
        /// Dodaje atrybuty CSS odpowiednie do wyświetlenia poprawnie podglądu.
        /// </summary>
        public static void FixPreview(string htmlFilePath, string backgroundColor)
        {
            // Both null and empty colours fall back to "#F2F2F2".
            if (backgroundColor.IsNullOrEmpty())
            {
                backgroundColor = "#F2F2F2";
            }

            // Works on the raw file text, not on parsed markup, so only the exact literal tags are
            // matched.
            string htmlText = File.ReadAllText(htmlFilePath);
            // Only a bare "<body>" with no attributes is matched. A body tag carrying attributes
            // is left as it is, and the file is then written back unchanged by this step. The two
            // nested divs centre a white 21 cm column on the coloured background.
            htmlText = htmlText.Replace("<body>", "<body style=\"margin: 0; padding: 0; background-color: " + backgroundColor + ";\"><div style=\"width: 100%; text-align: center;\"><div style=\"margin: auto; text-align: left; width: 21cm; background-color: white; padding: 10px; -webkit-box-shadow: 2px 0px 30px rgba(50, 50, 50, 0.7); box-shadow: 2px 0px 30px rgba(50, 50, 50, 0.7);\">");
            // Closes the two divs opened above. Every "</body>" occurrence gets them, so the pair
            // stays balanced only when each tag appears once.
            htmlText = htmlText.Replace("</body>", "</div></div></body>");
            File.WriteAllText(htmlFilePath, htmlText);
        }

        /// <summary>
        /// Swaps the header of an existing HTML tree for one rebuilt from the act's current mark
        /// and returns the same tree. A tree without a direct body child comes back untouched, and
        /// null returns null.
        /// </summary>
        internal static XElement ReplaceMark(LegalActXmlFile legalAct, XElement x)
        {
            if (x != null)
            {
                // Matches by local name only, so the body is found whatever namespace it is in.
                var body = x.Elements().Where(xe => xe.Name.LocalName == "body").FirstOrDefault();
                if (body != null)
                {
                    // Only direct "tbody" and "metryczka" div children of body are removed, and
                    // then a freshly built header is put first.
                    var table = body.Elements().Where(xe => xe.Name.LocalName == "tbody" || (xe.Name.LocalName == "div" && xe.GetClassName() == "metryczka"));
                    // The count forces one pass over the query before removal; Remove then works
                    // from its own snapshot of the matches.
                    int count = table.Count();
                    if (count > 0)
                    {
                        table.Remove();
                    }

                    // The new header always goes first in the body, even when nothing was removed.
                    body.AddFirst(GetHtmlMetric(legalAct));
                    // Runs after the header is inserted, so the fresh header's id attributes are
                    // part of the tree it sees.
                    x.RenameAttributeValue("id", "GenerateId()", null);
                }
                return x;
            }
            return null;
        }

        /// <summary>
        /// Converts an in-memory XML tree. A null tree or an empty serialization does nothing, and
        /// nothing is written when GetHtml returns null.
        /// </summary>
        public static void ConvertXmlToHtml(XElement xml, string htmlFilePath, IZipxFile zipxFile, bool addToZipx)
        {
            if (xml.IsNotNull())
            {
                string text = xml.ToString();

                if (text.IsNotNullOrEmpty())
                {
                    // Text is passed by ref, so GetHtml replaces it with a normalized copy of the
                    // source. Nothing here reads it afterwards.
                    var html = GetHtml(ref text, zipxFile);
                    if (html != null)
                    {
                        // When requested, the HTML goes into the package first and is then saved
                        // to disk. Both use the same tree, so the two copies match.
                        if (addToZipx)
                        {
                            zipxFile.AppendFile(ZipxFiles.VELVENEX_EDIT, Encoding.UTF8.GetBytes(html.ToString()));
                        }
                        // XElement.Save writes an XML declaration but no doctype.
                        html.Save(htmlFilePath);
                    }
                }
            }
        }

        /// <summary>
        /// File-based variant of the overload above: a missing path or an empty file leaves both
        /// the target path and the package untouched.
        /// </summary>
        public static void ConvertXmlToHtml(string xmlFilePath, string htmlFilePath, IZipxFile zipxFile, bool addToZipx)
        {
            if (xmlFilePath.FileExists())
            {
                string text = File.ReadAllText(xmlFilePath);

                if (text.IsNotNullOrEmpty())
                {
                    var html = GetHtml(ref text, zipxFile);
                    if (html != null)
                    {
                        if (addToZipx)
                        {
                            zipxFile.AppendFile(ZipxFiles.VELVENEX_EDIT, Encoding.UTF8.GetBytes(html.ToString()));
                        }
                        html.Save(htmlFilePath);
                    }
                }
            }
        }

        /// <summary>
        /// Package-only variant: the HTML is appended to the package entry and never saved to a
        /// path. A null package skips the conversion entirely.
        /// </summary>
        internal static void ConvertXmlToHtml(XElement xml, IZipxFile zipxFile)
        {
            if (zipxFile != null)
            {
                string text = xml.ToString();
                // The tree is serialized without a null check, unlike the public overloads.
                var html = GetHtml(ref text, zipxFile);
                if (html != null)
                {
                    // The bytes are UTF-8 text from ToString, which carries no XML declaration.
                    zipxFile.AppendFile(ZipxFiles.VELVENEX_EDIT, Encoding.UTF8.GetBytes(html.ToString()));
                }
            }
        }

        /// <summary>
        /// Root of the source tree of the conversion in progress, set by GetHtml before the walk.
        /// Each conversion overwrites it.
        /// </summary>
        private static XElement Document = null;

        /// <summary>
        /// Display name of the act type of the conversion in progress, set from the root's local
        /// name by GetHtml. Each conversion overwrites it.
        /// </summary>
        private static string FullName = string.Empty;

        /// <summary>
        /// Runs the whole conversion: text clean-up, parse, recording of the shared state, walk
        /// into a new body, removal of leftovers, and reparse under the XHTML namespace.
        /// </summary>
        private static XElement GetHtml(ref string xmlText, IZipxFile zipxFile)
        {
            // Namespace and schema-location declarations are removed as literal text, so the
            // parsed elements are not in those namespaces. Only exact matches go; a declaration
            // written with other spacing or quoting stays in place.
            xmlText = xmlText.Remove(@"xmlns=""http://www.crd.mswia.gov.pl/repo/""").
                Remove(@"xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""").
                Remove(@"xsi:schemaLocation=""http://www.crd.mswia.gov.pl/repo/ http://www.crd.gov.pl/nordaria/2009/01/1/schemat.xsd""").
                Remove(@"xsi:schemaLocation=""http://www.crd.mswia.gov.pl/repo/ http://crd.gov.pl/xml/schematy/nordaria/2010/01/02/schemat.xsd""").
                Remove(@"xsi:schemaLocation=""http://www.crd.mswia.gov.pl/repo/ http://schema-host.example/schema_4.6.xsd""").
                Remove(@"xsi:schemaLocation=""http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02 http://crd.gov.pl/xml/schematy/nordaria/2010/01/02/schemat.xsd""").
                Remove(@"xsi:schemaLocation=""http://crd.gov.pl/xml/schematy/nordaria/2010/01/02/schemat.xsd""").
                Remove(@"xmlns=""http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02""");

            // Escaped footnote openings and self-closing ends are turned back into markup before
            // parsing, so they become real elements. Every "/&gt;" in the text is replaced, not
            // only the ones that belong to footnotes.
            xmlText = xmlText.Replace("&lt;przypis", "<przypis").Replace("/&gt;", "/>");

            // Leading and trailing whitespace is trimmed because XElement.Parse rejects text
            // before the root element.
            XElement xml = XElement.Parse(xmlText.Trim());
            // Set before FixAttachmentsAttributes and the walk, so anything reading the shared
            // fields during this conversion sees this document. An unknown root name yields an
            // empty string.
            FullName = GetFullName(xml.Name.LocalName);
            Document = xml;
            FixAttachmentsAttributes(xml);
            // The head is built with unqualified names; the XHTML namespace is added only later,
            // in text.
            XElement html = new XElement("html",
                    new XElement("head",
                    new XElement("meta",
                            new XAttribute("name", "generator"),
                            new XAttribute("content", "Edytor Aktów Prawnych XML " + Assembly.GetEntryAssembly().GetName().Version.ToString())
                        ),
                    new XElement("meta",
                            new XAttribute("http-equiv", "Content-Type"),
                            new XAttribute("content", "text/html; charset=utf-8")
                        ),
                    new XElement("title", new XText("Akt prawny")),
                    new XElement("link",
                            new XAttribute("rel", "stylesheet"),
                            new XAttribute("type", "text/css"),
                            new XAttribute("href", "StyleSheet.css")
                        )
                    )
            );
            // Body class is the source root name with hyphens turned into underscores, so
            // "akt-prawny" becomes "akt_prawny". The body is marked contenteditable for the editor
            // view.
            XElement body = new XElement("body",
                new XAttribute("class", xml.Name.LocalName.Replace("-", "_")),
                new XAttribute("id", string.Empty.GenerateId()),
                new XAttribute("contenteditable", "true")
            );
            // The three-argument overload fills the body from the source tree; the clean-up below
            // works on its result.
            GetHtml(xml, body, zipxFile);
            // Runs before the removals, so uppercasing reaches text that later survives.
            SetUpperText(body);
            // Any element still carrying one of these source names after the walk is dropped
            // together with its content. Names are compared without regard to case.
            RemoveAnyElement(body, "podpis", "podpisy", "preambula", "podstawa-prawna", "przypis-nowelizacyjny", "link", "punkt", "litera", "tiret", "pauza", "ustep", "akapit", "paragraf", "artykul", "blok", "fragment", "wyspa", "tabela", "podwyliczenie", "cytuj", "dodaj", "zastap", "uchyl", "cytowanie", "przypis", "tresc-przypisow", "elem-komentarza");
            // Empty wrappers are then pruned by element name, one name at a time in this order.
            RemoveEmptyElementsWhereClassName(body, "text");
            RemoveEmptyElementsWhereClassName(body, "strong");
            RemoveEmptyElementsWhereClassName(body, "b");
            RemoveEmptyElementsWhereClassName(body, "i");
            RemoveEmptyElementsWhereClassName(body, "u");
            RemoveEmptyElementsWhereClassName(body, "sup");
            RemoveEmptyElementsWhereClassName(body, "sub");
            html.Add(body);
            // The namespace is added by rewriting the text and reparsing, so every unqualified
            // element, head included, ends up in the XHTML namespace.
            string text = html.ToString();
            // Replaces every "<html" in the text, not only the root tag.
            text = text.Replace("<html", "<html xmlns=\"http://www.w3.org/1999/xhtml\"");
            // One fixed default-namespace declaration that the walk may carry over is dropped from
            // the output.
            text = text.Remove("xmlns=\"http://www.crd.gov.pl/xml/schematy/nordaria/2009/01/01\"");

            // The ref argument receives the parsed source with an XML declaration and FixNbsp
            // applied, so lines are joined and escaped spaces flattened.
            xmlText = ("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n" + FixNbsp(xml.ToString())).Trim();
            return XElement.Parse(text);
        }

        /// <summary>
        /// Uppercases all text beneath each element that has a "case" attribute, whatever its
        /// value, then strips that attribute from the whole body. Nested case elements are
        /// uppercased again, which changes nothing.
        /// </summary>
        private static void SetUpperText(XElement body)
        {
            // The query includes the body itself, so a case attribute on the body uppercases the
            // entire page.
            var caseElements = body.DescendantsAndSelf().Where(xe => xe.Attribute("case") != null);
            if (caseElements.Count() > 0)
            {
                foreach (var caseElement in caseElements)
                {
                    var texts = caseElement.DescendantNodesAndSelf().Where(xe => xe is XText);
                    foreach (XText text in texts)
                    {
                        text.Value = text.Value.ToUpper();
                    }
                }
            }
            body.RemoveAnyAttribute("case");
        }

        /// <summary>
        /// Replaces every "nl" element, including e itself, with the text " |".
        /// </summary>
        private static void RenameNlElements(XElement e)
        {
            var nlElements = e.DescendantsAndSelf().Where(el => el.Name.LocalName == "nl");
            if (nlElements.Count() > 0)
            {
                List<XElement> renamedElements = new List<XElement>();
                // Copied into a list first, because replacing nodes while DescendantsAndSelf is
                // still enumerating would disturb the traversal.
                renamedElements.AddRange(nlElements);

                foreach (XElement el in renamedElements.ToArray())
                {
                    if (el != null)
                    {
                        el.ReplaceWith(new XText(" |"));
                    }
                }
            }
        }

        /// <summary>
        /// Konwertuje tekst do enum <see cref="LegalActType"/>
        /// </summary>
        /// <param name="name">tekst do konwersji</param>
        private static LegalActType GetLegalActType(string name)
        {
            // Case-insensitive lookup of the enum member by name, going by the true flag passed
            // in.
            return (LegalActType)(typeof(LegalActType).GetEnumByName(name, true));
        }

        /// <summary>
        /// Przekształca nazwę aktu prawnego w postać pojedynczą
        /// </summary>
        /// <param name="name">nazwa aktu prawnego</param>
        private static string GetFullName(string name)
        {
            // The enum description wins whenever the lookup and GetDescription succeed. Any
            // exception is discarded and the name falls through to the fixed table below.
            try
            {
                return GetLegalActType(name).GetDescription();
            }
            catch 
            {
            }

            // Names outside the table give an empty string rather than an error.
            string value = string.Empty;
            switch (name)
            {
                case "ustawa":
                    value = "Ustawa";
                    break;
                case "rozporzadzenie":
                    value = "Rozporządzenie";
                    break;
                case "uchwala":
                    value = "Uchwała";
                    break;
                case "zarzadzenie":
                    value = "Zarządzenie";
                    break;
                case "informacja":
                    value = "Informacja";
                    break;
                case "komunikat":
                    value = "Komunikat";
                    break;
                case "decyzja":
                    value = "Decyzja";
                    break;
                case "oswiadczenie":
                    value = "Oświadczenie";
                    break;
                case "postanowienie":
                    value = "Postanowienie";
                    break;
                // Both spellings map to the same display name.
                case "wyrok_TK":
                case "wyrok":
                    value = "Wyrok";
                    break;
                case "porozumienie":
                    value = "Porozumienie";
                    break;
                case "ogloszenie":
                    value = "Ogłoszenie";
                    break;
                case "obwieszczenie":
                    value = "Obwieszczenie";
                    break;
                case "aneks":
                    value = "Aneks";
                    break;
                case "statut":
                    value = "Statut";
                    break;
                case "sprawozdanie":
                    value = "Sprawozdanie";
                    break;
                case "protokul":
                    value = "Protokól";  
                    break;
            }
            return value;
        }

        /// <summary>
        /// Removes the attribute from x and all its descendants. The extension Remove on the query
        /// works from a snapshot, so each match is removed once.
        /// </summary>
        private static void RemoveAnyAttribute(this XElement x, string name)
        {
            var elements = x.DescendantsAndSelf().Where(el => el.Attribute(name) != null);
            foreach (var el in elements)
            {
                el.Attribute(name).Remove();
            }
        }

        /// <summary>
        /// Usuwa element jeżeli nie zawiera żadnych atrybutów oraz pod elementów.
        /// </summary>
        /// <param name="name">nazwa usuniętego elementu</param>
        private static void RemoveEmptyElementsWhereClassName(this XElement x, string name)
        {
            // Matches on the element's local name, not its class. A named element is chosen if it
            // is written as self-closing, if its text is empty or a single newline, or if its id,
            // class, href and style values are all empty.
            var elements = x.DescendantsAndSelf().Where(xe =>
                {
                    if (xe.Name.LocalName != name)
                    {
                        return false;
                    }
                    bool hasEmptyAttributes = (xe.Attribute("id").Value.IsNullOrEmpty() &&
                                               xe.Attribute("class").Value.IsNullOrEmpty() &&
                                               xe.Attribute("href").Value.IsNullOrEmpty() &&
                                               xe.Attribute("style").Value.IsNullOrEmpty());
                    string value = xe.Value;
                    return (xe.IsEmpty || (string.IsNullOrEmpty(value) || value == Environment.NewLine) || hasEmptyAttributes);
                });
            // The query is lazy, so the predicate first runs inside this try. Any exception while
            // matching or removing is swallowed, and nothing is removed for that name.
            try
            {
                if (elements != null && elements.Count() > 0)
                {
                    elements.Remove();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes x's descendants, and x itself, whose local name equals any given name, ignoring
        /// case. A null x or a null list does nothing.
        /// </summary>
        private static void RemoveAnyElement(this XElement x, params string[] names)
        {
            if (names != null && x != null)
            {
                foreach (var name in names)
                {
                    // Each name gets its own query and try block, so a failure on one name does
                    // not stop the names after it.
                    var elements = x.DescendantsAndSelf().Where(el => el.Name.LocalName.ToLower() == name.ToLower());
                    try
                    {
                        if (elements != null && elements.Count() > 0)
                        {
                            elements.Remove();
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// First element named name in document order, counting the element itself. It returns null
        /// whenever the element has no child elements, even if the element itself has that name.
        /// </summary>
        private static XElement GetElement3(this XElement element, string name)
        {
            if (!element.HasElements)
            {
                return null;
            }

            var descendats = element.DescendantsAndSelf().Where(xe => xe.Name.LocalName == name);
            if (descendats.Count() > 0)
            {
                return descendats.First();
            }
            return null;
        }

        /// <summary>
        /// Searches direct children only, in the element's own namespace, trying the names in
        /// order. With names ("a", "b") and children b then a, it returns the a child because "a"
        /// is tried first.
        /// </summary>
        private static XElement GetElement(this XElement element, params string[] names)
        {
            if (!element.HasElements)
            {
                return null;
            }

            if (names == null)
            {
                return null;
            }

            foreach (var name in names)
            {
                if (element.Elements(XName.Get(name, element.Name.NamespaceName)).Count() > 0)
                {
                    return element.Elements(XName.Get(name, element.Name.NamespaceName)).First();
                }
            }
            return null;
        }

        /// <summary>
        /// True if the element or any descendant has a local name found by ContainsInTable in
        /// names.
        /// </summary>
        private static bool HasElement2(this XElement element, params string[] names)
        {
            return element.DescendantsAndSelf().Where(xe => xe.Name.LocalName.ContainsInTable(true, names)).Count() > 0;
        }

        /// <summary>
        /// Like HasElement2, but it checks direct children only and is false for an element without
        /// child elements.
        /// </summary>
        private static bool HasElement(this XElement element, params string[] names)
        {
            if (!element.HasElements)
            {
                return false;
            }

            return element.Elements().Where(xe => xe.Name.LocalName.ContainsInTable(true, names)).Count() > 0;
        }

        /// <summary>
        /// Applies the link renaming and then the nl replacement to the same tree and returns it;
        /// null passes through.
        /// </summary>
        private static XElement RenameCustomElements(this XElement e)
        {
            if (e != null)
            {
                RenameLinkElements(e);
                RenameNlElements(e);
            }
            return e;
        }

        /// <summary>
        /// Renames only, adding no attributes.
        /// </summary>
        private static IEnumerable<XElement> RenameAnyElement(this XElement x, string oldName, string newName)
        {
            return RenameAnyElement(x, oldName, newName, false, null);
        }

        /// <summary>
        /// Renames every matching element, including x, keeping each element's namespace, and
        /// returns the renamed elements. An exception stops the loop silently, and the list then
        /// holds those renamed before it.
        /// </summary>
        private static IEnumerable<XElement> RenameAnyElement(this XElement x, string oldName, string newName, bool generateId, params XAttribute[] attributes)
        {
            // Changing a name does not move nodes, so renaming while this query enumerates does
            // not skip any element.
            var elements = x.DescendantsAndSelf().Where(el => el.Name.LocalName == oldName);
            List<XElement> renamedElements = new List<XElement>();
            try
            {
                foreach (XElement el in elements)
                {
                    if (el != null)
                    {
                        el.Name = XName.Get(newName, el.Name.NamespaceName);
                        renamedElements.Add(el);
                        if (attributes != null)
                        {
                            foreach (var atr in attributes)
                            {
                                // An attribute already present is left as it is; only missing ones
                                // are added.
                                if (el.Attribute(atr.Name.LocalName) == null)
                                {
                                    // With generateId each element gets a freshly generated value
                                    // under the attribute's name, and the passed value is ignored.
                                    if (generateId)
                                    {
                                        el.Add(new XAttribute(atr.Name.LocalName, string.Empty.GenerateId()));
                                    }
                                    else
                                    {
                                        // LINQ to XML copies an attribute that already has a
                                        // parent, so one instance can be given to many elements.
                                        el.Add(atr);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return renamedElements;
        }

        /// <summary>
        /// Splits on CR and LF, dropping empty pieces, then cleans each line, trims it and ends it
        /// with one space. For example "a\r\n  b" gives "a b ". Null or empty input gives an empty
        /// string.
        /// </summary>
        private static string FixNbsp(this string s)
        {
            if (!string.IsNullOrEmpty(s))
            {
                StringBuilder builder = new StringBuilder();
                string[] texts = s.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                if (texts != null)
                {
                    for (int i = 0; i < texts.Length; i++)
                    {
                        // The replacements run from the longest entity chain to the shortest, so
                        // multiply escaped nbsp collapses to one space. For example,
                        // "&amp;amp;nbsp;" becomes " ". Any "&amp;" still left afterwards is
                        // removed.
                        builder.Append(texts[i].
                            Normalize().
                            Remove(Environment.NewLine).
                            Remove("\n").
                            Replace("&quot;", "\"").
                            Replace("quot;", "\"").
                            Replace("&amp;gt;", "&gt;").
                            Replace("&amp;lt;", "&lt;").
                            Replace("&amp;amp;amp;nbsp;", " ").
                            Replace("&amp;amp;nbsp;", " ").
                            Replace("&amp;nbsp;", " ").
                            Replace("&nbsp;", " ").
                            Replace("nbsp;", " ").
                            Remove("&amp;").
                            Remove("amp;").
                            Trim() + " ");
                    }
                }
                // The result always ends with a trailing space when any line survives.
                return builder.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// True for the five source inline-formatting element names.
        /// </summary>
        private static bool IsTextMixedElement2(this XElement e)
        {
            return
                (e.Name.LocalName == "wytluszczenie") ||
                (e.Name.LocalName == "kursywa") ||
                (e.Name.LocalName == "podkreslenie") ||
                (e.Name.LocalName == "indeks-gorny") ||
                (e.Name.LocalName == "indeks-dolny");
        }

        /// <summary>
        /// Also counts elements whose trimmed class is "nr", "nrl" or "text" as inline content.
        /// </summary>
        private static bool IsTextMixedElement(this XElement e)
        {
            return
               (e.IsTextMixedElement2()) ||
               (e.GetClassName() == "nr") ||
               (e.GetClassName() == "nrl") ||
               (e.GetClassName() == "text");
        }

        /// <summary>
        /// Returns the trimmed class, or null when the attribute is missing or empty. A
        /// whitespace-only class gives an empty string, not null.
        /// </summary>
        private static string GetClassName(this XElement element)
        {
            if (element.Attribute("class") != null && !string.IsNullOrEmpty(element.Attribute("class").Value))
            {
                return element.Attribute("class").Value.Trim();
            }
            return null;
        }

        /// <summary>
        /// Concatenates each child node's serialization and trims the result; null gives an empty
        /// string.
        /// </summary>
        private static string InnerXml(this XElement element)
        {
            if (element != null)
            {
                StringBuilder builder = new StringBuilder();
                foreach (var node in element.Nodes())
                {
                    builder.Append(node.ToString());
                }
                return builder.ToString().Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// Maps source inline tags to HTML tags as plain text, then joins lines through FixNbsp.
        /// Only bare tags match, except "&lt;link " which needs a following space. Every "cel=" is
        /// rewritten to "href=", wherever it appears.
        /// </summary>
        private static string ReplaceElements2(this string text)
        {
            return FixNbsp(text.
               Replace("<wytluszczenie>", "<b>").
               Replace("</wytluszczenie>", "</b>").
               Replace("<kursywa>", "<i>").
               Replace("</kursywa>", "</i>").
               Replace("<podkreslenie>", "<u>").
               Replace("</podkreslenie>", "</u>").
               Replace("<link ", "<a ").
               Replace("cel=", "href=").
               Replace("</link>", "</a>").
               Replace("<indeks-gorny>", "<sup>").
               Replace("</indeks-gorny>", "</sup>").
               Replace("<indeks-dolny>", "<sub>").
               Replace("</indeks-dolny>", "</sub>")).Trim();
        }

        /// <summary>
        /// True only when the attribute exists and has a non-empty value.
        /// </summary>
        private static bool HasAttribute(this XElement element, string name)
        {
            if (element.Attribute(name) != null && !string.IsNullOrEmpty(element.Attribute(name).Value))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when at least one direct child is not inline content as IsTextMixedElement defines
        /// it.
        /// </summary>
        private static bool HasOthersElements(this XElement element)
        {
            if (!element.HasElements)
            {
                return false;
            }
            foreach (var x in element.Elements())
            {
                if (!x.IsTextMixedElement())
                {
                    return true;
                }
            }
            return false;
        }

    }
}
