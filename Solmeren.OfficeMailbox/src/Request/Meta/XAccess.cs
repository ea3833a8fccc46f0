/*
 * Writes and reads the M-qualified Dostep element. It holds the access kind, optional remarks and
 * an optional date. The kind is always written as the enum member name, and Uwagi is written only
 * when Description is non-empty. SetXml reads the kind and the remarks.
 */
namespace Solmeren.OfficeMailbox.Request.Meta
{
    using Solmeren.OfficeMailbox.Request;
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;

    public sealed class XAccess : BaseElement, IRequestElement
    {
        public XAccessKind Kind { get; set; }

        public string Description { get; set; }

        public XDate Date { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();
            // Dostepnosc is always the first child, with the enum member name as its text.
            XElement item = new XElement(M("Dostep"), new XElement(M("Dostepnosc"), new XText(this.Kind.ToString())));
            if (!string.IsNullOrEmpty(this.Description))
            {
                item.Add(new XElement(M("Uwagi"), new XText(this.Description)));
            }
            if (this.Date != null)
            {
                // The date writes its own element after Uwagi.
                item.Add(this.Date.GetXml());
            }
            base.L.Add(item);
            return base.L;
        }

        public BaseElement SetXml(XElement e)
        {
            // A missing Dostepnosc leaves Kind unchanged, while a value that cannot be parsed
            // falls back to wszystko.
            if (HasElement(e, M("Dostepnosc")))
            {
                try
                {
                    this.Kind = (XAccessKind) typeof(XAccessKind).GetEnumByName(GetElement(e, M("Dostepnosc")).Value());
                }
                catch
                {
                    this.Kind = XAccessKind.wszystko;
                }
            }
            // Description is set only when Uwagi is present.
            if (HasElement(e, M("Uwagi")))
            {
                this.Description = GetElement(e, M("Uwagi")).Value();
            }
            return this;
        }
    }
}
