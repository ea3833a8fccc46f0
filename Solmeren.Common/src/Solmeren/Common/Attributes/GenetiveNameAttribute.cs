/*
 * Attaches one name string to any code element; AllowMultiple defaults to false, so one per
 * target.
 */
using System;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class GenetiveNameAttribute : Attribute
    {
        public string Name { get; set; }

        public GenetiveNameAttribute(string name)
        {
            Name = name;
        }
    }
}
