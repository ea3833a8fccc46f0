/*
 * Models an organisational unit as a Jednostka element that can nest further units to any depth.
 * GetXml writes name, address, contact, level, each child unit and an employee, in that order,
 * recursing through each child's GetXml. SetXml rebuilds the same tree by creating a new XUnit for
 * every direct Jednostka child.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public sealed class XUnit : BaseElement, IRequestElement
    {
        public string Name { get; set; }
        public XAddress Address { get; set; }
        public XContact Contact { get; set; }
        public string Level { get; set; }
        public List<XUnit> Units { get; set; }
        public XEmployee Employee { get; set; }

        public XUnit()
        {
            // Units has a public setter, yet GetXml iterates it directly, so it must be non-null;
            // the constructor and SetXml both supply a list.
            this.Units = new List<XUnit>();
        }

        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();

            var result = new XElement(I("Jednostka"));

            if (!String.IsNullOrEmpty(this.Name))
            {
                // The unit's name uses the same NazwaInstytucji tag as XInstitution, and SetXml
                // reads it back from that tag.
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
            if (!String.IsNullOrEmpty(this.Level))
            {
                result.Add(new XElement(I("Poziom"), new XText(this.Level)));
            }
            // Each child unit nests its own Jednostka, so a tree three levels deep produces three
            // nested Jednostka elements.
            foreach (XUnit unit in this.Units)
            {
                result.Add(unit.GetXml());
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
            if (this.HasElement(e, I("Poziom")))
            {
                this.Level = this.GetElement(e, I("Poziom")).Value();
            }
            this.Units = new List<XUnit>();
            // Elements returns only direct children, so deeper units are picked up by each child's
            // recursive SetXml rather than flattened into this list.
            foreach (var unit in e.Elements(I("Jednostka")))
            {
                this.Units.Add(new XUnit().SetXml(unit) as XUnit);
            }
            if (this.HasElement(e, I("Pracownik")))
            {
                this.Employee = new XEmployee().SetXml(this.GetElement(e, I("Pracownik"))) as XEmployee;
            }
            return this;
        }
    }
}
