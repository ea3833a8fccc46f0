/*
 * Attaches a single name string to any code element; Name can be read or overwritten later.
 */
using System;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class PluralNameAttribute : Attribute
    {
        public string Name { get; set; }

        public PluralNameAttribute(string name)
        {
            Name = name;
        }
    }
}
