/*
 * A marker attribute with no data; only its presence carries meaning.
 */
using System;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class InvalidatingAttribute : Attribute
    {

    }
}
