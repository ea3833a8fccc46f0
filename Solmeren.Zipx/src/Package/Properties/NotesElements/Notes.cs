/*
 * Root list of Note entries in the notes namespace, with fluent Add methods that return the same
 * instance.
 */
namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System;
    using System.Xml.Linq;

    public class Notes : ZipxXmlBaseCollection<Note>
    {
        [Solmeren.Common.Attributes.PropertyVisibilityAttribute(false)]
        protected override Boolean IsMainElement
        {
            get { return true; }
        }

        public Notes() : base() { }
        
        public Notes(XElement xml)  : base(xml) { }

        public Notes Add(String author, String text)
        {
            // The new Note takes its user, machine and time stamps at the moment of this call.
            this.list.Add(new Note 
                {
                    Author = author,
                    Text = text
                });
            return this;
        }

        public Notes Add(Note item)
        {
            // Adds the item as given and returns this for chaining.
            this.list.Add(item);
            return this;
        }
        
        protected override XName N(string localName)
        {
            return Get(localName, "notes");
        }
    }
}
