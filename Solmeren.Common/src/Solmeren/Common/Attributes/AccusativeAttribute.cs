/*
 * Attaches one string to any kind of code element through Name; at most one per element.
 */
using System;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class AccusativeAttribute : Attribute
    {
        public string Name { get; set; }

        public AccusativeAttribute(string symbol)
        {
            Name = symbol;
        }
    }
}
