/*
 * Collection of UnitComment items that can only be created empty; it names its elements with Get
 * and "annotations", as UnitAnnotations does.
 */
namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System.Xml.Linq;

    /// <summary>
    /// The comments of one UnitAnnotation.
    /// </summary>
    public class UnitComments : ZipxXmlBaseCollection<UnitComment>
    {
        public UnitComments() : base() { }

        protected override XName N(string localName)
        {
            return Get(localName, "annotations");
        }
    }
}
