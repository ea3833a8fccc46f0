using System;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// Says whether a property is written when an object is turned into XML (Solmeren.Zipx
    /// ZipxXmlBase.GetXml). A property without it is written.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class PropertyVisibilityAttribute : Attribute
    {
        public PropertyVisibilityAttribute(bool visible)
        {
            Visible = visible;
        }

        public bool Visible { get; private set; }
    }
}
