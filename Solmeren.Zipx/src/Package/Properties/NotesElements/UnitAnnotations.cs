/*
 * Holds the UnitAnnotation items of the annotations part; element names come from Get with
 * "annotations", and IsMainElement is true and hidden from LoadXml.
 */
namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// The unit annotations part of a package (annotations.xml).
    /// </summary>
    public class UnitAnnotations : ZipxXmlBaseCollection<UnitAnnotation>
    {
        [Solmeren.Common.Attributes.PropertyVisibilityAttribute(false)]
        protected override Boolean IsMainElement
        {
            get { return true; }
        }

        /// <summary>
        /// Area names already given, each once, sorted.
        /// </summary>
        [Solmeren.Common.Attributes.PropertyVisibilityAttribute(false)]
        public List<String> Areas
        {
            // Rebuilt from the items on every read, so changing the returned list does not touch
            // the annotations; e.g. areas B, A, B and empty give [A, B].
            get { return list.Select(x => x.AreaName).Where(x => !String.IsNullOrEmpty(x)).Distinct().OrderBy(x => x).ToList(); }
        }

        public UnitAnnotations() : base() { }

        public UnitAnnotations(XElement xml) : base(xml) { }

        protected override XName N(string localName)
        {
            return Get(localName, "annotations");
        }
    }
}
