/*
 * Formats an enum argument as its ElementNameAttribute text through GetElementName, which falls
 * back to the member name. Other arguments use ToString, null gives an empty string, and format is
 * ignored.
 */
using System;


namespace System
{
    public sealed class EnumElementNameFormatter : EnumFormatter
    {
        public override string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg != null)
            {
                if (arg is Enum)
                {
                    return ((Enum)arg).GetElementName();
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
