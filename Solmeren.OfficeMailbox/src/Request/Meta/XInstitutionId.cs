/*
 * Describes how an institution is identified. XInstitutionId holds the KRS, NIP and REGON numbers
 * plus any number of free-form XInstitutionIdOther type/value pairs, and writes them into an
 * IdInstytucji element. GetXml emits the fixed numbers first, in that order, then one
 * InnyIdentyfikator per entry of Others. SetXml reads them back and rebuilds Others from every
 * InnyIdentyfikator child.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public sealed class XInstitutionIdOther : BaseElement, IRequestElement
    {
        public string Type { get; set; }
        public string Value { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();

            // Both children are always written; a null Type or Value becomes empty text rather
            // than an omitted element.
            var result = new XElement(I("InnyIdentyfikator"),
                new XElement(I("TypIdentyfikatora"), new XText(this.Type ?? String.Empty)),
                new XElement(I("WartoscIdentyfikatora"), new XText(this.Value ?? String.Empty)));

            this.L.Add(result);
            return this.L;
        }

        public BaseElement SetXml(XElement e)
        {
            if (this.HasElement(e, I("TypIdentyfikatora")))
            {
                this.Type = this.GetElement(e, I("TypIdentyfikatora")).Value();
            }
            if (this.HasElement(e, I("WartoscIdentyfikatora")))
            {
                this.Value = this.GetElement(e, I("WartoscIdentyfikatora")).Value();
            }
            return this;
        }
    }

    public sealed class XInstitutionId : BaseElement, IRequestElement
    {
        public string KRS { get; set; }
        public string NIP { get; set; }
        public string Regon { get; set; }
        public List<XInstitutionIdOther> Others { get; private set; }

        /// <summary>
        /// Others is created here and its setter is private, so callers add entries to this list
        /// instead of replacing it.
        /// </summary>
        public XInstitutionId()
        {
            this.Others = new List<XInstitutionIdOther>();
        }

        public XInstitutionId(string krs, string nip, string regon, params XInstitutionIdOther[] others)
            : this()
        {
            this.NIP = nip;
            this.KRS = krs;
            this.Regon = regon;
            // The check covers an explicit null passed for the params array; passing no extra
            // arguments gives an empty array and adds nothing.
            if (others != null)
            {
                foreach (XInstitutionIdOther i in others)
                {
                    this.Others.Add(i);
                }
            }
        }

        /// <summary>
        /// Example: Create(42, taxId) yields an identifier with only NIP set to taxId and one other
        /// entry of type "Id systemu UPE" with value "42". The same type text is
        /// XPersonId.UPE_ID_TYPE.
        /// </summary>
        internal static XInstitutionId Create(int id, string taxId)
        {
            return new XInstitutionId(null, taxId, null, new[] { new XInstitutionIdOther() { Type = "Id systemu UPE", Value = id.ToString() } });
        }

        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();

            var result = new XElement(I("IdInstytucji"));

            // Empty numbers are skipped, so an instance with nothing set produces an empty
            // IdInstytucji element.
            if (!String.IsNullOrEmpty(this.KRS))
            {
                result.Add(new XElement(I("KRS"), new XText(this.KRS)));
            }
            if (!String.IsNullOrEmpty(this.NIP))
            {
                result.Add(new XElement(I("NIP"), new XText(this.NIP)));
            }
            if (!String.IsNullOrEmpty(this.Regon))
            {
                result.Add(new XElement(I("REGON"), new XText(this.Regon)));
            }
            foreach (XInstitutionIdOther i in this.Others)
            {
                result.Add(i.GetXml());
            }

            this.L.Add(result);
            return this.L;
        }


        public BaseElement SetXml(XElement e)
        {
            if (this.HasElement(e, I("KRS")))
            {
                this.KRS = this.GetElement(e, I("KRS")).Value();
            }
            if (this.HasElement(e, I("NIP")))
            {
                this.NIP = this.GetElement(e, I("NIP")).Value();
            }
            if (this.HasElement(e, I("REGON")))
            {
                this.Regon = this.GetElement(e, I("REGON")).Value();
            }
            // Others is replaced rather than appended to, so calling SetXml twice does not
            // duplicate entries.
            this.Others = new List<XInstitutionIdOther>();
            foreach (XElement other in e.Elements(I("InnyIdentyfikator")))
            {
                this.Others.Add(new XInstitutionIdOther().SetXml(other) as XInstitutionIdOther);
            }
            return this;
        }
    }
}
