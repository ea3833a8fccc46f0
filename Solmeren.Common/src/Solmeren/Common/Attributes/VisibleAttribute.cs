/*
 * Attribute marking any code element with a visibility flag that the constructor argument fixes.
 */
using System;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class VisibleAttribute : Attribute
    {
        public bool IsVisible { get; private set; }

        public VisibleAttribute(bool isVisible)
        {
            IsVisible = isVisible;
        }
    }
}
