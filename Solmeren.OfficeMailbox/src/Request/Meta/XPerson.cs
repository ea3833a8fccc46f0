/*
 * Represents a natural person as an Osoba element: an optional XPersonId, first and second names,
 * an ordered list of surname parts, and optional address and contact. Surname parts are added
 * through AddSurName, which defaults the segment to pierwszy and returns the person for chaining.
 * GetXml writes the children in a fixed order, skipping null parts and empty names. SetXml reads
 * them back, handing nested parts to new XPersonId, XPersonSurname, XAddress and XContact
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public class XPerson : BaseElement, IEntity, IRequestElement
    {
        public XPersonId Id { get; set; }
        public string FirstName { get; set; }
        public string SecondName { get; set; }
        public List<XPersonSurname> Surname { get; private set; }
        public XAddress Address { get; set; }
        public XContact Contact { get; set; }

        public XPerson()
        {
            // Surname has a private setter, so the list is created here and only mutated
            // afterwards; this lets GetXml iterate it without a null check.
            this.Surname = new List<XPersonSurname>();
        }

        public XPerson AddSurName(string surname)
        {
            return this.AddSurName(surname, XSurnameSegment.pierwszy);
        }

        /// <summary>
        /// Each call appends one Nazwisko part, and parts are written in call order. For example,
        /// AddSurName(a) then AddSurName(b, s) gives two parts, the first marked pierwszy and the
        /// second marked s.
        /// </summary>
        public XPerson AddSurName(string surname, XSurnameSegment segment)
        {
            this.Surname.Add(new XPersonSurname()
            {
                Segment = segment,
                Value = surname
            });
            return this;
        }

        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();

            var result = new XElement(O("Osoba"));

            if (this.Id != null)
            {
                result.Add(this.Id.GetXml());
            }
            if (!String.IsNullOrEmpty(this.FirstName))
            {
                result.Add(new XElement(O("Imie"), new XText(this.FirstName)));
            }
            if (!String.IsNullOrEmpty(this.SecondName))
            {
                result.Add(new XElement(O("ImieDrugie"), new XText(this.SecondName)));
            }
            // One Nazwisko element is written per list entry, in list order; an empty list writes
            // none.
            foreach (XPersonSurname surname in this.Surname)
            {
                result.Add(surname.GetXml());
            }
            if (this.Address != null)
            {
                result.Add(this.Address.GetXml());
            }
            if (this.Contact != null)
            {
                result.Add(this.Contact.GetXml());
            }

            this.L.Add(result);
            return this.L;
        }

        public BaseElement SetXml(XElement e)
        {
            if (this.HasElement(e, O("IdOsoby")))
            {
                this.Id = new XPersonId().SetXml(this.GetElement(e, O("IdOsoby"))) as XPersonId;
            }
            if (this.HasElement(e, O("Imie")))
            {
                this.FirstName = this.GetElement(e, O("Imie")).Value();
            }
            if (this.HasElement(e, O("ImieDrugie")))
            {
                this.SecondName = this.GetElement(e, O("ImieDrugie")).Value();
            }
            // The surname list is always rebuilt from the Nazwisko children, so any earlier parts
            // are dropped, whereas other absent elements keep their old values.
            this.Surname = new List<XPersonSurname>();
            foreach (XElement surname in e.Elements(O("Nazwisko")))
            {
                this.Surname.Add(new XPersonSurname().SetXml(surname) as XPersonSurname);
            }
            if (this.HasElement(e, A("Adres")))
            {
                this.Address = new XAddress().SetXml(this.GetElement(e, A("Adres"))) as XAddress;
            }
            if (this.HasElement(e, A("Kontakt")))
            {
                this.Contact = new XContact().SetXml(this.GetElement(e, A("Kontakt"))) as XContact;
            }
            return this;
        }
    }
}
