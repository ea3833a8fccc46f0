/*
 * Holds an ordered list of XAttachment objects and writes them as children of one Zalaczniki
 * element, or rebuilds the list from such an element. Callers fill it with the chaining Add and
 * can enumerate it with foreach. GetXml asks each attachment for its own XML in insertion order.
 * SetXml discards the current list and turns every child element into a new XAttachment.
 */
namespace Solmeren.OfficeMailbox.Request.Content
{
    using Solmeren.OfficeMailbox.Request;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml.Linq;

    public sealed class XAttachments : BaseElement, IRequestElement, IEnumerable
    {
        private List<XAttachment> attachments;

        /// <summary>
        /// Each read builds a new, separate empty collection, so changes made to one result are not
        /// seen in the next.
        /// </summary>
        public XAttachments Empty
        {
            get
            {
                return new XAttachments();
            }
        }
        public XAttachments()
        {
            this.attachments = new List<XAttachment>();
        }

        /// <summary>
        /// Null is ignored, so the list never holds a null added this way. Returns this, which
        /// allows chained calls.
        /// </summary>
        public XAttachments Add(XAttachment attachment)
        {
            if (attachment != null)
            {
                this.attachments.Add(attachment);
            }
            return this;
        }

        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();
            XElement item = new XElement(S("Zalaczniki"));
            foreach (XAttachment attachment in this.attachments)
            {
                item.Add(attachment.GetXml());
            }
            base.L.Add(item);
            return base.L;
        }

        public BaseElement SetXml(XElement e)
        {
            // Replaces the list outright. Any child element, whatever its name, is read as an
            // attachment.
            this.attachments = new List<XAttachment>();
            foreach (XElement element in e.Elements())
            {
                this.attachments.Add(new XAttachment().SetXml(element) as XAttachment);
            }
            return this;
        }



        public IEnumerator<XAttachment> GetEnumerator()
        {
            return this.attachments.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        internal int Count()
        {
            return this.attachments.Count;
        }
    }
}
