/*
 * Models a typ element for dates as a nullable Types enum rather than raw text. Value maps between
 * the two: the getter returns the GetDescription text of the current member, and the setter scans
 * the members for one whose text matches.
 */
using System;
using System.ComponentModel;
using Solmeren.Infrastructure.Xml;
using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class TypeOfDateElement : XmlElementBase
    {
        public const string NAME = "typ";

        public enum Types
        {
            [Description("dostepnyPo")]
            AvailableAfter,
            [Description("opublikowany")]
            Published,
            [Description("stworzony")]
            Created,
            [Description("uzyskany")]
            Obtained,
            [Description("otrzymany")]
            Received,
            [Description("wyslany")]
            Sent,
            [Description("zaakceptowany")]
            Accepted,
            [Description("zatwierdzony")]
            Approved,
            [Description("zmodyfikowany")]
            Modyficated,
            [Description("daty skrajne")]
            Between,
        }

        public Types? Type { get; set; }

        public override string Value
        {
            get
            {
                // With no Type set, the getter returns an empty string.
                return Type != null ? Type.GetDescription() : string.Empty;
            }
            set
            {
                // Members are tried in declaration order. A match sets Type and stops the loop,
                // while each mismatch sets Type to null, so an unknown string ends with Type null.
                // Both sides are lowercased, so case is ignored, and a null value throws from
                // value.ToLower().
                foreach (Types t in Enum.GetValues(typeof(Types)))
                {
                    if (t.GetDescription().ToLower() == value.ToLower())
                    {
                        Type = t;
                        break;
                    }
                    else
                        Type = null;
                }
            }
        }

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

        public TypeOfDateElement() { }

        public TypeOfDateElement(XElement xml)
        {
            SetXml(xml);
        }
    }    
}
