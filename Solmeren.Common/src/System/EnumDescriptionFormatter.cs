/*
 * Formats an enum argument as its DescriptionAttribute text through GetDescription, which falls
 * back to the member name. Other arguments use ToString, null gives an empty string, and format is
 * ignored.
 */
using System;

namespace System
{
    public sealed class EnumDescriptionFormatter : EnumFormatter
    {
        public override string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg != null)
            {
                if (arg is Enum)
                {
                    return ((Enum)arg).GetDescription();
                }
                else
                {
                    return arg.ToString();
                }
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
