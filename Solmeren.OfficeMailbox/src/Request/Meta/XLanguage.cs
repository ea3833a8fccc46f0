/*
 * Converts a Jezyk element to and from an XLanguage: the element's text is the language and its
 * kodJezyka attribute is the code. GetXml requires both values to be non-null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public sealed class XLanguage : BaseElement, IRequestElement
    {
        public string LanguageCode { get; set; }
        public string Value { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();

            if (this.LanguageCode == null)
            {
                throw new Exception("Nie wskazano kodu języka!");
            }
            if (this.Value == null)
            {
                throw new Exception("Nie wskazano języka!");
            }

            var result = new XElement(M("Jezyk"),
                new XAttribute("kodJezyka", this.LanguageCode),

                new XText(this.Value));

            this.L.Add(result);

            return this.L;
        }

        public BaseElement SetXml(XElement e)
        {
            if (this.HasAttribute(e, "kodJezyka"))
            {
                this.LanguageCode = this.GetAttribute(e, "kodJezyka").Value();
            }
            // Value is always overwritten with the element's full text content, even when that is
            // empty; the attribute, by contrast, is read only when present.
            this.Value = e.Value;
            return this;
        }
    }
}
