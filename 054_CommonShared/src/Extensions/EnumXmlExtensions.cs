using System;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace CommonShared.Extensions
{
    /// <summary>
    /// Reads enum values as the act XML writes them, through their XmlEnum attributes.
    /// </summary>
    public static class EnumXmlExtensions
    {
        /// <summary>
        /// XML form of the value: its XmlEnum name, else the member name.
        /// </summary>
        public static string GetXmlEnum(this Enum value)
        {
            if (value == null)
                return string.Empty;
            FieldInfo fi = value.GetType().GetField(value.ToString());
            if (fi == null)
                return value.ToString();
            var attributes = (XmlEnumAttribute[])fi.GetCustomAttributes(typeof(XmlEnumAttribute), false);
            return attributes.Length > 0 ? attributes[0].Name : value.ToString();
        }

        /// <summary>
        /// The member whose XmlEnum name (or, failing that, member name) is the text; the
        /// default value when none is.
        /// </summary>
        public static T GetEnumByXmlEnum<T>(this string text) where T : struct
        {
            if (string.IsNullOrEmpty(text))
                return default(T);
            foreach (var fi in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var attributes = (XmlEnumAttribute[])fi.GetCustomAttributes(typeof(XmlEnumAttribute), false);
                if (attributes.Any(a => a.Name == text))
                    return (T)fi.GetValue(null);
            }
            T parsed;
            return Enum.TryParse(text, out parsed) ? parsed : default(T);
        }
    }
}
