/*
 * Holds the entities for the Nadawcy element and writes each one as a child. Add does not filter
 * its input, and GetXml throws when the list is empty. SetXml replaces the list with one XEntity
 * per child element. Reading an empty Nadawcy therefore gives an object whose GetXml throws.
 */
namespace Solmeren.OfficeMailbox.Request.Data
{
    using Solmeren.OfficeMailbox.Request;
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;

    public sealed class XSender : BaseElement, IRequestElement
    {
        public List<global::Solmeren.OfficeMailbox.Request.Meta.XEntity> Entity { get; private set; }

        public XSender()
        {
            this.Entity = new List<global::Solmeren.OfficeMailbox.Request.Meta.XEntity>();
        }

        /// <summary>
        /// Does not check for null, unlike XAttachments.Add. Returns this, which allows chaining.
        /// </summary>
        public XSender Add(global::Solmeren.OfficeMailbox.Request.Meta.XEntity entity)
        {
            this.Entity.Add(entity);
            return this;
        }

        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();
            // An empty sender list is rejected before the Nadawcy element is created.
            if (this.Entity.Count == 0)
            {
                throw new Exception("Nie przekazano zadnego podmiotu w elemencie Nadawcy!");
            }
            XElement item = new XElement(S("Nadawcy"));
            foreach (global::Solmeren.OfficeMailbox.Request.Meta.XEntity entity in this.Entity)
            {
                item.Add(entity.GetXml());
            }
            base.L.Add(item);
            return base.L;
        }

        public BaseElement SetXml(XElement e)
        {
            this.Entity = new List<global::Solmeren.OfficeMailbox.Request.Meta.XEntity>();
            foreach (XElement element in e.Elements())
            {
                this.Entity.Add(new global::Solmeren.OfficeMailbox.Request.Meta.XEntity().SetXml(element) as global::Solmeren.OfficeMailbox.Request.Meta.XEntity);
            }
            return this;
        }
    }
}
