namespace System
{
    public static class EnumElementNameExtensions
    {
        /// <summary>
        /// Like GetEnumByElementName, but a name that no member carries (case ignored) gives
        /// defaultValue.
        /// </summary>
        public static T GetEnumByElementName<T>(this string elementName, T defaultValue) where T : struct
        {
            foreach (T item in Enum.GetValues(typeof(T)))
            {
                if (string.Compare((item as Enum).GetElementName(), elementName, true) == 0)
                {
                    return item;
                }
            }
            return defaultValue;
        }
    }
}
