/*
 * Writes and reads the DoWiadomosci element as a list of XEntity children, each of which produces
 * its own XML.
 */
namespace Solmeren.OfficeMailbox.Request.Content
{
    using Solmeren.OfficeMailbox.Request;
    using System.Collections.Generic;
    using System.Xml.Linq;

    public sealed class XToReceiveMessages : BaseElement, IRequestElement
    {
        public List<global::Solmeren.OfficeMailbox.Request.Meta.XEntity> Entity { get; private set; }
        #region DO WIADOMOSCI

        public XToReceiveMessages()
        {
            this.Entity = new List<global::Solmeren.OfficeMailbox.Request.Meta.XEntity>();
        }

        /// <summary>
        /// Unlike the addressee and sender lists, an empty Entity list is not rejected here. It
        /// produces an empty DoWiadomosci element.
        /// </summary>
        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();
            XElement item = new XElement(W("DoWiadomosci"));
            foreach (global::Solmeren.OfficeMailbox.Request.Meta.XEntity entity in this.Entity)
            {
                item.Add(entity.GetXml());
            }
            base.L.Add(item);
            return base.L;
        }

        public BaseElement SetXml(XElement e)
        {
            // Rebuilds the list, reading every child element as an XEntity whatever its name.
            this.Entity = new List<global::Solmeren.OfficeMailbox.Request.Meta.XEntity>();
            foreach (XElement element in e.Elements())
            {
                this.Entity.Add(new global::Solmeren.OfficeMailbox.Request.Meta.XEntity().SetXml(element) as global::Solmeren.OfficeMailbox.Request.Meta.XEntity);
            }
            return this;
        }

        #endregion
    }
}
