/*
 * Declares a marker attribute with no data; the IsFixed extension checks only whether it is
 * present on an enum field.
 */
using System;
using System.Linq;
using  Solmeren.Common.Attributes;

namespace DALDADOR.Common.Attributes
{
    /// <summary>
    /// Usage allows any target, though IsFixed looks for it only on enum fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class IsFixedAttribute : Attribute
    {
        public IsFixedAttribute()
        { 
        }
    }
}
