/*
 * Holds an act's official-journal publication data as an XML element and exposes it through
 * nullable properties whose setters, except Url's, are private. The full Set rebuilds the whole
 * journal element, the two-argument Set rewrites only the binding fields, and both end by calling
 * Load. Parse reads each property back from the element and SetDefault clears them all to null.
 * Url, IsArchive and Status are checked for their element first and are null when it is missing.
 */
namespace DALDADOR.Common.LegalActs.LegalActSections
{
    using Solmeren.Common.Attributes;
    using Solmeren.Common.Enumerations;
    using System;
    using System.Xml.Linq;

    /// <summary>
    /// Klasa reprezentująca sekcję publikacji w dzienniku urzędowym. An act is Published in the
    /// journal once its publication date is known, and Pending before.
    /// </summary>
    public class LegalActJournalSection : LegalActSectionBase<LegalActJournalSection>, ILegalActJournalSection
    {
        [ElementName("type")]
        public OfficialJournalType? Type { get; private set; }

        [ElementName("journal")]
        public OfficialJournal? Journal { get; private set; }

        [ElementName("number")]
        public int? Number { get; private set; }

        [ElementName("year")]
        public int? Year { get; private set; }

        [ElementName("position")]
        public int? Position { get; private set; }

        [ElementName("date")]
        public DateTime? Date { get; private set; }

        /// <summary>
        /// Url is the only property with a public setter, so it can be changed without the XML
        /// being rewritten.
        /// </summary>
        [ElementName("link")]
        public string Url { get; set; }

        [ElementName("binding-days")]
        public int? BindingDays { get; private set; }

        [ElementName("binding-date")]
        public DateTime? BindingDate { get; private set; }

        [ElementName("archive")]
        public bool? IsArchive { get; private set; }

        [ElementName("status")]
        public OfficialJournalPublishStatus? Status { get; private set; }

        internal LegalActJournalSection(LegalActMark legalActMark)
            : base(legalActMark, LegalActSection.Journal)
        {
        }

        /// <summary>
        /// Discards any earlier XML and writes every element afresh, so nothing from a previous
        /// call survives. Type and Journal are each stored twice: their integer in the id attribute
        /// and their description as the element text.
        /// </summary>
        public void Set(OfficialJournalType type, OfficialJournal? journal, int number, int year, int position, DateTime? date, string link, int? bindingDays, DateTime? bindingDate, bool isArchive)
        {
            Xml = new XElement("journal");
            Xml.Add(new XElement("type", new XAttribute("id", (int)type), type.GetDescription()));
            if (journal.HasValue)
                Xml.Add(new XElement("journal", new XAttribute("id", (int)journal.Value), journal.Value.GetDescription()));
            Xml.Add(new XElement("number", number));
            Xml.Add(new XElement("year", year));
            Xml.Add(new XElement("position", position));
            // A null date and DateTime.MinValue both count as no date. No date element is written
            // and the status below becomes Pending instead of Published.
            if (date.HasValue && date.Value != DateTime.MinValue)
                Xml.Add(new XElement("date", date.Value.ToShortDateStringPL()));
            // A null or empty link writes no element, which Parse reads back as a null Url.
            if (!string.IsNullOrEmpty(link))
                Xml.Add(new XElement("link", link));
            // XElement writes the bool as true or false and the status enum as its member name,
            // which Parse turns back with GetBool and Enum.Parse.
            Xml.Add(new XElement("archive", isArchive));
            Xml.Add(new XElement("status", (date.HasValue && date.Value != DateTime.MinValue) ? OfficialJournalPublishStatus.Published : OfficialJournalPublishStatus.Pending));
            SetBinding(bindingDays, bindingDate);

            // Load comes last, once every element including the binding ones is in place.
            Load();
        }

        /// <summary>
        /// Changes only the binding days and date and keeps the other elements. If no XML exists
        /// yet, it starts a bare journal element, so the section then holds binding data alone.
        /// </summary>
        public void Set(int? bindingDays, DateTime? bindingDate)
        {
            if (Xml == null)
                Xml = new XElement("journal");
            SetBinding(bindingDays, bindingDate);

            Load();
        }

        private void SetBinding(int? bindingDays, DateTime? bindingDate)
        {
            // Old binding elements are removed first so repeated calls replace them rather than
            // add more; passing two nulls clears both. For example, bindingDays 30 with a null
            // bindingDate leaves a single binding-days element of 30.
            Xml.Elements("binding-days").Remove();
            Xml.Elements("binding-date").Remove();
            if (bindingDays.HasValue)
                Xml.Add(new XElement("binding-days", bindingDays.Value));
            if (bindingDate.HasValue && bindingDate.Value != DateTime.MinValue)
                Xml.Add(new XElement("binding-date", bindingDate.Value.ToShortDateStringPL()));
        }

        protected override void Parse()
        {
            var type = GetAttributeId("type");
            Type = type.HasValue ? (OfficialJournalType?)type.Value : null;
            var journal = GetAttributeId("journal");
            Journal = journal.HasValue ? (OfficialJournal?)journal.Value : null;
            Number = GetInt("number");
            Year = GetInt("year");
            Position = GetInt("position");
            Date = GetDate("date");
            Url = Xml.Element("link") == null ? null : GetString("link");
            BindingDays = GetInt("binding-days");
            BindingDate = GetDate("binding-date");
            IsArchive = Xml.Element("archive") == null ? (bool?)null : GetBool("archive");
            // Enum.Parse here is case-sensitive and throws on text that names no
            // OfficialJournalPublishStatus member.
            Status = Xml.Element("status") == null ? (OfficialJournalPublishStatus?)null
                : (OfficialJournalPublishStatus)Enum.Parse(typeof(OfficialJournalPublishStatus), GetString("status"));
        }

        protected override void SetDefault()
        {
            Type = null;
            Journal = null;
            Number = null;
            Year = null;
            Position = null;
            Date = null;
            Url = null;
            BindingDays = null;
            BindingDate = null;
            IsArchive = null;
            Status = null;
        }
    }
}
