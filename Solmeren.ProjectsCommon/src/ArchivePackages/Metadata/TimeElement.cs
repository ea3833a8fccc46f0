/*
 * Models the czas element by keeping its text as a nullable DateTime in Date rather than as a raw
 * string. Value converts between the two and works in UTC in both directions.
 */
using Solmeren.Infrastructure.Xml;
using System.Xml.Linq;
using System;
using System.Globalization;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class TimeElement : XmlElementBase
    {
        public const string NAME = "czas";

        public DateTime? Date { get; set; }

        public override string Value
        {
            get 
            {
                // With no Date the getter returns an empty string. Otherwise the date is shifted
                // to UTC and formatted with the current culture's default pattern, so the text
                // depends on the machine's culture settings.
                return Date.HasValue ? Date.Value.ToUniversalTime().ToString() : string.Empty;
            }
            set
            {
                // Text that cannot be parsed as a date throws, so a bad value is not lost silently.
                Date = DateTime.Parse(value, CultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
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

        public TimeElement() { }

        public TimeElement(XElement xml)
        {
            SetXml(xml);
        }
    }
}
