/*
 * Attribute attaching an integer index to any code element; AllowMultiple is false, so each target
 * carries only one index.
 */
using System;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class SortingIndexAttribute : Attribute
    {
        public int Index { get; private set; }

        public SortingIndexAttribute(int index)
        {
            Index = index;
        }
    }
}
