namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System;
    using System.Xml.Linq;
    using Solmeren.Common.LegalActXml.Enumerations;

    /// <summary>
    /// Area name, annotation and comments attached to one unit of the document (matched by UnitId);
    /// ParagraphIndex and LastParagraphIndex give its paragraph range, -1 when it has no children.
    /// </summary>
    public class UnitAnnotation : ZipxXmlBase
    {
        public String AreaName { get; set; }

        public String Annotation { get; set; }

        public String Author { get; set; }

        public String Name { get; set; }

        public RedactionalUnit Unit { get; set; }

        public String UnitId { get; set; }

        public String UnitNumber { get; set; }

        public String UnitFullNumber { get; set; }

        public String AttachmentId { get; set; }

        public Int32 ParagraphIndex { get; set; }

        public Int32 LastParagraphIndex { get; set; }

        public UnitXml UnitXml { get; set; }

        public UnitComments Comments { get; set; }

        public UnitAnnotation() : base()
        {
            this.Comments = new UnitComments();
        }

        protected override XName N(string localName)
        {
            return Get(localName, "annotations");
        }
    }
}
