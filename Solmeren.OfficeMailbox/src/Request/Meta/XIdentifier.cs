/*
 * Maps an Identyfikator element to and from XIdentifier properties: an optional type attribute, a
 * Wartosc value and an optional nested entity.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public sealed class XIdentifier : BaseElement, IRequestElement
    {
        public string Type { get; set; }
        public string Value { get; set; }
        public XEntity Entity { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();

            // LINQ to XML ignores null content, so a null Type simply omits typIdentyfikatora,
            // while a null Value still yields an empty Wartosc element.
            var result = new XElement(M("Identyfikator"), this.Type == null ? null : new XAttribute("typIdentyfikatora", this.Type),
                new XElement(M("Wartosc"), new XText(this.Value == null ? string.Empty : this.Value)));

            if (this.Entity != null)
            {
                result.Add(this.Entity.GetXml());
            }

            this.L.Add(result);

            return this.L;
        }

        public BaseElement SetXml(XElement e)
        {
            if (this.HasAttribute(e, "typIdentyfikatora"))
            {
                this.Type = this.GetAttribute(e, "typIdentyfikatora").Value();
            }
            if (this.HasElement(e, M("Wartosc")))
            {
                this.Value = this.GetElement(e, M("Wartosc")).Value();
            }
            if (this.HasElement(e, M("Podmiot")))
            {
                // The Podmiot child is parsed by a fresh XEntity, which replaces any Entity set
                // earlier.
                this.Entity = new XEntity().SetXml(this.GetElement(e, M("Podmiot"))) as XEntity;
            }
            return this;
        }
    }
}
