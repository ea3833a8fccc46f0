/*
 * An element that writes itself, including children, with GetXml and reads itself back with
 * SetXml.
 */
using System.Xml.Linq;

namespace Solmeren.Infrastructure.Xml
{
    public interface IXmlElementBase
    {
        string Value { get; set; }
        XElement ToXml();
        void FromXml(XElement xml);
        XElement GetXml();
        void SetXml(XElement xml);
    }
}
