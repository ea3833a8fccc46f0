/*
 * Maps one surname part to a Nazwisko element whose text is the part and whose rodzajCzlonu
 * attribute names its XSurnameSegment.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public sealed class XPersonSurname : BaseElement, IRequestElement
    {
        public XSurnameSegment Segment { get; set; }

        public string Value { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();

            var result = new XElement(O("Nazwisko"), new XText(this.Value != null ? this.Value : string.Empty));

            // The attribute carries the enum member's name, so pierwszy is written as "pierwszy";
            // the none segment omits the attribute.
            if (this.Segment != XSurnameSegment.none)
            {
                result.Add(new XAttribute("rodzajCzlonu", this.Segment.ToString()));
            }

            this.L.Add(result);
            return this.L;
        }

        public BaseElement SetXml(XElement e)
        {
            if (this.HasAttribute(e, "rodzajCzlonu"))
            {
                try
                {
                    // Any failure to turn the attribute text into an enum member falls back to
                    // pierwszy. Without the attribute, Segment keeps its current value.
                    this.Segment = (XSurnameSegment)typeof(XSurnameSegment).GetEnumByName(this.GetAttribute(e, "rodzajCzlonu").Value("pierwszy"));
                }
                catch
                {
                    this.Segment = XSurnameSegment.pierwszy;
                }
            }
            this.Value = e.Value;
            return this;
        }

        /// <summary>
        /// Creates a single-part surname marked pierwszy.
        /// </summary>
        internal static XPersonSurname Create(string lastName)
        {
            return new XPersonSurname()
            {
                Value = lastName,
                Segment = XSurnameSegment.pierwszy
            };
        }
    }
}
