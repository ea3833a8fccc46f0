namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System;
    using System.Xml.Linq;

    /// <summary>
    /// A comment or proposal on one unit; RtfText holds the rich text as Base64.
    /// </summary>
    public class UnitComment : ZipxXmlBase
    {
        public String Author { get; set; }

        public DateTime Date { get; set; }

        public CommentType Type { get; set; }

        public String Description { get; set; }

        public String RtfText { get; set; }

        public UnitComment() : base() { }

        protected override XName N(string localName)
        {
            return Get(localName, "annotations");
        }
    }
}
