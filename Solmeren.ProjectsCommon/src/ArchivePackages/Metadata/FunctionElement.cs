/*
 * Models the "funkcja" leaf element, whose text is one of the Functions descriptions. Value
 * converts between that text and the nullable Function.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using Solmeren.Infrastructure.Xml;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class FunctionElement : XmlElementBase
    {
        public const string NAME = "funkcja";

        public enum Functions
        {
            [Description("stworzyl")]
            Created,
            [Description("modyfikowal")]
            Modificated,
            [Description("zatwierdzil")]
            Approved
        }

        public Functions? Function { get; set; }

        public override string Value
        {
            // Yields an empty string while Function is null.
            get { return Function.HasValue ? Function.GetDescription() : string.Empty; }
            set
            {
                // Compares case-insensitively, so "Stworzyl" gives Created. Unmatched text leaves
                // Function null, and this class adds no Validate check for that case.
                foreach( Functions f in Enum.GetValues(typeof(Functions)) )
                {
                    if (f.GetDescription().ToLower() == value.ToLower())
                    {
                        this.Function = f;
                        break;
                    }
                    else
                        this.Function = null;
                }
            }
        }

        public override string Name
        {
            get { return NAME; }
        }

        public override string Namespace
        {
            get { return "http://www.mswia.gov.pl/standardy/ndap"; }
        }

        public FunctionElement()
        {}

        public FunctionElement(XElement xml)
            : this()
        {
            this.SetXml(xml);
        }
    }
}
