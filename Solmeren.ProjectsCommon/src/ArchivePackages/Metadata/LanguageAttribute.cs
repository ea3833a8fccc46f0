/*
 * Models the "jezyk" attribute, whose value is kept as free text with no parsing or checking.
 */
using Solmeren.ProjectsCommon.ArchivePackages.Metadata.Attributes;
using Solmeren.Infrastructure.Xml;
using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class LanguageAttribute : XmlAttributeBase
    {
        public const string NAME = "jezyk";

        public override string Name { get { return NAME; } }

        public LanguageAttribute() : base(){}

        public LanguageAttribute( XAttribute attribute ) : this()
        {
            this.FromAttribute( attribute );
        }
    }
}
