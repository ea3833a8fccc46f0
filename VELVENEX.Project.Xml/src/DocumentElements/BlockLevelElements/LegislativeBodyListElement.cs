/*
 * Builds a schema "lista" element from an HTML list block. An optional "funkcja" attribute comes
 * from the "lista-funkcja" text, and each direct child of class "lista-osoba" adds one "osoba"
 * entry. The finished list is then placed in a "podpisy" container, which is either found through
 * the ancestors or newly created under the nearest parent XElement.
 */
using System;
using System.Xml.Linq;
using Solmeren;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    [ElementNameAttribute("lista")]
    internal sealed class LegislativeBodyListElement : DocumentElement
    {
        public LegislativeBodyListElement(XElement element, EditData data)
            : base(element, data)
        {

        }


        public override DocumentElement Execute()
        {
            // The HTML id is kept when present; otherwise a fresh id is generated.
            this.Element = new XElement(this.N("lista"), new XAttribute("id", !string.IsNullOrEmpty(this.Id) ? this.Id : "".GenerateId()));
            var function = HtmlElement.VELVENEX_GetElementByClassName("lista-funkcja").Value().Trim();
            // A function that is empty or only whitespace adds no attribute.
            if (!string.IsNullOrEmpty(function))
            {
                this.Element.Add(new XAttribute("funkcja", function));
            }
            // Only direct children of class "lista-osoba" become "osoba" entries. imie and
            // nazwisko are always written, even when empty.
            foreach (XElement item in this.HtmlElement.Elements())
            {
                if (item.Attribute("class").Value() == "lista-osoba")
                {
                    var name = item.VELVENEX_GetElementByClassName("osoba-imie").Value().Trim();
                    var lastName = item.VELVENEX_GetElementByClassName("osoba-nazwisko").Value().Trim();
                    // When the person block's id is empty, a new id is generated for that entry.
                    var erefId = item.Attribute("id").Value();
                    Element.Add(new XElement(this.N("osoba"), new XAttribute("id", !string.IsNullOrEmpty(erefId) ? erefId : "".GenerateId()), new XAttribute("imie", name), new XAttribute("nazwisko", lastName)));
                }
            }
            // As with signatures, the list goes into the shared "podpisy" container, which becomes
            // the document root when nothing was exported before it.
            XElement parent = this.FindInParent("podpisy");
            if (parent == null)
            {
                parent = new XElement(this.N("podpisy"), new XAttribute("id", "".GenerateId()));
                XElement parentElement = this.FindParentXElement();
                // Without a parent XElement, the new container stays detached but still receives
                // the list and can become Data.Document.
                if (parentElement != null)
                {
                    parentElement.Add(parent);
                }
            }
            if (parent != null)
            {
                parent.Add(this.Element);
                if (this.Data.Document == null)
                {
                    this.Data.Document = parent;
                }
            }
            return this;
        }
    }
}
