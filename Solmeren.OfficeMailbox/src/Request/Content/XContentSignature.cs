/*
 * Writes and reads the Podpis element of the document content, which may carry one ZUpowaznienia
 * text. The element is written even when that text is empty, and it then has no children. SetXml
 * only sets the property when the child is present.
 */
namespace Solmeren.OfficeMailbox.Request.Content
{
    using Solmeren.OfficeMailbox.Request;
    using Solmeren.OfficeMailbox.Request.Meta;
    using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
    using System.Collections.Generic;
    using System.Xml.Linq;

    public sealed class XContentSignature : BaseElement, IRequestElement

    {
        public string UnderTheAuthorityOf { get; set; }

        #region PODPIS

        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();
            XElement item = new XElement(W("Podpis"));
            if (!string.IsNullOrEmpty(this.UnderTheAuthorityOf))
            {
                item.Add(new XElement(W("ZUpowaznienia"), new XText(this.UnderTheAuthorityOf)));
            }
            base.L.Add(item);
            return base.L;
        }

        public BaseElement SetXml(XElement e)
        {
            if (HasElement(e, W("ZUpowaznienia")))
            {
                // Leaves UnderTheAuthorityOf unchanged when ZUpowaznienia is absent.
                this.UnderTheAuthorityOf = GetElement(e, W("ZUpowaznienia")).Value();
            }
            return this;
        }

        /// <summary>
        /// Returns a new signature whose UnderTheAuthorityOf is not set.
        /// </summary>
        internal static XContentSignature Create(User employee)
        {
            List<XPersonSurname> list = new List<XPersonSurname> { XPersonSurname.Create(employee.LastName) };
            return new XContentSignature();
        }

        #endregion

    }
}
