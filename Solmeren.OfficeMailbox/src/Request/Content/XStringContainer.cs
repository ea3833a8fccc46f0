/*
 * Base for sections that are a W-qualified container element wrapping one child element per
 * string. Subclasses supply only the two element names, and the data lives in the Data list.
 */
namespace Solmeren.OfficeMailbox.Request.Content
{
    using Solmeren.OfficeMailbox.Request;
    using System.Collections.Generic;
    using System.Xml.Linq;

    public abstract class XStringContainer : BaseElement, IRequestElement
    {
        protected abstract string ContainerName { get; }

        public List<string> Data { get; private set; }

        protected abstract string ItemName { get; }

        public XStringContainer()
        {
            this.Data = new List<string>();
        }

        /// <summary>
        /// Writes one ItemName child per string, in list order. An empty list gives an empty
        /// container element.
        /// </summary>
        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();
            XElement item = new XElement(W(this.ContainerName));
            foreach (string str in this.Data)
            {
                item.Add(new XElement(W(this.ItemName), new XText(str)));
            }
            base.L.Add(item);
            return base.L;
        }

        /// <summary>
        /// Replaces Data with the text of every child element. The child's name is not checked
        /// against ItemName.
        /// </summary>
        public BaseElement SetXml(XElement Element)
        {
            this.Data = new List<string>();
            foreach (XElement element in Element.Elements())
            {
                this.Data.Add(element.Value);
            }
            return this;
        }
    }
}
