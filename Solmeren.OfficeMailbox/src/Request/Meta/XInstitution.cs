/*
 * Serializes an institution description to an Instytucja element and parses it back. GetXml adds
 * children in a fixed order: identifier, name, address, contact, unit, employee. It skips each
 * part that is null, or empty in the case of the name, and delegates every nested part to that
 * part's own GetXml. SetXml mirrors this by handing each matching child element to a new instance
 * of the corresponding class; address and contact are looked up through A, while the other
 * children use I.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public sealed class XInstitution : BaseElement, IEntity, IRequestElement
    {
        public XInstitutionId Id { get; set; }
        public string Name { get; set; }
        public XAddress Address { get; set; }
        public XContact Contact { get; set; }
        public XUnit Unit { get; set; }
        public XEmployee Employee { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();

            // The element starts empty, so an instance with no properties set still produces a
            // bare Instytucja element.
            var result = new XElement(I("Instytucja"));

            if (this.Id != null)
            {
                result.Add(this.Id.GetXml());
            }
            if (!String.IsNullOrEmpty(this.Name))
            {
                result.Add(new XElement(I("NazwaInstytucji"), new XText(this.Name)));
            }
            if (this.Address != null)
            {
                result.Add(this.Address.GetXml());
            }
            if (this.Contact != null)
            {
                result.Add(this.Contact.GetXml());
            }
            if (this.Unit != null)
            {
                result.Add(this.Unit.GetXml());
            }
            if (this.Employee != null)
            {
                result.Add(this.Employee.GetXml());
            }

            this.L.Add(result);

            return this.L;
        }

        public BaseElement SetXml(XElement e)
        {
            // A property whose element is absent keeps its current value rather than being reset
            // to null.
            if (this.HasElement(e, I("IdInstytucji")))
            {
                this.Id = new XInstitutionId().SetXml(this.GetElement(e, I("IdInstytucji"))) as XInstitutionId;
            }
            if (this.HasElement(e, I("NazwaInstytucji")))
            {
                this.Name = this.GetElement(e, I("NazwaInstytucji")).Value();
            }
            if (this.HasElement(e, A("Adres")))
            {
                this.Address = new XAddress().SetXml(this.GetElement(e, A("Adres"))) as XAddress;
            }
            if (this.HasElement(e, A("Kontakt")))
            {
                this.Contact = new XContact().SetXml(this.GetElement(e, A("Kontakt"))) as XContact;
            }
            if (this.HasElement(e, I("Jednostka")))
            {
                this.Unit = new XUnit().SetXml(this.GetElement(e, I("Jednostka"))) as XUnit;
            }
            if (this.HasElement(e, I("Pracownik")))
            {
                this.Employee = new XEmployee().SetXml(this.GetElement(e, I("Pracownik"))) as XEmployee;
            }
            return this;
        }
    }
}
