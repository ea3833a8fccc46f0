using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using System.Xml;

namespace VELVENEX.Project.Bestia.Documents
{
    /// <summary>
    /// klasa zawierająca informacje odnoszące słę do pozycji nie będących rozpisanych na paragrafy
    /// są to : część budżetu, rodzaj i kategoria
    /// </summary>
    internal class PlanningDocumentPositionExtended : PlanningDocumentPosition
    {

        public const string Rozbicie = "Rozbicie";
        

        /// <summary>
        /// rozbicia inaczej rozszerzenie pozycji
        /// </summary>
        [DescriptionAttribute("Rozbicie"), CategoryAttribute(Rozbicie)]
        public Collection<PositionExtension> PositionExtensions
        {
            get { return m_PositionExtensions; }
        }

        private Collection<PositionExtension> m_PositionExtensions = new Collection<PositionExtension>();

        /// <summary>
        /// zaladuj element z do Xlinka
        /// </summary>
        /// <param name="element">to co wczytaliśmy</param>
        /// <returns>klasa załadowana</returns>
        public override PlanningElement Load(System.Xml.Linq.XElement element)
        {

            base.Load(element);

            // Descendants searches all depths, so Rozbicie elements nested inside other children
            // are collected too, not only direct children.
            var childs = from xe in element.Descendants()
                         where xe.Name.LocalName == Rozbicie
                         select xe;

            // Extensions are appended to the existing collection, so calling Load twice on one
            // instance duplicates them.
            if (childs.Count() > 0)
            {
                foreach (XElement child in childs)
                {
                    PositionExtensions.Add(new PositionExtension().Load(child) as PositionExtension);
                }
            }           
            return this;
        }

    }
    

}
