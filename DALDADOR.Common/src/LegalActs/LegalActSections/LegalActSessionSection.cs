/*
 * Holds a legal-act mark's session data as typed properties parsed from a "session" element. Set
 * builds that element from scratch and then calls the base Load. Parse fills the properties from
 * the element, and SetDefault resets them all to null.
 */
namespace DALDADOR.Common.LegalActs.LegalActSections
{
    using Solmeren.Common.Attributes;
    using DALDADOR.Common.Attributes;
    using System;
    using System.Xml.Linq;

    public class LegalActSessionSection : LegalActSectionBase<LegalActSessionSection>, ILegalActSessionSection
    {
        [ElementName("id")]
        public int? Id
        {
            get;
            private set;
        }

        [ElementName("type")]
        public TermType? Type
        {
            get;
            private set;
        }

        [ElementName("date")]
        public DateTime? Date
        {
            get;
            private set;
        }

        [ElementName("number")]
        public string Number
        {
            get;
            private set;
        }

        [ElementName("term")]
        public string TermName
        {
            get;
            private set;
        }

        /// <summary>
        /// TermName and TermId share the "term" element: the name is its text and the id is its id
        /// attribute, as Set writes them.
        /// </summary>
        [ElementName("term")]
        public int? TermId
        {
            get;
            private set;
        }

        internal LegalActSessionSection(LegalActMark legalActMark)
            : base(legalActMark, LegalActSection.Session)
        {
        }

        public void Set(int id, TermType type, string number, DateTime date, string term, int termId)
        {
            Xml = new XElement("session");
            Xml.Add(new XAttribute("id", id));

            // The type element holds the enum description as text and its number as an id
            // attribute; Parse reads back only the id.
            var tType = new XElement("type", type.GetDescription());
            tType.Add(new XAttribute("id", type.ToInt()));
            Xml.Add(tType);

            Xml.Add(new XElement("number", number));
            Xml.Add(new XElement("date", date.ToShortDateStringPL()));

            var tTerm = new XElement("term", term);
            tTerm.Add(new XAttribute("id", termId));
            Xml.Add(tTerm);

            Load();
        }

        protected override void Parse()
        {
            // A missing id attribute gives null; a present but non-numeric one throws from
            // Int32.Parse.
            Id = Xml.Attribute("id") == null ? (int?)null : Int32.Parse(Xml.Attribute("id").Value);
            Type = (TermType)GetAttributeId("type").Value;
            Date = GetDate("date");
            Number = GetString("number");
            TermName = GetString("term");
            TermId = GetAttributeId("term");
        }

        protected override void SetDefault()
        {
            Id = null;
            Type = null;
            Date = null;
            Number = null;
            TermName = null;
            TermId = null;
        }
    }
}
