/*
 * Holds the entities for the Adresaci element and writes each one as a child. An empty list cannot
 * be written, because GetXml throws when there are no entities. SetXml replaces the list with one
 * XEntity per child element. Reading an empty Adresaci therefore gives an object whose GetXml
 * throws.
 */
namespace Solmeren.OfficeMailbox.Request.Data
{
    using Solmeren.OfficeMailbox.Request;
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;

    public sealed class XRecipients : BaseElement, IRequestElement
    {
        public List<global::Solmeren.OfficeMailbox.Request.Meta.XEntity> Entity { get; private set; }

        public XRecipients()
        {
            this.Entity = new List<global::Solmeren.OfficeMailbox.Request.Meta.XEntity>();
        }

        /// <summary>
        /// Adds the entity without a null check. A null added here fails later, inside GetXml.
        /// </summary>
        public XRecipients Add(global::Solmeren.OfficeMailbox.Request.Meta.XEntity entity)
        {
            this.Entity.Add(entity);
            return this;
        }

        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();
            // At least one addressee is required, and the check runs before any element is built.
            if (this.Entity.Count == 0)
            {
                throw new Exception("Nie przekazano zadnego podmiotu w elemencie Adresaci!");
            }
            XElement item = new XElement(S("Adresaci"));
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
