/*
 * Attribute attaching a format string to any code element; the constructor sets the value, which
 * cannot change afterwards.
 */
using System;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class NumberPatternAttribute : Attribute
    {
        public string Format { get; private set; }

        public NumberPatternAttribute(string format)
        {
            Format = format;
        }
    }
}
