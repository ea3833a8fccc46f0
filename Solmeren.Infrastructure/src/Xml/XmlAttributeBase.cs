/*
 * Base for a named XML attribute: subclasses fix Name, while ToAttribute and FromAttribute copy
 * Value to and from an XAttribute.
 */
using System.Xml.Linq;

namespace Solmeren.Infrastructure.Xml
{
    public abstract class XmlAttributeBase : IXmlAttributeBase
    {
        public abstract string Name { get; }

        public virtual string Value { get; set; }

        public XAttribute ToAttribute()
        {
            return new XAttribute(Name, Value);
        }

        public void FromAttribute(XAttribute attribute)
        {
            Value = attribute.Value;
        }
    }
}
