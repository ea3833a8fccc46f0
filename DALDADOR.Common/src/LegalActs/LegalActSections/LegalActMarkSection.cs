/*
 * Holds the mark section of a legal act: its title, number, type, legislative body, date, status,
 * full title and an old identifier, all kept in a mark XML element. Set builds a new mark element
 * from typed values, including a generated full title, and then calls Load. Parse fills the
 * properties from whatever XML the section holds. SetDefault clears every property to null.
 */
namespace DALDADOR.Common.LegalActs.LegalActSections
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Xml.Linq;

    using Solmeren.Common.Attributes;
    using Solmeren.Common.Enumerations;
    using Solmeren.Common.Enumerations.LegalAct;

    using DALDADOR.Common.Attributes;
    using DALDADOR.Common.LegalActs.Model;

    /// <summary>
    /// Znak gramoty
    /// </summary>
    public class LegalActMarkSection : LegalActSectionBase<LegalActMarkSection>,
        ILegalActMarkSection
    {
        #region ILegalActMarkSection Members

        [ElementName("title")]
        public string Title { get; private set; }

        [ElementName("number")]
        public string Number { get; private set; }

        [ElementName("type")]
        public LegalActType? Type { get; private set; }

        [ElementName("legislative-body")]
        public LegalActSectionLegislativeBody LegislativeBody { get; private set; }

        [ElementName("date")]
        public DateTime? Date { get; private set; }

        /// <summary>
        /// Status has no element-name attribute and is internal. Only Parse fills it, from the
        /// status entry, and Set never writes one.
        /// </summary>
        internal LegalActStatus? Status { get; private set; } 

        [ElementName("full-title")]
        public string FullTitle { get; private set; }

        [ElementName("old-sollalor-id")]
        public string OldSollalorId { get; private set; }

        #endregion

        internal LegalActMarkSection(LegalActMark legalActMark)
            : base(legalActMark, LegalActSection.Mark)
        {
        }

        /// <summary>
        /// Replaces the whole XML of the section instead of merging into it, so any old-sollalor-id
        /// or status that was there before is lost. The date element is written only when a date is
        /// given. The type element holds the description text, with the numeric enum value as its
        /// id attribute.
        /// </summary>
        public void Set(
            string title,
            string number,
            LegalActType type,
            LegalActSectionLegislativeBody legislativeBody,
            DateTime? date)
        {
            this.Xml = new XElement("mark");
            this.Xml.Add(new XElement("title", title));
            this.Xml.Add(new XElement("number", number));
            if (date.HasValue)
            {
                this.Xml.Add(new XElement("date", date.Value.ToShortDateStringPL()));
            }

            var typeElement = new XElement("type", type.GetDescription());
            typeElement.Add(new XAttribute("id", type.ToInt()));
            this.Xml.Add(typeElement);

            // Without a legislative body, neither its element nor its genitive name in the full
            // title is written.
            if (legislativeBody != null)
            {
                var legislativeBodyElement = new XElement("legislative-body");
                legislativeBodyElement.Add(new XAttribute("id", legislativeBody.Id));
                legislativeBodyElement.Add(new XElement("name", legislativeBody.Name));
                legislativeBodyElement.Add(new XElement("name-in-genetive", legislativeBody.NameInGenetive));
                this.Xml.Add(legislativeBodyElement);
            }

            // Load runs last, after every child element, including the generated full title, is in
            // place.
            this.Xml.Add(new XElement("full-title", this.GetFullTitle(title, number, type, legislativeBody, date)));
            this.Load();
        }

        #region Overrides of LegalActSectionBase

        /// <summary>
        /// Line breaks and tabs are removed from both titles, while the number and old id are kept
        /// as stored. Type and status stay null when GetAttributeId returns null; otherwise the
        /// integer is cast straight to the enum.
        /// </summary>
        protected override void Parse()
        {
            this.Title = this.GetString("title").Replace("\n", "").Replace("\t", "");
            this.FullTitle = this.GetString("full-title").Replace("\n", "").Replace("\t", "");
            this.Number = this.GetString("number");
            this.OldSollalorId = this.GetString("old-sollalor-id");
            this.Date = this.GetDate("date");
            this.Type = this.GetAttributeId("type") == null
                            ? (LegalActType?)null
                            : (LegalActType)this.GetAttributeId("type").Value;
            this.Status = this.GetAttributeId("status") == null
                              ? (LegalActStatus?)null
                              : (LegalActStatus)this.GetAttributeId("status").Value;
            if (this.Xml.Element("legislative-body") != null)
            {
                // Two legislative-body shapes are accepted. The first is a plain element whose
                // text is the name, with the genitive name left empty. The second is the
                // structured form with name and name-in-genetive children that Set writes. In both
                // cases a body object is created only when at least one value is present, so an
                // empty element leaves LegislativeBody null.
                if (this.Xml.Element("legislative-body").Elements().Count() == 0)
                {
                    var name = this.GetString("legislative-body");
                    int? id = this.GetAttributeId("legislative-body");
                    if (!string.IsNullOrEmpty(name) || id.HasValue)
                    {
                        this.LegislativeBody = new LegalActSectionLegislativeBody(id, name, string.Empty);
                    }
                }
                else
                {
                    var id = this.GetAttributeId("legislative-body");
                    var name = this.GetString(this.Xml.Element("legislative-body"), "name");
                    var nameInGenetive = this.GetString(this.Xml.Element("legislative-body"), "name-in-genetive");
                    if (!string.IsNullOrEmpty(name) || id.HasValue || !string.IsNullOrEmpty(nameInGenetive))
                    {
                        this.LegislativeBody = new LegalActSectionLegislativeBody(id, name, nameInGenetive);
                    }
                }
            }
        }

        protected override void SetDefault()
        {
            this.Title = null;
            this.FullTitle = null;
            this.Number = null;
            this.OldSollalorId = null;
            this.Date = null;
            this.Type = null;
            this.Status = null;
            this.LegislativeBody = null;
        }

        #endregion

        /// <summary>
        /// Builds the readable title in this order: the lower-cased type description and the
        /// number, the genitive body name, the date phrase, then the title. The date phrase holds
        /// the day, the lower-cased genitive month name and the year followed by r. Doubled spaces
        /// are collapsed and the ends trimmed, for example the doubled space left when the genitive
        /// name is empty.
        /// </summary>
        private string GetFullTitle(
            string title,
            string number,
            LegalActType type,
            LegalActSectionLegislativeBody legislativeBody,
            DateTime? date)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(string.Format("{0} {1}", type.GetDescription().ToLower(), number));
            if (legislativeBody != null)
            {
                stringBuilder.Append(" ");
                stringBuilder.Append(legislativeBody.NameInGenetive);
            }

            // DateTime.MinValue counts as no date and adds no date phrase.
            if (date.HasValue && (date.Value > DateTime.MinValue))
            {
                stringBuilder.Append(
                    string.Format(
                        " z dnia {0} {1} {2}r.", date.Value.Day, ((Month)date.Value.Month).GetGenetiveName().ToLower(), date.Value.Year));
            }

            stringBuilder.Append(" ");
            stringBuilder.Append(title);
            return stringBuilder.ToString().Replace("  ", " ").Trim();
        }
        
    }
}
