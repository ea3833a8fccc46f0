/*
 * Holds the Comment items of a package's comments part. Its element names come from Get with
 * "comments". Its IsMainElement flag is true and is marked invisible, so LoadXml never reads it.
 */
namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System;
    using System.Xml.Linq;

    /// <summary>
    /// The comments part of a package (comments.xml).
    /// </summary>
    public class Comments : ZipxXmlBaseCollection<Comment>
    {
        [Solmeren.Common.Attributes.PropertyVisibilityAttribute(false)]
        protected override Boolean IsMainElement
        {
            get { return true; }
        }

        public Comments() : base() { }

        public Comments(XElement xml) : base(xml) { }

        protected override XName N(string localName)
        {
            return Get(localName, "comments");
        }
    }
}
