/*
 * Turns a legal-act XML document into an XHTML element whose body is marked contenteditable.
 * GetHtml removes fixed namespace and schema-location declarations from the raw text, restores
 * escaped footnote tags, parses the text and renumbers attachments. It then builds the
 * html/head/body shell and lets the GetHtml overload fill the body. Afterwards it upper-cases
 * marked text, strips listed source element names and empty inline elements, and re-parses the
 * result with the XHTML namespace. GetHtml stores the parsed root in the static Document field,
 * and GetHtmlText searches that field for footnote bodies, so GetHtml has to run first; concurrent
 * calls share both static fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Runtime.CompilerServices;
using System.IO;
using System.Xml;
using Solmeren.Zipx;
using Solmeren.Zipx.Export;
using Solmeren.Zipx.Package;
using CommonShared.Enumerations;
using VELVENEX.Configuration;
using Solmeren.Common;
using Solmeren.CommonClasses;
using System.Reflection;
using System.Security;

namespace System.Xml
{
    public static partial class Xml2Html
    {
        /// <summary>
        /// Set on each GetHtml call to the display name of the act type, taken from the root
        /// element's local name.
        /// </summary>
        private static string FullName = string.Empty;
        /// <summary>
        /// Root of the most recently parsed source. GetHtmlText looks up tresc-przypisu elements
        /// here, so a conversion depends on the tree from the preceding GetHtml call.
        /// </summary>
        private static XElement Document = null;

        /// <summary>
        /// xmlText is both input and output: on return it holds the parsed and renumbered source
        /// with an XML declaration in front, while the return value is the XHTML tree.
        /// </summary>
        public static XElement GetHtml(ref string xmlText, IZipxFile zipx)
        {
            // These are exact text matches, so a declaration with other spacing or quoting stays
            // in place. Dropping the default namespace leaves the parsed elements unqualified,
            // which lets the unqualified names used below, such as "nr" or "tytul", match.
            xmlText =
                xmlText.Remove("xmlns=\"http://www.crd.mswia.gov.pl/repo/\"")
                .Remove("xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"")
                .Remove("xsi:schemaLocation=\"http://www.crd.mswia.gov.pl/repo/ http://www.crd.gov.pl/nordaria/2009/01/1/schemat.xsd\"")
                .Remove("xsi:schemaLocation=\"http://www.crd.mswia.gov.pl/repo/ http://crd.gov.pl/xml/schematy/nordaria/2010/01/02/schemat.xsd\"")
                .Remove("xsi:schemaLocation=\"http://www.crd.mswia.gov.pl/repo/ http://schema-host.example/schema_4.6.xsd\"")
                .Remove("xsi:schemaLocation=\"http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02 http://crd.gov.pl/xml/schematy/nordaria/2010/01/02/schemat.xsd\"")
                .Remove("xsi:schemaLocation=\"http://crd.gov.pl/xml/schematy/nordaria/2010/01/02/schemat.xsd\"")
                .Remove("xmlns=\"http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02\"");               

            //Poprawa przypisów
            xmlText = xmlText.Replace("&lt;przypis", "<przypis").Replace("/&gt;","/>");


            // Nothing here catches the XmlException that Parse throws when the cleaned text is not
            // well formed, so it reaches the caller.
            var xml = XElement.Parse(xmlText);
            // For example, a root element <ustawa> gives the enum description when one resolves,
            // and "Ustawa" from the fallback table otherwise.
            FullName = GetFullName(xml.Name.LocalName);
            Document = xml;

            // Runs before the body is built so that both the HTML and the XML written back to
            // xmlText carry the renumbered attachment names.
            FixAttachmentsAttributes(xml);

            var xhtml = new XElement("html",
                new XElement("head",
                    new XElement("meta",
                        new XAttribute("name", "generator"),
                        new XAttribute(
                            "content",
                            "Edytor Aktów Prawnych XML " +  new AssemblyInformation(Assembly.GetEntryAssembly()).Version)),
                        
                    new XElement("meta",
                        new XAttribute("http-equiv", "Content-Type"),
                        new XAttribute("content", "text/html; charset=utf-8")),
                    
                    new XElement("title", new XText("Akt prawny")),

                    new XElement("link",
                        new XAttribute("rel", "stylesheet"),
                        new XAttribute("type", "text/css"),
                        new XAttribute("href", "StyleSheet.css"))));

            // The body class is the root name with hyphens turned into underscores, so a root
            // named a-b gives class a_b.
            var body = new XElement("body",
                new XAttribute("class", xml.Name.LocalName.Replace("-", "_")),
                new XAttribute("id", StringExtensions.GenerateId()),
                new XAttribute("contenteditable", "true"));

            GetHtml(xml, body, zipx);

            // Must run while the case attributes are still present, because SetUpperText both
            // reads them and then strips them.
            SetUpperText(body);

            body.VELVENEX_RemoveAnyElement(
                "podpis",
                "podpisy",
                "preambula",
                "podstawa-prawna",
                "przypis-nowelizacyjny",
                "link",
                "punkt",
                "litera",
                "tiret",
                "pauza",
                "podwojne-tiret",
                "ustep",
                "akapit",
                "paragraf",
                "artykul",
                "blok",
                "fragment",
                "wyspa",
                "tabela",
                "tabela-word",
                "podwyliczenie",
                "cytuj",
                "dodaj",
                "zastap",
                "uchyl",
                "cytowanie",
                "przypis",
                "tresc-przypisow",
                "elem-komentarza");

            //usunięcie pustych elementów o nazwie text
            body.VELVENEX_RemoveEmptyElementsWhereClassName("text");

            //usunięcie pustych elementów o nazwie strong
            body.VELVENEX_RemoveEmptyElementsWhereClassName("strong");

            //usunięcie pustych elementów o nazwie b
            body.VELVENEX_RemoveEmptyElementsWhereClassName("b");

            //usunięcie pustych elementów o nazwie i
            body.VELVENEX_RemoveEmptyElementsWhereClassName("i");

            //usunięcie pustych elementów o nazwie u
            body.VELVENEX_RemoveEmptyElementsWhereClassName("u");

            //usunięcie pustych elementów o nazwie sup
            body.VELVENEX_RemoveEmptyElementsWhereClassName("sup");

            //usunięcie pustych elementów o nazwie sub
            body.VELVENEX_RemoveEmptyElementsWhereClassName("sub");

            // The body is added only after all clean-up passes, so those passes touch the body
            // alone and never the head.
            xhtml.Add(body);

            var htmlText = xhtml.ToString();
            // The XHTML namespace is inserted as text rather than through XNamespace, so the tree
            // built above keeps plain names and only the re-parse at the end puts the elements in
            // that namespace.
            htmlText = htmlText.Replace("<html", "<html xmlns=\"http://www.w3.org/1999/xhtml\"");

            htmlText =
                htmlText
                .Remove("xmlns=\"http://www.crd.gov.pl/xml/schematy/nordaria/2009/01/01\"");                
        
            // Built from the parsed tree rather than the incoming text, so the changes made by
            // FixAttachmentsAttributes are kept; the declaration is followed by CRLF.
            xmlText = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n" + xml.ToString().VELVENEX_FixNbsp().Trim();

            return XElement.Parse(htmlText);
        }

        /// <summary>
        /// Upper-cases every text node below any element with case="upper", then removes the case
        /// attribute everywhere in the body.
        /// </summary>
        private static void SetUpperText(XElement body)
        {
            // DescendantsAndSelf includes the body itself, so a case attribute on the body is
            // honoured too.
            var result = body.DescendantsAndSelf().Where(xe => xe.Attribute("case").Value() == "upper");

            if (result.Count() > 0)
            {
                foreach (var xe in result)
                {
                    // DescendantNodesAndSelf returns the element itself and its child elements as
                    // well, so only XText nodes are kept; text in nested upper-case elements is
                    // upper-cased again, which changes nothing.
                    var result2 = xe.DescendantNodesAndSelf().Where(xes => xes is XText);

                    foreach (XText element in result2)
                        element.Value = element.Value.ToUpper();
                }
            }

            body.VELVENEX_RemoveAnyAttribute("case");           
        }

        /// <summary>
        /// Renumbers every zalacznik_bin that has a non-empty nazwa, ensuring it has a nr attribute
        /// and a tytul child and renaming its file to Zalacznik plus the number plus the original
        /// extension.
        /// </summary>
        private static void FixAttachmentsAttributes(XElement xml)
        {                      
            var result13 = xml.DescendantsAndSelf().Where(xe => xe.Name.LocalName == "zalacznik_bin");

            if (result13.Count() > 0)
            {
                // Counts every zalacznik_bin in document order, including those skipped for an
                // empty nazwa, so numbers follow position: the third element gets 3 even if the
                // second was skipped.
                int cIndex = 1;
                var index = string.Empty;

                foreach (var element in result13)
                {
                    // Reset for each element so that an explicit nr on the previous attachment is
                    // not carried over.
                    index = string.Empty;

                    if (element.Attribute("nazwa").Value() != string.Empty)
                    {
                        if (element.Attribute("nr").IsNull())
                        { 
                            element.Add(new XAttribute("nr", cIndex));
                        }
                        else if (element.Attribute("nr").Value().IsNullOrEmpty())
                        {
                            element.Attribute("nr").Value = cIndex.ToString();
                        }
                        else
                        {
                            // An explicit nr is used trimmed for the file name but is left
                            // untouched in the attribute: nr=" 5 " gives nazwa "Zalacznik5.pdf"
                            // and nr stays " 5 ".
                            index = element.Attribute("nr").Value().Trim();
                        }

                        if (!element.HasElements)
                        { 
                            // Example: nazwa "plan_budowy.v2.pdf" gives the title "plan budowy
                            // v2". An existing title or any other child element prevents this
                            // step.
                            element.Add(new XElement("tytul", new XText(Path.GetFileNameWithoutExtension(element.Attribute("nazwa").Value).Replace(".", " ").Replace("_", " "))));
                        }      
                        
                        if (index.IsEmpty())
                            index = cIndex.ToString();

                        // The extension is read from the old value before it is overwritten: third
                        // element, no nr, "plan_budowy.v2.pdf" becomes "Zalacznik3.pdf" with
                        // nr="3".
                        element.Attribute("nazwa").Value = "Zalacznik" + index + Path.GetExtension(element.Attribute("nazwa").Value);
                    }

                    cIndex++;
                }
            }              
        }

        /// <summary>
        /// Converts x's direct children in place: page breaks become bracketed text, and footnotes
        /// and amendment notes become span groups with a red number and the note text. Then it runs
        /// VELVENEX_ReplaceElements2 and RenameCustomElements and returns the inner XML. Any
        /// exception in the loop ends it silently, and the partly converted element is still
        /// rendered.
        /// </summary>
        private static string GetHtmlText(this XElement x)
        {
            try
            { 
            // A snapshot array is needed because ReplaceWith detaches elements, which would end a
            // live Elements() enumeration early.
            var elements = x.Elements().ToArray();

            for (int i = 0; i < elements.Length; i++)
            {
                var ex = elements[i];

                if (ex.Name.LocalName == "podzial-strony")
                {
                    var orientacja = ex.Attribute("orientacja").Value();

                    // A page break with any other orientation value is left unchanged, and the
                    // same switch in VELVENEX_ReplaceElements2 leaves it unchanged too.
                    switch (orientacja)
                    {
                        case "":
                            ex.ReplaceWith(new XText(" [Podział strony] "));
                            break;

                        case "pionowa":
                            ex.ReplaceWith(new XText(" [Podział strony (Orientacja pionowa)] "));
                            break;

                        case "pozioma":
                            ex.ReplaceWith(new XText(" [Podział strony (Orientacja pozioma)] "));
                            break;
                    }
                }
                else if (ex.Name.LocalName == "przypis")
                {
                    //usuwa ")" na końcu atrybutu nr przypisu
                    string nr = ex.Attribute("nr").Value().Remove(")").Trim();

                    // The primary match links the footnote by its id to a tresc-przypisu whose ref
                    // equals that id; a footnote without an id never matches this way.
                    var result = Document.DescendantsAndSelf()
                        .Where(
                            xe => xe.Name.LocalName == "tresc-przypisu"
                                && xe.Attribute("ref") != null
                                && ex.Attribute("id").Value() != string.Empty
                                && xe.Attribute("ref").Value == ex.Attribute("id").Value);

                    // With no ref match the lookup falls back to comparing the cleaned number, for
                    // example "3)" becomes "3" and matches tresc-przypisu nr="3". In that branch
                    // the label is built from the raw nr attribute rather than the cleaned one.
                    if (result.Count() > 0)
                    {
                        // The outer span's id comes from oid, with a freshly generated id passed
                        // as the alternative. Only the first matching body is used, as plain inner
                        // text.
                        var element = new XElement("span",
                            new XAttribute("id", ex.Attribute("oid").Value(StringExtensions.GenerateId())),
                            new XAttribute("class", "przypis"),
                            new XElement("span",
                                new XAttribute("style", "COLOR: red; FONT-WEIGHT: bold"),
                                new XAttribute("id", StringExtensions.GenerateId()),
                                new XAttribute("class", "nrl"),
                                new XText(nr + ")")),

                            new XElement("span",
                                new XAttribute("id", StringExtensions.GenerateId()),
                                new XAttribute("class", "text"),
                                new XText(result.First().VELVENEX_InnerText())));

                        ex.ReplaceWith(element);
                    }
                    else
                    {
                        var result2 = Document.DescendantsAndSelf()
                            .Where(
                                xe => xe.Name.LocalName == "tresc-przypisu"
                                    && xe.Attribute("nr").Value() == nr);

                        if (result2.Count() > 0)
                        {
                            var element = new XElement("span",
                                new XAttribute("id", ex.Attribute("oid").Value(StringExtensions.GenerateId())),
                                new XAttribute("class", "przypis"),
                                new XElement("span",
                                    new XAttribute("style", "COLOR: red; FONT-WEIGHT: bold"),
                                    new XAttribute("id", StringExtensions.GenerateId()),
                                    new XAttribute("class", "nrl"),
                                    new XText(ex.Attribute("nr").Value + ")")),

                                new XElement("span",
                                    new XAttribute("id", StringExtensions.GenerateId()),
                                    new XAttribute("class", "text"),
                                    new XText(result2.First().VELVENEX_InnerText())));

                            ex.ReplaceWith(element);
                        }
                    }
                }
                else if (ex.Name.LocalName == "przypis-nowelizacyjny")
                {
                    // Reading the przypis-id attribute throws when it is absent; the outer catch
                    // then ends the whole pass.
                    var result = Document.DescendantsAndSelf().Where(xe => xe.Name.LocalName == "tresc-przypisu" && xe.Attribute("przypis-id") != null && xe.Attribute("przypis-id").Value == ex.Attribute("przypis-id").Value);

                    if (result.Count() > 0)
                    {
                        // The label is built as markup; a status other than dodaj, zastap or uchyl
                        // leaves an empty strong element.
                        string _text = "<strong>";

                        switch (ex.Attribute("status").Value)
                        {
                            case "dodaj":
                                _text += "Dodany: ";
                                break;

                            case "zastap":
                                _text += "Zmiana: ";
                                break;

                            case "uchyl":
                                _text += "Uchylony: ";
                                break;
                        }

                        _text += "</strong>";

                        // Escaping keeps note text such as "a < b" from breaking the markup parsed
                        // below: it becomes "a &lt; b".
                        _text += SecurityElement.Escape(result.First().VELVENEX_InnerText());

                        _text +=string.Format(" - <strong>{0}</strong>", SecurityElement.Escape(ex.Attribute("przypis").Value));

                        // The note text is built as markup and parsed. The body and attribute
                        // values are escaped before they are placed in the markup.
                        var element = XElement.Parse(string.Format(
                            "<span class=\"przypis\" id=\"{0}\"><span class=\"nrl\" id=\"{1}\" style=\"color: red; font-weight: bold;\">{2})</span><span class=\"text\" id=\"{3}\">{4}</span></span>", SecurityElement.Escape(ex.Attribute("przypis-id").Value), StringExtensions.GenerateId(), SecurityElement.Escape(ex.Attribute("nr").Value), StringExtensions.GenerateId(), _text));

                        ex.ReplaceWith(element);
                    }
                }
            }
            }
            catch{ }

            // Renaming runs after the loop so that links and nl elements inside the newly built
            // spans are converted as well.
            return RenameCustomElements(x.VELVENEX_ReplaceElements2()).VELVENEX_InnerXml();
        }

        /// <summary>
        /// Walks node's direct children and renames inline formatting to HTML tags. It converts
        /// links and nl elements in each child's subtree and replaces nl, page-break and space
        /// children with text. Errors are logged and node is returned regardless.
        /// </summary>
        private static XElement VELVENEX_ReplaceElements2(this XElement node)
        {
            try
            {
                // The children are copied into an array first, because ReplaceWith while
                // enumerating Elements() would end the loop early, as the replaced element loses
                // its sibling link.
                foreach (XElement element in node.Elements().ToArray())
                {
                    element.VELVENEX_RenameAnyElement("wytluszczenie", "strong");
                    element.VELVENEX_RenameAnyElement("kursywa", "i");
                    element.VELVENEX_RenameAnyElement("podkreslenie", "u");
                    element.VELVENEX_RenameAnyElement("indeks-gorny", "sup");
                    element.VELVENEX_RenameAnyElement("indeks-dolny", "sub");                       
                    
                 
                    // When the child itself is nl, this call has already swapped it for " |", so
                    // the child has no parent below; ReplaceWith then throws
                    // InvalidOperationException, and the catch keeps the loop going.
                    RenameCustomElements(element);

                    try
                    {
                        if (element.Name.LocalName.ToString() == "nl")
                            element.ReplaceWith(new XText("|"));
                    }
                    catch { }

                    if (element.Name.LocalName == "podzial-strony")
                    {
                        var orientacja = element.Attribute("orientacja").Value();

                        switch (orientacja)
                        {
                            case "":
                                element.ReplaceWith(new XText(" [Podział strony] "));
                                break;

                            case "pionowa":
                                element.ReplaceWith(new XText(" [Podział strony (Orientacja pionowa)] "));
                                break;

                            case "pozioma":
                                element.ReplaceWith(new XText(" [Podział strony (Orientacja pozioma)] "));
                                break;
                        }
                    }

                    try
                    {
                        // A space child becomes the literal text "[]".
                        if (element.Name.LocalName == "space")
                            element.ReplaceWith(new XText("[]"));
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {               
                // The logging is wrapped as well, so a logging failure cannot escape this method.
                try
                {
                    ConfigFile.LogException("Błąd konwertera XML na XHTML w metodzie VELVENEX_ReplaceElements2", ex);
                }
                catch { }
            }

            return node;
        }

        /// <summary>
        /// Links are converted before nl elements: a link's text is read from Value, which ignores
        /// an empty nl inside it, whereas converting nl first would pull " |" into the link text. A
        /// null input is returned unchanged.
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

        private static void RenameNlElements(XElement e)
        {
            // Matches are copied to a list before replacing, because ReplaceWith during the lazy
            // DescendantsAndSelf walk would cut the traversal short. If e itself is nl, e ends up
            // detached from its parent.
            var result = e.DescendantsAndSelf().Where(el => el.Name.LocalName == "nl");

            if (result.Count() > 0)
            {
                var xss = new List<XElement>();
                xss.AddRange(result);

                foreach (var xes in xss.ToArray())
                {
                    if (xes != null)
                        xes.ReplaceWith(new XText(" |"));
                }
            }
        }

        /// <summary>
        /// Link handling: a link without cel is dropped, but its text is appended as the last child
        /// of its parent, not at the link's position. For example, &lt;p&gt;see &lt;link&gt;art.
        /// 5&lt;/link&gt; below&lt;/p&gt; becomes "see  below" followed by "art. 5". Links with typ
        /// hiperlink become anchors, links with typ zalacznik become images, and any other link is
        /// left unchanged.
        /// </summary>
        private static void RenameLinkElements(XElement e)
        {
            var result = e.DescendantsAndSelf().Where(el => el.Name.LocalName == "link");

            if (result.Count() > 0)
            {
                var xss = new List<XElement>();

                xss.AddRange(result);

                foreach (var xes in xss.ToArray())
                {
                    if (xes != null)
                    {
                        if (xes.Attribute("cel").IsNull())
                        {
                            if (xes.Value() != string.Empty)
                                xes.Parent.Add(new XText(xes.Value()));

                            xes.Remove();
                        }
                        else if (xes.Attribute("typ") != null)
                        {

                            if (xes.Attribute("typ").Value == "hiperlink")
                            {
                                var element = new XElement("a", new XAttribute("href", xes.Attribute("cel").Value), new XText(xes.Value));
                                xes.ReplaceWith(element);
                            }

                            // The replaced element is detached but keeps its attributes, so this
                            // second check still reads typ safely and fails for a hiperlink.
                            if (xes.Attribute("typ").Value == "zalacznik")
                            {
                                var element = new XElement("img", new XAttribute("src", xes.Attribute("cel").Value));
                                if (xes.Attribute("oid") != null)
                                    element.Add(new XAttribute("id", xes.Attribute("oid").Value));

                                xes.ReplaceWith(element);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The cast and lookup can throw for names that match no enum member; GetFullName catches
        /// that.
        /// </summary>
        private static LegalActType GetLegalActType(string name)
        {
            return (LegalActType)typeof(LegalActType).GetEnumByName(name, true);
        }

        /// <summary>
        /// Uses the enum description when the lookup succeeds; on any exception it falls back to a
        /// case-sensitive table, and an unknown name yields an empty string. For example,
        /// "wyrok_TK" and "wyrok" both give "Wyrok".
        /// </summary>
        private static string GetFullName(string name)
        {
            try
            {
                return GetLegalActType(name).GetDescription();
            }
            catch { }

            var result = string.Empty;

            switch (name)
            {
                case "ustawa":
                    result = "Ustawa";
                    break;
                case "rozporzadzenie":
                    result = "Rozporządzenie";
                    break;
                case "uchwala":
                    result = "Uchwała";
                    break;
                case "zarzadzenie":
                    result = "Zarządzenie";
                    break;
                case "informacja":
                    result = "Informacja";
                    break;
                case "komunikat":
                    result = "Komunikat";
                    break;
                case "decyzja":
                    result = "Decyzja";
                    break;
                case "oswiadczenie":
                    result = "Oświadczenie";
                    break;
                case "postanowienie":
                    result = "Postanowienie";
                    break;
                case "wyrok_TK":
                case "wyrok":
                    result = "Wyrok";
                    break;
                case "porozumienie":
                    result = "Porozumienie";
                    break;
                case "ogloszenie":
                    result = "Ogłoszenie";
                    break;
                case "obwieszczenie":
                    result = "Obwieszczenie";
                    break;
                case "aneks":
                    result = "Aneks";
                    break;
                case "statut":
                    result = "Statut";
                    break;
                case "sprawozdanie":
                    result = "Sprawozdanie";
                    break;
                case "protokul":
                    result = "Protokól";
                    break;
            }

            return result;
        }
    }
}
