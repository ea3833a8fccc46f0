/*
 * Models the "od" element that opens a date range and wraps one "czas" TimeElement. Validate
 * requires that child.
 */
using System;
using System.Linq;
using Solmeren.Infrastructure.Xml;
using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class TimeRangeFromElement : XmlElementBase
    {
        public const string NAME = "od";

        public override string Name
        {
            get { return NAME; }
        }

        public override string Namespace
        {
            get { return "http://www.mswia.gov.pl/standardy/ndap"; }
        }

        public TimeElement Time { get; set; }

        public TimeRangeFromElement()
        { }

        public TimeRangeFromElement( XElement xml )
            : this()
        {
            this.SetXml( xml );
        }

        public override void Validate()
        {
            if( Time == null )
                throw new Exception("Data od musi posiadać obiekt czas!");
        }

        protected override void SetElements()
        {
            // Adds Time even when it is null; only Validate checks for it.
            Elements.Add(Time);
        }

        protected override void SetElements(XElement xml)
        {
            // Reads the first "czas" child by local name only; a missing child leaves Time null.
            XElement czs = xml.Elements().Where(x => x.Name.LocalName == "czas").FirstOrDefault();
            if( czs != null )
                Time = new TimeElement(czs);
        }
    }
}
