/*
 * Describes a link to another document as a Relacja element. It holds an XIdentifier and the
 * relation kind from XRelationType, plus a free-text typInnejRelacji attribute used only for the
 * inna kind.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public sealed class XRelation : BaseElement, IRequestElement
    {
        public string OtherRelationType { get; set; }
        public XIdentifier Identifier { get; set; }
        public XRelationType Type { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();

            var result = new XElement(M("Relacja"));

            // The inna kind needs its free-text name; for any other kind, OtherRelationType is
            // ignored and not written.
            if (this.Type == XRelationType.inna && String.IsNullOrEmpty(OtherRelationType))
            {
                throw new Exception("Nie wskazanu rodzaju innej relacji");
            }
            if (this.Type == XRelationType.inna)
            {
                result.Add(new XAttribute("typInnejRelacji", OtherRelationType));
            }

            // The identifier is required and is checked after the inna rule, so when both are
            // missing, the inna error is the one reported.
            if (this.Identifier == null)
            {
                throw new Exception("Nie przekazano identyfikatora relacji!");
            }
            result.Add(this.Identifier.GetXml());
            // The kind is written as the enum member's name, which is the same text SetXml looks
            // up.
            result.Add(new XElement(M("RodzajRelacji"), new XText(this.Type.ToString())));

            this.L.Add(result);

            return this.L;
        }

        public BaseElement SetXml(XElement e)
        {
            if (this.HasAttribute(e, "typInnejRelacji"))
            {
                this.OtherRelationType = this.GetAttribute(e, "typInnejRelacji").Value();
            }
            if (this.HasElement(e, M("Identyfikator")))
            {
                this.Identifier = new XIdentifier().SetXml(this.GetElement(e, M("Identyfikator"))) as XIdentifier;
            }
            if (this.HasElement(e, M("RodzajRelacji")))
            {
                // A kind that cannot be mapped to an XRelationType member becomes inna. If the
                // element also lacked typInnejRelacji, the next GetXml throws unless
                // OtherRelationType is set first.
                try
                {
                    this.Type = (XRelationType)typeof(XRelationType).GetEnumByName(this.GetElement(e, M("RodzajRelacji")).Value());
                }
                catch
                {
                    this.Type = XRelationType.inna;
                }
            }
            return this;
        }
    }
}
