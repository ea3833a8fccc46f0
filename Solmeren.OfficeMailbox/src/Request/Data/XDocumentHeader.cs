/*
 * Represents the Naglowek element, which holds the document name and any number of M-qualified
 * identifiers. Identifiers are collected through AddId before GetXml writes the name first and
 * then every identifier in insertion order. SetXml reads the name if it is present and rebuilds
 * the identifier list only from Identyfikator children.
 */
namespace Solmeren.OfficeMailbox.Request.Data
{
    using Solmeren.OfficeMailbox.Request;
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;

    public sealed class XDocumentHeader : BaseElement, IRequestElement
    {
        public string Name { get; set; }

        public List<global::Solmeren.OfficeMailbox.Request.Meta.XIdentifier> Identifier { get; private set; }

        public XDocumentHeader()
        {
            this.Identifier = new List<global::Solmeren.OfficeMailbox.Request.Meta.XIdentifier>();
        }

        /// <summary>
        /// Skips a null identifier and returns this for chaining.
        /// </summary>
        public XDocumentHeader AddId(global::Solmeren.OfficeMailbox.Request.Meta.XIdentifier id)
        {
            if (id != null)
            {
                this.Identifier.Add(id);
            }
            return this;
        }

        /// <summary>
        /// Only a null id is skipped. A null type is still stored with the identifier.
        /// </summary>
        public XDocumentHeader AddId(string type, string id)
        {
            if (id != null)
            {
                this.Identifier.Add(new global::Solmeren.OfficeMailbox.Request.Meta.XIdentifier
                {
                    Type = type,
                    Value = id
                });
            }
            return this;
        }

        /// <summary>
        /// Throws before building anything if Name is null, so no partial element reaches L. An
        /// empty string passes this check.
        /// </summary>
        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();
            if (this.Name == null)
            {
                throw new Exception("Nie wskazano nazwy dokumentu!");
            }
            XElement item = new XElement(S("Naglowek"));
            item.Add(new XElement(S("NazwaDokumentu"), new XText(this.Name)));
            foreach (global::Solmeren.OfficeMailbox.Request.Meta.XIdentifier identifier in this.Identifier)
            {
                item.Add(identifier.GetXml());
            }
            base.L.Add(item);
            return base.L;
        }

        /// <summary>
        /// Name is kept when NazwaDokumentu is absent, but the identifier list is always replaced.
        /// It is emptied when there are no Identyfikator children.
        /// </summary>
        public BaseElement SetXml(XElement e)
        {
            if (HasElement(e, S("NazwaDokumentu")))
            {
                this.Name = GetElement(e, S("NazwaDokumentu")).Value();
            }
            this.Identifier = new List<global::Solmeren.OfficeMailbox.Request.Meta.XIdentifier>();
            foreach (XElement element in e.Elements(M("Identyfikator")))
            {
                this.Identifier.Add(new global::Solmeren.OfficeMailbox.Request.Meta.XIdentifier().SetXml(element) as global::Solmeren.OfficeMailbox.Request.Meta.XIdentifier);
            }
            return this;
        }
    }
}
