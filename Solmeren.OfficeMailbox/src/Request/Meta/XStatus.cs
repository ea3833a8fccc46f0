/*
 * Writes and reads the Status element, which is made of the status kind, version and version
 * description; GetXml requires all three.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    public sealed class XStatus : BaseElement, IRequestElement
    {
        public string Kind { get; set; }
        public string Version { get; set; }
        public string VersionDescription { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            this.InitInternalList();

            // Only null fails these checks; empty strings pass and produce empty elements. The
            // order of the checks decides which message appears when several values are missing.
            if (this.Kind == null)
            {
                throw new Exception("Nie przekazano rodzaju statusu!");
            }
            if (this.Version == null)
            {
                throw new Exception("Nie przekazano wersji statusu!");
            }
            if (this.VersionDescription == null)
            {
                throw new Exception("Nie przekazano opisu wersji statusu!");
            }

            // Children are written in the fixed order kind, version, description.
            var result = new XElement(M("Status"),
                new XElement(M("RodzajStatusu"), new XText(this.Kind)),
                new XElement(M("WersjaStatusu"), new XText(this.Version)),
                new XElement(M("OpisWersji"), new XText(this.VersionDescription)));

            this.L.Add(result);

            return this.L;
        }

        public BaseElement SetXml(XElement e)
        {
            // Each missing child leaves its property unchanged, so a partial element can later
            // fail GetXml's checks.
            if (this.HasElement(e, M("RodzajStatusu")))
            {
                this.Kind = this.GetElement(e, M("RodzajStatusu")).Value();
            }
            if (this.HasElement(e, M("WersjaStatusu")))
            {
                this.Version = this.GetElement(e, M("WersjaStatusu")).Value();
            }
            if (this.HasElement(e, M("OpisWersji")))
            {
                this.VersionDescription = this.GetElement(e, M("OpisWersji")).Value();
            }
            return this;
        }
    }
}
