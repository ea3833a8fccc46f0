/*
 * Builds the Kwalifikacja element from an archival category, a grant date and an entity, all of
 * which are required, and reads those three back from such an element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public sealed class XQualification : BaseElement, IRequestElement
    {
        public string ArchivalCategory { get; set; }
        public string Date { get; set; }
        public XEntity Entity { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();

            // The checks run in this order so the date is known to be non-null before ToDateTime
            // is called on it. A conversion that returns DateTime.MinValue is reported as a bad
            // format.
            if (this.ArchivalCategory == null) { throw new Exception("Nie wskazano kategorii archiwalnej!"); }
            if (this.Date == null) { throw new Exception("Nie wskazano daty nadania!"); }
            if (this.Date.ToDateTime() == DateTime.MinValue) { throw new Exception("Przekazano datę w niepoprawnym formacie!"); }
            if (this.Entity == null) { throw new Exception("Nie wskazano podmiotu!"); }

            // The date is written exactly as supplied, not reformatted from the converted value.
            var result = new XElement(M("Kwalifikacja"),
                new XElement(M("KategoriaArchiwalna"), new XText(this.ArchivalCategory)),
                new XElement(M("DataNadania"), new XText(this.Date)),
                this.Entity.GetXml());

            this.L.Add(result);

            return this.L;
        }

        public BaseElement SetXml(XElement e)
        {
            // Reading does no validation; bad or missing values only surface on the next GetXml.
            if (this.HasElement(e, M("KategoriaArchiwalna")))
            {
                this.ArchivalCategory = this.GetElement(e, M("KategoriaArchiwalna")).Value();
            }
            if (this.HasElement(e, M("DataNadania")))
            {
                this.Date = this.GetElement(e, M("DataNadania")).Value();
            }
            if (this.HasElement(e, M("Podmiot")))
            {
                this.Entity = new XEntity().SetXml(this.GetElement(e, M("Podmiot"))) as XEntity;
            }
            return this;
        }
    }
}
