/*
 * Gives a property the XML element name set by its ElementNameAttribute; it is declared in
 * System.Reflection so it is in scope wherever that namespace is imported.
 */
using Solmeren.Common.Attributes;

namespace System.Reflection
{
    public static class PropertyInfoExtensions
    {
        public static string GetElementName(this PropertyInfo value)
        {
            try
            {
                var attributes = value.GetCustomAttributes(typeof(ElementNameAttribute), false);

                // Uses the Name of the first ElementNameAttribute, ignoring inherited ones; no
                // attribute or any error gives an empty string.
                return attributes.Length > 0 ? ((ElementNameAttribute)attributes[0]).Name : string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
