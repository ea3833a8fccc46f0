namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// The XML of an annotated unit, stored as is inside the annotation.
    /// </summary>
    public class UnitXml : ZipxXmlBase
    {
        public XElement Xml { get; set; }

        public UnitXml() : base() { }

        /// <summary>
        /// Drops the namespace declarations the unit picked up inside the annotations part, so
        /// the element reads as it did in the document.
        /// </summary>
        public void RepairXmlValue()
        {
            if (Xml != null)
            {
                Xml.DescendantsAndSelf().Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
            }
        }

        protected override XName N(string localName)
        {
            return Get(localName, "annotations");
        }
    }
}
