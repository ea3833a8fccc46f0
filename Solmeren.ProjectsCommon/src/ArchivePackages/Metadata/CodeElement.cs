/*
 * Models the kod element in the ndap namespace as a leaf with no child elements or attributes of
 * its own. It is either built empty or filled from an existing XElement through SetXml.
 */
using Solmeren.Infrastructure.Xml;
using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class CodeElement : XmlElementBase
    {
        public const string NAME = "kod";
        
        public override string Name
        {
            get 
            {
                return NAME;
            }
        }

        public override string Namespace
        {
            get 
            {
                return "http://www.mswia.gov.pl/standardy/ndap";
            }
        }

        public CodeElement() { }

        public CodeElement(XElement xml) : this() 
        {
            SetXml(xml);
        }
    }
}
