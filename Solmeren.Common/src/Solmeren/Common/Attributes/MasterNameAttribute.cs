/*
 * Internal attribute holding one name for any code element; the private setter fixes Name after
 * construction.
 */
using System;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    class MasterNameAttribute : Attribute
    {
        public string Name { get; private set; }

        public MasterNameAttribute(string name)
        {
            Name = name;
        }
    }
}
