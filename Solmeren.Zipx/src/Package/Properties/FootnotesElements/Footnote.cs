/*
 * Holds one footnote as a metadata item in the footnotes namespace. GetXml writes TabName, Text
 * and Type, while FullId and the working position fields stay out of the XML.
 */
namespace Solmeren.Zipx.Package.Properties.FootnotesElements
{
    using System;
    using System.Xml.Linq;

    /// <summary>
    /// With this attribute, GetXml writes the Id attribute even when a footnote is nested inside
    /// another element.
    /// </summary>
    [Solmeren.Common.Attributes.IdPropertyVisibilityAttribute(true)]
    public class Footnote : ZipxXmlBase
    {
        /// <summary>
        /// FullId prepends this prefix, and Footnotes.GetById strips it again.
        /// </summary>
        public const String URL_PREFIX = "fnote://";
        
        public String TabName { get; set; }

        public String Text { get; set; }

        public FootnoteType Type { get; set; }

        [Solmeren.Common.Attributes.PropertyVisibilityAttribute(false)]
        public String FullId
        {
            get { return String.Format("{0}{1}", URL_PREFIX, this.Id);  }
        }

        /// <summary>
        /// The working position fields are hidden from the XML. A value of -1 means unset.
        /// </summary>
        [Solmeren.Common.Attributes.PropertyVisibilityAttribute(false)]
        public Int32 TempStartIndex { get; set; }

        [Solmeren.Common.Attributes.PropertyVisibilityAttribute(false)]
        public Int32 TempLength { get; set; }

        public Footnote() : base()
        {
            this.TempLength = -1;
            this.TempStartIndex = -1;
        }

        /// <summary>
        /// Chaining to the parameterless constructor leaves both position fields at -1, and the
        /// given id replaces the one the base constructor generated.
        /// </summary>
        public Footnote(String id, String tabName, String text) : this()
        {
            this.Id = id;
            this.TabName = tabName;
            this.Text = text;
        }

        protected override XName N(string localName)
        {
            return Get(localName, "footnotes");
        }

        /// <summary>
        /// Only Text changes here; TabName, Type and the position fields keep their values.
        /// </summary>
        public void Update(String text)
        {
            this.Text = text;           
        }    
    }
}
