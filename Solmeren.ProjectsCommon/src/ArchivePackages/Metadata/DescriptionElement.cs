/*
 * Models the opis element in the ndap namespace as a leaf with no child elements or attributes of
 * its own. It is either built empty or filled from an XElement through SetXml.
 */
using Solmeren.Infrastructure.Xml;
using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class DescriptionElement : XmlElementBase
    {
        public const string NAME = "opis";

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

        public DescriptionElement() { }

        /// <summary>
        /// This constructor does not chain to this(), which changes nothing while the parameterless
        /// constructor is empty.
        /// </summary>
        public DescriptionElement(XElement xml)
        {
            SetXml(xml);
        }
    }
}
