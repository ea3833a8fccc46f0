using System;
using System.ComponentModel;
using System.Reflection;

namespace CommonShared.Extensions
{
    public static class EnumDisplayNameExtensions
    {
        /// <summary>
        /// The name a value is shown under: its Description, else the value's own name.
        /// </summary>
        public static string GetDisplayName(this Enum value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());
            var attributes = fi == null ? new DescriptionAttribute[0] : (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }
    }
}
