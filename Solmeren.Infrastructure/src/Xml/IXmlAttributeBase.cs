/*
 * A named string value that can be turned into an XAttribute.
 */
using System.Xml.Linq;

namespace Solmeren.Infrastructure.Xml
{
    public interface IXmlAttributeBase
    {
        string Name { get; }
        string Value { get; set; }
        XAttribute ToAttribute();
    }
}
