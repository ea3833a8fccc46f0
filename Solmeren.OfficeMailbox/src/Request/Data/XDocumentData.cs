/*
 * Builds and parses the DaneDokumentu element from up to five optional parts: header, date,
 * addressees, creators and senders. GetXml writes only the parts that are not null, always in that
 * order. SetXml creates each part fresh when its element exists and lets that part parse itself.
 * The header, addressees and senders use S-qualified names, and the date and creators use
 * M-qualified names. A part missing from the input keeps its current value.
 */
namespace Solmeren.OfficeMailbox.Request.Data
{
    using Solmeren.OfficeMailbox.Request;
    using Solmeren.OfficeMailbox.Request.Meta;
    using System.Collections.Generic;
    using System.Xml.Linq;

    public sealed class XDocumentData : BaseElement,IRequestElement
    {
        public XDocumentHeader Header { get; set; }

        public  XDate Date{ get; set; }

        public XRecipients Recipients { get; set; }

        public XCreators Creators { get; set; }

        public XSender Sender { get; set; }

        /// <summary>
        /// Errors thrown by the parts propagate unchanged. For example, a header with no Name, or
        /// addressee and sender lists that are empty, throw here.
        /// </summary>
        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();
            XElement item = new XElement(W("DaneDokumentu"));
            if (this.Header != null)
            {
                item.Add(this.Header.GetXml());
            }
            if (this.Date != null)
            {
                item.Add(this.Date.GetXml());
            }
            if (this.Recipients != null)
            {
                item.Add(this.Recipients.GetXml());
            }
            if (this.Creators != null)
            {
                item.Add(this.Creators.GetXml());
            }
            if (this.Sender != null)
            {
                item.Add(this.Sender.GetXml());
            }
            base.L.Add(item);
            return base.L;
        }

        /// <summary>
        /// Returns this instance after reading. A part whose element is not found is neither
        /// cleared nor replaced.
        /// </summary>
        public BaseElement SetXml(XElement e)
        {
            if (HasElement(e, S("Naglowek")))
            {
                this.Header = new XDocumentHeader().SetXml(GetElement(e, S("Naglowek"))) as XDocumentHeader;
            }
            if (HasElement(e, M("Data")))
            {
                this.Date = new XDate().SetXml(GetElement(e, M("Data"))) as XDate;
            }
            if (HasElement(e, S("Adresaci")))
            {
                this.Recipients = new XRecipients().SetXml(GetElement(e, S("Adresaci"))) as XRecipients;
            }
            if (HasElement(e, M("Tworcy")))
            {
                this.Creators = new XCreators().SetXml(GetElement(e, M("Tworcy"))) as XCreators;
            }
            if (HasElement(e, S("Nadawcy")))
            {
                this.Sender = new XSender().SetXml(GetElement(e, S("Nadawcy"))) as XSender;
            }
            return this;
        }
    }
}
