/*
 * Holds one referenced publication of a legal relation: publish number, dates, and the year,
 * number and position strings that GetFootnotePublishNumber groups by.
 */
using System;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{

    public sealed class LegalisRelationReference : ZipxXmlBase
    {
        #region :: Properties ::

        public string PublishNumber { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime DocumentDate { get; set; }

        /// <summary>
        /// Grouping matches these strings exactly, so 2020 and 2020 with a leading space form
        /// separate years.
        /// </summary>
        public string PublishNumberYear { get; set; }
        public string PublishNumberPosition { get; set; }
        public string PublishNumberNumber { get; set; }

        #endregion

        #region :: Object Consructor ::

        public LegalisRelationReference()
            : base()
        {
        }
        #endregion

        #region :: Private Methods ::

        protected override void ImportPreviousVersionXml(XElement xml)
        {
        }
        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }

        #endregion
    }
}
