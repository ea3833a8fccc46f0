using System;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// Says whether a class nested in another XML object still writes its Id attribute
    /// (Solmeren.Zipx ZipxXmlBase.GetXml).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class IdPropertyVisibilityAttribute : Attribute
    {
        public IdPropertyVisibilityAttribute(bool visible)
        {
            Visible = visible;
        }

        public bool Visible { get; private set; }
    }
}
