/*
 * Shared base for osoba and instytucja that holds their repeatable id and kontakt children in two
 * private lists. Parsing appends every matching child through AddId and AddContact, and writing
 * adds all ids before all contacts. The derived classes call these base overrides first and then
 * handle their own children.
 */
using System.Collections.Generic;
using System.Linq;
using Solmeren.Infrastructure.Xml;
using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public abstract class EntityElementBase : XmlElementBase
    {
        private List<IdElement> ids;
        private List<ContactElement> contacts;

        /// <summary>
        /// The parameterless constructors of the derived classes chain here implicitly, so both
        /// lists exist before any parsing or Add call.
        /// </summary>
        public EntityElementBase()
        {
            ids = new List<IdElement>();
            contacts = new List<ContactElement>();
        }

        public EntityElementBase(XElement xml) : this()
        {
            SetXml(xml);
        }

        protected override void SetElements()
        {
            foreach (IdElement id in ids)
            {
                Elements.Add(id);
            }
            foreach (ContactElement contact in contacts)
            {
                Elements.Add(contact);
            }
        }

        protected override void SetElements(XElement xml)
        {
            // These locals shadow the fields, but items still reach the fields through AddId and
            // AddContact. Parsing appends rather than replaces, so parsing the same XML twice
            // would duplicate every entry.
            var ids = xml.Elements().Where(x => x.Name.LocalName == IdElement.NAME);
            foreach (XElement id in ids)
            {
                AddId(new IdElement(id));
            }
            var contacts = xml.Elements().Where(x => x.Name.LocalName == "kontakt");
            foreach (XElement contact in contacts)
            {
                AddContact(new ContactElement(contact));
            }
        }

        public void AddId(IdElement id)
        {
            ids.Add(id);
        }

        public IEnumerable<IdElement> GetIds()
        {
            // Returns the list itself rather than a copy.
            return ids;
        }

        public void AddContact(ContactElement contact)
        {
            contacts.Add(contact);
        }

        public IEnumerable<ContactElement> GetContacts()
        {
            return contacts;
        }
    }
}
