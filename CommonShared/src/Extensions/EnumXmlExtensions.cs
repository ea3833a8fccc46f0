using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace CommonShared.Extensions
{
    /// <summary>
    /// Reads enum values as the act XML writes them: through their XmlEnum attributes, or, in the enums of
    /// Solmeren.Common that keep the XML text in the Description (IslandTypeValues, LinkTypeValues, BooleanValues), through that.
    /// </summary>
    public static class EnumXmlExtensions
    {
        /// <summary>
        /// XML form of the value: its XmlEnum name, else its Description, else the member name.
        /// </summary>
        public static string GetXmlEnum(this Enum value)
        {
            if (value == null)
                return string.Empty;
            FieldInfo fi = value.GetType().GetField(value.ToString());
            if (fi == null)
                return value.ToString();
            var attributes = (XmlEnumAttribute[])fi.GetCustomAttributes(typeof(XmlEnumAttribute), false);
            if (attributes.Length > 0)
                return attributes[0].Name;
            var descriptions = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return descriptions.Length > 0 ? descriptions[0].Description : value.ToString();
        }

        /// <summary>
        /// The member whose XmlEnum name or Description (or, failing that, member name) is the text;
        /// the default value when none is.
        /// </summary>
        public static T GetEnumByXmlEnum<T>(this string text) where T : struct
        {
            if (string.IsNullOrEmpty(text))
                return default(T);
            foreach (var fi in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var attributes = (XmlEnumAttribute[])fi.GetCustomAttributes(typeof(XmlEnumAttribute), false);
                var descriptions = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes.Any(a => a.Name == text) || (attributes.Length == 0 && descriptions.Any(d => d.Description == text)))
                    return (T)fi.GetValue(null);
            }
            T parsed;
            return Enum.TryParse(text, out parsed) ? parsed : default(T);
        }
    }
}
