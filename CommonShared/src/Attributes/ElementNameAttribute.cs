using System;
using CommonShared.Enumerations;

namespace CommonShared.Attributes
{
    /// <summary>
    /// Ties an export document element class to the XML element name it handles, like
    /// Solmeren.Common.Attributes.ElementNameAttribute, and adds the alignment the element takes
    /// when its XML does not say one. GetDocumentElementType is the base class's scan.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class ElementNameAttribute : Solmeren.Common.Attributes.ElementNameAttribute
    {
        public ElementNameAttribute(string name)
            : this(name, TextAlignment.None)
        {
        }

        public ElementNameAttribute(string name, TextAlignment alignment)
            : base(name)
        {
            Alignment = alignment;
        }

        /// <summary>
        /// Wyrównanie domyślne elementu.
        /// </summary>
        public TextAlignment Alignment { get; private set; }
    }
}
