/*
 * Builds and reads the Grupowanie element of request metadata. GetXml checks that the grouping
 * type and code are set, then writes them as a typGrupowania attribute and a KodGrupowania child,
 * plus an optional description. SetXml fills the three properties back from such an element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public sealed class XGroup : BaseElement, IRequestElement
    {
        public string Type { get; set; }
        public string GroupingCode { get; set; }
        public string GroupingCodeDescription { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();

            // Only null is rejected here; an empty Type or GroupingCode passes and is written as
            // an empty attribute or element.
            if (this.Type == null)
            {
                throw new Exception("Nie przekazano typu grupowania!");
            }

            if (this.GroupingCode == null)
            {
                throw new Exception("Nie przekazano kodu grupowania!");
            }

            var result = new XElement(M("Grupowanie"), new XAttribute("typGrupowania", this.Type),
                new XElement(M("KodGrupowania"), new XText(this.GroupingCode)));
            // The description is optional, so both null and empty leave OpisKoduGrupowania out.
            if (!String.IsNullOrEmpty(this.GroupingCodeDescription))
            {
                result.Add(new XElement(M("OpisKoduGrupowania"), new XText(this.GroupingCodeDescription)));
            }

            this.L.Add(result);

            return this.L;
        }

        public BaseElement SetXml(XElement e)
        {
            // Each value is copied only when its node exists, so a missing node leaves the current
            // property value untouched; the same instance is returned.
            if (this.HasAttribute(e, "typGrupowania"))
            {
                this.Type = this.GetAttribute(e, "typGrupowania").Value();
            }
            if (this.HasElement(e, M("KodGrupowania")))
            {
                this.GroupingCode = this.GetElement(e, M("KodGrupowania")).Value();
            }
            if (this.HasElement(e, M("OpisKoduGrupowania")))
            {
                this.GroupingCodeDescription = this.GetElement(e, M("OpisKoduGrupowania")).Value();
            }
            return this;
        }
    }
}
