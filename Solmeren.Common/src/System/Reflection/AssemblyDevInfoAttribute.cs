using System;

namespace System.Reflection
{
    /// <summary>
    /// Extension for normal assembly attribute.
    /// </summary>
    [System.AttributeUsage(AttributeTargets.Assembly)]
    public class AssemblyDevInfoAttribute : System.Attribute
    {
        /// <summary>
        /// Get or set development version string.
        /// </summary>
        public string Info { get; private set; }

        /// <summary>
        /// Construct a new instance of <see cref="AssemblyDevInfoAttribute">DevAssemblyInfo </see>class.
        /// </summary>
        public AssemblyDevInfoAttribute()
        {
            // The parameterless form leaves Info empty rather than null.
            Info = string.Empty;
        }

        /// <summary>
        /// Construct a new instance of <see cref="AssemblyDevInfoAttribute">DevAssemblyInfo </see>class.
        /// </summary>
        /// <param name="info"></param>
        public AssemblyDevInfoAttribute(string info)
            : this()
        {
            // this() runs first, so this assignment overwrites the empty default. A null argument
            // leaves Info null.
            Info = info;
        }
    }
}
