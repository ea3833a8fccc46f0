/*
 * Turns act XML into HTML elements. GetHtml walks the nodes recursively. It wraps non-blank text
 * in span.text and turns formatting elements into b, i, u, sup and sub. Metric elements become the
 * metric HTML, nl becomes br and link becomes a. Every other element becomes a div. Two helpers
 * change the source tree in place: one gives attachments ids and a single name, the other turns
 * links into plain text.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.RootElements.XmlFiles;

namespace Solmeren.Zipx.Package.RootElements.HtmlFiles
{
    /// <summary>
    /// The walk that turns act XML into the editable HTML: each unit becomes a div whose class is
    /// the unit's name, its number a span of class "nr", inline markup its HTML tag.
    /// </summary>
    public static partial class HtmlFile
    {
        /// <summary>
        /// Attachments get an id when they lack one, and the binary ones a single spelling
        /// (zalacznik-bin), so the HTML can refer to them.
        /// </summary>
        private static void FixAttachmentsAttributes(XElement xml)
        {
            // ToList takes a snapshot first, because the loop renames elements and adds attributes
            // while the tree is being walked.
            foreach (var e in xml.DescendantsAndSelf().Where(x => x.Name.LocalName == "zalacznik" || x.Name.LocalName == "zalacznik_bin" || x.Name.LocalName == "zalacznik-bin").ToList())
            {
                // Only the name changes; the namespace stays as it was.
                if (e.Name.LocalName == "zalacznik_bin")
                    e.Name = XName.Get("zalacznik-bin", e.Name.NamespaceName);
                if (e.Attribute("id") == null)
                    e.Add(new XAttribute("id", string.Empty.GenerateId()));
            }
        }

        /// <summary>
        /// A link is replaced by its text.
        /// </summary>
        private static void RenameLinkElements(XElement e)
        {
            // A snapshot is taken because ReplaceWith removes the links from the tree being
            // walked.
            foreach (var link in e.DescendantsAndSelf().Where(x => x.Name.LocalName == "link").ToList())
            {
                // A link that is the root itself has no parent and can't be replaced, so it stays.
                if (link.Parent != null)
                    link.ReplaceWith(new XText(link.Value));
            }
        }

        /// <summary>
        /// Appends the HTML for each child node of xml to html and recurses into the new element,
        /// so nesting is kept.
        /// </summary>
        private static void GetHtml(XElement xml, XElement html, IZipxFile zipxFile)
        {
            foreach (var node in xml.Nodes())
            {
                var text = node as XText;
                if (text != null)
                {
                    // Whitespace-only text between elements is dropped; other text keeps its
                    // spaces as they are.
                    if (text.Value.Trim().Length > 0)
                        html.Add(new XElement("span", new XAttribute("class", "text"), new XText(text.Value)));
                    continue;
                }

                var e = node as XElement;
                if (e == null)
                    continue;

                var name = e.Name.LocalName;
                switch (name)
                {
                    // A metric element is replaced as a whole by the metric HTML built from
                    // Document, so its children are not converted.
                    case "metryka":
                    case "metryczka":
                        html.Add(GetHtmlMetric(LegalActController.CreateLegalAct(Document)));
                        continue;
                    case "nl":
                        html.Add(new XElement("br"));
                        continue;
                    case "link":
                        // The cel attribute becomes href, and the link's contents are converted
                        // inside the anchor.
                        var a = new XElement("a");
                        if (e.Attribute("cel") != null)
                            a.Add(new XAttribute("href", e.Attribute("cel").Value));
                        GetHtml(e, a, zipxFile);
                        html.Add(a);
                        continue;
                }

                var tag = GetInlineTag(name);
                var element = new XElement(tag ?? "div");
                // Only divs get a class, with hyphens turned into underscores, e.g. zalacznik-bin
                // becomes class "zalacznik_bin".
                if (tag == null)
                    element.Add(new XAttribute("class", name.Replace("-", "_")));
                if (e.Attribute("id") != null)
                    element.Add(new XAttribute("id", e.Attribute("id").Value));
                if (e.Attribute("case") != null)
                    element.Add(new XAttribute("case", e.Attribute("case").Value));
                // The number span comes before the converted children, so it is the div's first
                // content; inline tags never get one.
                if (e.Attribute("nr") != null && tag == null)
                    element.Add(new XElement("span", new XAttribute("class", "nr"), new XText(e.Attribute("nr").Value)));

                GetHtml(e, element, zipxFile);
                html.Add(element);
            }
        }

        private static string GetInlineTag(string name)
        {
            switch (name)
            {
                case "wytluszczenie": return "b";
                case "kursywa": return "i";
                case "podkreslenie": return "u";
                case "indeks-gorny": return "sup";
                case "indeks-dolny": return "sub";
                default: return null;
            }
        }
    }
}
