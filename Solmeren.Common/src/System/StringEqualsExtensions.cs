using System.Linq;

namespace System
{
    public static class StringEqualsExtensions
    {
        /// <summary>
        /// True when the text equals one of <paramref name="values"/>, ignoring case when <paramref name="ignoreCase"/> is set.
        /// </summary>
        public static bool Equals(this string text, bool ignoreCase, params string[] values)
        {
            return values != null && values.Any(value => string.Equals(text, value, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));
        }
    }
}
