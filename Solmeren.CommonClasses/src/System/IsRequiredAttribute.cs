/*
 * Marker attribute that carries no data and is allowed on any target.
 */
using System;

namespace System {
    [AttributeUsageAttribute(AttributeTargets.All)]
    public class IsRequiredAttribute : Attribute {
        public IsRequiredAttribute() {
            
        }
    }
}
