/*
 * Holds the Nominative and Genetive forms of a legislative body's name as a metadata item in the
 * amendments namespace. GetXml writes both forms but leaves out IsEmpty.
 */
namespace Solmeren.Zipx.Package.Properties.AmendmentElements
{
    using System;
    using System.Xml.Linq;
    using Solmeren.Common;

    public class AmendmentsLegislativeBody : ZipxXmlBase
    {
        private const String NOMINATIVE = "nominative";
        private const String GENETIVE = "genetive";
        public const String LEGISLATIVE_BODY = "legislative-body";

        public String Nominative { get; set; }

        public String Genetive { get; set; }

        [Solmeren.Common.Attributes.PropertyVisibilityAttribute(false)]
        public Boolean IsEmpty
        {
            // IsEmpty is true only when both grammatical forms are null or empty.
            get { return String.IsNullOrEmpty(this.Nominative) && String.IsNullOrEmpty(this.Genetive); }
        }

        /// <summary>
        /// Both forms start as empty strings, not null, so GetXml writes both elements even before
        /// they are set, and IsEmpty starts out true.
        /// </summary>
        public AmendmentsLegislativeBody()
        {
            this.Nominative = String.Empty;
            this.Genetive = String.Empty;
        }

        protected override XName N(string localName)
        {
            return Get(localName, "amendments");
        }
    }
}
