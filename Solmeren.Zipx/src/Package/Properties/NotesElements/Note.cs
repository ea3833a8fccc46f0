/*
 * A single note in the notes namespace whose UserName, ComputerName and Date are stamped from the
 * environment and the clock at construction and have private setters.
 */
namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System;
    using System.Xml.Linq;

    public class Note : ZipxXmlBase
    {
        public String Author { get; set; }

        public String UserName { get; private set; }

        public String ComputerName { get; private set; }

        public DateTime Date { get; private set; }

        public String Text { get; set; }

        public Note() : base()
        {
            this.UserName = Environment.UserName;
            this.ComputerName = Environment.MachineName;
            this.Date = DateTime.Now;
        }

        protected override XName N(string localName)
        {
            return Get(localName, "notes");
        }
    }
}
