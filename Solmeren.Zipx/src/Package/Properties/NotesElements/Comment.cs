namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System;
    using System.Text;
    using System.Xml.Linq;
    using Solmeren.Common.LegalActXml.Enumerations;

    /// <summary>
    /// A "komentuj" element of the document, kept with its rich text (RtfText, Base64) and the tab
    /// it was written on.
    /// </summary>
    public class Comment : ZipxXmlBase
    {
        public String Author { get; set; }

        public String Initials { get; set; }

        public DateTime Date { get; set; }

        public String Text { get; set; }

        public String RtfText { get; set; }

        public String TabName { get; set; }

        public String DisplayName { get; set; }

        public Comment() : base() { }

        /// <summary>
        /// Numbered units from the given element up to its article, paragraph or attachment,
        /// outermost first, e.g. "art. 5 ust. 2".
        /// </summary>
        public static StringBuilder GetParentInfo(XElement element)
        {
            var info = new StringBuilder();
            for (var e = element; e != null; e = e.Parent)
            {
                var nr = e.Attribute("nr");
                if (nr != null && !String.IsNullOrEmpty(nr.Value))
                {
                    var prefix = e.Name.LocalName.GetRedactionalUnit().GetNumberPrefix();
                    info.Insert(0, (prefix.Length > 0 ? prefix + " " : String.Empty) + nr.Value + " ");
                }
                if (e.Name.LocalName == "artykul" || e.Name.LocalName == "paragraf" || e.Name.LocalName == "zalacznik")
                    break;
            }
            return info;
        }

        protected override XName N(string localName)
        {
            return Get(localName, "comments");
        }
    }
}
