/*
 * Models a "typ" attribute that holds free text; unlike ContractTypeAttribute, its value is not
 * parsed into an enum.
 */
using Solmeren.ProjectsCommon.ArchivePackages.Metadata.Attributes;
using Solmeren.Infrastructure.Xml;
using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class IdTypeAttribute : XmlAttributeBase
    {
        public const string NAME = "typ";

        public override string Name { get { return NAME; } }

        public IdTypeAttribute() : base(){}

        public IdTypeAttribute( XAttribute attribute ) : this()
        {
            this.FromAttribute( attribute );
        }
    }
}
