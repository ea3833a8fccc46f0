/*
 * GetFormat returns this for any requested type, so String.Format passes each argument to the
 * subclass Format.
 */
using System;

namespace System
{
    public abstract class EnumFormatter : IFormatProvider, ICustomFormatter
    {
        public abstract string Format(string format, object arg, IFormatProvider formatProvider);

        public object GetFormat(Type formatType)
        {
            return this;
        }

    }
}
