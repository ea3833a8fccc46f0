/*
 * Gathers the leading formatting children of each structural element ("ksiega", "rozdzial",
 * "czesc", "dzial", "oddzial", "tyt", the root included) into a new "tytul" child in the same
 * namespace. Child elements are scanned from the start until one with a name outside the
 * formatting set appears. "wytluszczenie" elements are unwrapped into their content, while the
 * other kinds move whole. "przypis" elements are passed over and stay put, and the new title is
 * placed after any leading run of them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using System.Xml.XPath;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    internal class RemoveRedundadDotsController : BaseXmlRepairController
    {
        public RemoveRedundadDotsController(Action<string, object[]> onXmlGenerateProgressChanged) : base(onXmlGenerateProgressChanged) { }

        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            SetProgressText("Ustawianie formatowania", progressText);
            List<XElement> lists = xml.DescendantsAndSelf().Where(e => e.Name.LocalName == "ksiega" || e.Name.LocalName == "rozdzial" || e.Name.LocalName == "czesc" || e.Name.LocalName == "dzial" || e.Name.LocalName == "oddzial" || e.Name.LocalName == "tyt").ToList();
            foreach (XElement xeParrent in lists)
            {
                XElement temp = new XElement(XName.Get("tytul", xeParrent.Name.NamespaceName));
                List<XNode> add = new List<XNode>();
                List<XNode> remove = new List<XNode>();
                // Only child elements are visited, so text nodes between them neither stop the
                // scan nor move; text before a formatted element stays behind.
                foreach (XElement x in xeParrent.Elements())
                {
                    if (x.Name.LocalName != "wytluszczenie" && x.Name.LocalName != "kursywa" && x.Name.LocalName != "podkreslenie" && x.Name.LocalName != "indeks-dolny" && x.Name.LocalName != "indeks-gorny" && x.Name.LocalName != "przypis" && x.Name.LocalName != "nl") break;

                    if (x.Name.LocalName != "przypis")
                    {
                        // Inside "indeks-dolny" or "indeks-gorny", a first child that is
                        // "wytluszczenie", "kursywa" or "podkreslenie" is replaced by its content
                        // before the index element itself is moved.
                        if (x.Name.LocalName == "indeks-dolny" || x.Name.LocalName == "indeks-gorny")
                        {
                            if (x.FirstNode is XElement)
                            {
                                XElement child = x.FirstNode as XElement;
                                if (child.Name.LocalName == "wytluszczenie" || child.Name.LocalName == "kursywa" || child.Name.LocalName == "podkreslenie")
                                {
                                    x.AddFirst(child.Nodes());
                                    child.Remove();
                                }
                            }
                        }
                        else if (x.Name.LocalName == "wytluszczenie")
                        {
                            // The wrapper contributes its child nodes rather than itself; the
                            // wrapper, emptied once those nodes move, is queued in remove and
                            // deleted after the title is inserted.
                            add.AddRange(x.Nodes());
                            remove.Add(x);

                            continue;
                        }

                        add.Add(x);
                    }
                }

                // When nothing was collected, no title is created and the element is left
                // unchanged.
                if (add.Count > 0)
                {
                    // Walking backwards with AddFirst keeps document order, and detaching each
                    // item first makes this a move and not a copy; for example, add = [nl,
                    // kursywa] gives tytul[nl, kursywa], and the leading nl is then removed.
                    for (int index = add.Count - 1; index > -1; index--)
                    {
                        XNode item = add[index];
                        item.Remove();
                        temp.AddFirst(item);
                    }

                    //Usuń na początku newline
                    if (temp.FirstNode is XElement && (temp.FirstNode as XElement).Name.LocalName == "nl")
                    {
                        temp.FirstNode.Remove();
                    }

                    //Znajdź początek przypisu
                    if (xeParrent.HasElements && xeParrent.FirstElement().Name.LocalName == "przypis")
                    {
                        // The title is inserted after the leading run of footnotes, or after the
                        // last footnote when no other element follows them.
                        XElement first = xeParrent.FirstElement();
                        XElement last = first;
                        while (first != null && first.Name.LocalName == "przypis")
                        {
                            last = first;
                            first = first.NextElement();
                        }
                        if (first != null)
                        {
                            first.AddBeforeSelf(temp);
                        }
                        else
                        {
                            last.AddAfterSelf(temp);
                        }
                    }
                    else
                    {
                        xeParrent.AddFirst(temp);
                    }
                }

                if (remove.Count > 0)
                {
                    // Empty wrappers are deleted only after their content has been moved into the
                    // title.
                    remove.Remove();
                }
            }

            return xml;
        }
    }
}
