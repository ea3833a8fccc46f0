/*
 * Reads the GenetiveNameAttribute Name from a Month member by reflection. A member without the
 * attribute, or any failed lookup, gives an empty string rather than the member name.
 */
using System.Reflection;
using Solmeren.Common.Attributes;


namespace Solmeren.Common.Enumerations
{
    public static class MonthExtensions
    {
        public static string GetGenetiveName(this Month value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                GenetiveNameAttribute[] attributes = (GenetiveNameAttribute[])fi.GetCustomAttributes(typeof(GenetiveNameAttribute), false);
                return attributes.Length > 0 ? attributes[0].Name : string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
