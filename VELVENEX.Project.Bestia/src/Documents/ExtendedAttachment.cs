/*
 * Loads a PlanningDocumentPositionExtended for each Pozycja child of an XML element, in document
 * order, and ignores all other children.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Project.Bestia.Documents
{
    class ExtendedAttachment : PlanningElement
    {
        public const string Pozycja = "Pozycja";

        [Category(Pozycja)]
        [Description("Pozycja")]
        public Collection<PlanningDocumentPositionExtended> Positions
        {
            get { return m_Positions; }
        }
        private Collection<PlanningDocumentPositionExtended> m_Positions = new Collection<PlanningDocumentPositionExtended>();

        /// <summary>
        /// Wczytywanie danych z XML
        /// </summary>
        /// <param name="element">Element XML do załadowania</param>
        public override PlanningElement Load(XElement element)
        {
            var positions = element.Elements().Where(xe => xe.Name.LocalName == Pozycja);
            // Load appends without clearing Positions, and the as cast relies on Load returning
            // the same instance it filled.
            if (positions.Count() > 0)
            {
                foreach (var position in positions)
                {
                    Positions.Add(new PlanningDocumentPositionExtended().Load(position) as PlanningDocumentPositionExtended);
                }
            }
            return this;
        }
    }
}
