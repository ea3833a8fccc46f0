/*
 * Reads attributes placed on OrganizationalStructureElementType members, using reflection on the
 * enum field named by the value.
 */
namespace DALDADOR.Common
{
    using DALDADOR.Common.Attributes;
    using System.Collections.Generic;

    public static class OrganizationalStructureElementTypeExtensions
    {
        public static bool IsFixed(this OrganizationalStructureElementType value)
        {
            try
            {
                // A value that is not a defined member has no field, so the lookup fails and the
                // catch returns false.
                var fi = (value).GetType().GetField(value.ToString());
                var attributes = (IsFixedAttribute[])fi.GetCustomAttributes(typeof(IsFixedAttribute), false);

                return (attributes.Length > 0);
            }
            catch
            {
                return false;
            }
        }

        public static IEnumerable<OrganizationalStructureElementType> Children(this OrganizationalStructureElementType value)
        {
            try
            {
                var fi = (value).GetType().GetField(value.ToString());
                var attributes = (ChildrenAttribute[])fi.GetCustomAttributes(typeof(ChildrenAttribute), false);

                // Only the first ChildrenAttribute counts; with none, or on any error, an empty
                // list is returned.
                return attributes.Length > 0 ? attributes[0].Elements : new List<OrganizationalStructureElementType>();
            }
            catch
            {
                return new List<OrganizationalStructureElementType>();
            }
        }
    }
}
