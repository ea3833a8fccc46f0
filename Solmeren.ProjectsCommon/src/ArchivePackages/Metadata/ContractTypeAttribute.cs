/*
 * Models the "typ" attribute of a contact, whose text is one of the Types descriptions. Value
 * converts between that text and the nullable Type.
 */
using System;
using System.ComponentModel;
using Solmeren.ProjectsCommon.ArchivePackages.Metadata.Attributes;
using Solmeren.Infrastructure.Xml;
using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class ContractTypeAttribute : XmlAttributeBase
    {
        public const string NAME = "typ";

        public enum Types
        {
            [Description("telefon")]
            phone,
            [Description("faks")]
            fax,
            [Description("email")]
            email
        }

        public Types? Type { get; set; }

        public override string Value
        {
            // Yields an empty string while Type is null.
            get { return Type.HasValue ? Type.GetDescription() : string.Empty; }
            set
            {
                // Compares case-insensitively, so "Faks" gives fax. Text that matches none of the
                // three descriptions leaves Type null.
                foreach(Types t in Enum.GetValues(typeof(Types)))
                {
                    if( t.GetDescription().ToLower() == value.ToLower() )
                    {
                        this.Type = t;
                        break;
                    }
                    else
                        this.Type = null;
                }
            }
        }

        public override string Name { get { return NAME; } }

        public ContractTypeAttribute() : base(){}

        public ContractTypeAttribute(XAttribute attribute) : this()
        {
            this.FromAttribute(attribute);
        }
    }
}
