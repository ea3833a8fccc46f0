/*
 * Classifies an XML element by the local names of its ancestors, so callers can tell whether a
 * tiret or letter sits under a point.
 */
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
    public  class NestingPointLetterHelper
    {
       

        /// <summary>
        /// A tiret whose parent is "litera" and whose grandparent is "punkt" gives Point. A tiret
        /// under "litera" alone gives Letter. Any other parent gives Other.
        /// </summary>
        public ElementNestingLevel GetTiretElementNesting(XElement xml)
        {
            if (this.CompareParentElementName(xml,"litera"))
            {
                if (this.CompareParentElementName(xml.Parent, "punkt"))
                {
                    return ElementNestingLevel.Point;
                }
                return ElementNestingLevel.Letter;
            }
            return ElementNestingLevel.Other;  
        }

        public ElementNestingLevel GetLetterNesting(XElement xml)
        {
            if (this.CompareParentElementName(xml, "punkt"))
            {
                return ElementNestingLevel.Point;
            }
            return ElementNestingLevel.Other;
        }

        /// <summary>
        /// An element with no parent never matches.
        /// </summary>
        private bool CompareParentElementName(XElement xml,string elementName)
        {
            if (xml.Parent != null)
            {
                if (xml.Parent.Name.LocalName == elementName)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
