/*
 * Attaches a single name string to any code element, readable and writable through Name.
 */
using System;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class JournalNameAttribute : Attribute
    {
        public string Name { get; set; }

        public JournalNameAttribute(string name)
        {
            Name = name;
        }
    }
}
