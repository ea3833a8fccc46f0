/*
 * Internal attribute storing one name per code element; only the constructor sets Name.
 */
using System;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    class SlaveNameAttribute : Attribute
    {
        public string Name { get; private set; }

        public SlaveNameAttribute(string name)
        {
            Name = name;
        }
    }
}
