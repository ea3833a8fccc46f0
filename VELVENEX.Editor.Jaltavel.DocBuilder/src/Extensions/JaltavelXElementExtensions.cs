/*
 * Small queries on LINQ to XML elements. One tests a boolean attribute; the two overloads find the
 * first element, the element itself included, with a given attribute value.
 */
using System.Linq;
using System.Xml.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Extensions
{
    /// <summary>
    /// The members of this project's XElementExtensions that Solmeren.Common's
    /// System.Xml.Linq.XElementExtensions lacks.
    /// </summary>
    internal static class JaltavelXElementExtensions
    {
        public static bool HasAttributeTrue(this XElement xml, string attributeName)
        {
            // The comparison is exact and case-sensitive, so only the description text of
            // BooleanValues.True counts as true.
            return xml.Attribute(attributeName).Value() == BooleanValues.True.GetDescription();
        }

        public static XElement GetDescendantWhereAttributeValue(this XElement element, string name, string value)
        {
            // The element itself is checked first, then its descendants in document order.
            // Elements without the attribute are skipped.
            return element.DescendantsAndSelf().FirstOrDefault(xe => xe.Attribute(name) != null && xe.Attribute(name).Value == value);
        }

        public static XElement GetDescendantWhereAttributeValue(this XElement element, string elementName, string name, string value)
        {
            // The element name is matched on its local name only, so the namespace is ignored. The
            // attribute is read through Value() rather than being checked for null first.
            return element.DescendantsAndSelf().FirstOrDefault(xe => xe.Name.LocalName == elementName && xe.Attribute(name).Value() == value);
        }
    }
}
