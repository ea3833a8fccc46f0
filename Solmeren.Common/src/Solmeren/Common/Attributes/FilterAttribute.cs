/*
 * An attribute that holds one filter string, given at construction and read-only afterwards.
 */
using System;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class FilterAttribute : Attribute
    {
        public string Filter { get; private set; }

        public FilterAttribute(string filter)
        {
            Filter = filter;
        }
    }
}
