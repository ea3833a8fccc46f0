/*
 * Models the "data" element: a required "typ" child, plus either a single "czas" or an "od"/"do"
 * range. Reading loads whichever of these children exist, writing emits either the time or the
 * range, and Validate enforces that exactly one form is present.
 */
using System;
using System.Linq;
using Solmeren.Infrastructure.Xml;
using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class DateElement : XmlElementBase
    {
        public const string NAME = "data";

        public override string Name { get { return NAME; } }

        public override string Namespace { get { return "http://www.mswia.gov.pl/standardy/ndap"; } }

        public TypeOfDateElement Type { get; set; }

        public TimeElement Time { get; set; }

        public TimeRangeFromElement TimeRangeFrom { get; set; }

        public TimeRangeToElement TimeRangeTo { get; set; }

        public DateElement() { }

        public DateElement( XElement xml )
            : this()
        {
            this.SetXml(xml);
        }

        /// <summary>
        /// Validate if all elements are correct
        /// </summary>
        public override void Validate()
        {
            // Worked cases: Time alone passes and od plus do passes. Only od fails the first time
            // check, and Time plus od fails the second.
            if( Type == null )
                throw new Exception("Data musi posiadać typ!");
            if( Time == null )
                if( TimeRangeFrom == null || TimeRangeTo == null )
                    throw new Exception("Data musi posiadać czas albo przedział czasu!");
            if (Time != null )
                if( TimeRangeFrom != null || TimeRangeTo != null )
                    throw new Exception("Data musi posiadać albo czas albo przedział czasu!");
        }

        protected override void SetElements()
        {
            Elements.Add(Type);
            // With Time set, only Type and Time are written. Otherwise both range ends are added,
            // even if one of them is null.
            if( Time != null )
                Elements.Add(Time);
            else
            {
                Elements.Add(TimeRangeFrom);
                Elements.Add(TimeRangeTo);
            }
        }

        protected override void SetElements(XElement xml)
        {
            // Each child is read independently by local name, so XML holding both a time and a
            // range still loads; only Validate rejects it.
            XElement typ = xml.Elements().Where(x => x.Name.LocalName == "typ").FirstOrDefault();
            if (typ != null)
                Type = new TypeOfDateElement(typ);

            XElement czs = xml.Elements().Where(x => x.Name.LocalName == "czas").FirstOrDefault();
            if (czs != null)
                Time = new TimeElement(czs);

            XElement od = xml.Elements().Where(x => x.Name.LocalName == "od").FirstOrDefault();
            if (od != null)
                TimeRangeFrom = new TimeRangeFromElement(od);

            XElement dotime = xml.Elements().Where(x => x.Name.LocalName == "do").FirstOrDefault();
            if (dotime != null)
                TimeRangeTo = new TimeRangeToElement(dotime);
        }
    }
}
