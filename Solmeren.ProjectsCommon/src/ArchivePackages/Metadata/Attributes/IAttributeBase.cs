/*
 * Declares a named attribute with a settable string value that can turn itself into an XML
 * attribute.
 */
using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata.Attributes
{
    public interface IAttributeBase
    {
        string Name { get; }

        string Value { get; set; }
        XAttribute ToAttribute();
    }
}
