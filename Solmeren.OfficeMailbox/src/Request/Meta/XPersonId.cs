/*
 * Holds a person's identifiers (PESEL, NIP and a list of free-form XPersonIdOther type/value
 * pairs) and maps them to and from the IdOsoby element. Each pair is written as an
 * InnyIdentyfikator child.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public sealed class XPersonId : BaseElement, IRequestElement
    {
        /// <summary>
        /// This is the same type text that XInstitutionId.Create writes for its numeric id.
        /// </summary>
        public const string UPE_ID_TYPE = "Id systemu UPE";

        public string Pesel { get; set; }
        public string NIP { get; set; }
        public List<XPersonIdOther> Other { get; private set; }

        public XPersonId()
        {
            this.Other = new List<XPersonIdOther>();
        }

        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();

            var result = new XElement(O("IdOsoby"));

            // PESEL and NIP are optional and skipped when null or empty; the other identifiers
            // follow them.
            if (!String.IsNullOrEmpty(this.Pesel))
            {
                result.Add(new XElement(O("PESEL"), new XText(this.Pesel)));
            }
            if (!String.IsNullOrEmpty(this.NIP))
            {
                result.Add(new XElement(O("NIP"), new XText(this.NIP)));
            }
            foreach (XPersonIdOther other in this.Other)
            {
                result.Add(other.GetXml());
            }

            this.L.Add(result);
            return this.L;
        }

        public BaseElement SetXml(XElement e)
        {
            // PESEL and NIP are read with no HasElement guard, so the outcome for a missing
            // element rests on what GetElement and Value do with it.
            this.Pesel = this.GetElement(e, O("PESEL")).Value();
            this.NIP = this.GetElement(e, O("NIP")).Value();
            // The list is rebuilt from every InnyIdentyfikator child, discarding earlier entries.
            this.Other = new List<XPersonIdOther>();
            foreach (XElement other in e.Elements(O("InnyIdentyfikator")))
            {
                this.Other.Add(new XPersonIdOther().SetXml(other) as XPersonIdOther);
            }
            return this;
        }
    }
    public sealed class XPersonIdOther : BaseElement, IRequestElement
    {
        public string Type { get; set; }
        public string Value { get; set; }
        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();

            // Both children are always present; a null Type or Value is written as empty text.
            var result = new XElement(O("InnyIdentyfikator"),
                new XElement(O("TypIdentyfikatora"), new XText(this.Type ?? String.Empty)),
                new XElement(O("WartoscIdentyfikatora"), new XText(this.Value ?? String.Empty)));
            this.L.Add(result);
            return this.L;
        }

        public BaseElement SetXml(XElement e)
        {
            this.Type = this.GetElement(e, O("TypIdentyfikatora")).Value();
            this.Value = this.GetElement(e, O("WartoscIdentyfikatora")).Value();
            return this;
        }
    }
}
