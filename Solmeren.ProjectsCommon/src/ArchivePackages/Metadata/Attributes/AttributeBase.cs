/*
 * Base for XML attributes held as a name and a string value, converting to and from XAttribute.
 */
using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata.Attributes
{
    public abstract class AttributeBase : IAttributeBase
    {
        #region Properties

        public abstract string Name { get; }

        public virtual string Value { get; set; }

        #endregion

        #region Constructors

        protected AttributeBase()
        { }

        #endregion
        
        #region Functions

        public XAttribute ToAttribute()
        {
            // The XAttribute constructor throws when Value is null, so Value must be set first.
            return new XAttribute( Name , Value );
        }

        public void FromAttribute(XAttribute attribute)
        {
            // Assigns through the virtual Value, so a subclass setter that parses the text runs
            // here.
            this.Value = attribute.Value;
        }

        #endregion
    }
}
